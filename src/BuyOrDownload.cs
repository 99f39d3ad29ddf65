/*
 * Runs a lock screen that offers two ways in: buying an access product through Unibiller, or
 * opening a store page for another app. Awake sets the UI language. Start hooks up both buttons
 * and a one-second timer, and the timer moves on to the tutorial or menu once
 * GameManager.ShowLockScreen turns false. The static helpers ask the Android package manager
 * whether an app is installed.
 */
using UnityEngine;

public class BuyOrDownload : MonoBehaviour {

	public static string[] prevBundles = {"com.welmero.irontanks","com.welmero.spacejet"};
	public static string bundle = "com.welmero.battleofhelicopters";


	public static bool isUnlocked = false;
	public GameObject NeedForDrift;
	public GameObject IronTanks;
	public WaitingIndicator indicator;
	
	// Use this for initialization
	void Awake () {
		// A LaunchCount of 0, which is also the value when the key is missing, uses the device
		// language; later launches use the saved language, with English as the fallback.
		int launch = PlayerPrefs.GetInt("LaunchCount");

		if (launch == 0) {
			Utils.SetLocalization (Application.systemLanguage.ToString ());
		} else {
			Utils.SetLocalization (PlayerPrefs.GetString (LoadScene.regkey_Language,"English"));
		}

	}
	
	void Start(){
		UIEventListener.Get(NeedForDrift).onClick += OnNFDClick;
		UIEventListener.Get(IronTanks).onClick += OnITClick;

		InvokeRepeating("TimerTick", 0, 1);


		if (PlayerPrefs.GetInt ("ShowIndicatorChecking", 0) > 0) {
			indicator.Show();
		}

	}

	private void OnNFDClick(GameObject go){
		
		if(!Unibiller.Initialised){
			Debug.LogError("Unibiller not initialized!");
			return;
		}

		// Needs Unibiller to be initialised already; the purchase result is handled by the store
		// callbacks, not here.
		Unibiller.initiatePurchase(Unibiller.GetPurchasableItemById("telrono.play_access"), string.Empty);
		indicator.Show();
		Http.Manager.SendAdEvent ("Buy Access Init");
	}

	private void OnITClick(GameObject go){
		Application.OpenURL ("market://details?id=" + bundle);
		indicator.Show();
		Http.Manager.SendAdEvent (IronTanks.name + " Offer");
	}

	private void TimerTick(){
		
		if(!GameManager.ShowLockScreen) {
			CancelInvoke("TimerTick");
			Http.Manager.SendAdEvent (IronTanks.name + " Install");
			MainLoader.LoadTutorOrMenu ();
		}
	}

	/// <summary>
	/// True if the current bundle or any bundle in prevBundles has a launch intent.
	/// </summary>
	public static bool isGameInstalled(){
		bool ret = IsAppInstalled (bundle);

		if (!ret) {
			foreach(string b in prevBundles){
				ret |= IsAppInstalled(b);
			}
		}

		return ret;
	}

	public static bool IsAppInstalled(string bundleID) {
		AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject ca = up.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject packageManager = ca.Call<AndroidJavaObject>("getPackageManager");
		
		AndroidJavaObject launchIntent = null;
		// Any exception from the Java call is treated as not installed.
		try {
			launchIntent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", bundleID);
		} catch (System.Exception) {
		}
		return launchIntent == null ? false : true;
	}
}
