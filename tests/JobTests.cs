/*
 * Runs each screen and race of the game end to end by pressing screen points, holding keys and
 * stepping frames, then checking saved preferences, the loaded level, drawn text and object state.
 * Every test starts from GameTest's constructor, which resets the engine and the static race
 * flags, so no test depends on another. Parallel runs are disabled because the engine, preferences
 * and race flags are static and shared. Press takes pixel coordinates on the 1280 by 720 screen.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>One test for each job of the game, through the scripts as the scenes join them.</summary>
public class JobTests : GameTest
{
	/// <summary>
	/// Each row pairs a mode button's y with the mode it stores. The middle button (270) stores 2
	/// and the lowest (345) stores 1, so button order differs from mode number.
	/// </summary>
	[Theory]
	[InlineData(195f, 0)]
	[InlineData(270f, 2)]
	[InlineData(345f, 1)]
	public void ChooseRaceStoresModeAndOpensCarSelect(float y, int mode)
	{
		Open("chooseRace");
		Press(640, y);
		Assert.Equal(mode, PlayerPrefs.GetInt("mode"));
		Assert.Equal("playerSelect", Application.loadedLevelName);
		Open("chooseRace");
		Press(640, 425);
		Assert.Equal("mainMenu", Application.loadedLevelName);
		Open("chooseRace");
		// Two frames are run because GetKeyUp reports the release in the frame after it, and the
		// level load it triggers lands at the end of a frame.
		Engine.Release(KeyCode.Escape);
		Engine.Frame(0.1f, 2);
		Assert.Equal("mainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void SavingANameCountsThePleaseWaitTextThenShowsTheName()
	{
		Open("chooseRace");
		// Index 4 of the drawn text is the name field for the whole test.
		Engine.Type("Alex");
		Press(640, 685);
		Assert.Equal("Alex", PlayerPrefs.GetString("PlayerName"));
		// A second save press must leave the stored name as it was.
		Press(640, 685);
		Assert.Equal("Alex", PlayerPrefs.GetString("PlayerName"));
		var field = new List<string>();
		// Samples the field once per one-second frame. The dots grow by one each second up to
		// four, hold for one more frame, and then the name comes back.
		for (int i = 0; i < 5; i++)
		{
			field.Add(Engine.drawn[4]);
			Engine.Frame(1);
		}
		Assert.Equal(new[] { "Please Wait.", "Please Wait..", "Please Wait...", "Please Wait....", "Please Wait...." }, field);
		Assert.Equal("Alex", Engine.drawn[4]);
	}

	[Fact]
	public void CarSelectMovesBetweenCarsBySwipeAndButton()
	{
		PlayerPrefs.SetInt("coins", 7);
		Open("playerSelect");
		// The coin total stored before opening appears among the drawn text.
		Assert.Contains("7", Engine.drawn);
		// (1220, 410) is the next-car arrow, and the choice is saved as soon as it is pressed.
		Press(1220, 410);
		Assert.Equal("PlayerCar2", PlayerPrefs.GetString("playerSelect"));
		Assert.Contains("Car 2 details", Engine.drawn);
		// The cars row slides rather than jumps: it is near −5 after 0.9 s and has settled at −10
		// for car 2 after 1.9 s.
		Engine.Frame(0.1f, 9);
		Assert.Equal(-5, Find("cars").transform.position.x, 1);
		Engine.Frame(0.1f, 10);
		Assert.Equal(-10, Find("cars").transform.position.x, 3);
		UISwipeDetector swipe = Find("UISwipeDetector").GetComponent<UISwipeDetector>();
		// A right-to-left swipe advances one car, and the two left-to-right swipes that follow
		// step back two, to car 1.
		swipe.Swipe(new Vector2(900, 300), new Vector2(300, 320));
		Assert.Equal("PlayerCar3", PlayerPrefs.GetString("playerSelect"));
		swipe.Swipe(new Vector2(300, 300), new Vector2(900, 320));
		swipe.Swipe(new Vector2(300, 300), new Vector2(900, 320));
		Assert.Equal("PlayerCar1", PlayerPrefs.GetString("playerSelect"));
		// (300, 590) is the back button.
		Press(300, 590);
		Assert.Equal("mainMenu", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(0, "motoRacing")]
	[InlineData(1, "motoRacingKid")]
	[InlineData(2, "policeMode")]
	public void SelectAfterTheFirstRaceOpensTheModesRace(int mode, string race)
	{
		// FTS set to "true" marks the first race as done, so Select skips help.
		// TheFirstRaceEverGoesThroughHelp covers the other branch.
		PlayerPrefs.SetString("FTS", "true");
		PlayerPrefs.SetInt("mode", mode);
		Open("playerSelect");
		Press(900, 590);
		Assert.Equal(race, Application.loadedLevelName);
	}

	[Fact]
	public void HelpGoesToTheRaceAndCreditsToItsLevel()
	{
		PlayerPrefs.SetString("FTS", "true");
		PlayerPrefs.SetInt("mode", 2);
		Open("help");
		// With mode 2, help's back button opens the police race.
		Press(150, 690);
		Assert.Equal("policeMode", Application.loadedLevelName);
		Open("credits");
		Press(150, 690);
		Assert.Equal("settings", Application.loadedLevelName);
		PlayerPrefs.SetString("backLevel", "settings");
		Open("help");
		// On help, Escape returns to the level named in backLevel.
		Engine.Release(KeyCode.Escape);
		Engine.Frame(0.1f, 2);
		Assert.Equal("settings", Application.loadedLevelName);
	}

	[Fact]
	public void SoundIsOnAtFirstLaunchAndTheMuteButtonSwitchesIt()
	{
		// On an empty store, opening settings writes audioLis 1, so sound starts on.
		Open("settings");
		GameObject audioPlayer = Find("audioPlayer");
		Assert.Equal(1, PlayerPrefs.GetInt("audioLis"));
		Assert.Contains("Sound on", Engine.drawn);
		Open("chooseRace");
		// The same audioPlayer object survives the level change and is MySingleton's instance.
		Assert.Same(audioPlayer, Find("audioPlayer"));
		Assert.Same(audioPlayer, MySingleton.Instance.gameObject);
		// Pressing this chooseRace button plays the button clip through audioPlayer.
		Press(640, 345);
		Assert.Equal("button", audioPlayer.audio.clip.name);
		Assert.True(audioPlayer.audio.isPlaying);

		Open("settings");
		// (1100, 660) is the mute button: it stores 0, pauses AudioListener and changes its label.
		Press(1100, 660);
		Assert.Equal(0, PlayerPrefs.GetInt("audioLis"));
		Assert.True(AudioListener.pause);
		Assert.Contains("Sound off", Engine.drawn);
		// With no clip set, a button press leaves the player silent.
		audioPlayer.audio.clip = null;
		Open("chooseRace");
		Press(640, 345);
		Assert.False(audioPlayer.audio.isPlaying);
	}

	[Fact]
	public void AchievementsGoBackToTheMainMenu()
	{
		Open("achievements");
		Press(150, 690);
		Assert.Equal("mainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void CountdownShowsThreeTwoOneThenGoAndReleasesTheCars()
	{
		Open("motoRacing");
		GUIText countdown = Find("countdown").GetComponent<GUIText>();
		var shown = new List<string>();
		// The 5 s limit ends the loop if GO never comes. Each distinct countdown text is recorded
		// once, in order, and the cars must stay held throughout.
		while (!gameManager.go && Time.time < 5)
		{
			Assert.False(PlayerCar_Script.go);
			if (!shown.Contains(countdown.text)) shown.Add(countdown.text);
			Engine.Frame(0.1f);
		}
		Assert.Equal(new[] { "3", "2", "1" }, shown);
		Assert.Equal("GO!", countdown.text);
		Assert.True(PlayerCar_Script.go);
		// GO! stays up for one second: it is still active 0.9 s later and hidden after 1.0 s.
		Engine.Frame(0.1f, 9);
		Assert.True(countdown.active);
		Engine.Frame(0.1f);
		Assert.False(countdown.active);
	}

	[Fact]
	public void LaneCarDrivesBoostsAndSteersInsideItsLanes()
	{
		Open("motoRacing");
		// 3.1 s gets past the countdown, so the car is driving.
		Engine.Frame(0.1f, 31);
		Transform car = Find("PlayerCar").transform;
		float z = car.position.z;
		Engine.Frame(0.1f);
		// Cruising moves the car 0.6 along z per 0.1 s frame, which is 6 units a second.
		Assert.Equal(0.6f, car.position.z - z, 3);
		Assert.Equal(1, car.audio.volume);

		Engine.Hold(KeyCode.UpArrow);
		// After 3 s of UpArrow one frame's step lies between 0.85 and 0.9, and the rocket object
		// and its sound are present.
		Engine.Frame(0.1f, 30);
		z = car.position.z;
		Engine.Frame(0.1f);
		Assert.InRange(car.position.z - z, 0.85f, 0.9f);
		Assert.NotNull(Find("rocket"));
		Assert.Equal("rocket engine", car.audio.clip.name);
		Engine.Release(KeyCode.UpArrow);

		// Placed at x 1, the car is pulled back to 0.9, the edge of its lanes, within two frames.
		// By then the rocket is gone because UpArrow was released.
		car.position = new Vector3(1, 0, car.position.z);
		Engine.Frame(0.1f, 2);
		Assert.Equal(0.9f, car.position.x, 3);
		Assert.Null(Find("rocket"));
		car.position = new Vector3(0, 0, car.position.z);
		// An axis of 1 steers right: half a second moves the car past x 0.3.
		Engine.axis = 1;
		Engine.Frame(0.1f, 5);
		Assert.True(car.position.x > 0.3f);

		// A police-tagged body gives the car something to hit, and the crash clip plays within two
		// frames.
		Scenes.Body("police car", "police");
		Hit("police car");
		Engine.Frame(0.1f, 2);
		Assert.Equal("crash", car.audio.clip.name);
		Assert.True(car.audio.isPlaying);
	}

	[Fact]
	public void PoliceSpawnBehindTwoSecondsAfterBoostingOncePerSlowSpell()
	{
		PlayerPrefs.SetInt("mode", 2);
		PlayerPrefs.SetInt("currentLevel", 4);
		Open("policeMode");
		Engine.Hold(KeyCode.UpArrow);
		// 3.5 s of boost and then release. Police must appear 20 to 22 frames, about 2 s, after
		// the boost ends.
		Engine.Frame(0.1f, 35);
		Engine.Release(KeyCode.UpArrow);
		int frames = 0;
		// Counts frames until the clone appears, giving up at 40.
		for (; frames < 40 && !Find("police(Clone)"); frames++) Engine.Frame(0.1f);
		Assert.InRange(frames, 20, 22);
		Transform car = Find("PlayerCar").transform, police = Find("police(Clone)").transform;
		// The police car spawns 10 to 10.7 behind the player, at the same x.
		Assert.InRange(car.position.z - police.position.z, 10, 10.7f);
		Assert.Equal(car.position.x, police.position.x);
		Assert.True(Player.callPolice);
		// The call is saved as a count; 2 more seconds bring it to 1.
		Engine.Frame(0.1f, 20);
		Assert.Equal(1, PlayerPrefs.GetInt("callPolice"));
		// A single 0.1 s boost followed by another slow spell of 2.5 s raises the count to 2, one
		// call per spell.
		Engine.Hold(KeyCode.UpArrow);
		Engine.Frame(0.1f);
		Engine.Release(KeyCode.UpArrow);
		Engine.Frame(0.1f, 25);
		Assert.Equal(2, PlayerPrefs.GetInt("callPolice"));
	}

	[Fact]
	public void ShieldBlocksTrafficForFiveSeconds()
	{
		Open("motoRacing");
		// OnTriggerEnter is sent by hand with the pickup's collider, as a contact would send it.
		Find("PlayerCar").SendMessage("OnTriggerEnter", Find("shield").collider);
		Engine.Frame(0.1f);
		Assert.NotNull(Find("shield bubble"));
		// Under the shield a traffic hit leaves health at 140. After 5 s the bubble is gone, and
		// the same hit costs 28, leaving 112.
		Hit("traffic2");
		Assert.Equal(140, carCollision.carHealth);
		Engine.Frame(0.1f, 50);
		Assert.Null(Find("shield bubble"));
		Hit("traffic3");
		Assert.Equal(112, carCollision.carHealth);
	}

	[Fact]
	public void WheelCarAnswersItsKeysOnceGo()
	{
		Open("motoRacing");
		PlayerCar_Script car = WheelCar();
		// C held before GO changes nothing; the car answers keys only once the countdown ends.
		Engine.Hold(KeyCode.C);
		Engine.Frame(0.1f);
		Assert.Equal(0, car.rigidbody.velocity.z);
		RaceUntilGo();
		Engine.Frame(0.1f, 2);
		// C gives velocity 40, which is copied to Speedo.speed, and wheel torque 120, equal to
		// WheelCar's moveSpeed of 30 times its first gear ratio of 4.
		Assert.Equal(40, car.rigidbody.velocity.z);
		Assert.Equal(40, Speedo.speed);
		Assert.Equal(120, car.FrontLeftWheel.motorTorque);
		Engine.Release(KeyCode.C);
		// X slows the car to 20, and B then sets 25 and raises callPolice.
		Engine.Hold(KeyCode.X);
		Engine.Frame(0.1f);
		Assert.Equal(20, car.rigidbody.velocity.z);
		Engine.Release(KeyCode.X);
		Engine.Hold(KeyCode.B);
		Engine.Frame(0.1f);
		Assert.Equal(25, car.rigidbody.velocity.z);
		Assert.True(PlayerCar_Script.callPolice);
		Engine.Release(KeyCode.B);
		// V with axis −0.5 switches to the fast clip, clears callPolice and turns the right wheel
		// to −15.
		Engine.Hold(KeyCode.V);
		Engine.axis = -0.5f;
		Engine.Frame(0.1f, 2);
		Assert.Equal("fast", car.audio.clip.name);
		Assert.False(PlayerCar_Script.callPolice);
		Assert.Equal(-15, car.FrontRightWheel.steerAngle);
	}

	[Fact]
	public void SpeedoNeedleTurnsWithSpeedUpToTopSpeed()
	{
		// The speedometer is built alone, so drawn holds exactly the dial and the needle.
		Speedo speedo = new GameObject("speedo").AddComponent<Speedo>();
		speedo.dialTex = new Texture2D(100, 100) { name = "dial" };
		speedo.needleTex = new Texture2D(40, 4) { name = "needle" };
		speedo.topSpeed = 100;
		speedo.topSpeedAngle = 240;
		// A speed of 25 against a top speed of 100 turns the needle a quarter of 240, which is 60.
		// A speed of 150 is past the top and stops at 240.
		Speedo.speed = 25;
		Engine.Frame(0.1f);
		Assert.Equal(new[] { "dial", "needle turned 60" }, Engine.drawn);
		Speedo.speed = 150;
		Engine.Frame(0.1f);
		Assert.Equal("needle turned 240", Engine.drawn[1]);
	}

	[Fact]
	public void FifthHitKillsAndTheResultsOpenFourSecondsLater()
	{
		Open("motoRacing");
		RaceUntilGo();
		Engine.Frame(1, 3);
		// Five traffic hits at 28 each take the 140 health to 0.
		for (int i = 0; i < 5; i++) Hit("traffic2");
		Engine.Frame(0.1f);
		Assert.True(carCollision.carDead);
		// Results open 4 s after death: the race is still loaded after 3.9 s, and endGame is
		// loaded after 4.1 s.
		Engine.Frame(0.1f, 39);
		Assert.Equal("motoRacing", Application.loadedLevelName);
		Engine.Frame(0.1f, 2);
		Assert.Equal("endGame", Application.loadedLevelName);
		// The 3 s race is saved with a score of 30.
		Assert.Equal(0, PlayerPrefs.GetInt("timerM"));
		Assert.Equal(3, PlayerPrefs.GetInt("timerS"));
		Assert.Equal(30, PlayerPrefs.GetInt("score"));
	}

	[Fact]
	public void RaceClockCountsFromZeroAndTheDeadCarSavesIt()
	{
		// Opening the race must zero a leftover static score.
		gameManager.score = 99;
		PlayerPrefs.SetInt("coins", 5);
		Open("motoRacing");
		Assert.Equal(0, gameManager.score);
		RaceUntilGo();
		// 63 s of race read as 1 minute 3 seconds.
		Engine.Frame(1, 63);
		Assert.Equal(1, gameManager.timerM);
		Assert.Equal(3, gameManager.timerS);
		// The coin collected here is added to the stored 5 when results are saved; the police hit
		// then ends the race.
		Find("PlayerCar").SendMessage("OnTriggerEnter", Find("coin").collider);
		Scenes.Body("police car", "police");
		Hit("police car");
		Engine.Frame(1, 5);
		Assert.Equal("endGame", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("timerM"));
		Assert.Equal(3, PlayerPrefs.GetInt("timerS"));
		// 63 s of racing save a score of 630, alongside a bonus of 30.
		Assert.Equal(630, PlayerPrefs.GetInt("score"));
		Assert.Equal(30, PlayerPrefs.GetInt("bonus"));
		Assert.Equal(6, PlayerPrefs.GetInt("coins"));
	}

	[Fact]
	public void MissileDestroysTheTrafficCarItMeets()
	{
		PlayerPrefs.SetInt("currentLevel", 4);
		Open("motoRacing");
		// Taking the missile pickup launches a missile at z velocity 2000.
		Find("PlayerCar").SendMessage("OnTriggerEnter", Find("missileBonus").collider);
		GameObject missile = Find("missile(Clone)"), traffic = Find("traffic1");
		Assert.Equal(2000, missile.rigidbody.velocity.z);
		// The hit is sent to the traffic car by hand. One frame later the missile is gone, smoke
		// has appeared, the car plays its sound and is hidden, and both destroy counters read 1.
		traffic.SendMessage("OnTriggerEnter", missile.collider);
		Engine.Frame(0.1f);
		Assert.Null(Find("missile(Clone)"));
		Assert.NotNull(Find("smoke(Clone)"));
		Assert.True(traffic.audio.isPlaying);
		Assert.False(traffic.renderer.enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("destroySingleRace"));
		Assert.Equal(1, PlayerPrefs.GetInt("destroyWithMissile"));
		// The hidden car is removed 3 s later.
		Engine.Frame(0.1f, 30);
		Assert.Null(Find("traffic1"));
	}

	/// <summary>
	/// Counts Awake calls, so each bullet copied from the prefab adds one.
	/// </summary>
	class Counted : MonoBehaviour
	{
		public static int made;

		void Awake() => made++;
	}

	[Fact]
	public void TankGunFiresEveryPointThreeSecondsAndOtherCarsGetTheNotice()
	{
		PlayerPrefs.SetString("playerSelect", "PlayerCar3");
		Open("motoRacing");
		Find("PlayerCar").GetComponent<firing>().bullet.AddComponent<Counted>();
		// Reset after AddComponent so that only the copies made while B is held are counted.
		Counted.made = 0;
		Engine.Hold(KeyCode.B);
		// 100 frames of 0.02 s, 2 s in all, must fire 5 bullets.
		Engine.Frame(0.02f, 100);
		Assert.Equal(5, Counted.made);

		// With car 1 chosen, B shows the tank-only notice. It is up after one frame and gone
		// within 3 s.
		PlayerPrefs.SetString("playerSelect", "PlayerCar1");
		Engine.Frame(0.1f);
		Engine.Release(KeyCode.B);
		Engine.Frame(0.1f);
		Assert.Contains("Unlimited bullet fire. Only for TANK", Engine.drawn);
		Engine.Frame(0.1f, 29);
		Assert.DoesNotContain("Unlimited bullet fire. Only for TANK", Engine.drawn);
	}

	[Fact]
	public void TrafficDrivesAndIsThrownAwayComputerCarsAndFarObjectsGo()
	{
		Open("motoRacing");
		GameObject traffic = Find("traffic2");
		// 1 s of driving takes traffic2 to z 45.
		Engine.Frame(0.1f, 10);
		Assert.Equal(45, traffic.transform.position.z, 3);
		Hit("traffic2");
		// The hit throws the car with this velocity, yet its z stays at 45, and it is removed 3 s
		// after the hit.
		Assert.Equal(new Vector3(0, 1000, 5000), traffic.rigidbody.velocity);
		Engine.Frame(0.1f, 29);
		Assert.Equal(45, traffic.transform.position.z, 3);
		Assert.NotNull(Find("traffic2"));
		Engine.Frame(0.1f);
		Assert.Null(Find("traffic2"));

		// A computer car has 0.3 motor torque after one frame and is destroyed when it meets a
		// rock.
		computerCars computer = Scenes.Body("computer car").AddComponent<computerCars>();
		computer.FrontLeftWheel = computer.FrontRightWheel = new GameObject("wheel").AddComponent<WheelCollider>();
		Engine.Frame(0.1f);
		Assert.Equal(0.3f, computer.FrontLeftWheel.motorTorque);
		Program.Meet(computer.gameObject, Find("rock"));
		Engine.Frame(0.1f);
		Assert.Null(Find("computer car"));

		// An object at z −11, behind the player, is removed within one frame.
		Find("traffic3").transform.position = new Vector3(0, 0, -11);
		Engine.Frame(0.1f);
		Assert.Null(Find("traffic3"));
	}

	[Fact]
	public void ResultsCountUpAndSaveXpAndLevel()
	{
		// An interstitial is cached first, so opening the results displays one; shown counts every
		// ad displayed.
		ChartBoostAndroid.cacheInterstitial();
		PlayerPrefs.SetInt("score", 300);
		PlayerPrefs.SetInt("bonus", 15);
		PlayerPrefs.SetInt("coins", 7);
		PlayerPrefs.SetInt("timerM", 1);
		PlayerPrefs.SetInt("timerS", 5);
		int shown = ChartBoostAndroid.shown;
		Open("endGame");
		Assert.Equal(shown + 1, ChartBoostAndroid.shown);
		// Index 3 is the score figure, which counts up to 300 plus the 15 bonus, 315, within 11 s.
		Assert.Equal("3", Engine.drawn[3]);
		Engine.Frame(0.1f, 110);
		Assert.Equal(new[] { "Level: 1", "XP: 7%", "Score: ", "315", "Coins: ", "7", "Time: ", "1 : 5" }, Engine.drawn.GetRange(0, 8));
		Assert.Equal(1, PlayerPrefs.GetInt("level"));
		Assert.Equal(7, PlayerPrefs.GetFloat("xp"));

		// Without a fresh cache this button shows no ad; after caching again it shows one.
		Press(900, 660);
		Assert.Equal(shown + 1, ChartBoostAndroid.shown);
		ChartBoostAndroid.cacheInterstitial();
		Press(900, 660);
		Assert.Equal(shown + 2, ChartBoostAndroid.shown);

		// (300, 660) opens the rate popup, and the popup's button at (640, 459) then goes to the
		// main menu.
		Press(300, 660);
		Assert.Contains("Rate Us", Engine.drawn);
		Press(640, 459);
		Assert.Equal("mainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void ClosingShowsTheExitButtonAfterEightSeconds()
	{
		Open("closing");
		// At 7 s the exit corner does nothing and loading is still shown. At 8 s the loading text
		// and icon are gone and the same press quits.
		Engine.Frame(1, 7);
		Press(1240, 30);
		Assert.False(Engine.quit);
		Assert.NotNull(Find("Loading text"));
		Engine.Frame(1);
		Assert.Null(Find("Loading text"));
		Assert.Null(Find("Loading icon"));
		Press(1240, 30);
		Assert.True(Engine.quit);
	}
}
