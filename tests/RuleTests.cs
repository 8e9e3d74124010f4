/*
 * Checks the single rules behind the game's jobs: damage and death, pickups and lanes, XP and
 * levels, the rate popup, input on Android, gears, car and name choices, bullets and the
 * first-race help. Each test starts from GameTest's clean state and reads stored preferences,
 * static race flags or object state.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests : GameTest
{
	/// <summary>
	/// Five hits kill in mode 2, but in mode 1, the kid race, the car survives them.
	/// </summary>
	[Theory]
	[InlineData(2, true)]
	[InlineData(1, false)]
	public void FiveHitsKillOutsideKidMode(int mode, bool dies)
	{
		PlayerPrefs.SetInt("mode", mode);
		Open("motoRacing");
		for (int i = 0; i < 4; i++) Hit("traffic2");
		Engine.Frame(0.1f);
		Assert.False(carCollision.carDead);
		Hit("traffic2");
		Engine.Frame(0.1f);
		Assert.Equal(dies, carCollision.carDead);
	}

	[Fact]
	public void PoliceCatchKillsAtOnceThroughTheShield()
	{
		Open("policeMode");
		// Even with the shield taken, a police hit kills at once and sets health to 0.
		Find("PlayerCar").SendMessage("OnTriggerEnter", Find("shield").collider);
		Scenes.Body("police car", "police");
		Hit("police car");
		Assert.True(carCollision.carDead);
		Assert.Equal(0, carCollision.carHealth);
	}

	[Fact]
	public void PickupsHealCountCoinsAndLapsAndObstaclesNudgeToTheCentre()
	{
		Open("motoRacing");
		GameObject car = Find("PlayerCar"), coin = Find("coin");
		// A rock and a traffic hit take 56 from 140, 28 each, and the heart then restores 140.
		Hit("rock");
		Hit("traffic2");
		Assert.Equal(84, carCollision.carHealth);
		car.SendMessage("OnTriggerEnter", Find("heart").collider);
		Assert.Equal(140, carCollision.carHealth);
		car.SendMessage("OnTriggerEnter", Find("changeLap").collider);
		Assert.Equal(1, gameManager.lapNum);

		// The coin counts at once, hides and plays its sound, and it is removed within 2 s.
		car.SendMessage("OnTriggerEnter", coin.collider);
		Assert.Equal(1, gameManager.coins);
		Assert.False(coin.renderer.enabled);
		Assert.True(coin.audio.isPlaying);
		Engine.Frame(1, 2);
		Assert.Null(Find("coin"));

		// A rock hit nudges the car 0.3 toward the centre from either side: from 0.5 to 0.2, and
		// from −0.5 to −0.2.
		car.transform.position = new Vector3(0.5f, 0, 0);
		Hit("rock");
		Assert.Equal(0.2f, car.transform.position.x, 4);
		car.transform.position = new Vector3(-0.5f, 0, 0);
		Hit("rock");
		Assert.Equal(-0.2f, car.transform.position.x, 4);
	}

	/// <summary>
	/// Each row holds the stored level, XP and score, then the expected level and XP. In row one,
	/// 2500 points at level 1 add 62 XP. In row three, 50 XP plus the gain reaches 100 and the
	/// level rises to 2.
	/// </summary>
	[Theory]
	[InlineData(1, 0f, 2500, 1, 62f)]
	[InlineData(3, 0f, 4000, 3, 50f)]
	[InlineData(1, 50f, 2000, 2, 100f)]
	[InlineData(2, 100f, 2000, 2, 33f)]
	public void ResultsAddXpAndRaiseTheLevelAtOneHundred(int level, float xp, int score, int newLevel, float newXp)
	{
		PlayerPrefs.SetInt("level", level);
		PlayerPrefs.SetFloat("xp", xp);
		PlayerPrefs.SetInt("score", score);
		Open("endGame");
		Assert.Equal(newLevel, PlayerPrefs.GetInt("level"));
		Assert.Equal(newXp, PlayerPrefs.GetFloat("xp"));
	}

	/// <summary>
	/// y picks the popup button: 337 stores dontShow "true" and opens the store page, 399 stores
	/// only "true", and 459 stores "false". Every answer then opens the kid race that (900, 590)
	/// asked for under mode 1.
	/// </summary>
	[Theory]
	[InlineData(337f, "true", "market://details?id=com.example.policechasing")]
	[InlineData(399f, "true", null)]
	[InlineData(459f, "false", null)]
	public void RatePopupAnswersThenGoWhereTheButtonSaid(float y, string dontShow, string url)
	{
		PlayerPrefs.SetInt("mode", 1);
		Open("endGame");
		Press(900, 590);
		Assert.Equal("endGame", Application.loadedLevelName);
		Press(640, y);
		Assert.Equal(dontShow, PlayerPrefs.GetString("dontShow"));
		Assert.Equal(url, Engine.url);
		Assert.Equal("motoRacingKid", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(300f, 660f, "mainMenu")]
	[InlineData(900f, 590f, "motoRacing")]
	[InlineData(300f, 590f, "playerSelect")]
	public void WithoutThePopupEachButtonGoesStraightThere(float x, float y, string level)
	{
		// With dontShow set to "true", each button acts at once without the popup.
		PlayerPrefs.SetString("dontShow", "true");
		Open("endGame");
		Press(x, y);
		Assert.Equal(level, Application.loadedLevelName);
	}

	[Fact]
	public void OnAndroidThePadBoostsAndTheTiltSteers()
	{
		Open("motoRacing");
		Application.platform = RuntimePlatform.Android;
		Engine.Frame(0.1f, 31);
		Transform car = Find("PlayerCar").transform;
		// Holding the pad boosts, and a sideways tilt of 0.2 steers the car right.
		Find("accelPad").GetComponent<Joystick>().fingerDown = true;
		Engine.acceleration = new Vector3(0.2f, 0, 0);
		Engine.Frame(0.1f, 5);
		Assert.NotNull(Find("rocket"));
		Assert.Equal("rocket engine", car.audio.clip.name);
		Assert.True(car.position.x > 0.1f);
		Find("accelPad").GetComponent<Joystick>().fingerDown = false;
		Engine.Frame(0.1f);
		Assert.Null(Find("rocket"));
	}

	[Fact]
	public void GearsShiftUpAndDownWithRpm()
	{
		PlayerCar_Script car = WheelCar();
		// go is set directly because no countdown runs here. An rpm of 1000 shifts up to gear 1,
		// and 400 shifts back to gear 0.
		PlayerCar_Script.go = true;
		car.FrontLeftWheel.rpm = car.FrontRightWheel.rpm = 1000;
		Engine.Frame(0.1f);
		Assert.Equal(1, PlayerCar_Script.CurrentGear);
		car.FrontLeftWheel.rpm = car.FrontRightWheel.rpm = 400;
		Engine.Frame(0.1f);
		Assert.Equal(0, PlayerCar_Script.CurrentGear);
	}

	[Fact]
	public void CarSelectionStopsAtCarsOneAndSix()
	{
		Open("playerSelect");
		// Left from car 1 stays on car 1, and six presses to the right stop at car 6.
		Press(60, 410);
		Assert.Equal("PlayerCar1", PlayerPrefs.GetString("playerSelect"));
		for (int i = 0; i < 6; i++) Press(1220, 410);
		Assert.Equal("PlayerCar6", PlayerPrefs.GetString("playerSelect"));
	}

	[Theory]
	[InlineData("")]
	[InlineData("Enter Name")]
	public void PlaceholderOrEmptyNameIsNotSaved(string typed)
	{
		Open("chooseRace");
		// Neither an empty name nor the placeholder is saved, and the field still shows the
		// placeholder.
		Engine.Type(typed);
		Press(640, 685);
		Assert.False(PlayerPrefs.HasKey("PlayerName"));
		Assert.Equal("Enter Name", Engine.drawn[4]);
	}

	[Fact]
	public void TrafficTakesThreeBulletsAndGoesOnTheFourth()
	{
		Open("motoRacing");
		GameObject traffic = Find("traffic1");
		// Three bullets leave the collider on; the fourth turns it off and plays the car's sound.
		for (int i = 0; i < 3; i++) traffic.SendMessage("OnTriggerEnter", Scenes.Body("bullet", "fire").collider);
		Assert.True(traffic.collider.enabled);
		traffic.SendMessage("OnTriggerEnter", Scenes.Body("bullet", "fire").collider);
		Assert.False(traffic.collider.enabled);
		Assert.True(traffic.audio.isPlaying);
	}

	[Fact]
	public void TheFirstRaceEverGoesThroughHelp()
	{
		Open("playerSelect");
		// The first Select ever sends the player to help and sets FTS; the next Select opens the
		// race for the default mode 0.
		Press(900, 590);
		Assert.Equal("help", Application.loadedLevelName);
		Assert.Equal("true", PlayerPrefs.GetString("FTS"));
		Open("playerSelect");
		Press(900, 590);
		Assert.Equal("motoRacing", Application.loadedLevelName);
	}
}
