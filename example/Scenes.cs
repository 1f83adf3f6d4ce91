// Unity's scenes and prefabs for the game's scripts, built in code: the objects, names, tags and inspector values the scripts look up.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// All four levels are built by the same Level method, so each gets the same objects, markers
	/// and characters.
	/// </summary>
	public static readonly string[] levels = { "city", "railwayStation", "militaryCompound", "airPort" };

	/// <summary>
	/// Prefabs runs once, here, while the scene builders are only handed to the engine under their
	/// names.
	/// </summary>
	public static void Register()
	{
		Engine.AddScene("mainMenu", MainMenu);
		Engine.AddScene("loadingScene", Loading);
		foreach (string level in levels) Engine.AddScene(level, Level);
		Prefabs();
	}

	/// <summary>
	/// Parents the object before setting its active flag; with active false the object, and any
	/// children added later, start inactive, which is how the hidden panels below are made.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// T is the button's own script; every button made this way also gets a UIButton.
	/// </summary>
	static GameObject Button<T>(string name, GameObject parent) where T : MonoBehaviour, new()
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<T>();
		go.AddComponent<UIButton>();
		return go;
	}

	/// <summary>
	/// Returns the panel itself so one call can both fill it with buttons and be assigned to a
	/// field.
	/// </summary>
	static GameObject Buttons<T>(GameObject panel, params string[] names) where T : MonoBehaviour, new()
	{
		foreach (string name in names) Button<T>(name, panel);
		return panel;
	}

	/// <summary>
	/// Builds a positioned, tagged point with a renderer and hideOnPlay; the tag defaults to
	/// Untagged.
	/// </summary>
	static GameObject Marker(string name, float x, float y, float z, string tag = "Untagged")
	{
		GameObject go = Obj(name);
		go.tag = tag;
		go.transform.position = new Vector3(x, y, z);
		go.AddComponent<MeshRenderer>();
		go.AddComponent<hideOnPlay>();
		return go;
	}

	/// <summary>
	/// The MainCamera tag is what Camera.main searches for, and Program's aim command turns
	/// whichever camera that returns.
	/// </summary>
	static GameObject MainCamera(GameObject parent)
	{
		GameObject camera = Obj("Main Camera", parent);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		return camera;
	}

	static void MainMenu()
	{
		GameObject handler = Obj("mainMenuHandler");
		gameManager menu = handler.AddComponent<gameManager>();
		SoundHandler sound = handler.AddComponent<SoundHandler>();
		handler.AddComponent<escHandler>();
		handler.AddComponent<soundFixer>();
		handler.AddComponent<StartAppBackPlugin>();
		sound.soundSourceObject = Obj("soundSource");
		sound.soundSourceObject.AddComponent<AudioSource>();
		sound.musicSourceObject = Obj("musicSource");
		sound.musicSourceObject.AddComponent<AudioSource>();
		MainCamera(null);
		GameObject ads = Obj("Adshandler");
		ads.AddComponent<adshandler>();
		ads.AddComponent<parseDownloader>();

		menu.mainMenuPanel = Buttons<btnClick>(Obj("mainMenuPanel"), "playBtn", "settingsBtn", "exitBtn", "moreBtn", "rateBtn", "adBtn",
			"adsFreeBtn", "dummyAdsFree", "optionsBtn", "mainMenuBtn", "shareBtn", "achivementsBtn", "leaderboardBtn", "commingSoon");
		// GameObject.Find only sees active objects, so this works because adsFreeBtn was just made
		// under the active mainMenuPanel.
		menu.mainMenuPanel.AddComponent<adsButtonhandler>().removeAdsBtn = GameObject.Find("adsFreeBtn");
		Button<buttonDebug>("testAdButton", menu.mainMenuPanel);
		GameObject title = Obj("title", menu.mainMenuPanel);
		title.AddComponent<Text>();
		myTypewriter typewriter = title.AddComponent<myTypewriter>();
		typewriter.asd = "Sniper";
		typewriter.delay = 0.1f;

		// Panels made with active false start hidden; their buttons cannot be found by name, and
		// so cannot be clicked from Program, while the panel stays inactive.
		menu.modeSelectionPanel = Buttons<btnClick>(Obj("modeSelectionPanel", null, false), "campaignBtn", "wantedBtn", "challengeBtn", "modeBack");
		Obj("commingSoonLabel", menu.modeSelectionPanel).AddComponent<UILabel>();
		menu.settingspanel = Buttons<btnClick>(Obj("settingspanel", null, false), "soundOn", "soundOf", "musicOn", "musicOf", "settingsBack");
		// FindChild on the panel's transform searches the children of the inactive settingspanel,
		// which GameObject.Find would not reach.
		sound.soundOnBtn = menu.settingspanel.transform.FindChild("soundOn").gameObject;
		sound.soundOfBtn = menu.settingspanel.transform.FindChild("soundOf").gameObject;
		sound.musicOnBtn = menu.settingspanel.transform.FindChild("musicOn").gameObject;
		sound.musicOfBtn = menu.settingspanel.transform.FindChild("musicOf").gameObject;
		menu.exitDialougePanel = Buttons<btnClick>(Obj("exitDialougePanel", null, false), "yesBtn", "noBtn");

		menu.levelSelectionPanel = Buttons<btnClick>(Obj("levelSelectionPanel", null, false), "backBtn", "homeatLS", "soliderBtn", "leiBtn", "nextBtn");
		selecLevelScreen select = menu.levelSelectionPanel.AddComponent<selecLevelScreen>();
		// The four level buttons get UIImageButton instead of the UIButton that Button adds, and
		// the array keeps the order of the names.
		select.levelButtons = new[] { "level1Btn", "levelOneBtn", "levelTwoBtn", "levelThreeBtn" }.Select(name =>
		{
			GameObject button = Obj(name, menu.levelSelectionPanel);
			button.AddComponent<btnClick>();
			button.AddComponent<UIImageButton>();
			return button;
		}).ToArray();
	}

	static void Loading()
	{
		GameObject bar = Obj("loadingbar");
		// The loader script gets the bar's UISprite, whose fill amount the look command prints.
		Obj("loader").AddComponent<loadingScene>().loadingbar = bar.AddComponent<UISprite>();
		MainCamera(null);
	}

	static TextAsset Description(string file)
	{
		// Reads from a Descriptions folder beside the executable each time a level is built; a
		// missing file throws and stops the build. The asset is named after its file.
		return new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Descriptions", file))) { name = file };
	}

	static void Level()
	{
		// Named as in Constants.gamePlayHandlers.
		GameObject handlers = Obj("gamePlayHandlers");
		gameManager manager = handlers.AddComponent<gameManager>();
		timeHandler timer = handlers.AddComponent<timeHandler>();
		resourcemanager resources = handlers.AddComponent<resourcemanager>();
		soundPlayHandler deathSounds = handlers.AddComponent<soundPlayHandler>();
		deathSounds.male = new AudioClip("maleDeath");
		deathSounds.female = new AudioClip("femaleDeath");
		deathSounds.levelUp = new AudioClip("levelUp");
		playerHealth health = handlers.AddComponent<playerHealth>();
		SoundPlayer sounds = handlers.AddComponent<SoundPlayer>();
		sounds.bulletSound = new AudioClip("bulletSound");
		sounds.playerDamage = new AudioClip("playerDamage");
		handlers.AddComponent<alertEnemies>();
		handlers.AddComponent<AudioSource>();
		handlers.AddComponent<soundFixer>();

		// Tagged with the value also held in Constants.Player; its input controller starts
		// disabled.
		GameObject player = Obj("myPlayer");
		player.tag = "Player";
		player.AddComponent<FPSInputController>().enabled = false;
		player.AddComponent<FPSController>();
		player.AddComponent<GunHanddle>().CurrentGun = player.AddComponent<Gun>();
		// The camera is a child of the player, placed 2 units up.
		MainCamera(player).transform.position = new Vector3(0, 2, 0);
		Obj("radio").AddComponent<AudioSource>();

		health.healthBar = Obj("healthBar");
		health.healthBar.AddComponent<UISlider>();
		health.bloodParticle = Obj("bloodParticle");
		Engine.MakePrefab(health.bloodParticle);
		health.pointt = Obj("pointt");
		health.missileHit = new AudioClip("missileHit");

		manager.LevelDescriptionPanel = Obj("LevelDescriptionPanel");
		manager.LevelDescriptionPanel.AddComponent<descriptionManager>().allFiles =
			new[] { Description("campaign.txt"), Description("wanted.txt"), Description("challenge.txt") };
		Obj("descriptionLabel", manager.LevelDescriptionPanel).AddComponent<UILabel>();
		Obj("objectiveImage", manager.LevelDescriptionPanel, false).AddComponent<UISprite>();
		GameObject play = Obj("playLevel", manager.LevelDescriptionPanel);
		// An empty array rather than null, so there is nothing to activate.
		play.AddComponent<playLevelBtn>().objectsTOActivate = new GameObject[0];
		play.AddComponent<btnClickForPlayGame>();
		play.AddComponent<UIButton>();

		manager.gamePlayPanel = Buttons<fireAndZoom>(Obj("gamePlayPanel"), "fireBtn", "zoomBtn");
		Button<btnClickForPlayGame>("pauseBtn", manager.gamePlayPanel);
		GameObject breath = Obj("breathBtn", manager.gamePlayPanel);
		breath.AddComponent<breathHandler>();
		breath.AddComponent<UISprite>();
		breath.AddComponent<UIButton>();
		breath.AddComponent<Animator>();
		GameObject distance = Obj("distanceLabel", manager.gamePlayPanel);
		distance.AddComponent<distanceMeter>();
		distance.AddComponent<UILabel>();
		timer.timelabel = Obj("timeLabel", manager.gamePlayPanel).AddComponent<UILabel>();

		// These panels start active, unlike the exit dialogue; retryBtn and mainmenuBtn occur in
		// more than one panel, so a lookup by name alone can match more than one object.
		manager.pauseMenuPanel = Buttons<btnClickForPlayGame>(Obj("pauseMenuPanel"), "resumeBtn", "retryBtn", "menuBtn", "ratethisApp", "playBtn", "exitBtn");
		manager.missionFailedPanel = Buttons<btnClickForPlayGame>(Obj("missionFailedPanel"), "retryBtn", "mainmenuBtn");
		Obj("reasonToFail", manager.missionFailedPanel).AddComponent<UILabel>();
		manager.missionCompletedPanel = Buttons<btnClickForPlayGame>(Obj("missionCompletedPanel"), "nextBtn", "nextLevelBtn", "replayBtn", "mainmenuBtn");
		Obj("objectiveClearImage", manager.missionCompletedPanel).AddComponent<UISprite>();
		// Looked up under missionCompletedPanel so that panel's own nextLevelBtn is the one
		// stored.
		manager.nxtBtn = manager.missionCompletedPanel.transform.FindChild("nextLevelBtn").gameObject;
		manager.exitDialougePanel = Buttons<btnClickForPlayGame>(Obj("exitDialougePanel", null, false), "tickBtn", "crossBtn");
		manager.removeAdspanel = Buttons<btnClickForPlayGame>(Obj("removeAdspanel"), "watchVideoBtn", "watchVideoToSkip", "notNowBtn");
		manager.gunView = Obj("gunView");
		manager.scopePanel = Obj("scopePanel");

		Marker("saraFinnSpawn", 30, 0, 60);
		// Three tagged enemy spawns four units apart: i = 0, 1, 2 gives x = 26, 30, 34 at z = 64.
		for (int i = 0; i < 3; i++) Marker("saraFinnEnemySpawn" + i, 26 + 4 * i, 0, 64, "saraFinEnemiesSpawn");
		Marker("Cube5", -20, 0, 60);
		Marker("Cube7", 20, 0, 70);
		Marker("Cube8", 40, 0, 90);
		// Prisoner spawns in a line at x = -30 and z = 50, 60 and 70, without a tag.
		for (int i = 0; i < 3; i++) Marker("prisonerSpawn" + i, -30, 0, 50 + 10 * i);
		Marker("patpoint1", 0, 0, 80);
		Marker("patpoint2", 10, 0, 80);
		Marker("patpoint3", -10, 0, 80);
		Marker("patpoint6", 0, 0, 60);
		Marker("patpoint9", 0, 0, 100);
		// Three points tagged pat: x = -10, 0 and 10 at z = 70.
		for (int i = 0; i < 3; i++) Marker("pat" + i, -10 + 10 * i, 0, 70, "pat");
		Marker("roofPoint0", 60, 8, 76, "roofPoints");
		Marker("roofPoint1", 80, 8, 76, "roofPoints");
		// enemyPos points sit at y = -24, below the other markers at 0 or 8.
		Marker("enemyPos0", 90, -24, -40, "enemyPos");
		Marker("enemyPos1", 70, -24, -70, "enemyPos");
		// A single spawning point, so the array has length one.
		resources.spwningPoints = new[] { Marker("spawnPoint0", 15, 0, 50) };

		// One door per train: train i sits at x = -40 + 80i and its door 2 units further along x,
		// so train0 is at -40 with its door at -38 and train1 at 40 with its door at 42; each door
		// is parented to its train so it moves with it.
		resources.trainDoors = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			GameObject train = Obj("train" + i);
			train.tag = Tags.train;
			train.transform.position = new Vector3(-40 + 80 * i, 0, 40);
			// The train script starts disabled, so the trains stay in place until it is enabled.
			train.AddComponent<trainScript>().enabled = false;
			resources.trainDoors[i] = Obj("door", train);
			resources.trainDoors[i].transform.position = new Vector3(-38 + 80 * i, 0, 40);
		}

		GameObject bomb = Obj("bombSpot");
		bomb.transform.position = new Vector3(-20, 0, 40);
		bomb.AddComponent<blastTrigger>();
		// A trigger sphere of radius 1 around bombSpot: a character's body collider of radius 0.6
		// touches it once the centres are within 1.6 units, which sends OnTriggerEnter to both
		// objects.
		Collider trigger = bomb.AddComponent<Collider>();
		trigger.isTrigger = true;
		trigger.radius = 1;

		// AddComponent returns the patroling component, and .gameObject gets back the character to
		// store.
		resources.c1Resources = ScenePrefab(Character("helicopterGuard", true, deathhandling.personGender.male)).AddComponent<patroling>().gameObject;
		resources.saraFinn = ScenePrefab(Character("saraFinn", false, deathhandling.personGender.female));
		resources.saraFinnEnemy = ScenePrefab(Character("saraFinnEnemy", true, deathhandling.personGender.male));
		resources.blackWithBC = ScenePrefab(Character("blackWithBC", true, deathhandling.personGender.male));
		resources.terroristWithBag = ScenePrefab(Character("terroristWithBag", true, deathhandling.personGender.male));
		// The destination is looked up by name with GameObject.Find when the character's Start
		// runs, so it must match the bombSpot object built above.
		resources.terroristWithBag.AddComponent<reachingToDestination>().destination = "bombSpot";
		resources.yellowSuit = ScenePrefab(Character("yellowSuit", true, deathhandling.personGender.male));
		resources.yellowSuit.AddComponent<enemyMovement>();
		resources.prisoner = ScenePrefab(Character("prisoner", true, deathhandling.personGender.male));
		resources.robber = ScenePrefab(Character("robber", true, deathhandling.personGender.male));
	}

	static GameObject ScenePrefab(GameObject go)
	{
		Engine.MakePrefab(go);
		return go;
	}

	/// <summary>
	/// Builds a character from two sphere colliders: the body, radius 0.6, at the object's position
	/// and a head child, radius 0.25, 1.8 above it, both with RootObject set to the body. Only
	/// enemies get the Enemy tag. Contact checks skip pairs under the same root, so head and body
	/// never touch each other.
	/// </summary>
	static GameObject Character(string name, bool enemy, deathhandling.personGender gender)
	{
		GameObject body = Obj(name);
		if (enemy) body.tag = "Enemy";
		body.AddComponent<Animator>();
		body.AddComponent<NavMeshAgent>();
		body.AddComponent<deathhandling>().gender = gender;
		body.AddComponent<Hit_Body>().RootObject = body;
		body.AddComponent<Collider>().radius = 0.6f;
		GameObject head = Obj("head", body);
		head.transform.position = new Vector3(0, 1.8f, 0);
		head.AddComponent<Hit_Head>().RootObject = body;
		head.AddComponent<Collider>().radius = 0.25f;
		return body;
	}

	static void Prefabs()
	{
		GameObject blackSuit = Character("blackSuitAndBC", true, deathhandling.personGender.male);
		// Cube8 is a marker built by Level, so this destination exists only inside a level scene.
		blackSuit.AddComponent<reachingToDestination>().destination = "Cube8";
		Resources.Add("Characters/blackSuitAndBC", blackSuit);
		GameObject girl = Character("girlHP", true, deathhandling.personGender.female);
		girl.AddComponent<reachingToDestination>();
		Resources.Add("Characters/girlHP", girl);
		GameObject zombie = Character("FatZombie", true, deathhandling.personGender.male);
		// This zombie is a target whose decision after reaching is missionFailed.
		zombie.AddComponent<movementAI>().decision = movementAI.afterReaching.missionFailed;
		zombie.GetComponent<deathhandling>().type = deathhandling.personType.target;
		Resources.Add("Characters/FatZombie", zombie);
		GameObject marine = Character("lowPolyMarine", true, deathhandling.personGender.male);
		marine.AddComponent<patroling>();
		Obj("muzzle", marine).AddComponent<muzzlehandler>();
		Resources.Add("Characters/lowPolyMarine", marine);
		Resources.Add("AnimatorController/Idle", new RuntimeAnimatorController { name = "Idle" });
		Resources.Add("AnimatorController/walk", new RuntimeAnimatorController { name = "walk" });
		Resources.Add("Particles/bumbBlast", Obj("bumbBlast"));
		Resources.Add("Particles/BloodShed", Obj("BloodShed"));
		GameObject bullet = Obj("enemyBullet");
		bullet.AddComponent<enemyBulletScript>();
		Resources.Add("enemyBullet", bullet);

		GameObject bulletCam = Obj("bulletCam");
		bulletCamScript script = bulletCam.AddComponent<bulletCamScript>();
		GameObject round = Obj("bullet", bulletCam);
		script.bulletrenderer = round.AddComponent<MeshRenderer>();
		round.AddComponent<bulletRotate>();
		// This Camera is not tagged MainCamera, so Camera.main never returns it.
		script.camera = Obj("Camera", bulletCam).AddComponent<Camera>();
		Resources.Add("bulletCam", bulletCam);
	}
}
