/*
 * Covers the menu's pop-ups and back handling. Notes raised at load from the save, for new cars
 * and for city and mode bonuses, are checked with what they pay and store. The lottery wheel on
 * the race map is tested by seeded spins, alongside the quit confirm and moves between panels by
 * Escape or Back. After a Relaunch, a new Load checks that a note already shown does not come
 * back.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Notifications, the lottery wheel, quit, back and Escape, on
// MenuScene (and RaceScene for a race).
public class NotificationTests : GameTest
{
	static void Tap(string button)
	{
		GameObject.Find(button).SendMessage("OnClick");
		Frames(25);
	}

	static void Escape()
	{
		// The key is queued as pressed; the 25 frames let the back handling and its panel tween
		// finish.
		Input.keysDown.Add(KeyCode.Escape);
		Frames(25);
	}

	static string Text(string label)
	{
		return GameObject.Find(label).GetComponent<UILabel>().text;
	}

	static bool NoteShown()
	{
		// A note counts as up only while the main panel is off screen, since the note takes its
		// place.
		return MenuScene.Shown("Panel - Notification") && !MenuScene.Shown("Panel - Main");
	}

	[Fact]
	public void ACarTheStarsUnlockIsAnnouncedOnceAndItsNoteBuysIt()
	{
		// Stars are raised after Save, so UnlockedCars still lists only what 0 stars allow; the
		// load then announces the newly unlocked cars and stores 0..4.
		MenuScene.Save(30000, 0, 0);
		PlayerPrefs.SetInt("PlayerStars", 17);
		MenuScene.Load(MenuScene.Dealer, MenuScene.Notification);
		Assert.True(NoteShown());
		Assert.Equal("You've unlocked a new car", Text("Panel - Notification/Title"));
		Assert.StartsWith("Cougar GT\n", Text("Panel - Notification/Text"));
		Assert.Equal("$20000", Text("Panel - Notification/Add2"));
		Assert.Equal("0|1|2|3|4", PlayerPrefs.GetString("UnlockedCars"));
		// The note's Buy opens the confirm for that car; 30000 − 20000 leaves 10000, and the next
		// unlocked car's note follows.
		Tap("mnu Note btn Buy");
		Assert.Matches("Cougar GT.*20000", Text("Panel - Confirm/Question").Replace("\n", " "));
		Tap("mnu Confirm btn OK");
		Assert.Equal(10000, PlayerPrefs.GetInt("PlayerMoney"));
		Assert.Equal("0|4", PlayerPrefs.GetString("OwnedCars"));
		Assert.True(NoteShown());
		Assert.StartsWith("Cougar SH\n", Text("Panel - Notification/Text"));
		Escape();
		Assert.True(MenuScene.Shown("Panel - Main") && !MenuScene.Shown("Panel - Notification"));
		// Escape closes the notes, leaving the bought car as the current one.
		Assert.Equal("Cougar GT", UserData.currentCarData.title);
		Relaunch();
		MenuScene.Load(MenuScene.Notification);
		// The stored unlocked list keeps the same cars from being announced after a relaunch.
		Assert.False(MenuScene.Shown("Panel - Notification"));
	}

	// Every sprint race of every city won with all its stars (the rate invite this brings already
	// answered) and the stars of the second city: it opens and the mode pays twice.
	[Fact]
	public void ACityAndAModeWonAllOverPayTheirBonusWhenShownOnce()
	{
		MenuScene.Save(0, CC.STARS_TO_OPEN_CITY[1], 0);
		List<string> results = new List<string>();
		for (int c = 0; c < 3; c++)
			for (int i = 0; i < CC.NUMBER_OF_RACES_IN_THE_CITY[c][RaceMode.Sprint]; i++)
				results.Add(c + "|0|" + i + "|1|4|0|0");
		PlayerPrefs.SetString("RacesInfo", string.Join(";", results));
		// The rate status is preset so that no rate invite comes before the bonus notes.
		PlayerPrefs.SetInt("RateStatus", (int)UserData.RateStatuses.RateLater);
		MenuScene.Load(MenuScene.Notification);
		Assert.True(NoteShown());
		Assert.Equal("City 2", Text("Panel - Notification/Text"));
		Assert.Contains("10000", Text("Panel - Notification/Add1"));
		Assert.Equal(10000, PlayerPrefs.GetInt("PlayerMoney"));
		Assert.Equal("0|1", PlayerPrefs.GetString("UnlockedCities"));
		// Showing the city note pays its 10000 at once and sets bits 0 and 3 of ShowedWindows (1 |
		// 8 = 9).
		Assert.Equal(1 | 1 << 3, PlayerPrefs.GetInt("ShowedWindows"));
		Tap("mnu Note btn Next");
		Assert.True(NoteShown());
		// Each Next shows the following note and pays it immediately: 10000 + 50000 = 60000, then
		// + 200000 = 260000.
		Assert.Matches("finished all Sprint races .*50000", Text("Panel - Notification/Text"));
		Assert.Equal(60000, PlayerPrefs.GetInt("PlayerMoney"));
		Tap("mnu Note btn Next");
		Assert.Matches("won all Sprint races .*200000", Text("Panel - Notification/Text"));
		Assert.Equal(260000, PlayerPrefs.GetInt("PlayerMoney"));
		Tap("mnu Note btn Next");
		Assert.True(MenuScene.Shown("Panel - Main") && !MenuScene.Shown("Panel - Notification"));
		Relaunch();
		MenuScene.Load(MenuScene.Notification);
		Assert.False(MenuScene.Shown("Panel - Notification"));
		// No note after relaunch and unchanged money mean each bonus is paid once.
		Assert.Equal(260000, PlayerPrefs.GetInt("PlayerMoney"));
	}

	// Status 5 is what the finish of the last tutorial race saves.
	[Fact]
	public void NotesWaitForTheEndOfTheTutorial()
	{
		MenuScene.Save(0, 0, 0);
		PlayerPrefs.SetInt("PlayerStars", 10);
		// Ten stars would unlock a car, but with status 4 no note appears; setting 5 while running
		// lets the waiting note show within frames.
		GameManager.tutorialStatus = 4;
		MenuScene.Load(MenuScene.Notification);
		Frames(10);
		Assert.True(MenuScene.Shown("Panel - Main") && !MenuScene.Shown("Panel - Notification"));
		GameManager.tutorialStatus = 5;
		Frames(10);
		Assert.True(NoteShown());
	}

	// The race map as far as the wheel needs it (its city), and the wheel with its label and sound.
	static void Wheel()
	{
		RaceMap map = MenuScene.Panel<RaceMap>("Panel - RaceMap", false);
		map.curTierLabel = MenuScene.Child(map.transform, "TierLabel");
		map.nextTierButton = MenuScene.Child(map.transform, "btn NextTier");
		map.prevTierButton = MenuScene.Child(map.transform, "btn PrevTier");
		MenuScene.Label(map.transform, "LotteryLabel").tag = "LotteryLabel";
		// NotButton is added by class name, so its clip and sound object are filled through Set.
		Component wheel = MenuScene.Child(map.transform, "btn Lottery").AddComponent("NotButton");
		MenuScene.Set(wheel, "cashSound", new AudioClip());
		MenuScene.Set(wheel, "soundObject", MenuScene.Child(map.transform, "Sound"));
		// This AudioSource records one-shots, which Spin counts to check the cash sound played
		// once.
		GameObject.Find("Sound").AddComponent<AudioSource>();
	}

	// A spin with the given seed after a race (a tap while it turns changes nothing): the amount
	// shown, which is the money it moved.
	static int Spin(int seed)
	{
		MenuScene.Save(1000, 0, 0);
		MenuScene.Load(Wheel);
		GameManager.lastTakenPlace = 2;
		// Seeding Random fixes the outcome: seed 2 wins and seed 16 loses.
		Random.InitState(seed);
		Tap("btn Lottery");
		// The second tap comes while the wheel turns and must neither restart it nor pay twice.
		Tap("btn Lottery");
		Frames(130);
		// The label's first character is skipped and the rest parsed as a signed amount; money
		// must have moved by exactly that.
		int shown = int.Parse(Text("LotteryLabel").Substring(1));
		Assert.Equal(1000 + shown, PlayerPrefs.GetInt("PlayerMoney"));
		Assert.Single(GameObject.Find("Sound").GetComponent<AudioSource>().oneShots);
		return shown;
	}

	[Fact]
	public void TheWheelAfterARacePaysWhatItShowsThenSaysItIsNotAButton()
	{
		int shown = Spin(2);
		Assert.InRange(shown, 10, 250);
		// After paying, a further tap only shows the tooltip and clears the label; money stays
		// where the spin left it.
		Tap("btn Lottery");
		Assert.StartsWith("This is not a button!", Text("SmallTooltip/Text"));
		Assert.Equal(string.Empty, Text("LotteryLabel"));
		Assert.Equal(1000 + shown, PlayerPrefs.GetInt("PlayerMoney"));
	}

	[Fact]
	public void OneSpinInTenTakesTheMoneyItShows()
	{
		Assert.InRange(Spin(16), -250, -10);
	}

	[Fact]
	public void NoSpinBeforeARaceNorInTheThirdCity()
	{
		MenuScene.Save(1000, 0, 0);
		// The third city is unlocked and current. Before a race a tap does nothing; after one the
		// wheel still does not pay and money stays 1000.
		PlayerPrefs.SetString("UnlockedCities", "0|1|2");
		PlayerPrefs.SetInt("CurrentTier", 2);
		MenuScene.Load(Wheel);
		Tap("btn Lottery");
		Assert.Equal(string.Empty, Text("SmallTooltip/Text"));
		GameManager.lastTakenPlace = 1;
		Tap("btn Lottery");
		Frames(130);
		Assert.StartsWith("This is not a button!", Text("SmallTooltip/Text"));
		Assert.Equal(string.Empty, Text("LotteryLabel"));
		Assert.Equal(1000, PlayerPrefs.GetInt("PlayerMoney"));
	}

	[Fact]
	public void BackOnTheMainPanelAsksToQuitAndOKQuits()
	{
		MenuScene.Save(0, 0, 0);
		// With no parts, only Base's panels exist.
		MenuScene.Load();
		Escape();
		Assert.True(MenuScene.Shown("Panel - Confirm"));
		Assert.Equal("Do you really want to quit?", Text("Panel - Confirm/Question"));
		Escape();
		Assert.True(MenuScene.Shown("Panel - Main") && !MenuScene.Shown("Panel - Confirm"));
		// The top bar's Back asks the same question; only OK requests the quit.
		Tap("btn Back");
		Assert.False(Engine.quitRequested);
		Tap("mnu Confirm btn OK");
		Assert.True(Engine.quitRequested);
	}

	[Fact]
	public void BackReturnsToThePanelADealerWasOpenedFromAndFromTheGarageToTheMenu()
	{
		MenuScene.Save(0, 0, 0);
		MenuScene.Load(MenuScene.Garage, MenuScene.Dealer);
		Tap("btn Garage");
		// Slot 5 is empty with only car 0 owned, so it opens the dealer from the garage; Escape
		// then returns to the garage rather than to main.
		GameObject.Find("Panel - Garage Drag").GetComponent<UITable>().children[5].SendMessage("OnClick");
		Frames(25);
		Assert.Equal(PanelType.DEALER, PanelChanger.currentPanelType);
		Escape();
		Assert.True(MenuScene.Shown("Panel - Garage") && !MenuScene.Shown("Panel - Dealer"));
		Tap("btn Back");
		Assert.True(MenuScene.Shown("Panel - Main") && !MenuScene.Shown("Panel - Garage"));
	}

	// The confirm dialog and the shop lie over a panel: back closes them and leaves where that
	// panel came from as it was.
	[Fact]
	public void BackClosesAConfirmOrTheShopOverAPanelThenLeavesThatPanel()
	{
		MenuScene.Save(1000, 0, 0);
		MenuScene.Load(MenuScene.Upgrade, MenuScene.Dealer, MenuScene.Shop);
		Tap("btn Upgrade");
		Tap("btn 1");
		// The first Escape closes only the confirm over Upgrade; the second leaves Upgrade for
		// main. The same pairing holds for the shop over the dealer.
		Escape();
		Assert.True(MenuScene.Shown("Panel - Upgrade") && !MenuScene.Shown("Panel - Confirm"));
		Escape();
		Assert.True(MenuScene.Shown("Panel - Main") && !MenuScene.Shown("Panel - Upgrade"));
		Tap("btn Dealer");
		Tap("btn Buy");
		Assert.True(MenuScene.Shown("Panel - Shop"));
		Escape();
		Assert.True(MenuScene.Shown("Panel - Dealer") && !MenuScene.Shown("Panel - Shop"));
		Escape();
		Assert.True(MenuScene.Shown("Panel - Main") && !MenuScene.Shown("Panel - Dealer"));
		Assert.Equal(1000, PlayerPrefs.GetInt("PlayerMoney"));
	}

	[Fact]
	public void BackIsRefusedWhileTheTutorialWantsAFirstCar()
	{
		GameManager.tutorialStatus = 2;
		MenuScene.Load(MenuScene.Dealer);
		// While the tutorial waits for a first car, Escape must leave the dealer open.
		Escape();
		Assert.Equal(PanelType.DEALER, PanelChanger.currentPanelType);
		Assert.True(MenuScene.Shown("Panel - Dealer"));
	}

	[Fact]
	public void EscapeInARacePausesIt()
	{
		RaceScene.Choose(RaceMode.Sprint, 0, 0, 3);
		RaceScene.Build();
		// The race runs 54 frames before Escape; pausing sets timeScale to 0.
		Frames(54);
		Escape();
		Assert.Equal(PanelType.PAUSE, PanelChanger.currentPanelType);
		Assert.Equal(0f, Time.timeScale);
	}
}
