using UnityEngine;
using Xunit;

// Finishing a race and its reward, restart and back to the menu, the
// tutorial's training races and steps, in RaceScene with its finish panel.
public class FinishTests : GameTest
{
	// Scene_Tutorial's own objects: the hint triggers, the Tooltip with its close button, and the
	// race's options panel (GetFPS sets the quality there).
	static void Tutorial()
	{
		foreach (string name in new string[] { "1_1", "1_2", "1_3", "1_4", "2_1", "2_2" }) {
			GameObject trigger = RaceScene.Point(null, name, Vector3.zero);
			trigger.AddComponent<BoxCollider>().isTrigger = true;
			trigger.AddComponent<Tutorial>();
		}
		GameObject tip = new GameObject("Tooltip");
		Component tooltip = tip.AddComponent("Tooltip");
		MenuScene.Set(tooltip, "textLabel", MenuScene.Label(tip.transform, "Text"));
		MenuScene.Set(tooltip, "titleLabel", MenuScene.Label(tip.transform, "Title"));
		MenuScene.Set(tooltip, "background", MenuScene.Child(tip.transform, "Background").AddComponent<UISlicedSprite>());
		MenuScene.Child(tip.transform, "btn Close").AddComponent<ToolTipClose>();
		OptionsScene.InGame();
	}

	// The race chosen (or the tutorial race of tutorialStatus) up to a moment after "GO".
	static Finish Start(RaceMode mode, int tier, int race, int tutorialStatus = 5)
	{
		RaceScene.Choose(mode, tier, race, 3);
		GameManager.tutorialStatus = tutorialStatus;
		if (tutorialStatus < 2)
			RaceScene.Build(delegate { RaceScene.FinishPanel(); Tutorial(); });
		else
			RaceScene.Build(delegate { RaceScene.FinishPanel(); });
		return Again();
	}

	// The race (re)loaded: its countdown and first moments.
	static Finish Again()
	{
		Frames(60);
		return Finish.instance;
	}

	// A car crosses the finish line (with the drift points the player banked on the way).
	static void Cross(GameObject car, float driftPoints = 0)
	{
		DriftPoints.SumPoints = driftPoints;
		GameObject.Find("RaceTriggers/Finish").SendMessage("OnTriggerEnter", car.collider);
	}

	// The player arrives, then the finish screen plays.
	static void Arrive(float driftPoints = 0)
	{
		Cross(RaceScene.Player(), driftPoints);
		Frames(70);
	}

	static void Tap(GameObject button)
	{
		button.SendMessage("OnClick");
		Frames(1);
	}

	static string Text(GameObject label)
	{
		return label.GetComponent<UILabel>().text;
	}

	static int StarsLit(Finish finish)
	{
		int lit = 0;
		foreach (GameObject star in finish.stars)
			lit += star.transform.localScale.x > 0.5f ? 1 : 0;
		return lit;
	}

	// Also the player crossing again, whom RaceTriggers took for a rival without a CarSSAI.
	[Fact]
	public void WinningASprintPaysThePrizeStarsAndObjectiveAndSavesThem()
	{
		Finish finish = Start(RaceMode.Sprint, 0, 0);
		GameObject player = RaceScene.Player();
		Arrive();
		Assert.True(MenuScene.Shown("Panel - Finish"));
		Assert.False(player.GetComponent<CarSS>().enabled);
		Assert.Equal("1'st", Text(finish.placeValue));
		Assert.Equal("misc_cup", finish.cupImage.GetComponent<UISlicedSprite>().spriteName);
		Assert.Equal(3, StarsLit(finish));
		Assert.Equal(RaceTime.timeString, Text(finish.timeValue));
		Assert.EndsWith("New Personal Record", Text(finish.timeRecordLabel));
		Assert.Equal("Complete", Text(finish.objectiveValue));
		Assert.Equal("$17500", Text(finish.cashValue));
		Assert.Equal(8000 + 17500, PlayerPrefs.GetInt("PlayerMoney"));
		Assert.Equal(4, PlayerPrefs.GetInt("PlayerStars"));
		Assert.Equal("0|0|0|1|4|" + RaceTime.GetRaceTime() + "|0", PlayerPrefs.GetString("RacesInfo"));
		Cross(player);
		Frames(1);
		Assert.Equal(0, GameManager.carsOnFinish);
		Assert.Equal(8000 + 17500, PlayerPrefs.GetInt("PlayerMoney"));
	}

