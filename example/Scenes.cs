// The engine's part of the game: scenes are engine files and are not written, so each level's
// objects are built here in code, with the names, tags and inspector values the scripts read.
// Art is blank: a texture is a name and a size, a clip a name.
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Level names in build order; Open hands them to the engine as its list of levels.
	/// </summary>
	public static readonly string[] buildOrder = { "mainMenu", "chooseRace", "playerSelect", "help", "motoRacing", "motoRacingKid", "policeMode", "endGame", "settings", "credits", "achievements", "closing" };

	/// <summary>Opens a level as the engine would and runs its first frame.</summary>
	public static void Open(string level)
	{
		// The builder is set before the load so that the first level is built like every later
		// one.
		Engine.buildOrder = buildOrder;
		Engine.sceneBuilder = Build;
		Application.LoadLevel(level);
		// Two frames of zero seconds: the load takes effect at the end of the first, and the
		// second starts the new level's scripts and draws them, with no game time passing.
		Engine.Frame(0);
		Engine.Frame(0);
	}

	/// <summary>
	/// A blank 100 by 100 texture; its name is what GUI calls record when they draw it.
	/// </summary>
	static Texture2D Art(string name) => new Texture2D(100, 100) { name = name };

	static AudioClip Clip(string name) => new AudioClip { name = name };

	/// <summary>An object that physics can meet: collider, rigidbody, renderer and sound.</summary>
	public static GameObject Body(string name, string tag = "Untagged", float z = 0)
	{
		GameObject obj = new GameObject(name) { tag = tag };
		obj.transform.position = new Vector3(0, 0, z);
		obj.AddComponent<Collider>();
		obj.AddComponent<Rigidbody>();
		obj.AddComponent<Renderer>();
		obj.AddComponent<AudioSource>();
		return obj;
	}

	/// <summary>
	/// Inactive, so Find misses it and the engine runs none of its scripts; Instantiate makes the
	/// live copies.
	/// </summary>
	static GameObject Prefab(string name, string tag = "Untagged")
	{
		GameObject obj = Body(name, tag);
		obj.SetActive(false);
		return obj;
	}

	/// <summary>The sound object: its inspector values are set before it wakes.</summary>
	static void Sound(string name, bool kept)
	{
		GameObject obj = new GameObject(name);
		// Kept inactive while parts are added, so AddComponent does not call Awake before the
		// fields below are set.
		obj.SetActive(false);
		obj.AddComponent<AudioSource>();
		if (kept) obj.AddComponent<MySingleton>();
		changeSoundWithScene sound = obj.AddComponent<changeSoundWithScene>();
		sound.muteTexture = Art("Sound off");
		sound.unmuteTexture = Art("Sound on");
		sound.buttonSound = Clip("button");
		sound.swipeSound = Clip("swipe");
		sound.playerO = obj;
		// Waking runs Awake on the scripts in the order they were added, MySingleton first when
		// kept, with every field already in place.
		obj.SetActive(true);
	}

	public static void Build(string level)
	{
		// Every level builds its own audioPlayer, whatever else it holds.
		Sound("audioPlayer", true);
		switch (level)
		{
		case "chooseRace":
			chooseRace race = new GameObject("chooseRace").AddComponent<chooseRace>();
			race.raceTx = Art("Choose a race");
			race.norBtn = Art("Normal");
			race.polBtn = Art("Police");
			race.kidBtn = Art("Kid");
			race.loading = Art("Loading");
			break;
		case "playerSelect":
			GameObject cars = new GameObject("cars");
			carSelect select = new GameObject("carSelect").AddComponent<carSelect>();
			for (int i = 1; i <= 6; i++)
			{
				// car1Pos lands at x 0, car2Pos at -10, down to car6Pos at -50; the car and detail
				// arrays are filled from index 1.
				new GameObject("car" + i + "Pos").transform.position = new Vector3(10 - 10 * i, 0, 0);
				select.cars[i] = new GameObject("PlayerCar" + i);
				// Parenting under cars makes each car a child of that object for child lookups.
				select.cars[i].transform.parent = cars.transform;
				select.details[i] = Art("Car " + i + " details");
			}
			select.nextBtn = Art("Next");
			select.prevBtn = Art("Previous");
			select.selectBtn = Art("Select");
			select.backBtn = Art("Back");
			select.counterTex = Art("Coins");
			select.loading = Art("Loading");
			break;
		case "help":
		case "credits":
			// Both pages use the credits script with the same values; only the object's name tells
			// them apart.
			credits page = new GameObject(level).AddComponent<credits>();
			page.levelName = "settings";
			page.bg = Art("How to play");
			break;
		case "motoRacing":
		case "motoRacingKid":
		case "policeMode":
			// All three race levels get the same objects.
			Race();
			break;
		case "endGame":
			endGame end = new GameObject("endGame").AddComponent<endGame>();
			end.menuBtn = Art("Menu");
			end.raceBtn = Art("Race again");
			end.selectCar = Art("Select car");
			end.moreBtn = Art("More games");
			end.rateUs = Art("Rate us");
			end.loading = Art("Loading");
			break;
		case "achievements":
			new GameObject("achievements").AddComponent<ach>();
			break;
		case "closing":
			// Only closing adds a second sound object, and it is built without MySingleton.
			Sound("soundObject", false);
			closing goodbye = new GameObject("closing").AddComponent<closing>();
			goodbye.loading = new GameObject("Loading icon");
			goodbye.txt = new GameObject("Loading text");
			break;
		}
	}

	static void Race()
	{
		new GameObject("Main Camera");
		new GameObject("gameManager").AddComponent<gameManager>();
		GameObject countdown = new GameObject("countdown");
		countdown.AddComponent<GUIText>();
		countdown.AddComponent<StartCounting>().background = Art("Get ready");

		GameObject car = Body("PlayerCar", "Player");
		Player player = car.AddComponent<Player>();
		player.normalSpeed = Clip("engine");
		player.highSpeed = Clip("rocket engine");
		player.crash = Clip("crash");
		player.rocket = new GameObject("rocket");
		// The shield bubble starts switched off, while the rocket object starts on.
		player.shieldObj = new GameObject("shield bubble");
		player.shieldObj.SetActive(false);
		player.policePrefab = Prefab("police", "police").transform;
		player.policeTime = 3;
		player.accelPad = new GameObject("accelPad").AddComponent<Joystick>();
		carCollision hits = car.AddComponent<carCollision>();
		hits.explosion = Prefab("explosion");
		hits.explosionSnd = Clip("explosion");
		firing gun = car.AddComponent<firing>();
		gun.bullet = Prefab("bullet", "fire");
		gun.speed = 2000;
		gun.destroyTime = 2;
		gun.shootPad = new GameObject("shootPad").AddComponent<Joystick>();
		new GameObject("spawnPos");
		missile_fire launcher = new GameObject("misile").AddComponent<missile_fire>();
		launcher.missile = Prefab("missile", "missile");
		launcher.speed = 2000;
		launcher.destroyTime = 3;

		// One smoke prefab is shared by all three traffic cars.
		GameObject smoke = Prefab("smoke");
		for (int i = 1; i <= 3; i++)
		{
			// Traffic cars stand at z 20, 40 and 60.
			GameObject traffic = Body("traffic" + i, "traffics", 20 * i);
			traffic.AddComponent<Traffic>().smoke = smoke;
			traffic.AddComponent<destroyObjects>();
		}
		foreach (string pickup in new[] { "coin", "shield", "heart", "missileBonus", "changeLap" })
		{
			// Each pickup is tagged with its own name, and all stand at z 30.
			Body(pickup, pickup, 30);
		}
		// The rock, tagged deadObj, stands furthest ahead at z 50.
		Body("rock", "deadObj", 50);
	}
}
