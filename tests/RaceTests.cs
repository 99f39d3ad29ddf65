/*
 * Runs whole races in the RaceScene race scene and reads HUD labels, car physics, static game
 * state, and the engine's log and vibration counter. Start chooses the race, sets the tutorial
 * status and builds the scene with a given number of waypoints; Go then waits out the countdown
 * and camera intro. After that, touches, tilt, and trigger and collision messages are fed in by
 * hand. Contacts are simulated with SendMessage carrying a collider or a Collision value, so no
 * car ever has to touch anything in the scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The race jobs in the race scene of RaceScene.
public class RaceTests : GameTest
{
	/// <summary>
	/// The tutorial status is set before Build so the scene sees it; 5 gives a normal race, while
	/// the pause test passes 1 and gets a tutorial race.
	/// </summary>
	static Race Start(RaceMode mode, int wayPoints = 3, int tutorialStatus = 5)
	{
		RaceScene.Choose(mode, 0, 0, 3);
		GameManager.tutorialStatus = tutorialStatus;
		RaceScene.Build(wayPoints);
		return Race.instance;
	}

	// Past "GO" and the camera's intro: the player drives.
	static void Go()
	{
		// The tests after it expect the player's car to respond once these 54 frames have passed.
		Frames(54);
	}

	// Fingers held on the screen.
	static void Hold(params float[] xs)
	{
		// Each call replaces all touches; every finger gets its index as id, y 300 and the
		// Stationary phase, so it counts as held. Hold(1000, 200) gives two fingers.
		Input.touches = new Touch[xs.Length];
		for (int i = 0; i < xs.Length; i++)
			Input.touches[i] = new Touch(i, new Vector2(xs[i], 300), TouchPhase.Stationary);
	}

	static void Hit(GameObject car, string name, string message)
	{
		// The name can be a path such as "WayPoints/1"; an unknown name makes Find return null,
		// and the call throws.
		car.SendMessage(message, GameObject.Find(name).collider);
	}

	static void Bump(GameObject car, string message, string with)
	{
		// The other object's collider is wrapped in a Collision for OnCollisionEnter or
		// OnCollisionExit.
		car.SendMessage(message, new Collision { collider = GameObject.Find(with).collider });
	}

	static string Message()
	{
		return GameObject.FindGameObjectWithTag("DriftMessage").GetComponent<UILabel>().text;
	}

	[Fact]
	public void TheCountdownHoldsTheCarsThenStartsTheClock()
	{
		// Only entry 3 of the per-car upgrades is non-zero; the torque and mass expected below
		// depend on that row.
		PlayerPrefs.SetString("Upgrades", string.Join(";", Enumerable.Range(0, CC.CARS.Length).Select(i => i == 3 ? "2|0|0|0|1|0" : "0|0|0|0|0|0")));
		int rating = CC.CARS[3].rating;
		Race race = Start(RaceMode.Sprint);
		GameObject rival = GameObject.Find("Rival 1");
		Frames(1);
		GameObject player = RaceScene.Player();
		// CC.CARS is shared static data, so the rating read before the build is put back for later
		// tests.
		CC.CARS[3].rating = rating;
		Assert.True(Vector3.zero == player.transform.position);
		Assert.True(player.GetComponent<CarSS>().enabled && !player.GetComponent<CarSSAI>().enabled);
		Assert.NotNull(player.GetComponent<RacePlaces>());
		Assert.Equal(614f, player.GetComponent<CarSS>().maxTorque);
		Assert.Equal(1125f, player.rigidbody.mass);
		AudioSource beeper = GameObject.Find("Camera Race").GetComponent<AudioSource>();
		string shown = string.Empty;
		// Each distinct countdown text is appended once: "3","3","2" builds "32". A repeat of the
		// last text is skipped, and so would be an empty text.
		for (int i = 0; i < 50; i++) {
			Frames(1);
			if (!shown.EndsWith(race.label321.GetComponent<UILabel>().text))
				shown += race.label321.GetComponent<UILabel>().text;
		}
		Assert.Equal("321", shown);
		Assert.True(new Vector3(-4, 0, 10) == rival.transform.position);
		Assert.Equal("00:00:000", race.timeValueLabel.text);
		Frames(5);
		Assert.Equal("321GO", shown + race.label321.GetComponent<UILabel>().text);
		// The fourth beep plays with GO; the car's constraints are released, the rival leaves its
		// grid spot and the clock runs.
		Assert.Same(race.beepSounds[3], beeper.clip);
		Assert.Equal(RigidbodyConstraints.None, player.rigidbody.constraints);
		Assert.True(new Vector3(-4, 0, 10) != rival.transform.position);
		Assert.StartsWith("00:00:", race.timeValueLabel.text);
		Assert.True(RaceTime.GetRaceTime() > 0);
	}

	[Fact]
	public void TiltSteersAndThePedalsDrive()
	{
		Race race = Start(RaceMode.Sprint);
		Go();
		GameObject player = RaceScene.Player();
		// A tilt of 0.5 must give steering of 0.75, and the finger at x 1000 drives the car
		// forward and to the right.
		Input.acceleration = new Vector3(0.5f, 0, 0);
		Hold(1000);
		Frames(20);
		Assert.Equal(0.75f, CarSS.horvj);
		Assert.True(player.transform.position.z > 5 && player.transform.position.x > 0);
		// The label "N Km/h" is parsed, and it may trail the actual speed by up to 3.
		Assert.InRange(int.Parse(race.speedValueLabel.text.Replace(" Km/h", string.Empty)), CarSS.Speed - 3, CarSS.Speed);
		int speed = CarSS.Speed;
		// Moving the finger to x 200 must cut the speed by more than 10 within 5 frames.
		Hold(200);
		Frames(5);
		Assert.True(CarSS.Speed < speed - 10);
	}

	[Fact]
	public void TheJoystickSteersAndAutoGasDrives()
	{
		Start(RaceMode.Sprint);
		Go();
		VirtualJoystickRegion.instance.SetControlType(VirtualJoystickRegion.ControlTypes.Joystick);
		// In joystick mode the first touch starts the stick at (213, 120); moving it 25 px right
		// must give steering of 0.75, while the second finger at x 1000 gives full throttle.
		Input.touches = new Touch[] { new Touch(0, new Vector2(213, 120), TouchPhase.Began), new Touch(1, new Vector2(1000, 100), TouchPhase.Began) };
		Frames(1);
		Input.touches[0] = new Touch(0, new Vector2(238, 120), TouchPhase.Moved);
		Frames(1);
		Assert.Equal(0.75f, CarSS.horvj);
		Assert.Equal(1f, CarSS.vervj);
		// With no touches, steering returns to 0 and auto gas holds throttle at 1; a finger at x
		// 1000 then gives -1.
		Input.touches = new Touch[0];
		VirtualJoystickRegion.SetAutoGas(true);
		Frames(1);
		Assert.Equal(0f, CarSS.horvj);
		Assert.Equal(1f, CarSS.vervj);
		Hold(1000);
		Frames(1);
		Assert.Equal(-1f, CarSS.vervj);
	}

	// Gas up, flick the brake at full lock, then hold the slide on the gas, half turned.
	static void PowerSlide(int frames)
	{
		// 60 frames on the gas, then 3 frames at full tilt with a second finger at x 200, then gas
		// alone at half tilt for the given frames.
		Hold(1000);
		Frames(60);
		Input.acceleration = new Vector3(1, 0, 0);
		Hold(1000, 200);
		Frames(3);
		Hold(1000);
		Input.acceleration = new Vector3(0.5f, 0, 0);
		Frames(frames);
	}

	[Fact]
	public void AHeldDriftScoresAndIsBankedIntoTheTotal()
	{
		Race race = Start(RaceMode.Drift);
		Go();
		// Before scoring, the target is 3rd place at 250; after banking it must read 1st place at
		// 1000.
		Assert.Equal("3'rd place:250", race.driftTargetNameLabel.text + race.driftTargetValueLabel.text);
		PowerSlide(15);
		Assert.Equal("Nice drift!", Message());
		Assert.Equal(((int)DriftPoints.CurPoints).ToString(), race.driftCurrentValue.text);
		// 20 frames after the slide ends, the current points must be banked into SumPoints, above
		// 1000.
		Frames(20);
		Assert.True(DriftPoints.SumPoints > 1000);
		Assert.Equal(((int)DriftPoints.SumPoints).ToString(), race.driftTotalValueLabel.text);
		Assert.Equal("1'st place:1000", race.driftTargetNameLabel.text + race.driftTargetValueLabel.text);
	}

	[Fact]
	public void ACollisionThrowsTheDriftAway()
	{
		Race race = Start(RaceMode.Drift);
		Go();
		PowerSlide(5);
		Assert.True(DriftPoints.CurPoints > 100);
		// A collision mid-drift must clear both the current and the banked points and vibrate
		// once.
		Bump(RaceScene.Player(), "OnCollisionEnter", "Rival 1");
		Frames(10);
		Assert.Equal(0f, DriftPoints.SumPoints + DriftPoints.CurPoints);
		Assert.Equal("0", race.driftTotalValueLabel.text);
		Assert.Equal(1, Engine.vibrations);
	}

	[Fact]
	public void TheLongestDriftsShowTheLastMilestones()
	{
		Start(RaceMode.Drift);
		Go();
		PowerSlide(2);
		// Forcing 50000 points reaches the top milestones, which show one after another on
		// successive frames.
		DriftPoints.CurPoints = 50000;
		Frames(7);
		Assert.Equal("EAT THIS!", Message());
		Frames(1);
		Assert.Equal("DRIFTUOSO!", Message());
	}

	[Fact]
	public void PlacesFollowTheWaypointsAndTheTimeLimitRunsOut()
	{
		Race race = Start(RaceMode.Sprint);
		Frames(2);
		// Before GO the player is last, 3/3, with a 30-second limit.
		Assert.Equal("3/3", race.positionValueLabel.text);
		Assert.Equal("Drift time:00:30:000", race.timeLimitNameLabel.text + race.timeLimitValueLabel.text);
		Go();
		// Two waypoints passed put the player first.
		Hit(RaceScene.Player(), "WayPoints/1", "OnTriggerEnter");
		Hit(RaceScene.Player(), "WayPoints/2", "OnTriggerEnter");
		Frames(1);
		Assert.Equal("1/3", race.positionValueLabel.text);
		// 305 more frames run out the 30 seconds: the limit turns colorTimeBad and vibrates once.
		Frames(305);
		Assert.Equal((Color)Utils.colorTimeBad, race.timeLimitValueLabel.color);
		Assert.Equal(1, Engine.vibrations);
	}

	[Fact]
	public void TenWaypointsAndAFinishedRivalCountInThePlace()
	{
		Race race = Start(RaceMode.Sprint, 10);
		Go();
		GameObject player = RaceScene.Player();
		for (int i = 1; i <= 10; i++) {
			// Rival 2 passes all 10 waypoints, one per frame, and so finishes; the player, past 9
			// waypoints and placed at z 495, must then be second, behind the finished rival.
			Hit(GameObject.Find("Rival 2"), "WayPoints/" + i, "OnTriggerEnter");
			Frames(1);
		}
		for (int i = 1; i <= 9; i++)
			Hit(player, "WayPoints/" + i, "OnTriggerEnter");
		player.transform.position = new Vector3(0, 0, 495);
		Frames(1);
		Assert.Equal("2/3", race.positionValueLabel.text);
	}

	[Fact]
	public void TimeModeTargetsStepDownToTheNextPlace()
	{
		Race race = Start(RaceMode.Time);
		Go();
		// Targets step from 40 s to 42 s to 44 s as each place's time passes; time runs out only
		// after the 3rd place target.
		Assert.Equal("1'st place:00:40:000", race.timeLimitNameLabel.text + race.timeLimitValueLabel.text);
		Frames(405);
		Assert.Equal("2'nd place:00:42:000", race.timeLimitNameLabel.text + race.timeLimitValueLabel.text);
		Assert.False(RaceTime.timeIsOut);
		Frames(40);
		Assert.True(RaceTime.timeIsOut);
		Assert.Equal("3'rd place:00:44:000", race.timeLimitNameLabel.text + race.timeLimitValueLabel.text);
	}

	[Fact]
	public void RivalsPassTheTriggersAndFinishOnce()
	{
		Start(RaceMode.Sprint);
		Go();
		GameObject rival = GameObject.Find("Rival 1");
		// Here the triggers receive the rival's collider; the second Finish must not count again,
		// log an error or change the stopped car.
		Hit(GameObject.Find("RaceTriggers/Interim"), "Rival 1", "OnTriggerEnter");
		Hit(GameObject.Find("RaceTriggers/Finish"), "Rival 1", "OnTriggerEnter");
		Hit(GameObject.Find("RaceTriggers/Finish"), "Rival 1", "OnTriggerEnter");
		Assert.Equal(1, GameManager.carsOnFinish);
		Assert.False(rival.GetComponent<CarSSAI>().enabled);
		Assert.Equal(2f, rival.rigidbody.drag);
		Assert.DoesNotContain(Engine.log, line => line.StartsWith("Error"));
	}

	[Fact]
	public void EachRaceAnnouncesItsObjectivesOnce()
	{
		Start(RaceMode.Sprint);
		Go();
		Bump(RaceScene.Player(), "OnCollisionEnter", "Rival 1");
		Frames(10);
		Assert.Equal("Failed: Don't scratch it! ", Message());
		// A scratch fails one objective; later the timed objective fails at 9.3. The trailing
		// space is part of the expected message.
		Frames(95);
		Assert.Equal("Failed: Be in time for X seconds 9.3", Message());
		GameObject.Find("btn Pause").SendMessage("OnClick");
		Frames(5);
		// After a restart the scratch failure must be announced again, so each race announces it
		// once.
		GameObject.Find("btn Restart").SendMessage("OnClick");
		Frames(1);
		Go();
		Bump(RaceScene.Player(), "OnCollisionEnter", "Rival 1");
		Frames(10);
		Assert.Equal("Failed: Don't scratch it! ", Message());
	}

	[Fact]
	public void TheCameraFliesInThenChasesAndSlowsTimeInTheAir()
	{
		Race race = Start(RaceMode.Sprint);
		Frames(1);
		Transform cam = GameObject.Find("Camera Race").transform;
		// The camera must start at CameraStartPoint_1 and end the intro within 0.01 of (0, 2.1,
		// -5).
		Assert.True(GameObject.Find("CameraStartPoint_1").transform.position == cam.position);
		Go();
		Assert.False(CameraFollow.start_view);
		Assert.True(Vector3.Distance(new Vector3(0, 2.1f, -5), cam.position) < 0.01f);
		// Leaving the ground must slow time to 0.4 within 7 frames and show the flying time; 30
		// frames later time is back to 1, and landing resets fly_time.
		Bump(RaceScene.Player(), "OnCollisionExit", "Ground");
		Frames(7);
		Assert.Equal(0.4f, Time.timeScale);
		Assert.StartsWith("Fly Time: 0.", race.driftCurrentValue.text);
		Frames(30);
		Assert.Equal(1f, Time.timeScale);
		Bump(RaceScene.Player(), "OnCollisionEnter", "Ground");
		Frames(1);
		Assert.Equal(0f, CameraFollow.fly_time);
	}

	[Fact]
	public void PauseStopsTheRaceAndMutesTheCars()
	{
		// A tutorial status of 1 must pick Supercar MP4-12, label the race "Tutorial Race 2" and
		// hide the main menu button.
		Race race = Start(RaceMode.Sprint, 3, 1);
		Go();
		GameObject player = RaceScene.Player();
		Assert.Equal(CC.getCarIndex("Supercar MP4-12"), UserData.currentCarIndex);
		GameObject.Find("btn Pause").SendMessage("OnClick");
		Frames(5);
		Assert.Equal(PanelType.PAUSE, PanelChanger.currentPanelType);
		string clock = race.timeValueLabel.text;
		Frames(5);
		// The clock text must not change over 5 paused frames, and both cars' audio must be off
		// until Escape resumes.
		Assert.Equal(clock, race.timeValueLabel.text);
		Assert.Equal(0f, Time.timeScale);
		Assert.False(player.GetComponent<AudioSource>().enabled || GameObject.Find("Rival 1").GetComponent<AudioSource>().enabled);
		Assert.Equal("Tutorial Race 2", GameObject.Find("Panel - Pause/RaceLabel").GetComponent<UILabel>().text);
		Assert.False(GameObject.Find("Panel - Pause").GetComponent<Pause>().mainMenuButton.activeSelf);
		Input.keysDown.Add(KeyCode.Escape);
		Frames(5);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(player.GetComponent<AudioSource>().enabled);
	}

	[Fact]
	public void PausingInTheAirKeepsTimeStopped()
	{
		Start(RaceMode.Sprint);
		Go();
		Bump(RaceScene.Player(), "OnCollisionExit", "Ground");
		Frames(7);
		GameObject.Find("btn Pause").SendMessage("OnClick");
		Frames(5);
		// Pausing during the in-air slow motion must leave time at 0, not at 0.4.
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("City 1   Sprint 1", GameObject.Find("Panel - Pause/RaceLabel").GetComponent<UILabel>().text);
	}
}
