using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Tapjoy points (J27), Facebook friends' scores (J28), cross-promotion banners (J29).
public class OnlineTests : GameTest
{
	// The save as UserData loads it: owned cars, race results "tier|mode|race|place|stars|time|drift".
	static void LoadSave(string ownedCars, string racesInfo)
	{
		PlayerPrefs.SetString("OwnedCars", ownedCars);
		PlayerPrefs.SetString("RacesInfo", racesInfo);
		new GameObject("UserData").AddComponent<UserData>();
	}

	static void StartTapjoy(bool ownsCar)
	{
		LoadSave(ownsCar ? "0" : "", "");
		Engine.Build(delegate { new GameObject("TapJoy").AddComponent<TapJoy>(); });
		Frames(1);
	}

	[Fact]
	public void EarnedTapPointsArePaidOnceAsMoney()
	{
		Utils.tapjoyCurrencyMultiplier = 2f;
		StartTapjoy(true);
		int money = UserData.playerMoney;
		TapjoyPlugin.GrantPointsForTest(150);
		Frames(21);
		Assert.Equal(money + 300, UserData.playerMoney);
		Assert.Equal(150, PlayerPrefs.GetInt("TapjoyPoints"));
		Frames(21);
		Assert.Equal(money + 300, UserData.playerMoney);
	}

	[Fact]
	public void PointsEarnedBeforeOwningACarAreNeverPaid()
	{
		StartTapjoy(false);
		int money = UserData.playerMoney;
		TapjoyPlugin.GrantPointsForTest(150);
		Frames(21);
		Assert.Equal(150, PlayerPrefs.GetInt("TapjoyPoints"));
		UserData.ownedCars[0] = true;
		UserData.ReadOwnedCarsData();
		Frames(21);
		Assert.Equal(money, UserData.playerMoney);
	}

