/*
 * Tests of the race map, the race list, the race info panel and the start of a race in the main
 * menu. Each test first seeds the save with MapScene.Save and MapScene.Result, then builds the
 * menu with MenuScene.Load and the MapScene parts. Visibility is read from localScale, where 0
 * means hidden, and from the start button's position. The last test calls RaceRequirement
 * directly.
 */
using UnityEngine;
using Xunit;

// The race map, the race list and race info, starting a race, on MenuScene + MapScene.
public class MapTests : GameTest
{
	/// <summary>
	/// 25 frames of 0.1 s give a panel change 2.5 seconds of game time to finish before the
	/// assertions.
	/// </summary>
	static void Tap(GameObject button)
	{
		button.SendMessage("OnClick");
		Frames(25);
	}

	static void Tap(string button)
	{
		Tap(GameObject.Find(button));
	}

	static string Text(string path)
	{
		return GameObject.Find(path).GetComponent<UILabel>().text;
	}

	static float Scale(string path)
	{
		return GameObject.Find(path).transform.localScale.x;
	}

	/// <summary>
	/// The table's children are the buttons RaceListScroll made from its prefab; index 0 is the
	/// first race of the city and mode chosen.
	/// </summary>
	static Transform RaceButton(int race)
	{
		return GameObject.Find("Panel - Race Drag").GetComponent<UITable>().children[race];
	}

	/// <summary>
	/// RaceInfo moves the start button onto StartOn or StartOff, and StartOff sits 500 lower, so
	/// equal positions mean the button is on screen.
	/// </summary>
	static bool StartShown()
	{
		return GameObject.Find("btn Start").transform.localPosition == GameObject.Find("StartOn").transform.localPosition;
	}

	// Also city 1's Time button, which had no place on the map and stood at its origin.
	[Fact]
	public void TheMapStepsThroughTheCitiesAndOpensTheListOfAnOpenOne()
	{
		// 30 stars and two results: 3 stars in sprint race 0 and 2 stars in drift race 1, which
		// the mode labels show as 3/11 and 2/22.
		MapScene.Save(0, 30, 0);
		MapScene.Result(RaceMode.Sprint, 0, 0, 1, 3, 60000, 0);
		MapScene.Result(RaceMode.Drift, 0, 1, 2, 2, 0, 5000);
		MenuScene.Load(MapScene.Map);
		Tap("btn Race");
		Assert.True(MenuScene.Shown("Panel - RaceMap") && MenuScene.Shown("Panel - RaceInfo") && !MenuScene.Shown("Panel - Main"));
		Assert.Equal("City 1", Text("Panel - RaceMap/TierLabel"));
		Assert.Equal(0f, Scale("TierLockImage"));
		Assert.Equal("3/11", Text("btn Sprint/Label"));
		Assert.Equal("2/22", Text("btn Drift/Label"));
		Assert.Equal("0/10", Text("btn Time/Label"));
		Assert.Equal("11%", Text("1Prize"));
		Vector3 time = GameObject.Find("btn Time").transform.localPosition;
		Assert.NotEqual(Vector3.zero, time);
		Assert.NotEqual(GameObject.Find("btn Sprint").transform.localPosition, time);
		Assert.NotEqual(GameObject.Find("btn Drift").transform.localPosition, time);

		// Two taps reach city 3, which 30 stars do not open: its lock is scaled to 70 and shows
		// 140 stars, its mode buttons are scaled to 0, and a tap on the hidden Sprint button
		// leaves the list closed.
		Tap("btn NextTier");
		Tap("btn NextTier");
		Assert.Equal("City 3", Text("Panel - RaceMap/TierLabel"));
		Assert.Equal(70f, Scale("TierLockImage"));
		Assert.Equal("140", Text("TierLockLabel"));
		Assert.Equal("Stars to unlock", Text("2Place"));
		Assert.Equal("110", Text("2Prize"));
		Assert.Equal(0f, Scale("btn Sprint"));
		Tap("btn Sprint");
		Assert.Equal(PanelType.RACE, PanelChanger.currentPanelType);
		Assert.False(MenuScene.Shown("Panel - RaceList"));

		// City 2 is open, so Drift lists its 10 races and sets UserData's mode and its zero-based
		// tier of 1.
		Tap("btn PrevTier");
		Assert.Equal("City 2", Text("Panel - RaceMap/TierLabel"));
		Assert.Equal(0f, Scale("TierLockImage"));
		Assert.Equal(1f, Scale("btn Drift"));
		Tap("btn Drift");
		Assert.True(MenuScene.Shown("Panel - RaceList") && MenuScene.Shown("Panel - Race Drag"));
		Assert.Equal(10, GameObject.Find("Panel - Race Drag").GetComponent<UITable>().children.Count);
		Assert.Equal(RaceMode.Drift, UserData.currentMode);
		Assert.Equal(1, UserData.currentTier);
	}

