/*
 * Drives three online features through the game's test engine and checks what the player ends up
 * with. The Tapjoy tests build UserData and TapJoy, grant points through the plugin's test hook
 * and compare money after frames pass. The Facebook test fakes sign-ins and score posts, clicks
 * the main menu's login button and reads the friends table row by row. The ad tests build a panel
 * of banner groups, one per language, and read which banners are active. PlayerPrefs are always
 * written before the scene is built, so the values are in place when the components start.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Tapjoy points, Facebook friends' scores, cross-promotion banners.
public class OnlineTests : GameTest
{
	/// <summary>
	/// ownsCar chooses between the two saved OwnedCars values the tests use for owning and not
	/// owning a car. UserData is created before TapJoy is built, and one frame lets the new
	/// components start.
	/// </summary>
	static void StartTapjoy(bool ownsCar)
	{
		PlayerPrefs.SetString("OwnedCars", ownsCar ? "0" : "");
		new GameObject("UserData").AddComponent<UserData>();
		Engine.Build(delegate { new GameObject("TapJoy").AddComponent<TapJoy>(); });
		Frames(1);
	}

	[Fact]
	public void EarnedTapPointsArePaidOnceAsMoney()
	{
		// With a multiplier of 2, the 150 granted points must pay 150 * 2 = 300 money, and
		// TapjoyPoints must record the 150 as already counted.
		Utils.tapjoyCurrencyMultiplier = 2f;
		StartTapjoy(true);
		int money = UserData.playerMoney;
		TapjoyPlugin.GrantPointsForTest(150);
		// The test expects a poll to have run within these 21 frames.
		Frames(21);
		Assert.Equal(money + 300, UserData.playerMoney);
		Assert.Equal(150, PlayerPrefs.GetInt("TapjoyPoints"));
		// A second wait proves the same points are not paid twice: money stays at +300.
		Frames(21);
		Assert.Equal(money + 300, UserData.playerMoney);
	}

	[Fact]
	public void PointsEarnedBeforeOwningACarAreNeverPaid()
	{
		StartTapjoy(false);
		int money = UserData.playerMoney;
		// The points are seen and recorded while no car is owned, so buying a car afterwards must
		// not turn them into money.
		TapjoyPlugin.GrantPointsForTest(150);
		Frames(21);
		Assert.Equal(150, PlayerPrefs.GetInt("TapjoyPoints"));
		// Marking the first car owned and reloading the owned-car data stands in for buying it
		// after the points were recorded.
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
		// The platform is set before StartTapjoy so TapJoy sees it when it starts; on Windows,
		// points granted after the start are never paid (0).
		Application.platform = platform;
		StartTapjoy(true);
		int money = UserData.playerMoney;
		TapjoyPlugin.GrantPointsForTest(150);
		Frames(21);
		Assert.Equal(money + paid, UserData.playerMoney);
	}

	/// <summary>
	/// Tests later find these objects by name or path, so the names given here must match those
	/// lookups.
	/// </summary>
	static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	// The friends list under the Facebook panel of the main menu: a clipped draggable panel holding
	// the table, rows made from the prefab.
	static FbScoresList FriendsList()
	{
		// The row prefab holds the parts FbUser and the assertions read by name. The avatar starts
		// inactive, so its activeSelf later shows whether a picture was loaded.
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
		// list is assigned inside the build delegate; returning it afterwards relies on Load
		// running the delegate before it returns.
		MenuScene.Load(delegate {
			new GameObject("Camera GUI").AddComponent<Camera>();
			// GameObject.Find needs the menu's base scene to already hold "Panel - Facebook";
			// otherwise parent is null and Child throws.
			GameObject panel = Child(GameObject.Find("Panel - Facebook"), "Friends");
			panel.AddComponent<UIPanel>().clipRange = new Vector4(0f, 0f, 400f, 300f);
			panel.AddComponent<UIDraggablePanel>();
			GameObject table = Child(panel, "Table");
			table.AddComponent<UITable>();
			list = table.AddComponent<FbScoresList>();
			list.friendPrefab = row;
		});
		return list;
	}

	// A Facebook user signs in and posts a score.
	static void Post(string id, string firstName, int score)
	{
		// Signing in as each user before posting stores the score under that user's id; the player
		// signs in last, as "1".
		FB.LogInForTest(id, firstName);
		FB.API("/me/scores", Facebook.HttpMethod.POST, null, new Dictionary<string, string> { { "score", score.ToString() } });
	}

	// The rows from top to bottom as the player sees them.
	static List<FbUser> Rows(FbScoresList list)
	{
		List<FbUser> rows = new List<FbUser>(list.GetComponentsInChildren<FbUser>());
		// Comparing b with a sorts by y in descending order, so a row at y 0 comes before one at y
		// -60.
		rows.Sort(delegate(FbUser a, FbUser b) { return b.transform.localPosition.y.CompareTo(a.transform.localPosition.y); });
		return rows;
	}

	static List<string> Column(FbScoresList list, string child)
	{
		// A row missing the named child makes Find return null, and the test fails with a
		// NullReferenceException.
		return Rows(list).ConvertAll(delegate(FbUser r) { return r.transform.Find(child).GetComponent<UILabel>().text; });
	}

	// Signed out, a tap on the login button changes nothing. Signed in, it pays the login money once
	// and lists the scores posted in the run, highest first, with the player's own row marked.
	[Fact]
	public void TheLoginButtonPaysOnceAndListsTheScoresPosted()
	{
		PlayerPrefs.SetString("RacesInfo", "0|0|0|1|3|0|0;0|1|1|2|2|0|0");
		MenuScene.Save(1000, 3, 0);
		Texture2D picture = new Texture2D(2, 2);
		// The picture is saved under id "2", Anna's, so only her row (the top one, with 120) must
		// show an avatar.
		PlayerPrefs.SetString("fbUserPicture_2", System.Convert.ToBase64String(picture.EncodeToPNG()));
		FbScoresList list = FriendsList();
		GameObject login = GameObject.Find("btn Facebook");
		// A click while signed out must neither sign in, pay nor list anything.
		login.SendMessage("OnClick");
		Frames(1);
		Assert.False(FB.IsLoggedIn);
		Assert.Equal(1000, UserData.playerMoney);
		Assert.Empty(Rows(list));

		Post("3", "Boris", 40);
		Post("2", "Anna", 120);
		FB.LogInForTest("1", "Me");
		login.SendMessage("OnClick");
		// Two clicks in the same frame must add CC.PLAYER_FACEBOOK_ACTIVATE_MONEY only once.
		login.SendMessage("OnClick");
		Frames(1);
		Assert.Equal(1000 + CC.PLAYER_FACEBOOK_ACTIVATE_MONEY, UserData.playerMoney);
		// Rows follow score in descending order: Anna 120, Boris 40, then the player's own 5.
		Assert.Equal(new string[] { "Anna", "Boris", "Me" }, Column(list, "name"));
		Assert.Equal(new string[] { "120", "40", "5" }, Column(list, "score"));
		Assert.Equal(new string[] { "raiting", "raiting", "raiting_player" },
			Rows(list).ConvertAll(delegate(FbUser r) { return r.transform.Find("background").GetComponent<UISprite>().spriteName; }));
		Assert.True(Rows(list)[0].transform.Find("avatar").gameObject.activeSelf);
	}

	// The ad panel: a group of banners per language; each group holds a banner for iOS only.
	static void AdPanel()
	{
		Engine.Build(delegate {
			GameObject panel = new GameObject("Panel - Ad");
			AdLangSelector ads = panel.AddComponent<AdLangSelector>();
			// The click report is sent to a target the test expects to fail, so the failure
			// warning can be asserted.
			ads.clicksStatsUrl = "http://127.0.0.1:9/click";
			// Banners rotate every 3 seconds.
			ads.rotatorOptions.changeEverySeconds = 3f;
			ads.localizedBanners = new AdLangSelector.LangObject[] { Group(panel, Lang.English, "en"), Group(panel, Lang.Russian, "ru") };
		});
	}

	static AdLangSelector.LangObject Group(GameObject panel, Lang lang, string name)
	{
		GameObject group = Child(panel, name);
		// Each group runs Android, iOS, Android; on the default Android platform the iOS banner is
		// skipped in rotation.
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
		// An empty string when nothing is shown, as the German case expects.
		return string.Join(",", shown.ToArray());
	}

	[Fact]
	public void BannersRotateAndAClickOpensTheGameAndIsReported()
	{
		AdPanel();
		Frames(1);
		Assert.Equal("en tanks", Shown());
		// After 31 more frames the rotation has passed over "en iphone" and shows "en jet".
		Frames(31);
		Assert.Equal("en jet", Shown());
		GameObject.Find("en jet").SendMessage("OnClick");
		Frames(1);
		Assert.Equal(new string[] { "market://details?id=en.jet" }, Engine.openedURLs.ToArray());
		// The report carries the game, platform and banner name, with the space encoded as '+'.
		Assert.Contains("http://127.0.0.1:9/click?game=NeedForDrift&platform=Android&ad=en+jet", Engine.requestedURLs);
		Assert.Contains(Engine.log, delegate(string l) { return l.StartsWith("Warning: Send click info failed"); });
		// Rotation wraps around from the last Android banner back to the first.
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
		// German has no group, so every banner is hidden; the check runs without a frame, so the
		// switch must take effect at once.
		LocalizationNFD.SetLocalization(Lang.German);
		Assert.Equal(string.Empty, Shown());
	}
}
