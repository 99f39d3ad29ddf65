using UnityEngine;

// Scene_MainMenu as the game's scene holds it, in parts to call inside
// Engine.Build (or Load): Base() is what every menu scene needs, then a part per screen. A panel
// starts off screen (y 2000) unless shown at start; its TweenTransform moves it to y 0 and back.
public static class MenuScene
{
	// A save: money, stars, owned cars (the first current), every car the stars allow already
	// announced, the tutorial done (as MainLoader then sets it).
	public static void Save(int money, int stars, params int[] owned)
	{
		PlayerPrefs.SetInt("PlayerMoney", money);
		PlayerPrefs.SetInt("PlayerStars", stars);
		PlayerPrefs.SetString("OwnedCars", string.Join("|", owned));
		string unlocked = string.Empty;
		for (int i = 0; i < CC.CARS.Length; i++)
			if (CC.CARS[i].starsToUnlock <= stars)
				unlocked += (unlocked.Length > 0 ? "|" : string.Empty) + i;
		PlayerPrefs.SetString("UnlockedCars", unlocked);
		PlayerPrefs.SetInt("CurrentCarIndex", owned.Length > 0 ? owned[0] : 0);
		PlayerPrefs.SetInt("TutorialStatus", 5);
		GameManager.tutorialStatus = 5;
	}

	// Builds the base and the parts and runs the first second.
	public static void Load(params System.Action[] parts)
	{
		Engine.Build(delegate {
			Base();
			foreach (System.Action part in parts)
				part();
		});
		Engine.Run(1f, 0.1f);
	}

	// The assets the menu loads (RaceScene's), the language the loader set, the main panel (MainMenu
	// makes GameManager, which makes Music, Sound and UserData), the cameras and the car showcase,
	// the top bar, the confirm dialog, the bonus panel and the tutorial's small tooltip.
	public static void Base()
	{
		RaceScene.Resources();
		Utils.SetLocalization(PlayerPrefs.GetString(LoadScene.regkey_Language, "English"));

		MainMenu main = Panel<MainMenu>("Panel - Main", true);
		main.buttons = new GameObject[] {
			Button(main.transform, "btn Dealer", "PanelChanger", PanelType.DEALER).gameObject,
			Button(main.transform, "btn Garage", "PanelChanger", PanelType.GARAGE).gameObject,
			Button(main.transform, "btn Upgrade", "PanelChanger", PanelType.UPGRADE).gameObject
		};
		FacebookPanel facebook = Panel<FacebookPanel>("Panel - Facebook", true);
		Child(facebook.transform, "btn Facebook").AddComponent<FacebookButton>();
		Panel<AdPanel>("Panel - Ad", true);

		foreach (string name in new string[] { "Camera Race", "Camera Dealer", "Camera Garage", "Camera Shop", "Camera RaceButtons" }) {
			GameObject cam = new GameObject(name);
			cam.AddComponent<Camera>();
			if (name != "Camera Race" && name != "Camera RaceButtons")
				cam.AddComponent<UIDraggableCamera>();
		}
		GameObject.Find("Camera Shop").AddComponent<UICamera>();
		Transform showcase = GameObject.Find("Camera Race").transform;
		showcase.position = new Vector3(0f, 3f, -10f);
		showcase.gameObject.AddComponent<MouseOrbit>().target = new GameObject("Cars Rotator").transform;
		showcase.gameObject.AddComponent<MainMenuCamera>();

		TopPanel top = new GameObject("Panel - Top").AddComponent<TopPanel>();
		top.carNameLabel = Label(top.transform, "CarNameLabel");
		top.starLabel = Label(top.transform, "StarLabel");
		top.cashLabel = Label(top.transform, "CashLabel");
		top.backButton = Button(top.transform, "btn Back", "BackButton", PanelType.NONE).gameObject;
		top.optionsButton = Button(top.transform, "btn Options", "PanelExcludingChanger", PanelType.OPTIONS).gameObject;

		Confirm confirm = Panel<Confirm>("Panel - Confirm", false);
		confirm.question = Label(confirm.transform, "Question");
		confirm.carImage = Child(confirm.transform, "CarImage").AddComponent<UISlicedSprite>();
		confirm.upgradeImage = Child(confirm.transform, "UpgradeImage").AddComponent<UISlicedSprite>();
		Button(confirm.transform, "mnu Confirm btn OK", "DoConfirm", PanelType.NONE);
		Button(confirm.transform, "mnu Confirm btn Cancel", "CancelConfirm", PanelType.NONE);

		GameObject bonus = new GameObject("Panel - Bonus");
		bonus.tag = "BonusPanel";
		bonus.AddComponent<Bonus>();
		Child(bonus.transform, "Anchor");

		GameObject tip = new GameObject("SmallTooltip");
		Component tooltip = tip.AddComponent("SmallTooltip");
		Set(tooltip, "textLabel", Label(tip.transform, "Text"));
		Set(tooltip, "titleLabel", Label(tip.transform, "Title"));
		Set(tooltip, "background", Child(tip.transform, "Background").AddComponent<UISlicedSprite>());
		Set(tooltip, "pointer", Child(tip.transform, "Pointer"));
	}

