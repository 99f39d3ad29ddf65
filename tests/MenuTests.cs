/*
 * Drives the menu as a player would. Each test writes a save with MenuScene.Save, builds only the
 * panels it needs with MenuScene.Load, then sends OnClick to buttons found by name. It then checks
 * which panels sit at y 0, the top bar's labels and what PlayerPrefs holds. The helpers find
 * objects by hierarchy path, so they depend on the exact names MenuScene gives.
 */
using UnityEngine;
using Xunit;

// The menu machinery and top bar, buying a car, choosing the current car, upgrades and
// the car showcase, on MenuScene.
public class MenuTests : GameTest
{
	// A tap, then time for the panel transitions it starts.
	static void Tap(GameObject button)
	{
		// SendMessage reaches every script on the button, so both the PanelChanger subclass and
		// the UIButton see the click, as they would on a real tap.
		button.SendMessage("OnClick");
		// Without these frames Shown would read panels still partway through their TweenTransform,
		// since it only tests y below 1.
		Frames(25);
	}

	static void Tap(string button)
	{
		Tap(GameObject.Find(button));
	}

	static string Text(string parent, string label)
	{
		// A slash in GameObject.Find resolves a path under the named parent, so the label must be
		// a direct child with exactly that name; a missing one throws a NullReferenceException
		// here.
		return GameObject.Find(parent + "/" + label).GetComponent<UILabel>().text;
	}

	static string TopBar()
	{
		// The car name label spans several lines; turning newlines into spaces lets one regex or
		// Contains match name, class and rating together.
		return Text("Panel - Top", "CarNameLabel").Replace("\n", " ");
	}

	static Transform DealerSlot(int car)
	{
		// Dealer slots are made at run time from the slot prefab with no index in their names, so
		// a car's slot is found by matching its CarName label to the car's title; null when no
		// slot shows that car.
		foreach (Transform slot in GameObject.Find("Panel - Dealer Drag").transform)
			if (slot.FindChild("CarName").GetComponent<UILabel>().text == CC.CARS[car].title)
				return slot;
		return null;
	}

	static Transform GarageSlot(int i)
	{
		return GameObject.Find("Panel - Garage Drag").GetComponent<UITable>().children[i];
	}

	[Fact]
	public void TheMenuComesUpWithItsManagerAndTopBar()
	{
		// Car 3 is the only owned car and so the current one, which the top bar must show as Mark
		// AMG, class C2, 285 C.R.
		MenuScene.Save(12345, 7, 3);
		// Upgrade is added only so that a panel built off screen can be checked to stay off while
		// main is shown.
		MenuScene.Load(MenuScene.Upgrade);
		foreach (string name in new string[] { "GameManagerFromMainMenu", "Music", "Sound", "UserData" })
			Assert.NotNull(GameObject.Find(name));
		Assert.Equal(PanelType.MAIN, PanelChanger.currentPanelType);
		Assert.True(MenuScene.Shown("Panel - Main") && !MenuScene.Shown("Panel - Upgrade"));
		Assert.Matches("Mark AMG.*'C2'.*285 C.R.", TopBar());
		Assert.Equal("12345", Text("Panel - Top", "CashLabel"));
		Assert.Equal("7", Text("Panel - Top", "StarLabel"));
	}

	[Fact]
	public void APanelChangeRefusesTapsUntilItsTransitionEnds()
	{
		MenuScene.Save(0, 0, 0);
		MenuScene.Load(MenuScene.Dealer, MenuScene.Garage);
		// The first tap waits a single frame, so the Garage tap lands while the Dealer transition
		// still runs; it must be ignored, leaving DEALER current and no transition counted
		// afterwards.
		GameObject.Find("btn Dealer").SendMessage("OnClick");
		Frames(1);
		Tap("btn Garage");
		Assert.Equal(PanelType.DEALER, PanelChanger.currentPanelType);
		Assert.Equal(0, PanelChanger.activeTransitions);
		Assert.True(MenuScene.Shown("Panel - Dealer") && MenuScene.Shown("Panel - Dealer Drag"));
		Assert.False(MenuScene.Shown("Panel - Main") || MenuScene.Shown("Panel - Garage"));
	}