	// City 2 drift race 6: 10000 points for 3rd place, its prize 9375, and the drift bonus of a
	// tenth of the points times the city number.
	[Fact]
	public void ADriftPlaceFollowsTheScoreAndTheCashShownIsTheCashPaid()
	{
		Finish finish = Start(RaceMode.Drift, 1, 5);
		Arrive(10500);
		Assert.Equal("3'rd", Text(finish.placeValue));
		Assert.Equal("misc_cup_bronza", finish.cupImage.GetComponent<UISlicedSprite>().spriteName);
		Assert.Equal(1, StarsLit(finish));
		Assert.Equal("10500", Text(finish.driftValue));
		Assert.EndsWith("New Personal Record", Text(finish.driftRecordLabel));
		Assert.Equal("$" + (9375 + 2100), Text(finish.cashValue));
		Assert.Equal(8000 + 9375 + 2100, PlayerPrefs.GetInt("PlayerMoney"));
		Assert.EndsWith("|10500", PlayerPrefs.GetString("RacesInfo"));
	}

	[Fact]
	public void ARaceFinishedAfterTheTimeLimitTakesNoPlaceStarsOrDriftMoney()
	{
		Finish finish = Start(RaceMode.Drift, 0, 0);
		Frames(300);
		Arrive(5000);
		Assert.Equal("4'th", Text(finish.placeValue));
		Assert.Equal("misc_cup_lose", finish.cupImage.GetComponent<UISlicedSprite>().spriteName);
		Assert.Equal(0, StarsLit(finish));
		Assert.Equal((Color)Utils.colorTimeBad, finish.driftValue.GetComponent<UILabel>().color);
		Assert.Equal("0", Text(finish.driftRecordValue));
		Assert.Equal("Failed", Text(finish.objectiveValue));
		Assert.Equal("$0", Text(finish.cashValue));
		Assert.Equal(8000, PlayerPrefs.GetInt("PlayerMoney"));
		Assert.Equal("0|1|0|4|0|0|0", PlayerPrefs.GetString("RacesInfo"));
	}

	[Fact]
	public void ATimeRacePlaceFollowsTheClock()
	{
		Finish finish = Start(RaceMode.Time, 0, 0);
		Frames(405);
		Arrive();
		Assert.Equal("2'nd", Text(finish.placeValue));
		Assert.Equal(2, StarsLit(finish));
		Assert.Equal(8000 + 1250, PlayerPrefs.GetInt("PlayerMoney"));
	}