	[Fact]
	public void TheRaceListShowsEachRaceAndTheInfoOfTheOneTapped()
	{
		// The 4-star result lights star4; its time of 65432 ms reads as 01:05:432. Race 1, the
		// next in sequence, is open, while race 2 shows its lock at scale 100.
		MapScene.Save(0, 5, 0);
		MapScene.Result(RaceMode.Sprint, 0, 0, 1, 4, 65432, 1234);
		MenuScene.Load(MapScene.Map);
		Tap("btn Race");
		Tap("btn Sprint");
		Assert.Equal(3, GameObject.Find("Panel - Race Drag").GetComponent<UITable>().children.Count);
		RaceButton first = RaceButton(0).GetComponent<RaceButton>();
		Assert.Equal("Sprint 1", first.raceName.text);
		Assert.Equal(30f, first.star4.transform.localScale.x);
		Assert.Equal("01:05:432", first.bestTime.text);
		Assert.Equal("Drift: 1234", first.bestDrift.text);
		Assert.Equal(0f, first.lockSprite.transform.localScale.x);
		RaceButton second = RaceButton(1).GetComponent<RaceButton>();
		Assert.Equal(0f, second.star1.transform.localScale.x);
		Assert.Equal(0f, second.lockSprite.transform.localScale.x);
		Assert.Equal(100f, RaceButton(2).GetComponent<RaceButton>().lockSprite.transform.localScale.x);

		// The third prize is a quarter of the first, rounded down: 2750 / 4 = 687.5, shown as
		// $687.
		Tap(second.gameObject);
		Assert.Equal(1, UserData.currentRace);
		Assert.Contains("1'st place", Text("1Place"));
		Assert.Equal("$2750", Text("1Prize"));
		Assert.Equal("$687", Text("3Prize"));
		// The rival rows come from CC.AICars for city 0, race 1, with the rival car's speed as its
		// rating.
		Assert.Equal(CC.AICARS[CC.AICars[0][1][0]].title, Text("1car"));
		Assert.Equal(CC.AICARS[CC.AICars[0][1][0]].speed + " C.R.", Text("1value"));
		Assert.Equal("280", Text("1ObjValue"));
		Assert.Equal("Reward", Text("2ObjName"));
		Assert.Equal("$8000", Text("2ObjValue"));
		Assert.Equal("Car class", Text("ReqName"));
		Assert.Equal("C2", Text("ReqValue"));
		Assert.Equal("map_start", GameObject.Find("btn Start/Background").GetComponent<UISprite>().spriteName);
		Assert.True(StartShown());
	}

	[Fact]
	public void ASprintRaceOutOfSequenceShowsNoStartAndBackReturnsToTheMap()
	{
		// With no stars and no results the first race can start but race 1 cannot, so tapping it
		// moves the start button off screen.
		MapScene.Save(0, 0, 0);
		MenuScene.Load(MapScene.Map);
		Tap("btn Race");
		Tap("btn Sprint");
		Assert.True(StartShown());
		Tap(RaceButton(1).gameObject);
		Assert.False(StartShown());
		Tap("btn Back");
		Assert.Equal(PanelType.RACE, PanelChanger.currentPanelType);
		Assert.True(MenuScene.Shown("Panel - RaceMap") && !MenuScene.Shown("Panel - RaceList") && !MenuScene.Shown("Panel - Race Drag"));
		Assert.Equal(1f, Scale("btn Sprint"));
	}