	// Also DealerScroll counting the slots it had just destroyed.
	[Fact]
	public void BuyingACarChargesItsPriceAndAddsItToTheGarage()
	{
		// Car 3 costs 16000, so buying it leaves 20000 − 16000 = 4000 and appends it after car 0
		// in OwnedCars.
		MenuScene.Save(20000, 0, 0);
		MenuScene.Load(MenuScene.Dealer);
		Transform preview = GameObject.Find("Cars Rotator").transform;
		Tap("btn Dealer");
		// The preview under Cars Rotator first holds the current car's model, then only the chosen
		// car's model once a slot is tapped.
		Assert.StartsWith("2010_SciroccoR", preview.GetChild(0).name);
		Tap(DealerSlot(3).FindChild("Button").gameObject);
		Assert.Equal(1, preview.childCount);
		Assert.StartsWith("CL_AMG", preview.GetChild(0).name);
		// The chosen slot's background is tinted light green.
		Assert.True(DealerSlot(3).FindChild("Button/Background").GetComponent<UISprite>().color == (Color)new Color32(155, 255, 155, 255));
		Tap("btn Buy");
		Assert.Matches("Mark AMG.*16000", Text("Panel - Confirm", "Question").Replace("\n", " "));
		Tap("mnu Confirm btn OK");
		Assert.True(MenuScene.Shown("Panel - Main") && !MenuScene.Shown("Panel - Confirm"));
		Assert.Equal(4000, PlayerPrefs.GetInt("PlayerMoney"));
		Assert.Equal("0|3", PlayerPrefs.GetString("OwnedCars"));
		Assert.Contains("Mark AMG", TopBar());
		Tap("btn Dealer");
		// With cars 0 and 3 owned, the reopened list holds every car but those two; any logged
		// error while rebuilding fails the test.
		Assert.Equal(CC.CARS_TOTAL_COUNT - 2, GameObject.Find("Panel - Dealer Drag").transform.childCount);
		Assert.DoesNotContain(Engine.log, delegate(string line) { return line.StartsWith("Error: "); });
	}

	// DealerScroll.cs:116-131 hid the lock icons in both branches; back from the shop, DealerScroll
	// took the chosen car's shop index for a car index and scrolled to another car.
	[Fact]
	public void ACarShortOfStarsShowsItsLockAndSendsToTheShop()
	{
		// Money is ample but stars are zero, so car 4's slot shows its star lock (non-zero scale)
		// and hides its cash lock, while car 1 shows no star lock at 0 stars.
		MenuScene.Save(100000, 0, 0);
		MenuScene.Load(MenuScene.Dealer, MenuScene.Shop);
		Tap("btn Dealer");
		Transform slot = DealerSlot(4);
		Assert.NotEqual(0f, slot.FindChild("StarsLock").localScale.x);
		Assert.Equal(0f, slot.FindChild("CashLock").localScale.x);
		Assert.Equal(0f, DealerSlot(1).FindChild("StarsLock").localScale.x);
		Assert.True(slot.FindChild("StarsLabel").GetComponent<UILabel>().color == (Color)new Color32(255, 50, 50, 255));
		Tap(slot.FindChild("Button").gameObject);
		Transform cam = GameObject.Find("Camera Dealer").transform;
		// Choosing the slot scrolls the dealer camera to x 290; the same x after Back proves the
		// scroll returns to the chosen car.
		Assert.Equal(290f, cam.localPosition.x, 3);
		// Buying a car short of stars opens the shop instead of the confirm dialog and spends
		// nothing.
		Tap("btn Buy");
		Assert.True(MenuScene.Shown("Panel - Shop") && !MenuScene.Shown("Panel - Confirm"));
		Assert.Equal(100000, PlayerPrefs.GetInt("PlayerMoney"));
		Assert.Equal("0", PlayerPrefs.GetString("OwnedCars"));
		Tap("btn Back");
		Assert.True(MenuScene.Shown("Panel - Dealer") && !MenuScene.Shown("Panel - Shop"));
		Assert.Equal(290f, cam.localPosition.x, 3);
	}

