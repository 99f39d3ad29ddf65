using System.Reflection;
using UnityEngine;

// A race scene as the game's race scenes (and Scene_Tutorial) hold it, in parts a
// test can compose: the car prefabs and the "Music"/"Sound" prefabs as
// resources, the track (start point, ground, waypoints "1".."N", race triggers), the rivals, the
// race camera with its intro points, the HUD panel with Race and its labels, the pause panel with
// its buttons, and the touch controls; the finish panel as a part to add. Build() registers and
// builds the scene.
public static class RaceScene
{
	// The race the menu left chosen and saved (UserData reads it when it wakes in the race), with
	// the tutorial done.
	public static void Choose(RaceMode mode, int tier, int race, int car)
	{
		GameManager.tutorialStatus = 5;
		PlayerPrefs.SetInt("CurrentMode", (int)mode);
		PlayerPrefs.SetInt("CurrentTier", tier);
		PlayerPrefs.SetInt("CurrentRace", race);
		PlayerPrefs.SetInt("CurrentCarIndex", car);
	}

	// Resources.Load paths: every car of GameManager.playerCarsStrings, "Music" and "Sound".
	public static void Resources()
	{
		foreach (string path in GameManager.playerCarsStrings)
			Engine.RegisterResource(path, Engine.Prefab(delegate { return Car(path.Substring(path.LastIndexOf('/') + 1)); }));
		Engine.RegisterResource("Music", Engine.Prefab(delegate {
			GameObject go = new GameObject("Music");
			go.AddComponent<AudioSource>();
			go.AddComponent<MusicFlow>();
			return go;
		}));
		Engine.RegisterResource("Sound", Engine.Prefab(delegate {
			GameObject go = new GameObject("Sound");
			go.AddComponent<AudioSource>();
			return go;
		}));
	}

	// A car as its prefab carries it: body, engine sound, collider, skid sound, the player's
	// controller (off) and the rival's (on).
	public static GameObject Car(string name)
	{
		GameObject go = new GameObject(name);
		go.AddComponent<Rigidbody>().mass = 1200f;
		go.AddComponent<AudioSource>();
		go.AddComponent<BoxCollider>();
		CarSS car = go.AddComponent<CarSS>();
		car.maxTorque = 600f;
		car.SkidAudioSource = Point(go, "Skid", Vector3.zero).AddComponent<AudioSource>();
		car.enabled = false;
		go.AddComponent<CarSSAI>();
		return go;
	}

	public static GameObject Rival(string name, Vector3 position)
	{
		GameObject go = Car(name);
		go.tag = "Enemy";
		go.transform.position = position;
		return go;
	}