	[Fact]
	public void TheStartButtonChoosesAnOwnedCarOfTheClassNeeded()
	{
		// The label names the needed car while the button is gray. The tap makes the owned car of
		// class C2 current and turns the button to map_start.
		MapScene.Save(0, 0, 6, 0);
		MenuScene.Load(MapScene.Map);
		Tap("btn Race");
		Tap("btn Drift");
		Assert.Matches("Choose .*Sedan A4 .*'C2'", Text("SelectCarLabel"));
		Assert.Equal("button_gray3", GameObject.Find("btn Start/Background").GetComponent<UISprite>().spriteName);
		Assert.True(StartShown());
		Tap("btn Start");
		Assert.Equal("Sedan A4", UserData.currentCarData.title);
		Assert.Equal("map_start", GameObject.Find("btn Start/Background").GetComponent<UISprite>().spriteName);
		Assert.True(StartShown());
	}

	[Fact]
	public void TheStartButtonSendsToTheDealerForACarOfTheClassNeeded()
	{
		// With only 1000 money the label names the car to buy and its price. Start opens the
		// dealer without buying: the current car and the money stay as they were.
		MapScene.Save(1000, 0, 6);
		MenuScene.Load(MapScene.Map, MenuScene.Dealer);
		Tap("btn Race");
		Tap("btn Drift");
		Assert.Matches("enough money to buy .*Sedan A4 .*'C2'.*7000", Text("SelectCarLabel"));
		Tap("btn Start");
		Assert.Equal(PanelType.DEALER, PanelChanger.currentPanelType);
		Assert.True(MenuScene.Shown("Panel - Dealer") && !MenuScene.Shown("Panel - RaceList") && !MenuScene.Shown("Panel - RaceMap"));
		Assert.Equal(0, UserData.currentCarIndex);
		Assert.Equal(1000, PlayerPrefs.GetInt("PlayerMoney"));
	}

	[Fact]
	public void StartingARaceSavesItAndLoadsItsScene()
	{
		MapScene.Save(0, 5, 0);
		MapScene.Result(RaceMode.Drift, 0, 0, 1, 3, 0, 4000);
		// The drift scene of city 1, race 1, is registered so that the loading panel has a scene
		// to load.
		Engine.RegisterScene("Scene_Drift01_02", delegate { RaceScene.Scene(3); });
		MenuScene.Load(MapScene.Map, MapScene.Loading);
		Tap("btn Race");
		Tap("btn Drift");
		Tap(RaceButton(1).gameObject);
		LoadingScreen loading = GameObject.Find("Panel - Loading").GetComponent<LoadingScreen>();
		// Sent without Tap's frames, so the assertions see what the click itself sets: the loading
		// panel, the saved mode and race, and the labels. The scene loads one frame later.
		GameObject.Find("btn Start").SendMessage("OnClick");
		Assert.Equal(PanelType.LOADING, PanelChanger.currentPanelType);
		Assert.Equal((int)RaceMode.Drift, PlayerPrefs.GetInt("CurrentMode"));
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentRace"));
		Assert.NotEqual(string.Empty, loading.tipsLabel.text);
		Assert.Equal("Game progress: 1%", loading.gameProgressLabel.text);
		Assert.Equal("v1.14", loading.versionLabel.text);
		Frames(1);
		Assert.StartsWith("Loading...", loading.progressLabel.text);
		Assert.Equal("Scene_Drift01_02", Application.loadedLevelName);
		// Ten frames later the menu objects are gone and the race's player car exists.
		Frames(10);
		Assert.Null(GameObject.Find("Panel - RaceMap"));
		Assert.NotNull(RaceScene.Player());
	}

	// RaceRequirement.cs:119, 151 let a race index equal to the count through.
	[Fact]
	public void ARaceBeyondTheCityFitsNoCar()
	{
		// Sprint in city 0 has three races (indexes 0 to 2), so index 2 fits the car and index 3
		// does not.
		Assert.True(RaceRequirement.CanPlay("Sedan A4", RaceMode.Sprint, 0, 2));
		Assert.False(RaceRequirement.CanPlay("Sedan A4", RaceMode.Sprint, 0, 3));
		Assert.Equal("Wrong parameters", RaceRequirement.GetTrackRequirements(RaceMode.Time, 0, 3));
	}
}
