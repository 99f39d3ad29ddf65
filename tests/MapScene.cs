using UnityEngine;

// The race screens of Scene_MainMenu as the scene holds them, as parts for
// MenuScene.Load: Map() is the race map with the race info and race list panels it cannot go
// without ("btn Race" on the main panel opens it), Loading() the loading panel that starts a race.
// Names of objects the code does not look up are this builder's own.
public static class MapScene
{
	// MenuScene.Save, with every city the stars open already announced (as Notification then sets).
	public static void Save(int money, int stars, params int[] owned)
	{
		MenuScene.Save(money, stars, owned);
		string cities = "0";
		for (int i = 1; i < CC.STARS_TO_OPEN_CITY.Length; i++)
			if (CC.STARS_TO_OPEN_CITY[i] <= stars)
				cities += "|" + i;
		PlayerPrefs.SetString("UnlockedCities", cities);
	}

	// A saved race result, as UserData keeps it ("tier|mode|race|place|stars|time|drift").
	public static void Result(RaceMode mode, int tier, int race, int place, int stars, int time, int drift)
	{
		string saved = PlayerPrefs.GetString("RacesInfo", string.Empty);
		PlayerPrefs.SetString("RacesInfo", (saved.Length > 0 ? saved + ";" : string.Empty)
			+ string.Join("|", tier, (int)mode, race, place, stars, time, drift));
	}

	// The map: a background per city, the city label and lock, the arrows to the next and previous
	// city, the upgrade button, a button per mode (tagged "ModeButton"), the lottery wheel.
	public static void Map()
	{
		Info();
		List();
		MenuScene.Button(GameObject.Find("Panel - Main").transform, "btn Race", "PanelChanger", PanelType.RACE);
		RaceMap map = MenuScene.Panel<RaceMap>("Panel - RaceMap", false);
		Transform t = map.transform;
		for (int i = 1; i <= 3; i++)
			MenuScene.Child(t, "TierBgr" + i).AddComponent<UISlicedSprite>();
		map.curTierLabel = MenuScene.Label(t, "TierLabel").gameObject;
		map.curTierLabel.transform.localScale = new Vector3(40f, 40f, 1f);
		MenuScene.Child(t, "TierLockImage").AddComponent<UISlicedSprite>();
		MenuScene.Label(t, "TierLockLabel");
		MenuScene.Child(t, "TierLockStar").AddComponent<UISlicedSprite>();
		map.nextTierButton = TierButton(t, "btn NextTier", 1, 300f);
		map.prevTierButton = TierButton(t, "btn PrevTier", -1, -300f);
		map.upgradeButton = MenuScene.Button(t, "btn MapUpgrade", "PanelChanger", PanelType.UPGRADE).gameObject;
		MenuScene.Label(map.upgradeButton.transform, "MapUpgradeLabel");
		foreach (RaceMode mode in new RaceMode[] { RaceMode.Sprint, RaceMode.Drift, RaceMode.Time }) {
			PanelChanger button = MenuScene.Button(t, "btn " + mode, "RaceModeButton", PanelType.NONE);
			button.tag = "ModeButton";
			MenuScene.Set(button, "mode", mode);
			MenuScene.Label(button.transform, "Label");
			MenuScene.Child(button.transform, "star").AddComponent<UISlicedSprite>();
		}
		MenuScene.Label(t, "LotteryLabel").tag = "LotteryLabel";
		MenuScene.Child(t, "btn Lottery").AddComponent("NotButton");
		map.raceInfo = GameObject.Find("Panel - RaceInfo");
	}

	static GameObject TierButton(Transform map, string name, int changeBy, float x)
	{
		ChangeTierButton button = (ChangeTierButton)MenuScene.Button(map, name, "ChangeTierButton", PanelType.NONE);
		button.changeBy = changeBy;
		button.transform.localPosition = new Vector3(x, 0f, 0f);
		return button.gameObject;
	}