	// A replay adds only the stars it improves on and a quarter of the objective money; then back
	// to the menu.
	[Fact]
	public void RestartReplaysTheRaceAndTheMenuButtonLeavesWithTimeRunning()
	{
		Finish finish = Start(RaceMode.Sprint, 0, 0);
		Arrive();
		string record = RaceTime.timeString;
		Tap(finish.restartButton);
		Assert.Equal("Scene_Sprint01_01", Application.loadedLevelName);
		finish = Again();
		Assert.False(Finish.shown);
		Frames(10);
		Arrive();
		Assert.Equal(record, Text(finish.timeRecordValue));
		Assert.Equal("$" + (2500 + 15000 / 4), Text(finish.cashValue));
		Assert.Equal(8000 + 17500 + 2500 + 3750, PlayerPrefs.GetInt("PlayerMoney"));
		Assert.Equal(4, PlayerPrefs.GetInt("PlayerStars"));
		Tap(finish.mainMenuButton);
		Assert.Equal("Scene_MainMenu", Application.loadedLevelName);
		Assert.False(Finish.shown);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void ThePauseMenuLeavesForTheMenuWithTimeRunning()
	{
		Start(RaceMode.Sprint, 0, 0);
		Tap(GameObject.Find("btn Pause"));
		Frames(5);
		Assert.Equal(0f, Time.timeScale);
		Tap(GameObject.Find("Panel - Pause/btn Main menu"));
		Assert.Equal("Scene_MainMenu", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
	}

	// A hint trigger hit by the car's body (a collider on a child of the car).
	static void Hint(string trigger)
	{
		GameObject body = RaceScene.Player().transform.Find("Skid").gameObject;
		if (body.collider == null)
			body.AddComponent<BoxCollider>();
		GameObject.Find(trigger).SendMessage("OnTriggerEnter", body.collider);
		Frames(5);
	}

	// The player's car hits a rival (the phone vibrates, unless the finish screen is up).
	static void Bump(string rival)
	{
		RaceScene.Player().SendMessage("OnCollisionEnter", new Collision { collider = GameObject.Find(rival).collider });
		Frames(2);
	}

	static string Tip(string label)
	{
		return GameObject.Find("Tooltip/" + label).GetComponent<UILabel>().text;
	}

	[Fact]
	public void TheDriftTrainingHintsThenPassesToTheSprintTraining()
	{
		PlayerPrefs.SetInt("TutorialStatus", 0);
		PlayerPrefs.SetInt("Quality", 0);
		Finish finish = Start(RaceMode.Sprint, 0, 0, 0);
		Assert.Equal(RaceMode.Drift, UserData.currentMode);
		Assert.Null(GameObject.Find("Rival 1"));
		Assert.Equal(1, PlayerPrefs.GetInt("Quality"));
		Hint("2_1");
		Assert.Equal(string.Empty, Tip("Text"));
		Hint("1_1");
		Assert.Equal("Welcome!", Tip("Title"));
		Assert.Contains("2000", Tip("Text"));
		Assert.Equal(0f, Time.timeScale);
		Assert.False(GameObject.Find("1_1").collider.enabled);
		Tap(GameObject.Find("Tooltip/btn Close"));
		Frames(5);
		Assert.Equal(1f, Time.timeScale);
		Arrive(1500);
		Assert.StartsWith("You need to score more than 2000", Text(finish.placeLabel));
		Assert.False(finish.mainMenuButton.activeSelf);
		Tap(finish.restartButton);
		finish = Again();
		Arrive(2500);
		Assert.StartsWith("You've got enough drift points!", Text(finish.placeLabel));
		Assert.False(finish.restartButton.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("TutorialStatus"));
		Tap(finish.mainMenuButton);
		Assert.Equal("Scene_Tutorial", Application.loadedLevelName);
		Again();
		Assert.Equal(RaceMode.Sprint, UserData.currentMode);
		Hint("2_1");
		Assert.Contains("beat you opponents", Tip("Text"));
		Tap(GameObject.Find("Tooltip/btn Close"));
		Frames(5);
		Bump("Rival 1");
		Assert.Equal(1, Engine.vibrations);
	}

	[Fact]
	public void TheSprintTrainingIsWonInFrontOfTheRivalsAndLeadsToTheMenu()
	{
		Finish finish = Start(RaceMode.Drift, 0, 0, 1);
		Cross(GameObject.Find("Rival 1"));
		Arrive(2500);
		Assert.StartsWith("You need to score more than 2000 dript points and finish at 1'st", Text(finish.placeLabel));
		Assert.Equal(1, GameManager.tutorialStatus);
		Tap(finish.restartButton);
		Assert.Equal("Scene_Tutorial", Application.loadedLevelName);
		finish = Again();
		Bump("Rival 2");
		Assert.Equal(1, Engine.vibrations);
		Arrive(2500);
		Assert.StartsWith("      You have beaten your opponents!", Text(finish.placeLabel));
		Assert.Equal(2, PlayerPrefs.GetInt("TutorialStatus"));
		Tap(finish.mainMenuButton);
		Assert.Equal("Scene_MainMenu", Application.loadedLevelName);
		Assert.False(Finish.shown);
	}

	// The tutorial's steps 2 to 4 are races the player picks from the map; each finish takes the
	// next step, and Restart stays away until free play.
	[Fact]
	public void ARaceOfTheGuidedStepsTakesTheNextStep()
	{
		Finish finish = Start(RaceMode.Drift, 0, 0, 2);
		Assert.False(finish.restartButton.activeSelf);
		Arrive(1200);
		Assert.Equal("1'st", Text(finish.placeValue));
		Assert.Equal(3, PlayerPrefs.GetInt("TutorialStatus"));
		Assert.False(finish.restartButton.activeSelf);
	}

	// On the map, step 3 leaves only the Sprint mode with its hint, step 4 only Time.
	[Fact]
	public void TheMapOfTheGuidedStepsOffersOnlyTheNextMode()
	{
		MenuScene.Save(10000, 3, 0);
		GameManager.tutorialStatus = 3;
		MenuScene.Load(MapScene.Map);
		GameObject race = GameObject.Find("btn Race");
		Tap(race);
		Frames(25);
		Assert.True(MenuScene.Shown("Panel - RaceMap"));
		Assert.NotNull(GameObject.Find("btn Sprint"));
		Assert.Null(GameObject.Find("btn Drift") ?? GameObject.Find("btn Time") ?? GameObject.Find("btn NextTier"));
		Assert.StartsWith("     Now sprint mode is available.", GameObject.Find("SmallTooltip/Text").GetComponent<UILabel>().text);
		Tap(GameObject.Find("btn Back"));
		Frames(25);
		GameManager.tutorialStatus = 4;
		Tap(race);
		Frames(25);
		Assert.NotNull(GameObject.Find("btn Time"));
		Assert.Null(GameObject.Find("btn Drift") ?? GameObject.Find("btn Sprint"));
		Assert.StartsWith("     Time mode.", GameObject.Find("SmallTooltip/Text").GetComponent<UILabel>().text);
	}
}
