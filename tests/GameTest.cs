using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on a clean engine, with the static race flags of an earlier race cleared.</summary>
public abstract class GameTest
{
	protected GameTest()
	{
		Engine.Reset();
		Player.shield = carCollision.shield = false;
		PlayerCar_Script.CurrentGear = 0;
	}

	protected static GameObject Find(string name) => GameObject.Find(name);

	protected static void Open(string level) => Scenes.Open(level);

	protected static void Press(float x, float y) => Program.Press(x, y);

	/// <summary>Runs frames of 0.1 s until the countdown says GO.</summary>
	protected static void RaceUntilGo()
	{
		for (int i = 0; i < 30 && !gameManager.go; i++) Engine.Frame(0.1f);
	}

	protected static void Hit(string other) => Program.Meet(Find("PlayerCar"), Find(other));

	protected static PlayerCar_Script WheelCar()
	{
		PlayerCar_Script car = Scenes.Body("wheel car", "Player").AddComponent<PlayerCar_Script>();
		car.GearRatio = new float[] { 4, 2, 1 };
		car.FrontLeftWheel = new GameObject("left wheel").AddComponent<WheelCollider>();
		car.FrontRightWheel = new GameObject("right wheel").AddComponent<WheelCollider>();
		car.speedSound = new AudioClip { name = "fast" };
		car.moveSpeed = 30;
		return car;
	}
}
