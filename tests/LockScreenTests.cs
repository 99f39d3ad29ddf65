/*
 * Tests of the lock screen that the game start leads to: RegisterLockScene sets up the builder for
 * Scene_AccessPlaying, and StartTests.Start then loads that scene with its buttons, waiting
 * indicator and biller. StartAtLock must run first in every test, as it fills the screen and dots
 * fields the assertions read. Purchases are completed through the biller's test hook. Results are
 * read from PlayerPrefs, the analytics events sent, the engine log and the name of the loaded
 * scene.
 */
using UnityEngine;
using Xunit;

public class LockScreenTests : GameTest
{
	/// <summary>
	/// The lock screen component of the loaded scene, set only by StartAtLock.
	/// </summary>
	BuyOrDownload screen;
	/// <summary>
	/// The indicator's object: its activeSelf tells whether the waiting dots are on screen.
	/// </summary>
	GameObject dots;

	// Scene_AccessPlaying as the game wires it: the two buttons, the waiting indicator (hidden
	// until shown), the lock screen's labels, and Buy_Unibill beside its validator.
	static void RegisterLockScene()
	{
		// The builder runs on each load of the scene, so a relaunch gets fresh objects; it must be
		// registered before StartTests.Start loads the scene.
		Engine.RegisterScene("Scene_AccessPlaying", delegate {
			foreach (string name in new string[] { "coninuePlaying", "getFullVersion", "lblOR", "download", "onGooglePlay", "playForFree" })
				new GameObject(name).AddComponent<UILabel>();
			GameObject dots = new GameObject("WaitingIndicator");
			WaitingIndicator indicator = dots.AddComponent<WaitingIndicator>();
			indicator.waiter = new GameObject("Dots").AddComponent<UILabel>();
			indicator.waiter.transform.parent = dots.transform;
			// Starting inactive means a true activeSelf can only come from a click or from the
			// indicator's own state at load.
			dots.SetActive(false);
			BuyOrDownload screen = new GameObject("BuyOrDownload").AddComponent<BuyOrDownload>();
			screen.NeedForDrift = new GameObject("NeedForDrift");
			screen.NeedForDrift.AddComponent<BoxCollider>();
			screen.IronTanks = new GameObject("IronTanks");
			screen.IronTanks.AddComponent<BoxCollider>();
			screen.indicator = indicator;
			GameObject biller = new GameObject("Buy_Unibill");
			biller.AddComponent<IapBillValidator>();
			biller.AddComponent<Buy_Unibill>().indicator = indicator;
		});
	}

	void StartAtLock()
	{
		RegisterLockScene();
		StartTests.Start();
		Assert.Equal("Scene_AccessPlaying", Application.loadedLevelName);
		// One frame lets the scene's scripts start before the objects are looked up.
		Frames(1);
		screen = GameObject.Find("BuyOrDownload").GetComponent<BuyOrDownload>();
		dots = screen.indicator.gameObject;
	}

	[Fact]
	public void TheLockStaysUntilAPlayAccessPurchaseIsValidated()
	{
		StartAtLock();
		Assert.Equal(new LocalizationEN().lockScene_continuePlaying_text(), GameObject.Find("coninuePlaying").GetComponent<UILabel>().text);
		screen.NeedForDrift.SendMessage("OnClick");
		Assert.True(dots.activeSelf);
		// Frames steps 0.1 s each, so the attempt gets three seconds of game time to fail, hide
		// the dots and send its two events.
		Frames(30);
		Assert.False(dots.activeSelf);
		Assert.Equal(new string[] { "Buy Access Init", "Buy Access Failed" }, Http.Manager.sentEvents.ToArray());
		Assert.Equal("Scene_AccessPlaying", Application.loadedLevelName);

		// A purchase of the access product with a non-empty receipt is validated, sets WasPaid to
		// 1, and ten frames later the tutorial scene is loaded.
		Unibiller.CompletePurchaseForTest("telrono.play_access", "receipt");
		Assert.Equal(1, PlayerPrefs.GetInt("WasPaid"));
		Assert.Contains("Access Purchased", Http.Manager.sentEvents);
		Frames(10);
		Assert.Equal("Scene_Tutorial", Application.loadedLevelName);
	}

	[Fact]
	public void OnlyAConfirmedPlayAccessPurchaseUnlocks()
	{
		StartAtLock();
		// An empty receipt and another product's receipt both leave WasPaid at 0; the only event
		// sent is one failure.
		Unibiller.CompletePurchaseForTest("telrono.play_access", string.Empty);
		Unibiller.CompletePurchaseForTest("telrono.2_stars", "receipt");
		Frames(30);
		Assert.Equal(0, PlayerPrefs.GetInt("WasPaid"));
		Assert.Equal(new string[] { "Buy Access Failed" }, Http.Manager.sentEvents.ToArray());
		Assert.Equal("Scene_AccessPlaying", Application.loadedLevelName);
	}

	[Fact]
	public void BuyingIsRefusedWhileTheBillerIsNotReady()
	{
		// With no inventory resource the biller never initialises, so a click only logs the error,
		// sends no event and shows no dots.
		Engine.RegisterResource("unibillInventory.json", null);
		StartAtLock();
		screen.NeedForDrift.SendMessage("OnClick");
		Frames(30);
		Assert.Contains("Error: Unibiller not initialized!", Engine.log);
		Assert.False(dots.activeSelf);
		Assert.Empty(Http.Manager.sentEvents);
		Assert.Equal("Scene_AccessPlaying", Application.loadedLevelName);
	}

	[Fact]
	public void ThePartnerGameOpensItsStorePageAndTheIndicatorOutlivesARestart()
	{
		StartAtLock();
		screen.IronTanks.SendMessage("OnClick");
		Frames(20);
		Assert.Equal("market://details?id=com.welmero.battleofhelicopters", Engine.openedURLs[0]);
		Assert.Equal(new string[] { "IronTanks Offer" }, Http.Manager.sentEvents.ToArray());
		Assert.True(dots.activeSelf);
		Assert.StartsWith(".", screen.indicator.waiter.text);
		Assert.Equal("Scene_AccessPlaying", Application.loadedLevelName);

		// Relaunch keeps the saved PlayerPrefs but resets the engine and the statics; the
		// indicator still shows at the new lock screen.
		Relaunch();
		StartAtLock();
		Assert.True(dots.activeSelf);
	}
}