	// The dealer: preview under the showcase, buy button, and the cars for sale, which DealerScroll
	// fills on "Panel - Dealer Drag" itself from the slot prefab.
	public static void Dealer()
	{
		global::Dealer dealer = Panel<global::Dealer>("Panel - Dealer", false);
		dealer.carsRotator = GameObject.Find("Cars Rotator").transform;
		Button(dealer.transform, "btn Buy", "DealerBuyButton", PanelType.CONFIRM);
		DealerScroll scroll = Panel<DealerScroll>("Panel - Dealer Drag", false);
		scroll.gameObject.AddComponent<UIDragCamera>().draggableCamera = GameObject.Find("Camera Dealer").GetComponent<UIDraggableCamera>();
		scroll.carSlotPrefab = Engine.Prefab(delegate {
			GameObject slot = new GameObject("Car Slot");
			Transform button = Button(slot.transform, "Button", "DealerButton", PanelType.NONE).transform;
			button.FindChild("Background").localScale = new Vector3(200f, 100f, 1f);
			foreach (string name in new string[] { "CarName", "StarsLabel", "CashLabel" })
				Label(slot.transform, name);
			foreach (string name in new string[] { "StarsLock", "CashLock" })
				Child(slot.transform, name).AddComponent<UISprite>().transform.localScale = new Vector3(30f, 30f, 1f);
			return slot;
		});
	}

	// The garage: the page dots, and a UITable with a slot per car on "Panel - Garage Drag".
	public static void Garage()
	{
		global::Garage garage = Panel<global::Garage>("Panel - Garage", false);
		garage.dot = new Texture[] { new Texture2D(32, 32), new Texture2D(32, 32) };
		garage.GetComponent<TweenTransform>().eventReceiver = garage.gameObject;
		garage.GetComponent<TweenTransform>().callWhenFinished = "Moved";
		global::Garage cars = Panel<global::Garage>("Panel - Garage Drag", false);
		cars.scrollablePart = true;
		cars.gameObject.AddComponent<UITable>();
		for (int i = 0; i < CC.CARS_TOTAL_COUNT; i++) {
			GameObject slot = Child(cars.transform, "Slot " + i.ToString("00"));
			slot.AddComponent<GarageButton>();
			foreach (string name in new string[] { "CarName", "ClassLabel", "RatingLabel", "Power" })
				Label(slot.transform, name);
			Child(slot.transform, "CarImage").AddComponent<UISlicedSprite>();
		}
	}

	// The upgrade screen: "btn 1".."btn 6" in UpgradeItem order, each with its price and levels.
	public static void Upgrade()
	{
		global::Upgrade upgrade = Panel<global::Upgrade>("Panel - Upgrade", false);
		for (int i = 0; i < 6; i++) {
			UpgradeButton button = (UpgradeButton)Button(upgrade.transform, "btn " + (i + 1), "UpgradeButton", PanelType.CONFIRM);
			button.upgradeType = (UpgradeItem)i;
			Label(button.transform, "Cost");
			for (int level = 1; level <= 3; level++)
				Child(button.transform, "level" + level).AddComponent<UISlicedSprite>();
		}
	}

	// The shop's two panels, its table still without cells.
	public static void Shop()
	{
		Panel<global::Shop>("Panel - Shop", false);
		Panel<ShopScroll>("Panel - Shop Drag", false).gameObject.AddComponent<UITable>();
	}

