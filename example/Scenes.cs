// The host's stand-in for Unity's scene and prefab files: the game's scenes and prefabs built in code, with the
// names, places, sizes, components and field values that the scripts in src/ expect. Art is a blank placeholder:
// a renderer of a size, a named sprite, texture or clip.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Each scene is kept by name as a builder. Host.LoadScene runs it while building is set, so
	/// nothing made here is live or awoken until the whole scene exists; then every root is entered
	/// and awoken.
	/// </summary>
	public static void Register()
	{
		Host.Register("loading", LoadingScene);
		Host.Register("gameplay", GameplayScene);
		Host.Register("menu", MenuScene);
	}

	/// <summary>
	/// The parent is set before localPosition, so x, y and z are relative to the parent; for
	/// example Make("Flywheel", windmill, 0, 4, 0) sits 4 above the windmill.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// Marks the new root as a prefab, so it and all its children fail Host.IsLive and get no
	/// Awake, Start or Update until Instantiate makes a live copy.
	/// </summary>
	static GameObject Prefab(string name, float x = 0, float y = 0, float z = 0) => Host.Prefab(Make(name, null, x, y, z));

	/// <summary>
	/// The renderer and the optional box collider share one size; for example, 2, 1.5 and 4.5 is
	/// the car box used for the player, the rival and the traffic.
	/// </summary>
	static void Size(GameObject go, float width, float height, float length, bool collider = false)
	{
		go.AddComponent<Renderer>().size = new Vector3(width, height, length);
		if (collider) go.AddComponent<BoxCollider>().size = new Vector3(width, height, length);
	}

	/// <summary>
	/// Main Camera is tagged MainCamera so Camera.main finds it, at the same spot
	/// CarSelectionScreen puts it back to on Play. UICamara and HUD camara sit far from the road,
	/// at y 200 and -100.
	/// </summary>
	static void Cameras()
	{
		GameObject main = Make("Main Camera", null, 0, 3.03f, -8.48f);
		main.tag = "MainCamera";
		main.AddComponent<Camera>();
		main.AddComponent<CamarFollowing>();
		Make("UICamara", null, 0, 200, -10).AddComponent<Camera>();
		Make("HUD camara", null, 0, -100, -10).AddComponent<Camera>();
	}

	static void LoadingScene()
	{
		// Program loads this scene unless its first argument is menu.
		GameObject camera = Make("Main Camera", null, 0, 0, -10);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		Make("LoadingScreen").AddComponent<LoadingScreen>();
	}

	static void GameplayScene()
	{
		Cameras();
		// SteerLeft and SteerRight are children of Controls, which is handed to the GameManager as
		// one object.
		GameObject controls = Make("Controls");
		Make("SteerLeft", controls).AddComponent<Image>();
		Make("SteerRight", controls).AddComponent<Image>();
		// The name Gamemanger is the one CarSelectionScreen looks up with GameObject.Find.
		var manager = Make("Gamemanger").AddComponent<GameManager>();
		manager.Controls = controls;
		// Passing false leaves MenuHandler2 off; only the menu scene passes true.
		manager._goGameplayHandler = GameplayHandlerPrefab(false);
		manager._goSoundHandler = SoundHandlerPrefab();
		// UIHandler creates the first screen, MenuScreen, in Start and finds the others by prefab
		// name, so each name must match a string the screen scripts pass to ShowScreen.
		Make("UIHandler").AddComponent<UIHandler>()._arrUIScreen = new[] {
			MenuScreenPrefab(), CarSelectionPrefab(), HUDScreenPrefab(), PauseScreenPrefab(),
			GameOverScreenPrefab(), PurchasePrefab(), SettingsScreenPrefab() };
	}

	static GameObject SoundHandlerPrefab()
	{
		GameObject go = Prefab("SoundHandler");
		// SoundHandler.Awake takes the AudioSource from its own object, so the source is added to
		// the same prefab.
		go.AddComponent<AudioSource>();
		var sound = go.AddComponent<SoundHandler>();
		// Each clip is its own object, so PlayMusic's clip comparison can tell the menu music from
		// the game music.
		sound._acCrash = new AudioClip { name = "crash" };
		sound._acHorn = new AudioClip { name = "horn" };
		sound._acNearMiss = new AudioClip { name = "near miss" };
		sound._acButton = new AudioClip { name = "button" };
		sound._acMenuMusic = new AudioClip { name = "menu music" };
		sound._acGameMusic = new AudioClip { name = "game music" };
		return go;
	}

	static GameObject GameplayHandlerPrefab(bool menuScreen)
	{
		GameObject go = Prefab("GameplayHandler");
		var handler = go.AddComponent<GameplayHandler>();
		if (menuScreen) go.AddComponent<MenuHandler2>();
		// The car, path, traffic and rival are separate prefabs, not children. A copy of this
		// handler therefore still points at the prefabs themselves, because Instantiate only
		// remaps references inside the copied tree.
		handler._goCar = CarPrefab();
		handler._goPathGenarator = PathPrefab();
		handler._goObstacleManager = TrafficPrefab();
		// The rival starts at x -2 and z 30, while the player car starts at x 2.5 and z 0; both
		// are at y -1.25.
		GameObject rival = Prefab("Chace_CAr", -2, -1.25f, 30);
		rival.AddComponent<Rigidbody>();
		Size(rival, 2, 1.5f, 4.5f, true);
		rival.AddComponent<RevalCar2>();
		handler._goRevalCar = rival;
		return go;
	}

	static GameObject CarPrefab()
	{
		GameObject car = Prefab("Player1", 2.5f, -1.25f, 0);
		// Tagged Player so GameObject.FindWithTag finds it, as Program.Show does to print its
		// position and Carmove speed.
		car.tag = "Player";
		car.AddComponent<Rigidbody>();
		// The collider is on the root and the renderer on Body, both the car's 2 by 1.5 by 4.5
		// box.
		car.AddComponent<BoxCollider>().size = new Vector3(2, 1.5f, 4.5f);
		var move = car.AddComponent<Carmove>();
		move.Body = Make("Body", car);
		Size(move.Body, 2, 1.5f, 4.5f);
		string[] wheelNames = { "WheelFL", "WheelFR", "WheelRL", "WheelRR" };
		var wheels = new Transform[4];
		for (int i = 0; i < 4; i++)
		{
			// Even indexes go left and the first two go to the front: i 0 is WheelFL at x -1, z
			// 1.5, and i 3 is WheelRR at x 1, z -1.5.
			wheels[i] = Make(wheelNames[i], car, i % 2 == 0 ? -1 : 1, -0.5f, i < 2 ? 1.5f : -1.5f).transform;
			wheels[i].gameObject.AddComponent<TyreRotation>();
		}
		// The wheels are children of the car, so on Instantiate this array is remapped to the
		// copy's own wheels.
		move.Body.AddComponent<Roatatecube>().wheelsTransform = wheels;
		GameObject nearpass = Make("Nearpass", car);
		var trigger = nearpass.AddComponent<BoxCollider>();
		// The trigger is 6 wide against the car's 2, so it reaches 2 units past each side.
		trigger.size = new Vector3(6, 1.5f, 4.5f);
		trigger.isTrigger = true;
		// Spark is a separate prefab, so copies of the car keep pointing at it rather than at a
		// copy.
		nearpass.AddComponent<NearPass>()._goSpark = Prefab("Spark");
		move._goheadlight1 = Light("HeadLight1", car, -0.7f, 2.3f);
		move._goheadlight2 = Light("HeadLight2", car, 0.7f, 2.3f);
		move.goBrakelight1 = Light("BrakeLight1", car, -0.7f, -2.3f);
		move.goBrakelight2 = Light("BrakeLight2", car, 0.7f, -2.3f);
		move._goSmockTrail1 = Light("SmokeTrail1", car, -0.7f, -2.6f);
		move._goSmockTrail2 = Light("SmokeTrail2", car, 0.7f, -2.6f);
		move._goAccelarator = Pedal("accelator", 5);
		move._goBrake = Pedal("Brake", -5);
		move._goHorn = Pedal("Horn", 0);
		move.Texture1 = new Texture2D { name = "horn" };
		move.Texture2 = new Texture2D { name = "horn pressed" };
		// Sits at y -99, one unit above HUD camara's centre, and carries a TextMesh for its
		// NearMiss script.
		move._goNearMiss = Prefab("NearMissText", 0, -99, 0);
		move._goNearMiss.AddComponent<TextMesh>();
		move._goNearMiss.AddComponent<NearMiss>();
		return car;
	}

	static GameObject Light(string name, GameObject car, float x, float z)
	{
		// Each light starts inactive and sits at y 0. A z of 2.3 is just past the 2.25 half-length
		// of the 4.5 box, and -2.3 just past the back.
		GameObject go = Make(name, car, x, 0, z);
		go.SetActive(false);
		return go;
	}

	// the pedals and the horn stand where "HUD camara" sees them, at the foot of the screen
	static GameObject Pedal(string name, float x)
	{
		// At y -102, 2 below HUD camara and 10 in front of it. With an unrotated camera,
		// Host.ScreenPoint puts the accelerator at x 5 500 pixels right of the screen centre and
		// 200 below it.
		GameObject go = Prefab(name, x, -102, 0);
		Size(go, 1.5f, 1.5f, 0.5f, true);
		return go;
	}

	static GameObject PathPrefab()
	{
		// The path has 15 road prefabs, Road1 to Road15, each 20 wide and 100 long.
		var roads = new GameObject[15];
		for (int i = 0; i < roads.Length; i++)
		{
			roads[i] = Prefab("Road" + (i + 1));
			Size(roads[i], 20, 0.2f, 100);
		}
		// The windmill and the barricade are children of Road2 alone, so they come only with
		// copies of that road.
		GameObject windmill = Make("Windmill", roads[1], -14, 3, 0);
		windmill.AddComponent<Windmil>().Flywheel = Make("Flywheel", windmill, 0, 4, 0);
		GameObject barricade = Make("Barricade", roads[1], 9.5f, 1.16f, 20);
		barricade.tag = "Baicade";
		barricade.AddComponent<BoxCollider>().size = new Vector3(1, 2, 3);
		GameObject path = Prefab("PathGenarator");
		path.AddComponent<Pathcreation>().Roads = roads;
		return path;
	}

	static GameObject TrafficPrefab()
	{
		GameObject go = Prefab("ObstacleManager");
		var manager = go.AddComponent<ObstacleManager>();
		// There are eight traffic prefabs, Car1 to Car8. Each _goBody is the car's own Body child,
		// so Instantiate remaps it to the copy's Body.
		manager.Obstacles = new GameObject[8];
		for (int i = 0; i < manager.Obstacles.Length; i++)
		{
			GameObject car = Prefab("Car" + (i + 1));
			car.tag = "Obstacles";
			car.AddComponent<Rigidbody>();
			Size(car, 2, 1.5f, 4.5f, true);
			GameObject body = Make("Body", car);
			Size(body, 2, 1.5f, 4.5f);
			car.AddComponent<AiCAr>()._goBody = body;
			manager.Obstacles[i] = car;
		}
		return go;
	}

	// a uGUI screen: a Canvas with its script, its texts and its buttons
	static GameObject UIScreen(string name, params string[] buttons)
	{
		GameObject screen = Prefab(name);
		screen.AddComponent<Canvas>();
		// Host.Click finds a button by name, walks up to this Canvas and calls the screen script's
		// OnMoseButtonClick with the button. The button names are therefore the strings those
		// scripts compare.
		foreach (string button in buttons) Make(button, screen).AddComponent<Image>();
		return screen;
	}

	/// <summary>
	/// Labels are Text children, which Program's show command prints with their contents.
	/// </summary>
	static Text Label(GameObject screen, string name) => Make(name, screen).AddComponent<Text>();

	static GameObject MenuScreenPrefab()
	{
		GameObject screen = UIScreen("MenuScreen", "Play", "Settings", "Leaderboard", "Moneybtn");
		var script = screen.AddComponent<MenuScreen>();
		script.Moneytxt = Label(screen, "Moneytxt");
		script._mgoRoad = Prefab("MenuRoad", 0, -2.40961f, 40);
		Size(script._mgoRoad, 20, 0.2f, 100);
		return screen;
	}

	static GameObject CarSelectionPrefab()
	{
		GameObject screen = UIScreen("CarSelection", "Play", "Back", "Moneybtn");
		screen.AddComponent<CarSelectionScreen>();
		return screen;
	}

	static GameObject HUDScreenPrefab()
	{
		GameObject screen = UIScreen("HUDScreen", "Pause");
		var script = screen.AddComponent<HUDscreen>();
		script.Speed = Label(screen, "Speed");
		script.Txdistance = Label(screen, "Txdistance");
		script.Myscore = Label(screen, "Myscore");
		return screen;
	}

	static GameObject PauseScreenPrefab()
	{
		GameObject screen = UIScreen("PauseScreen", "resume", "Retry", "Settings", "Menu");
		screen.AddComponent<PauseScreen>();
		return screen;
	}

	static GameObject GameOverScreenPrefab()
	{
		GameObject screen = UIScreen("GameOverScreen", "Retry", "Menu", "Settings");
		var script = screen.AddComponent<GameOverScreen>();
		script.Scoretxt = Label(screen, "Scoretxt");
		script.Cointxt = Label(screen, "Cointxt");
		return screen;
	}

	static GameObject PurchasePrefab()
	{
		GameObject screen = UIScreen("Purchase", "1000", "2000", "5000", "10000", "30000", "Back");
		screen.AddComponent<PurchaseScreen>().Mymoney = Label(screen, "Mymoney");
		return screen;
	}

	static GameObject SettingsScreenPrefab()
	{
		GameObject screen = UIScreen("SettingsScreen", "Sound", "Music", "Back");
		var script = screen.AddComponent<SettingsScreen>();
		script.Soundtxt = Label(screen, "Soundtxt");
		script.Musictxt = Label(screen, "Musictxt");
		return screen;
	}

	// the sprite menu framework as MenuExample1 uses it: a title and a Play button that enter and leave animated
	static void MenuScene()
	{
		Cameras();
		GameObject screen = Prefab("Menu");
		screen.AddComponent<MenuExample1>();
		GameObject title = Make("Title", screen);
		title.AddComponent<TextMesh>().text = "Highway Race";
		var titleEntry = title.AddComponent<MenuEntryAnimOverwite>();
		titleEntry._vStartPos = new Vector3(0, 6, 0);
		titleEntry._vStartScale = Vector3.one;
		var titleExit = title.AddComponent<MenuExitAnimation>();
		// The title keeps a 0.5 scale through its exit while it moves to y 8.
		titleExit._vStartScale = titleExit._vEndScale = new Vector3(0.5f, 0.5f, 0.5f);
		titleExit._vEndPos = new Vector3(0, 8, 0);
		titleExit._fMove = titleExit._fScale = titleExit._fRotate = titleExit._fColorChange = 0.5f;
		title.AddComponent<MenuEdit>();
		GameObject play = Make("Play", screen);
		play.AddComponent<SpriteRenderer>();
		// An enabled BoxCollider2D makes Host.Click treat Play as a sprite button, sending
		// OnMouseDown, a frame, then OnMouseUp; without one the click fails.
		play.AddComponent<BoxCollider2D>();
		var button = play.AddComponent<MenuButton>();
		button._sprNormalStateImage = new Sprite { name = "play" };
		button._sprClickedStateImage = new Sprite { name = "play pressed" };
		button._sprDisabledStateImage = new Sprite { name = "play disabled" };
		var playEntry = play.AddComponent<MenuEntryAnimation>();
		// Play enters from y -6 to -2, and its exit starts at -2, where the entry ends, and leaves
		// for -8.
		playEntry._vStartPos = new Vector3(0, -6, 0);
		playEntry._vEndPos = new Vector3(0, -2, 0);
		playEntry._vEndScale = Vector3.one;
		playEntry._colEndColor = Color.white;
		playEntry._fMove = playEntry._fScale = playEntry._fRotate = playEntry._fColorChange = 0.5f;
		var playExit = play.AddComponent<MenuExitAnimation>();
		playExit._vStartPos = new Vector3(0, -2, 0);
		playExit._vEndPos = new Vector3(0, -8, 0);
		playExit._vStartScale = Vector3.one;
		playExit._fMove = playExit._fScale = playExit._fRotate = playExit._fColorChange = 0.5f;
		// The manager gets the menu prefab and a gameplay handler prefab built with MenuHandler2.
		Make("MenuScreenManager").AddComponent<MenuScreenManager>()._arrUIMenuScreen = new[] { screen, GameplayHandlerPrefab(true) };
	}
}