	public static GameObject Point(GameObject parent, string name, Vector3 position)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		go.transform.position = position;
		return go;
	}

	// Start at the origin facing +z; waypoints every 50 m ahead, the finish trigger at the last.
	public static void Track(int wayPoints)
	{
		Point(null, "PlayerStartPoint", Vector3.zero);
		GameObject ground = Point(null, "Ground", Vector3.zero);
		ground.tag = "Ground";
		ground.AddComponent<BoxCollider>();
		ground.AddComponent<MeshRenderer>().material = new Material();
		GameObject points = Point(null, "WayPoints", Vector3.zero);
		for (int i = 1; i <= wayPoints; i++)
			Point(points, i.ToString(), new Vector3(0, 0, 50 * i)).AddComponent<BoxCollider>();
		GameObject triggers = Point(null, "RaceTriggers", Vector3.zero);
		triggers.AddComponent<RaceTriggers>();
		Trigger(triggers, "Interim", new Vector3(0, 0, 25), false);
		Trigger(triggers, "Finish", new Vector3(0, 0, 50 * wayPoints), true);
	}

	static void Trigger(GameObject root, string name, Vector3 position, bool finish)
	{
		GameObject go = Point(root, name, position);
		go.AddComponent<BoxCollider>().isTrigger = true;
		go.AddComponent<RaceTrigger>().FinishTrigger = finish;
	}

	// "Camera Race" (the main camera) and the intro points it flies through.
	public static CameraFollow Camera()
	{
		GameObject go = Point(null, "Camera Race", new Vector3(0, 3, -6));
		go.tag = "MainCamera";
		go.AddComponent<Camera>();
		go.AddComponent<AudioSource>();
		for (int i = 1; i <= 5; i++)
			Point(null, "CameraStartPoint_" + i, new Vector3(10 - 4 * i, 5, 30 - 5 * i));
		Point(null, "CameraStartPoint_center", new Vector3(0, 0, 10));
		return go.AddComponent<CameraFollow>();
	}

	static UILabel Label(GameObject parent, string name)
	{
		return Point(parent, name, Vector3.zero).AddComponent<UILabel>();
	}

	// "Panel - Game": Race with every label it shows (the current drift score is the label tagged
	// "DriftCurScore"), the countdown label and beeps, and the "DriftMessage" label.
	public static Race Hud()
	{
		GameObject panel = Point(null, "Panel - Game", Vector3.zero);
		panel.AddComponent<TweenTransform>().enabled = false;
		Race race = panel.AddComponent<Race>();
		foreach (FieldInfo f in typeof(Race).GetFields())
			if (f.FieldType == typeof(UILabel))
				f.SetValue(race, Label(panel, f.Name));
		race.driftCurrentValue.tag = "DriftCurScore";
		race.label321 = Label(panel, "321").gameObject;
		race.beepSounds = new AudioClip[] { new AudioClip(), new AudioClip(), new AudioClip(), new AudioClip() };
		Label(panel, "DriftMessage").tag = "DriftMessage";
		return race;
	}

	// A button of the given PanelChanger class (PauseButton and BackButton are internal to the game).
	public static PanelChanger Button(string type, GameObject parent, string name, PanelType next, GameObject target, string function)
	{
		PanelChanger button = (PanelChanger)Point(parent, name, Vector3.zero).AddComponent(type);
		button.nextPanelType = next;
		button.target = target;
		button.functionName = function;
		return button;
	}

	// "Panel - Pause" with the race label and its buttons; the HUD's pause button and "btn Back".
	public static Pause PausePanel(Race race)
	{
		GameObject panel = Point(null, "Panel - Pause", new Vector3(0, 1000, 0));
		panel.AddComponent<TweenTransform>().enabled = false;
		Pause pause = panel.AddComponent<Pause>();
		pause.startPosition = Point(null, "Pause Start", panel.transform.position).transform;
		pause.currentRacelabel = Label(panel, "RaceLabel");
		pause.mainMenuButton = Button("PanelChanger", panel, "btn Main menu", PanelType.MAIN, race.gameObject, "MainMenu").gameObject;
		Button("PanelChanger", panel, "btn Restart", PanelType.NONE, race.gameObject, "Restart");
		Button("PanelChanger", panel, "btn Continue", PanelType.GAME, null, string.Empty);
		Button("PauseButton", race.gameObject, "btn Pause", PanelType.PAUSE, null, string.Empty);
		Button("BackButton", null, "btn Back", PanelType.NONE, null, string.Empty);
		return pause;
	}

	public static VirtualJoystickRegion Controls()
	{
		VirtualJoystickRegion controls = Point(null, "Controls", Vector3.zero).AddComponent<VirtualJoystickRegion>();
		Texture2D t = new Texture2D(64, 64);
		controls.joystick2D = controls.background2D = controls.breakCar2D = t;
		controls.goCar2D = controls.steerLeft2D = controls.steerRight2D = t;
		return controls;
	}

	// The whole scene: two rivals ahead of the start, unless others are named.
	public static void Scene(int wayPoints, params string[] rivals)
	{
		Track(wayPoints);
		if (rivals.Length == 0)
			rivals = new string[] { "Rival 1", "Rival 2" };
		for (int i = 0; i < rivals.Length; i++)
			Rival(rivals[i], new Vector3(i % 2 == 0 ? -4 : 4, 0, 10 * (i + 1)));
		Camera();
		PausePanel(Hud());
		Controls();
	}

	// "Panel - Finish": Finish with its captions and values, title, cup, stars and the
	// Restart and Main menu buttons, each with the ObjectHideShow that Finish shows and hides.
	public static Finish FinishPanel()
	{
		Finish finish = MenuScene.Panel<Finish>("Panel - Finish", false);
		GameObject panel = finish.gameObject;
		foreach (FieldInfo f in typeof(Finish).GetFields()) {
			if (f.FieldType != typeof(GameObject))
				continue;
			GameObject go = f.Name == "restartButton" ? Button("PanelChanger", panel, "btn Restart", PanelType.NONE, panel, "OnClick_Restart").gameObject
				: f.Name == "mainMenuButton" ? Button("PanelChanger", panel, "btn Main menu", PanelType.NONE, panel, "OnClick_MainMenu").gameObject
				: Point(panel, f.Name, Vector3.zero);
			if (f.Name == "cupImage")
				go.AddComponent<UISlicedSprite>();
			else if (!f.Name.EndsWith("Button"))
				go.AddComponent<UILabel>();
			go.AddComponent<ObjectHideShow>();
			f.SetValue(finish, go);
		}
		finish.stars = new GameObject[3];
		finish.starsD = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			(finish.stars[i] = Point(panel, "Star" + i, Vector3.zero)).AddComponent<ObjectHideShow>();
			(finish.starsD[i] = Point(panel, "StarD" + i, Vector3.zero)).AddComponent<ObjectHideShow>();
		}
		finish.changeSound = new AudioClip();
		return finish;
	}

	// The chosen race's scene name ("Scene_Tutorial" in the tutorial).
	public static string Name()
	{
		if (GameManager.tutorialStatus < 2)
			return "Scene_Tutorial";
		return string.Format(CC.SCENE_NAMES[(RaceMode)PlayerPrefs.GetInt("CurrentMode")],
			PlayerPrefs.GetInt("CurrentTier") + 1, PlayerPrefs.GetInt("CurrentRace") + 1);
	}

	// Registers the resources and the scene (for reloads) and builds it as the loaded level.
	public static void Build(int wayPoints = 3, params string[] rivals)
	{
		Resources();
		Engine.RegisterScene(Name(), delegate { Scene(wayPoints, rivals); });
		Application.loadedLevelName = Name();
		Engine.Build(delegate { Scene(wayPoints, rivals); });
	}

	// Build() with more parts (the finish panel, ...) in the scene and in its reloads.
	public static void Build(System.Action parts, int wayPoints = 3)
	{
		System.Action scene = delegate { Scene(wayPoints); parts(); };
		Resources();
		Engine.RegisterScene(Name(), scene);
		Application.loadedLevelName = Name();
		Engine.Build(scene);
	}

	public static GameObject Player()
	{
		return GameObject.FindGameObjectWithTag("Player");
	}
}