	// The info panel: titles, the three places with their prizes, five rival rows, the objectives
	// with their reward row, the car requirement, the start button and its two places, the city
	// image.
	static void Info()
	{
		RaceInfo info = MenuScene.Panel<RaceInfo>("Panel - RaceInfo", false);
		Transform t = info.transform;
		info.titles = Labels(t, "Title", 4);
		info.placesL = Labels(t, "Place", 3);
		info.placesV = Labels(t, "Prize", 3);
		info.objN = Labels(t, "ObjName", 4);
		info.objV = Labels(t, "ObjValue", 4);
		Labels(t, "car", 5);
		Labels(t, "value", 5);
		MenuScene.Label(t, "ReqName");
		MenuScene.Label(t, "ReqValue");
		info.objectivesGameObject = MenuScene.Child(t, "Objectives");
		info.objectivesGameObject.AddComponent<BoxCollider>();
		MenuScene.Set(info.objectivesGameObject.AddComponent("TooltipInvoker"), "type", "objectives");
		info.selectCarLabel = MenuScene.Label(t, "SelectCarLabel");
		PanelChanger start = MenuScene.Button(t, "btn Start", "PanelChanger", PanelType.NONE);
		start.functionName = "StartRaceButton";
		start.target = info.gameObject;
		info.startRaceButton = start.gameObject;
		info.startButtonOn = MenuScene.Child(t, "StartOn").transform;
		info.startButtonOff = MenuScene.Child(t, "StartOff").transform;
		info.startButtonOff.localPosition = new Vector3(0f, -500f, 0f);
		info.tierImage = MenuScene.Child(t, "TierImage").AddComponent<UISlicedSprite>();
		info.tierImage.gameObject.AddComponent<BoxCollider>();
		info.objImage = MenuScene.Child(t, "ObjImage").AddComponent<UISlicedSprite>();
		info.objImage.transform.localScale = new Vector3(30f, 30f, 1f);
	}

	// "1name".."Nname" rows 30 apart (RaceInfo takes its row spacing from the first two places).
	static GameObject[] Labels(Transform parent, string name, int count)
	{
		GameObject[] labels = new GameObject[count];
		for (int i = 0; i < count; i++) {
			labels[i] = MenuScene.Label(parent, (i + 1) + name).gameObject;
			labels[i].transform.localPosition = new Vector3(0f, 40f - 30f * i, 0f);
			labels[i].transform.localScale = new Vector3(20f, 20f, 1f);
		}
		return labels;
	}

	// The list's two panels: RaceList, and the table RaceListScroll fills with a button per race
	// from its prefab (stars, best time and drift, name, lock) under the draggable "Camera RaceButtons".
	static void List()
	{
		MenuScene.Panel("Panel - RaceList", false, "RaceList");
		GUIPanel scroll = MenuScene.Panel("Panel - Race Drag", false, "RaceListScroll");
		scroll.gameObject.AddComponent<UITable>();
		UIDraggableCamera camera = GameObject.Find("Camera RaceButtons").AddComponent<UIDraggableCamera>();
		scroll.gameObject.AddComponent<UIDragCamera>().draggableCamera = camera;
		MenuScene.Set(scroll, "raceButtonPrefab", Engine.Prefab(delegate {
			GameObject go = new GameObject("Race Button");
			go.tag = "RaceCollider";
			go.AddComponent<BoxCollider>();
			go.AddComponent<UIButton>();
			go.AddComponent<SpriteFeature>();
			go.AddComponent<UIDragCamera>();
			GameObject background = MenuScene.Child(go.transform, "Background");
			background.AddComponent<UISlicedSprite>();
			background.AddComponent<SpriteFeature>();
			RaceButton button = go.AddComponent<RaceButton>();
			button.functionName = string.Empty;
			GameObject[] stars = new GameObject[8];
			for (int i = 0; i < 8; i++)
				stars[i] = MenuScene.Child(go.transform, (i < 4 ? "star" : "starB") + (i % 4 + 1));
			button.star1 = stars[0]; button.star2 = stars[1]; button.star3 = stars[2]; button.star4 = stars[3];
			button.starB1 = stars[4]; button.starB2 = stars[5]; button.starB3 = stars[6]; button.starB4 = stars[7];
			button.bestTime = MenuScene.Label(go.transform, "BestTime");
			button.bestDrift = MenuScene.Label(go.transform, "BestDrift");
			button.raceName = MenuScene.Label(go.transform, "RaceName");
			button.lockSprite = MenuScene.Child(go.transform, "Lock").AddComponent<UISlicedSprite>();
			return go;
		}));
	}

	// The loading panel with its labels; the top bar, which it slides, as a panel too.
	public static void Loading()
	{
		LoadingScreen loading = MenuScene.Panel<LoadingScreen>("Panel - Loading", false);
		loading.progressLabel = MenuScene.Label(loading.transform, "ProgressLabel");
		loading.tipsLabel = MenuScene.Label(loading.transform, "TipsLabel");
		loading.gameProgressLabel = MenuScene.Label(loading.transform, "GameProgressLabel");
		loading.versionLabel = MenuScene.Label(loading.transform, "VersionLabel");
		GameObject top = GameObject.Find("Panel - Top");
		TweenTransform tween = top.AddComponent<TweenTransform>();
		tween.from = tween.to = top.transform;
		tween.enabled = false;
		top.AddComponent<GUIPanel>().startPosition = top.transform;
	}

}
