// Plays one game on the engine stand-in as a user would, in the mode given as the first argument
// (normal, police or kid), and prints what each screen shows. It also plays the physics engine's
// part: it says when objects meet, and drives the police car to the player.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	static void Show(string step)
	{
		// Prints the open level and the texts of the last OnGUI pass, leaving out null or empty
		// entries such as a texture without a name.
		Console.WriteLine($"{step,-22} [{Application.loadedLevelName}] " + string.Join(" | ", Engine.drawn.Where(text => !string.IsNullOrEmpty(text))));
	}

	/// <summary>Clicks at a point, then runs the frame that answers it and one more to draw.</summary>
	public static void Press(float x, float y)
	{
		Engine.Click(x, y);
		// A button takes the click during the first frame's OnGUI, and the click is cleared after
		// that pass either way; the second frame lets a level loaded by the click start its
		// scripts and draw.
		Engine.Frame(0.1f, 2);
	}

	/// <summary>Opens a level, as the main menu's buttons would.</summary>
	static void Go(string level)
	{
		Application.LoadLevel(level);
		// Start runs at the beginning of a frame and OnGUI only for started scripts, so the second
		// frame is needed before Show can read the new level's screen.
		Engine.Frame(0.1f, 2);
		Show("open " + level);
	}

	/// <summary>
	/// Plays the physics engine: each side gets OnCollisionEnter with a Collision naming the other,
	/// on every script of it that has the method.
	/// </summary>
	public static void Meet(GameObject car, GameObject other)
	{
		car.SendMessage("OnCollisionEnter", new Collision { gameObject = other });
		other.SendMessage("OnCollisionEnter", new Collision { gameObject = car });
	}

	static void Race(GameObject car)
	{
		// Find sees only active objects, so rocket tells whether the rocket object is switched on.
		Console.WriteLine($"  car z {car.transform.position.z:0.0} x {car.transform.position.x:0.00}, rocket {GameObject.Find("rocket") != null}, shield {Player.shield}, sound {car.audio.clip?.name}, health {carCollision.carHealth}, time {gameManager.timerM}:{gameManager.timerS}, score {gameManager.score}, coins {gameManager.coins}, dead {carCollision.carDead}");
	}

	public static void Main(string[] args)
	{
		// Any other mode falls through to the normal button and the normal ending below.
		string mode = args.FirstOrDefault() ?? "normal";
		// Must come first: it hands the engine the build order and the builder that makes each
		// level's objects.
		Scenes.Open("mainMenu");
		Go("chooseRace");
		Engine.Type("Alex");
		Press(640, 685);
		Show("save name Alex");
		for (int i = 0; i < 5; i++)
		{
			Engine.Frame(1);
			Show("saving");
		}
		// Buttons are picked by height: police at y 270, kid at 345, anything else normal at 195.
		Press(640, mode == "police" ? 270 : mode == "kid" ? 345 : 195);
		Show("race " + mode);
		Press(1220, 410);
		Engine.Frame(0.1f, 20);
		Show($"next car, cars x {GameObject.Find("cars").transform.position.x}");
		Press(900, 590);
		Show("select");
		Press(150, 690);
		Show("help: back");

		GUIText countdown = GameObject.Find("countdown").GetComponent<GUIText>();
		GameObject car = GameObject.Find("PlayerCar");
		// Steps 0.1 s frames until the countdown object is switched off, printing each new text
		// once; shown keeps the last one printed.
		for (string shown = ""; countdown.active; Engine.Frame(0.1f))
		{
			if (countdown.text != shown) Console.WriteLine($"  countdown at {Time.time:0.0} s: " + (shown = countdown.text));
		}
		Console.WriteLine($"  countdown hidden at {Time.time:0.0} s");
		Race(car);
		Engine.Hold(KeyCode.UpArrow);
		Engine.Frame(0.1f, 20);
		Console.WriteLine("boost held 2 s:");
		Race(car);
		Engine.Release(KeyCode.UpArrow);
		Engine.axis = 1;
		Engine.Frame(0.1f, 5);
		Engine.axis = 0;
		Engine.Frame(0.1f, 5);
		Console.WriteLine("boost let go, steered right:");
		Race(car);
		foreach (string pickup in new[] { "coin", "shield", "heart", "missileBonus" })
		{
			car.SendMessage("OnTriggerEnter", GameObject.Find(pickup).collider);
			Engine.Frame(0.1f);
			Console.WriteLine("picked up " + pickup + ":");
			Race(car);
		}
		// missile(Clone) is the name Instantiate gives a copy of the missile prefab, so this finds
		// one fired earlier in the race.
		GameObject.Find("traffic1").SendMessage("OnTriggerEnter", GameObject.Find("missile(Clone)").collider);
		Engine.Frame(0.1f);
		Console.WriteLine($"missile met traffic1: smoke {GameObject.Find("smoke(Clone)") != null}, destroyed in this race {PlayerPrefs.GetInt("destroySingleRace")}");
		Engine.Frame(0.5f, 10);
		Console.WriteLine("shield worn off:");
		Race(car);

		if (mode == "police")
		{
			GameObject police = GameObject.Find("police(Clone)");
			Console.WriteLine($"  police car {car.transform.position.z - police.transform.position.z:0.0} behind, coming");
			// Each step moves the police car exactly 1 along z, since its new Transform has no
			// turn, until it reaches the player's z.
			while (police.transform.position.z < car.transform.position.z)
			{
				police.transform.Translate(new Vector3(0, 0, 1));
				Engine.Frame(0.1f);
			}
			Meet(car, police);
		}
		else
		{
			for (int i = 0; i < 5; i++)
			{
				// i % 2 alternates the target: traffic2, traffic3, traffic2, traffic3, traffic2.
				Meet(car, GameObject.Find("traffic" + (2 + i % 2)));
				Engine.Frame(0.1f);
			}
		}
		Console.WriteLine("hit:");
		Race(car);
		Engine.Frame(0.5f, 10);
		if (mode == "kid")
		{
			Console.WriteLine("kid mode: unharmed, the race goes on");
			Race(car);
			Go("mainMenu");
		}
		else
		{
			Engine.Frame(0.1f, 120);
			Show("results");
			Press(300, 660);
			Show("menu");
			Press(640, 337);
			Show("rate us");
			Console.WriteLine("  opened " + Engine.url);
		}

		Go("settings");
		// The same button is pressed twice, so sound goes off and then back on.
		Press(1100, 660);
		Show("sound off");
		Press(1100, 660);
		Show("sound on");
		Go("achievements");
		Press(150, 690);
		Show("back");
		Go("closing");
		Engine.Frame(1, 8);
		Show("after 8 s");
		Press(1240, 30);
		Console.WriteLine("exit: quit " + Engine.quit);
	}
}
