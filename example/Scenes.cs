using System;
using System.Linq;
using UnityEngine;

/// <summary>What each level holds, wired as the scene in the editor would have it; art and sound are
/// blank placeholders.</summary>
public static class Scenes
{
	public static void Register()
	{
		Host.Register("MainMenu", MainMenu);
		Host.Register("Settings", Settings);
		Host.Register("WeaponSelection", WeaponSelection);
		Host.Register("MissionMenu", MissionMenu);
		Host.Register("LoadingSceen", LoadingSceen);
		Host.Register("MainScene", MainScene);
		// An empty builder, so loading StartMenu only clears the objects not kept.
		Host.Register("StartMenu", () => { });
		Host.Register("DB_MissionManager", () => Add<DB_MissionManager>("DB_MissionManager"));
		Host.Register("DB_ConnectAndQueries", DB_ConnectAndQueries);
		Host.Register("GuiLayer", () => Add<GuiLayer>("GuiLayer"));
		Host.Register("ExitButton", ExitButton);
		Host.Register("SomeClass", () => Add<SomeClass>("SomeClass"));
		Host.Register("SomeOtherClass", () => Add<SomeOtherClass>("SomeOtherClass"));
	}

	static void MainMenu()
	{
		MainMenuController menu = Add<MainMenuController>("MainMenu");
		menu.mainCam = MainCamera();
		// The cam2D component type follows each controller's field: UICamera here and in Settings,
		// Camera in the other scenes.
		menu.cam2D = Camera2D<UICamera>();
		menu.sound_BtnPressed = ButtonSound();
		// Each call makes a new GoogleMobileAds object, so every scene has its own.
		menu.googleRef = Ads();
	}

	static void Settings()
	{
		SettingMenuController settings = Add<SettingMenuController>("SettingsMenu");
		settings.googleRef = Ads();
		settings.slider_Sound = Add<UISlider>("SoundSlider");
		settings.slider_Music = Add<UISlider>("MusicSlider");
		settings.sound_BtnPressed = ButtonSound();
		settings.cam2D = Camera2D<UICamera>();
		settings.mainCam = MainCamera();
	}

	static void WeaponSelection()
	{
		WeaponSelection weapons = Add<WeaponSelection>("WeaponSelection");
		weapons.googleRef = Ads();
		weapons.label_WeaponInfo = new[] { Add<UILabel>("MaceInfo"), Add<UILabel>("ChainSawInfo") };
		// Both arrays keep the same order, mace first and chainsaw second, and every label starts
		// as LOCKED.
		foreach (UILabel label in weapons.label_WeaponInfo) label.text = "LOCKED";
		weapons.lockedImage = new[] { new GameObject("MaceLock"), new GameObject("ChainSawLock") };
		weapons.sound_BtnPressed = ButtonSound();
		weapons.cam2D = Camera2D<Camera>();
		// The result is unused, but the object still has to exist so that Camera.main, which looks
		// up the active object tagged MainCamera, finds one.
		MainCamera();
	}

	static void MissionMenu()
	{
		MissionMenuController menu = Add<MissionMenuController>("MissionMenu");
		menu.sound_BtnPressed = ButtonSound();
		menu.googleRef = Ads();
		menu.cam2D = Camera2D<Camera>();
		MainCamera();
		DB_DisplayCurrentMissionAndItsTasks tasks = Add<DB_DisplayCurrentMissionAndItsTasks>("MissionTasks");
		(tasks.label_CurrentMissionTasks, tasks.label_Tasks, tasks.texture_Tasks_Bg, tasks.tex2D_tasksBg) = TaskBoard();
		// A fresh MissionManager object is made here and again in MainScene; neither is kept
		// across loads.
		tasks.refManager = Add<MissionManagerClass>("MissionManager");
	}

	static void DB_ConnectAndQueries()
	{
		DB_ConnectAndQueries screen = Add<DB_ConnectAndQueries>("DB_ConnectAndQueries");
		(screen.label_CurrentMissionTasks, screen.label_Tasks, screen.texture_Tasks_Bg, screen.tex2D_tasksBg) = TaskBoard();
	}

	static void LoadingSceen()
	{
		Add<LoadMainScene>("LoadMainScene");
		GameObject text = new GameObject("LoadingText");
		// The label and the typewriter share one object, and the typewriter gets the label through
		// its loading field.
		text.AddComponent<TypeWriterEffect>().loading = text.AddComponent<UILabel>();
		Add<SelfDisableLoadingScreen>("LoadingScreen");
	}

