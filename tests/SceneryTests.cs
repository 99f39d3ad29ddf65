/*
 * Builds the race scene through RaceScene with extra objects and checks how the scenery reacts,
 * the radar's drawing, the debug helpers, the first tutorial race's quality choice and the
 * countdown tween. Race chooses a sprint, registers its resources, sets the loaded level's name
 * and builds the race scene with the extra objects inside the same build. GUI drawing is read back
 * from the engine's GUI.drawn list. DebugPanel is reached by its type name and reflection.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The track scenery and the radar, the debug helpers and SafeTween where the
// race reaches it: in the race scene of RaceScene with what a track scene adds, the radar in a
// scene of its own.
public class SceneryTests : GameTest
{
	// The chosen race's scene with the given objects added after the race's own.
	static void Race(System.Action more, int tutorialStatus = 5)
	{
		RaceScene.Choose(RaceMode.Sprint, 0, 0, 3);
		GameManager.tutorialStatus = tutorialStatus;
		RaceScene.Resources();
		Application.loadedLevelName = RaceScene.Name();
		Engine.Build(delegate { RaceScene.Scene(3); more(); });
	}

	// Past "GO" and the camera's intro.
	static void Go()
	{
		Frames(54);
	}

	static void Until(System.Func<bool> done)
	{
		// At most 100 frames; if the condition never holds it returns quietly, and the assertions
		// after it fail.
		for (int i = 0; i < 100 && !done(); i++)
			Frames(1);
	}

	static GameObject Prop(string name, string tag, Vector3 position, bool trigger, bool mesh)
	{
		// The mesh is optional so a part without a renderer, such as the plank, can be built.
		GameObject go = RaceScene.Point(null, name, position);
		go.tag = tag;
		go.AddComponent<BoxCollider>().isTrigger = trigger;
		if (mesh)
			go.AddComponent<MeshRenderer>();
		return go;
	}

	[Fact]
	public void ACarBreaksTheCrashPropsAndKnocksOverTheFallingOnes()
	{
		Race(delegate {
			Prop("Cone", "crash", new Vector3(2, 0, 30), true, true);
			GameObject fence = Prop("Fence", "crash", new Vector3(-2, 0, 40), false, true);
			// The untagged plank is a trigger under the tagged fence: touching it must remove the
			// whole fence, with debris at the plank's position (-2, 0, 41).
			Prop("Plank", "Untagged", new Vector3(-2, 0, 41), true, false).transform.parent = fence.transform;
			Prop("Barrel", "Falling", new Vector3(1, 0, 60), false, true);
			ControlCrash crash = RaceScene.Point(null, "Scenery", Vector3.zero).AddComponent<ControlCrash>();
			crash.crashPrefab = Engine.Prefab(delegate { return new GameObject("Debris"); });
			RaceScene.Point(null, "Falling", Vector3.zero).AddComponent<ControlFalling>();
		});
		Go();
		Collider car = RaceScene.Player().collider;
		foreach (string name in new string[] { "Cone", "Fence/Plank" }) {
			// Enter and Stay are both sent, yet only one piece of debris may appear per prop.
			GameObject.Find(name).SendMessage("OnTriggerEnter", car);
			GameObject.Find(name).SendMessage("OnTriggerStay", car);
		}
		GameObject barrel = GameObject.Find("Barrel");
		// A relative speed of 5 must leave the barrel in place; 8 knocks it over with a
		// non-kinematic rigidbody of mass 6.
		barrel.SendMessage("OnCollisionEnter", new Collision { collider = car, relativeVelocity = new Vector3(0, 0, 5) });
		Assert.Null(barrel.rigidbody);
		barrel.SendMessage("OnCollisionEnter", new Collision { collider = car, relativeVelocity = new Vector3(0, 0, 8) });
		Frames(1);
		Assert.Null(GameObject.Find("Cone"));
		Assert.Null(GameObject.Find("Fence"));
		Vector3[] debris = Object.FindObjectsOfType(typeof(GameObject)).Cast<GameObject>().Where(go => go.name == "Debris(Clone)").Select(go => go.transform.position).ToArray();
		Assert.Equal(new Vector3[] { new Vector3(2, 0, 30), new Vector3(-2, 0, 41) }, debris);
		Assert.Equal(6f, barrel.rigidbody.mass);
		Assert.False(barrel.rigidbody.isKinematic);
		// The barrel is still there 99 frames after being knocked over and gone after 101.
		Frames(98);
		Assert.NotNull(GameObject.Find("Barrel"));
		Frames(2);
		Assert.Null(GameObject.Find("Barrel"));
	}

	static List<Rect> Drawn(Texture texture)
	{
		List<Rect> rects = new List<Rect>();
		foreach (GUI.Drawn d in GUI.drawn)
			if (d.image == texture)
				rects.Add(Rect.MinMaxRect(Mathf.Round(d.position.x), Mathf.Round(d.position.y), Mathf.Round(d.position.xMax), Mathf.Round(d.position.yMax)));
		return rects;
	}

	// A car heading along +x; rivals ahead, to its right and out of range; the finish behind.
	[Fact]
	public void TheRadarPlacesTheRivalsAndTheFinishAroundThePlayer()
	{
		Radar radar = null;
		Engine.Build(delegate {
			GameObject player = RaceScene.Point(null, "Player", new Vector3(100, 0, 100));
			player.transform.rotation = Quaternion.Euler(0, 90, 0);
			RaceScene.Point(null, "Ahead", new Vector3(120, 0, 100)).tag = "Enemy";
			RaceScene.Point(null, "Right", new Vector3(100, 0, 80)).tag = "Enemy";
			RaceScene.Point(null, "Far", new Vector3(100, 0, 300)).tag = "Enemy";
			RaceScene.Point(null, "Finish", new Vector3(-400, 0, 100)).tag = "FinishPoint";
			radar = RaceScene.Point(null, "Radar", Vector3.zero).AddComponent<Radar>();
			radar.centerObject = player.transform;
			radar.radarBG = new Texture2D(64, 64);
			radar.blipEnemy = new Texture2D(4, 4);
			radar.blipMission = new Texture2D(10, 10);
			radar.mapScale = 0.7f;
			radar.mapSizePercent = 15;
			radar.radarLocation = Radar.RadarLocationValues.BOTTOM_LEFT;
			radar.enemyTag = "Enemy";
			radar.missionTag = "FinishPoint";
		});
		Frames(1);
		// 15% of the 1280 wide screen, in its bottom left corner; 0.7 px a metre.
		Assert.Equal(new List<Rect> { new Rect(0, 528, 192, 192) }, Drawn(radar.radarBG));
		// Centre (96, 624). Ahead is 20 m in front, 0.7 * 20 = 14 px up, so the 4 px blip sits at
		// (94, 608). Right is 20 m to the right, 14 px right, at (108, 622). Far is 200 m away,
		// 140 px, beyond the 96 px radius, and is not drawn.
		Assert.Equal(new List<Rect> { new Rect(94, 608, 4, 4), new Rect(108, 622, 4, 4) }, Drawn(radar.blipEnemy));
		// The finish is 500 m behind, 350 px, but is drawn on the edge 96 px below the centre: a
		// 10 px blip at (91, 715).
		Assert.Equal(new List<Rect> { new Rect(91, 715, 10, 10) }, Drawn(radar.blipMission));
	}

	static Component DebugPanel()
	{
		GameObject go = RaceScene.Point(null, "DebugPanel", Vector3.zero);
		// Added by type name, so its fields are set and read through reflection.
		Component panel = go.AddComponent("DebugPanel");
		panel.GetType().GetField("debugLabel").SetValue(panel, RaceScene.Point(go, "Label", Vector3.zero).AddComponent<UILabel>());
		return panel;
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void TheDebugPanelShowsTheGamesLinesOnlyInDebugMode(bool debug)
	{
		GameManager.debugMode = debug;
		Component panel = null;
		Race(delegate { panel = DebugPanel(); });
		Frames(1);
		UILabel label = panel.GetComponentInChildren<UILabel>();
		string header = (string)panel.GetType().GetField("startText").GetValue(null);
		// Outside debug mode the panel is scaled to zero and shows only its header.
		Assert.Equal(debug ? new Vector3(1, 1, 0) : Vector3.zero, panel.transform.localScale);
		Assert.Equal(header + (debug ? "TutorialStatus 5\n" : string.Empty), label.text);
		MethodInfo print = panel.GetType().GetMethod("Print");
		for (int i = 0; i < 14; i++)
			print.Invoke(null, new object[] { "Line " + i });
		Assert.Equal(header + (debug ? "Line 12\nLine 13\n" : string.Empty), label.text);
	}

	// The options panel of the tutorial scene, its widgets unwired.
	static void OptionsPanel()
	{
		GameObject panel = RaceScene.Point(null, "Panel - Options", new Vector3(0, 2000, 0));
		panel.AddComponent<TweenTransform>().enabled = false;
		Options options = panel.AddComponent<Options>();
		options.inGame = true;
		// Every public MonoBehaviour field of Options gets a fresh component on a child named
		// after the field, so no widget is null.
		foreach (FieldInfo f in typeof(Options).GetFields(BindingFlags.Public | BindingFlags.Instance))
			if (f.FieldType.IsSubclassOf(typeof(MonoBehaviour)))
				f.SetValue(options, RaceScene.Point(panel, f.Name, Vector3.zero).AddComponent(f.FieldType));
	}

	// Frames of 0.2, 0.1 and 0.02 s: 5, 10 and 50 frames a second.
	[Theory]
	[InlineData(0.2f, 0)]
	[InlineData(0.1f, 1)]
	[InlineData(0.02f, 2)]
	public void TheFirstTutorialRaceSetsTheQualityFromTheFrameRate(float frame, int quality)
	{
		Material road = new Material();
		// Only the road material for the expected quality is registered, so the ground must end up
		// using exactly it.
		Engine.RegisterResource("roads-n" + new string[] { " low", " medium", "" }[quality], road);
		Race(OptionsPanel, 0);
		// One second of frames, each lasting the given time, in the first tutorial race (status
		// 0): 0.2 s gives quality 0, 0.02 s gives 2.
		Engine.Run(1f, frame);
		GameObject player = RaceScene.Player();
		Assert.False(player.GetComponent<GetFPS>().enabled);
		Assert.Equal(quality, QualitySettings.GetQualityLevel());
		Assert.Equal(quality, PlayerPrefs.GetInt("Quality"));
		Assert.Same(road, GameObject.FindWithTag("Ground").GetComponent<MeshRenderer>().material);
		Assert.Equal(CC.CAMERA_FAR_CLIPPING[quality], GameObject.Find("Camera Race").camera.farClipPlane);
	}

	static Vector2 Touch(float x, float y)
	{
		// Turns top-left GUI coordinates into bottom-left touch coordinates: y 390 on a 720 px
		// screen becomes 330.
		return new Vector2(x, Screen.height - y);
	}

	[Fact]
	public void TheDebugButtonsResetTheCarAndDriveItAndTheTouchesAreMarked()
	{
		KnopkaResetPoint buttons = null;
		Race(delegate {
			RaceScene.Point(null, "Reset 1", new Vector3(0, 0, 100)).tag = "ResetPoint";
			GameObject reset = RaceScene.Point(null, "Reset 2", new Vector3(5, 0, 20));
			reset.tag = "ResetPoint";
			reset.transform.rotation = Quaternion.Euler(0, 45, 0);
			buttons = RaceScene.Point(null, "Buttons", Vector3.zero).AddComponent<KnopkaResetPoint>();
			buttons.texR = buttons.texT = buttons.texV = buttons.texN = new Texture2D(80, 80);
			RaceScene.Point(null, "Touches", Vector3.zero).AddComponent<TouchTester>();
		});
		Go();
		GameObject player = RaceScene.Player();
		VirtualJoystickRegion.instance.SetControlType(VirtualJoystickRegion.ControlTypes.Joystick);
		// Holding the finger on the button at (540, 390) must set the drive flag and bring the car
		// above 20 in 20 frames.
		Input.touches = new Touch[] { new Touch(0, Touch(540, 390), TouchPhase.Stationary) };
		Frames(20);
		Assert.True(CarSS.knvervj && !CarSS.knjmpvj && !CarSS.knnazvj);
		Assert.True(CarSS.Speed > 20);
		// A red disk on a clear 30 px square, centred under the finger.
		GUI.Drawn[] marks = GUI.drawn.Where(d => d.image.width == 30).ToArray();
		// The 30 px mark is centred on the finger: 540 - 15 = 525 and 390 - 15 = 375.
		Assert.Equal(new Rect[] { new Rect(525, 375, 30, 30) }, marks.Select(d => d.position));
		byte[] pixels = ((Texture2D)marks[0].image).EncodeToPNG();
		// Compares the 4 bytes of the first pixel and of the centre pixel, row 15, column 15,
		// counted after the 8 leading bytes.
		Assert.Equal(new byte[] { 0, 0, 0, 0, 255, 0, 0, 255 }, pixels.Skip(8).Take(4).Concat(pixels.Skip(8 + (15 * 30 + 15) * 4).Take(4)));
		// A tap at (540, 190) must release the drive flag and move the car to Reset 2's position
		// and rotation.
		Input.touches = new Touch[] { new Touch(1, Touch(540, 190), TouchPhase.Began) };
		Frames(1);
		Assert.False(CarSS.knvervj);
		Assert.True(new Vector3(5, 0, 20) == player.transform.position);
		Assert.True(Quaternion.Euler(0, 45, 0) == player.transform.rotation);
	}

	// The countdown's digit grows to twice its size and fades out, and the next one starts again
	// from its size and opaque (SafeTween).
	[Fact]
	public void EachCountdownDigitGrowsAndFadesFromItsStart()
	{
		Race(delegate { });
		// global:: is needed because this class has a method named Race.
		global::Race race = global::Race.instance;
		UILabel digit = race.label321.GetComponent<UILabel>();
		Until(() => digit.text == "3");
		Frames(9);
		// Nine frames after "3" appears, the digit is at twice its size and fully transparent.
		Assert.True(new Vector3(2, 2, 2) == digit.transform.localScale);
		Assert.Equal(0f, digit.color.a);
		Until(() => digit.text == "2");
		// When "2" appears, the tween must have restarted: scale below 1.5 and alpha above 0.5.
		Assert.True(digit.transform.localScale.x < 1.5f);
		Assert.True(digit.color.a > 0.5f);
	}
}