	// After Shop(): the top bar's shop button and the table's 13 cells, "Cell 00".."Cell 12", each
	// a pack button (ShopBuyButton, its "Price" and "Reward" labels) with a collider tagged
	// "ShopCollider", its "Background" sprite, "StarSprite" and "BonusLabel".
	public static void ShopCells()
	{
		Button(GameObject.Find("Panel - Top").transform, "btn Shop", "PanelExcludingChanger", PanelType.SHOP);
		Transform table = GameObject.Find("Panel - Shop Drag").transform;
		for (int i = 0; i < 13; i++) {
			GameObject cell = Child(table, "Cell " + i.ToString("00"));
			cell.tag = "ShopCollider";
			cell.AddComponent<BoxCollider>();
			cell.AddComponent<UIImageButton>();
			Child(cell.transform, "Background").AddComponent<UISlicedSprite>();
			Child(cell.transform, "StarSprite").AddComponent<UISprite>();
			Label(cell.transform, "BonusLabel");
			Component pack = cell.AddComponent("ShopBuyButton");
			Set(pack, "priceLabel", Label(cell.transform, "Price"));
			Set(pack, "rewardLabel", Label(cell.transform, "Reward"));
		}
	}

	// The billing object: Bank_UniBill with the receipt validator it listens to.
	public static void Bank()
	{
		GameObject bank = new GameObject("Bank");
		bank.AddComponent<Bank_UniBill>();
		bank.AddComponent<IapBillValidator>();
	}

	// The note pop-up: image, title, text, the car's rating and price, Buy (a ToConfirmButton,
	// BUY_CAR unless a note presets the type) and "mnu Note btn Next" (back to the menu).
	public static void Notification()
	{
		global::Notification note = Panel<global::Notification>("Panel - Notification", false);
		note.image = Child(note.transform, "Image").AddComponent<UISlicedSprite>();
		note.titleLabel = Label(note.transform, "Title");
		note.textLabel = Label(note.transform, "Text");
		note.add1Label = Label(note.transform, "Add1");
		note.add2Label = Label(note.transform, "Add2");
		note.buttonBuy = Button(note.transform, "mnu Note btn Buy", "ToConfirmButton", PanelType.CONFIRM).gameObject;
		note.yesLabel = Label(note.buttonBuy.transform, "Label");
		note.noLabel = Label(Button(note.transform, "mnu Note btn Next", "InfoButton", PanelType.MAIN).transform, "Label");
	}

	// A panel with its GUIPanel, its startPosition and its TweenTransform (idle until played).
	public static T Panel<T>(string name, bool shownAtStart) where T : GUIPanel
	{
		return (T)Panel(name, shownAtStart, typeof(T).Name);
	}

	// The same by class name, also for the panels whose classes the game keeps internal.
	public static GUIPanel Panel(string name, bool shownAtStart, string type)
	{
		GameObject go = new GameObject(name);
		Transform off = new GameObject(name + " off").transform, on = new GameObject(name + " on").transform;
		off.position = new Vector3(0f, 2000f, 0f);
		TweenTransform tween = go.AddComponent<TweenTransform>();
		tween.from = off;
		tween.to = on;
		tween.enabled = false;
		GUIPanel panel = (GUIPanel)go.AddComponent(type);
		panel.startPosition = shownAtStart ? on : off;
		return panel;
	}

	public static bool Shown(string panel)
	{
		return GameObject.Find(panel).transform.position.y < 1f;
	}

	// A button: its PanelChanger (by class name), UIButton and background sprite.
	public static PanelChanger Button(Transform parent, string name, string type, PanelType next)
	{
		GameObject go = Child(parent, name);
		go.AddComponent<UIButton>();
		Child(go.transform, "Background").AddComponent<UISlicedSprite>();
		PanelChanger button = (PanelChanger)go.AddComponent(type);
		button.functionName = string.Empty;
		button.nextPanelType = next;
		return button;
	}

	public static GameObject Child(Transform parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		return go;
	}

	public static UILabel Label(Transform parent, string name)
	{
		return Child(parent, name).AddComponent<UILabel>();
	}

	// Sets a public field of a script whose class the game keeps internal.
	public static void Set(Component script, string field, object value)
	{
		script.GetType().GetField(field).SetValue(script, value);
	}
}