	static void MainScene()
	{
		// Placed at y 1 with the default collider radius of 0.5.
		GameObject player = new GameObject("Player") { tag = "Player" };
		player.transform.position = new Vector3(0, 1, 0);
		player.AddComponent<Collider>();
		player.AddComponent<PlayerMovement>();
		player.AddComponent<DamageThePlayer>();

		GameObject model = new GameObject("PlayerModel");
		model.transform.position = player.transform.position;
		model.AddComponent<Animator>().enabled = false;
		model.AddComponent<RotateCamera>();

		Camera mainCam = MainCamera();
		mainCam.transform.position = new Vector3(0, 1.8f, 0);
		mainCam.gameObject.AddComponent<CameraTransformAccordingToPlayer>().player = player.transform;
		Camera cam2D = Camera2D<Camera>();

		GameController game = Add<GameController>("GameController");
		game.zombieEatingAfterGameOver = new AudioClip("ZombieEating", 2);
		game.playerWalking = new AudioClip("PlayerWalking", 1);
		game.mainCam = mainCam;
		game.cam2D = cam2D;
		game.googleRef = Ads();
		game.player = player;
		game.refManager = Add<MissionManagerClass>("MissionManager");
		game.label_distnceThisRun = Add<UILabel>("DistanceThisRun");
		game.label_DistanceCovered = Add<UILabel>("DistanceCovered");
		game.label_CurrentMission = Add<UILabel>("CurrentMission");
		game.currentMissionTasksRoDo = Add<UILabel>("CurrentTask");
		game.tapToPlay = new GameObject("TapToPlay");
		// Hidden objects are inactive from the start, so they get no Awake at load, and tag
		// lookups and frames skip them until SetActive(true) wakes them.
		game.chainSaw = Hidden("ChainSaw");
		game.pauseMenu = Hidden("PauseMenu");
		game.gamePlayButtons = Hidden("GamePlayButtons");
		game.gameOverMenu = Hidden("GameOverMenu");
		game.popUps = Hidden("PopUps");
		game.resumeMenuAfterPopUp = Hidden("ResumeMenu");
		game.bloodSplater = Hidden("BloodSplatter");

		// Five tiles placed 15 apart, at z = 0, 15, 30, 45 and 60.
		for (int i = 0; i < 5; i++)
		{
			GameObject tile = new GameObject("PathTile" + i) { tag = "PathTile" };
			tile.transform.position = new Vector3(0, 0, i * 15);
			tile.AddComponent<Collider>();
		}
		GameObject trigger = new GameObject("PathGenerator");
		// At z -20 with radius 9, the trigger is 20 from the player's (0, 1, 0), at least 9 + 0.5,
		// so the two do not overlap at the start.
		trigger.transform.position = new Vector3(0, 1, -20);
		trigger.AddComponent<Collider>().radius = 9;
		trigger.AddComponent<PathGenerator>();
		trigger.AddComponent<FollowPlayerInDistance>().player = player.transform;

		// Five numbers from 1, giving Zombie1 to Zombie5; prefabs stay out of the scene, and only
		// their Instantiate copies enter it.
		GameObject[] enemies = Five(i => Prefab("Zombie" + i, "Enemy"));
		foreach (GameObject enemy in enemies)
		{
			enemy.AddComponent<Animation>();
			// Each enemy gets its own array of five clips.
			enemy.AddComponent<FindPlayer>().attackSound = Five(i => new AudioClip("ZombieAttack" + i, 1));
			enemy.AddComponent<EnemySelfDestroy>();
		}
		GameObject[] hurdles = Five(i => Prefab("Hurdle" + i, "Hurdles"));
		// Both enemy spawners share the same prefab array.
		player.AddComponent<InstantiateEnemy>().enemy = enemies;
		InstantiateEnemyInPlayersLine inLine = player.AddComponent<InstantiateEnemyInPlayersLine>();
		inLine.enemy = enemies;
		inLine.player = player;
		InstantiateHurdles hurdleSpawner = player.AddComponent<InstantiateHurdles>();
		hurdleSpawner.hurldes = hurdles;
		hurdleSpawner.player = player;

		Add<Bullet>("Bullet").transform.position = player.transform.position;
	}

	static void ExitButton()
	{
		Add<EasyButton>("Exit");
		Add<ExitButton>("ExitButton");
	}

	/// <summary>
	/// The new object enters the scene; during a build, its component's Awake waits until the
	/// builder returns.
	/// </summary>
	static T Add<T>(string name) where T : Component, new() { return new GameObject(name).AddComponent<T>(); }

	/// <summary>
	/// Indices run from 1 to 5, not from 0.
	/// </summary>
	static T[] Five<T>(Func<int, T> make) { return Enumerable.Range(1, 5).Select(make).ToArray(); }

	static GameObject Hidden(string name)
	{
		GameObject hidden = new GameObject(name);
		hidden.SetActive(false);
		return hidden;
	}

	/// <summary>
	/// The tag and collider are set on the prefab, so every Instantiate copy carries both.
	/// </summary>
	static GameObject Prefab(string name, string tag)
	{
		GameObject prefab = Host.Prefab(name);
		prefab.tag = tag;
		prefab.AddComponent<Collider>();
		return prefab;
	}

	static Camera MainCamera()
	{
		// The AudioSource lets scripts that read this camera's audio property find a source.
		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<AudioSource>();
		return camera.AddComponent<Camera>();
	}

	static T Camera2D<T>() where T : Component, new()
	{
		GameObject camera = new GameObject("2D Camera") { tag = "Cam2D" };
		camera.AddComponent<AudioSource>();
		return camera.AddComponent<T>();
	}

	/// <summary>
	/// A new 0.5 s clip on each call.
	/// </summary>
	static AudioClip ButtonSound() { return new AudioClip("ButtonClick", 0.5f); }

	static GoogleMobileAdsImplement Ads() { return Add<GoogleMobileAdsImplement>("GoogleMobileAds"); }

	static (UILabel, UILabel[], UITexture[], Texture2D[]) TaskBoard()
	{
		// The title, five task labels, five backgrounds and two textures: "not done" first, then
		// "done".
		return (Add<UILabel>("MissionTitle"), Five(i => Add<UILabel>("Task" + i)), Five(i => Add<UITexture>("TaskBackground" + i)),
			new[] { new Texture2D { name = "not done" }, new Texture2D { name = "done" } });
	}
}