	// Only Android and iOS connect and poll; elsewhere the points are read once at the start.
	[Theory]
	[InlineData(RuntimePlatform.IPhonePlayer, 150)]
	[InlineData(RuntimePlatform.WindowsPlayer, 0)]
	public void OnlyMobilePlatformsPollThePoints(RuntimePlatform platform, int paid)
	{
		Application.platform = platform;
		StartTapjoy(true);
		int money = UserData.playerMoney;
		TapjoyPlugin.GrantPointsForTest(150);
		Frames(21);
		Assert.Equal(money + paid, UserData.playerMoney);
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	// The friends list: a clipped draggable panel holding the table, rows made from the prefab.
	static FbScoresList FriendsList()
	{
		GameObject row = Engine.Prefab(delegate {
			GameObject r = new GameObject("fbUser");
			Child(r, "score").AddComponent<UILabel>();
			Child(r, "name").AddComponent<UILabel>();
			GameObject avatar = Child(r, "avatar");
			avatar.AddComponent<UITexture>();
			avatar.SetActive(false);
			GameObject background = Child(r, "background");
			background.AddComponent<UISprite>();
			background.transform.localScale = new Vector3(400f, 60f, 1f);
			r.AddComponent<FbUser>();
			return r;
		});
		FbScoresList list = null;
		Engine.Build(delegate {
			new GameObject("Camera GUI").AddComponent<Camera>();
			GameObject panel = new GameObject("Friends");
			panel.AddComponent<UIPanel>().clipRange = new Vector4(0f, 0f, 400f, 300f);
			panel.AddComponent<UIDraggablePanel>();
			GameObject table = Child(panel, "Table");
			table.AddComponent<UITable>();
			list = table.AddComponent<FbScoresList>();
			list.friendPrefab = row;
		});
		return list;
	}

	// One entry of /app/scores as the Facebook SDK parses it (numbers come as long).
	static Dictionary<string, object> Entry(string id, string firstName, long score)
	{
		Dictionary<string, object> user = new Dictionary<string, object>();
		user["id"] = id;
		user["first_name"] = firstName;
		Dictionary<string, object> entry = new Dictionary<string, object>();
		entry["user"] = user;
		entry["score"] = score;
		return entry;
	}

	// The rows from top to bottom as the player sees them.
	static List<FbUser> Rows(FbScoresList list)
	{
		List<FbUser> rows = new List<FbUser>(list.GetComponentsInChildren<FbUser>());
		rows.Sort(delegate(FbUser a, FbUser b) { return b.transform.localPosition.y.CompareTo(a.transform.localPosition.y); });
		return rows;
	}

	static string Text(FbUser row, string child)
	{
		return row.transform.Find(child).GetComponent<UILabel>().text;
	}

	[Fact]
	public void FriendsScoresAreListedHighestFirstAndThePlayersStarsPosted()
	{
		LoadSave("0", "0|0|0|1|3|0|0;0|1|1|2|2|0|0");
		Texture2D picture = new Texture2D(2, 2);
		PlayerPrefs.SetString("fbUserPicture_2", System.Convert.ToBase64String(picture.EncodeToPNG()));
		FB.LogInForTest("1");
		FbScoresList list = FriendsList();
		list.AddUser(Entry("3", "Boris", 40));
		list.AddUser(Entry("1", "Me", 3));
		list.AddUser(Entry("2", "Anna", 120));
		Frames(1);

		List<FbUser> rows = Rows(list);
		Assert.Equal(new string[] { "Anna", "Boris", "Me" }, rows.ConvertAll(delegate(FbUser r) { return Text(r, "name"); }));
		Assert.Equal(new string[] { "120", "40", "5" }, rows.ConvertAll(delegate(FbUser r) { return Text(r, "score"); }));
		Assert.Equal(new string[] { "raiting", "raiting", "raiting_player" },
			rows.ConvertAll(delegate(FbUser r) { return r.transform.Find("background").GetComponent<UISprite>().spriteName; }));
		Assert.Equal(2, rows[0].transform.Find("avatar").GetComponent<UITexture>().mainTexture.width);
		Assert.True(rows[0].transform.Find("avatar").gameObject.activeSelf);
		Assert.Contains("POST /me/scores score=5", FB.apiCalls);

		// A known id updates its row; the player's own score is posted only when it differs.
		list.AddUser(Entry("3", "Boris", 70));
		list.AddUser(Entry("1", "Me", 5));
		Frames(1);
		Assert.Equal(3, Rows(list).Count);
		Assert.Equal("70", Text(Rows(list)[1], "score"));
		Assert.Single(FB.apiCalls.FindAll(delegate(string c) { return c.StartsWith("POST"); }));
	}

	[Fact]
	public void SignedOutNothingIsPosted()
	{
		FbScoresList list = FriendsList();
		list.AddUser(Entry("2", "Anna", 120));
		Frames(1);
		Assert.Equal("120", Text(Rows(list)[0], "score"));
		Assert.False(Rows(list)[0].transform.Find("avatar").gameObject.activeSelf);
		Assert.DoesNotContain(Engine.log, delegate(string l) { return l.Contains("Save new player score"); });
	}

	// The ad panel: a group of banners per language; each group holds a banner for iOS only.
	static void AdPanel()
	{
		Engine.Build(delegate {
			GameObject panel = new GameObject("Panel - Ad");
			AdLangSelector ads = panel.AddComponent<AdLangSelector>();
			ads.clicksStatsUrl = "http://127.0.0.1:9/click";
			ads.rotatorOptions.changeEverySeconds = 3f;
			ads.localizedBanners = new AdLangSelector.LangObject[] { Group(panel, Lang.English, "en"), Group(panel, Lang.Russian, "ru") };
		});
	}

	static AdLangSelector.LangObject Group(GameObject panel, Lang lang, string name)
	{
		GameObject group = Child(panel, name);
		Banner(group, name + " tanks", AdLangSelector.Platform.Android);
		Banner(group, name + " iphone", AdLangSelector.Platform.iOS);
		Banner(group, name + " jet", AdLangSelector.Platform.Android);
		AdLangSelector.LangObject entry = new AdLangSelector.LangObject();
		entry.language = lang;
		entry.obj = group;
		return entry;
	}

	static void Banner(GameObject group, string name, AdLangSelector.Platform platform)
	{
		AdBanner.OpenUrl url = new AdBanner.OpenUrl();
		url.platform = platform;
		url.url = "market://details?id=" + name.Replace(' ', '.');
		Child(group, name).AddComponent<AdBanner>().urls = new AdBanner.OpenUrl[] { url };
	}

	// The names of the banners the player sees.
	static string Shown()
	{
		List<string> shown = new List<string>();
		foreach (AdBanner b in Object.FindObjectsOfType(typeof(AdBanner)))
			if (b.gameObject.activeInHierarchy)
				shown.Add(b.name);
		return string.Join(",", shown.ToArray());
	}

	[Fact]
	public void BannersRotateAndAClickOpensTheGameAndIsReported()
	{
		AdPanel();
		Frames(1);
		Assert.Equal("en tanks", Shown());
		Frames(31);
		Assert.Equal("en jet", Shown());
		GameObject.Find("en jet").SendMessage("OnClick");
		Frames(1);
		Assert.Equal(new string[] { "market://details?id=en.jet" }, Engine.openedURLs.ToArray());
		Assert.Contains("http://127.0.0.1:9/click?game=NeedForDrift&platform=Android&ad=en+jet", Engine.requestedURLs);
		Assert.Contains(Engine.log, delegate(string l) { return l.StartsWith("Warning: Send click info failed"); });
		Frames(30);
		Assert.Equal("en tanks", Shown());
	}

	[Fact]
	public void TheBannersFollowTheLanguage()
	{
		AdPanel();
		LocalizationNFD.SetLocalization(Lang.Russian);
		Frames(1);
		Assert.Equal("ru tanks", Shown());
		LocalizationNFD.SetLocalization(Lang.German);
		Assert.Equal(string.Empty, Shown());
	}
}