	// From a fresh save: then the map's guided Drift step.
	[Fact]
	public void AfterTheTutorialRacesTheMenuOpensTheDealerToBuyAFirstCar()
	{
		// No Save is written, which is the fresh-save case. The menu must open on the dealer with
		// Back scaled to zero and Options gone until the first car is bought.
		GameManager.tutorialStatus = 2;
		MenuScene.Load(MenuScene.Dealer, MapScene.Map);
		Assert.Equal(PanelType.DEALER, PanelChanger.currentPanelType);
		Assert.True(MenuScene.Shown("Panel - Dealer") && !MenuScene.Shown("Panel - Main"));
		Assert.Contains("Choose a car", Text("SmallTooltip", "Text"));
		Assert.Equal(Vector3.zero, GameObject.Find("btn Back").transform.localScale);
		Assert.Null(GameObject.Find("btn Options"));
		Tap("btn Buy");
		Tap("mnu Confirm btn OK");
		Assert.Equal("0", PlayerPrefs.GetString("OwnedCars"));
		Assert.Equal(1000, PlayerPrefs.GetInt("PlayerMoney"));
		Assert.Equal(Vector3.one, GameObject.Find("btn Back").transform.localScale);
		Assert.NotNull(GameObject.Find("btn Options"));
		Frames(25);
		Tap("btn Race");
		Frames(25);
		Assert.True(MenuScene.Shown("Panel - RaceMap"));
		// At this step only the Drift mode button may exist on the map.
		Assert.NotNull(GameObject.Find("btn Drift"));
		Assert.Null(GameObject.Find("btn Sprint") ?? GameObject.Find("btn Time"));
		Assert.StartsWith(LocalizationNFD.instance.training_mode1(), Text("SmallTooltip", "Text"));
	}

	[Fact]
	public void ChoosingACarInTheGarageMakesItCurrent()
	{
		// Cars 0 and 3 are owned and car 0 is current; the garage's second slot shows car 3.
		MenuScene.Save(0, 0, 0, 3);
		MenuScene.Load(MenuScene.Garage, MenuScene.Upgrade);
		Tap("btn Garage");
		string slot = "Panel - Garage Drag/" + GarageSlot(1).name;
		Assert.Equal("Mark AMG", Text(slot, "CarName"));
		Assert.Equal("C2", Text(slot, "ClassLabel"));
		Assert.Equal("285 C.R.", Text(slot, "RatingLabel"));
		Assert.Equal("285 h.p.", Text(slot, "Power"));
		Tap(GarageSlot(1).gameObject);
		Assert.True(MenuScene.Shown("Panel - Main") && !MenuScene.Shown("Panel - Garage Drag"));
		Assert.Contains("Mark AMG", TopBar());
	}

	[Fact]
	public void AnEmptyGarageSlotOpensTheDealer()
	{
		// Only car 0 is owned, so slot 5 is empty and tapping it switches to the dealer.
		MenuScene.Save(0, 0, 0);
		MenuScene.Load(MenuScene.Garage, MenuScene.Dealer);
		Tap("btn Garage");
		Tap(GarageSlot(5).gameObject);
		Assert.Equal(PanelType.DEALER, PanelChanger.currentPanelType);
		Assert.True(MenuScene.Shown("Panel - Dealer") && !MenuScene.Shown("Panel - Garage"));
	}

	// Garage.cs:109-134 mapped 24 slots for 25 cars.
	[Fact]
	public void AGarageOfEveryCarListsAndChoosesTheLastOne()
	{
		// Every car is owned, so every garage slot must carry a name, and slot 24 must choose
		// Gekko MF50.
		int[] all = new int[CC.CARS_TOTAL_COUNT];
		for (int i = 0; i < all.Length; i++)
			all[i] = i;
		MenuScene.Save(0, 0, all);
		MenuScene.Load(MenuScene.Garage);
		Tap("btn Garage");
		for (int i = 0; i < all.Length; i++)
			Assert.NotEqual(string.Empty, GarageSlot(i).FindChild("CarName").GetComponent<UILabel>().text);
		Tap(GarageSlot(24).gameObject);
		Assert.Contains("Gekko MF50", TopBar());
	}

	[Fact]
	public void UpgradingAPartChargesItAndRaisesTheRating()
	{
		// Part 1 of car 1 first costs $200, then $400. Buying it takes 10000 to 9800 and lifts the
		// top bar's rating to 202 C.R.
		MenuScene.Save(10000, 0, 1);
		MenuScene.Load(MenuScene.Upgrade);
		Tap("btn Upgrade");
		Assert.Equal("$200", Text("btn 1", "Cost"));
		Tap("btn 1");
		Assert.True(MenuScene.Shown("Panel - Confirm"));
		Tap("mnu Confirm btn OK");
		Assert.True(MenuScene.Shown("Panel - Upgrade") && !MenuScene.Shown("Panel - Confirm"));
		Assert.Equal("upgrade_on", GameObject.Find("btn 1/level1").GetComponent<UISprite>().spriteName);
		Assert.Equal("$400", Text("btn 1", "Cost"));
		Assert.Equal(9800, PlayerPrefs.GetInt("PlayerMoney"));
		// Upgrades holds one six-level group per car, joined with ';', so car 1's group is the
		// second.
		Assert.StartsWith("0|0|0|0|0|0;1|0|0|0|0|0;0|", PlayerPrefs.GetString("Upgrades"));
		Assert.Contains("202 C.R.", TopBar());
	}

	/// <summary>
	/// Builds an Upgrades save in which every car has level 0 in all six parts, except car, which
	/// gets levels.
	/// </summary>
	static string Upgrades(int car, string levels)
	{
		string[] cars = new string[CC.CARS_TOTAL_COUNT];
		for (int i = 0; i < cars.Length; i++)
			cars[i] = i == car ? levels : "0|0|0|0|0|0";
		return string.Join(";", cars);
	}

	[Fact]
	public void AMaxedPartOrTooLittleMoneyBuysNoUpgrade()
	{
		// Part 1 is at level 3, so its cost label is empty and tapping it opens nothing. Part 2
		// costs more than the 100 on hand, so tapping it opens the shop. Neither money nor the
		// save may change.
		MenuScene.Save(100, 0, 1);
		PlayerPrefs.SetString("Upgrades", Upgrades(1, "3|0|0|0|0|0"));
		MenuScene.Load(MenuScene.Upgrade, MenuScene.Shop);
		Tap("btn Upgrade");
		Assert.Equal(string.Empty, Text("btn 1", "Cost"));
		Tap("btn 1");
		Assert.False(MenuScene.Shown("Panel - Confirm"));
		Tap("btn 2");
		Assert.True(MenuScene.Shown("Panel - Shop") && !MenuScene.Shown("Panel - Confirm"));
		Assert.Equal(100, PlayerPrefs.GetInt("PlayerMoney"));
		Assert.Equal(Upgrades(1, "3|0|0|0|0|0"), PlayerPrefs.GetString("Upgrades"));
	}

	// Upgrade.Unpack_Upgrades_To_Dic threw on a level that is no number, so the menu never loaded.
	[Fact]
	public void AnUnreadableUpgradeSaveStartsAfresh()
	{
		// A level that is no number must reset the whole save to zeros at load, so part 1 costs
		// its first price again.
		MenuScene.Save(10000, 0, 1);
		PlayerPrefs.SetString("Upgrades", Upgrades(1, "2|x|0|0|0|0"));
		MenuScene.Load(MenuScene.Upgrade);
		Assert.Equal(Upgrades(1, "0|0|0|0|0|0"), PlayerPrefs.GetString("Upgrades"));
		Tap("btn Upgrade");
		Assert.Equal("$200", Text("btn 1", "Cost"));
	}

	[Fact]
	public void UpgradesChangeTheCarInTheRace()
	{
		PlayerPrefs.SetString("Upgrades", Upgrades(1, "2|1|1|2|3|0"));
		// ApplyUpgradesInRace reads the current car's levels, so the index is set directly with no
		// menu load.
		UserData.currentCarIndex = 1;
		GameObject car = new GameObject("Player");
		car.AddComponent<Rigidbody>().mass = 1000f;
		CarSS driver = car.AddComponent<CarSS>();
		Upgrade.ApplyUpgradesInRace(car);
		// Each expectation moves its base value by three of its steps: torque 300 + 21, handling 1
		// − 0.18, mass 1000 − 225.
		Assert.Equal(300f + 3 * 7, driver.maxTorque);
		Assert.Equal(1f - 3 * 0.06f, driver.handlingTendency, 4);
		Assert.Equal(1000f - 3 * 75, car.rigidbody.mass);
	}

	[Fact]
	public void TheShowcaseOrbitsOnlyOnPanelsThatAllowIt()
	{
		MenuScene.Save(0, 0, 0);
		MenuScene.Load(MenuScene.Garage);
		Transform cam = GameObject.Find("Camera Race").transform;
		// A moved touch with delta (30, 5). On the main panel it orbits the camera, keeping it 10
		// units from the rotator; on the garage panel the same drag must leave the camera still.
		Touch drag = new Touch(0, new Vector2(600f, 300f), TouchPhase.Moved);
		drag.deltaPosition = new Vector2(30f, 5f);
		Vector3 before = cam.position;
		Input.touches = new Touch[] { drag };
		Frames(2);
		Assert.NotEqual(before, cam.position);
		Assert.Equal(10f, Vector3.Distance(cam.position, GameObject.Find("Cars Rotator").transform.position), 3);
		// Touches are cleared so the drag does not keep orbiting during the tap's frames.
		Input.touches = new Touch[0];
		Tap("btn Garage");
		before = cam.position;
		Input.touches = new Touch[] { drag };
		Frames(3);
		Assert.Equal(before, cam.position);
	}
}
