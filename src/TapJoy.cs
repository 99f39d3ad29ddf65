using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Singleton that connects to the Tapjoy offer wall and turns newly earned tap points into player
/// money.
/// </summary>
public class TapJoy : MonoBehaviour {
    
    /**
     * Android
     */
    static string ENABLE_LOGGING_ANDROID = "enable_logging";

    /**
     * iOS 
     */
    static string ENABLE_LOGGING_IOS = "TJC_OPTION_ENABLE_LOGGING";

    private bool viewIsShowing = false;

	// Initialization
	public static bool enable = false;

	public static TapJoy instance;

	/// <summary>
	/// Duplicates are destroyed before subscribing, so only the first instance handles plugin
	/// events and each callback runs once.
	/// </summary>
	void Awake()
	{
		if (instance!=null)
		{
			Destroy(gameObject);
			return;
		}

		DontDestroyOnLoad (gameObject);
		instance = this;
		
		// Listen for successful connect call. If this happens, you may proceed with requesting Tapjoy content.
		TapjoyPlugin.connectCallSucceeded += HandleTapjoyConnectSuccess;
		
		// Listen for failed connect call. If this happens, you should not attempt to request Tapjoy content.
		TapjoyPlugin.connectCallFailed += HandleTapjoyConnectFailed;
		
		// Receive get points callbacks from Tapjoy
		TapjoyPlugin.getTapPointsSucceeded += HandleGetTapPointsSucceeded;
		TapjoyPlugin.getTapPointsFailed += HandleGetTapPointsFailed;
		
		// Receive spend points callbacks from Tapjoy
		TapjoyPlugin.spendTapPointsSucceeded += HandleSpendTapPointsSucceeded;
		TapjoyPlugin.spendTapPointsFailed += HandleSpendTapPointsFailed;
		
		// Receive award points callbacks from Tapjoy
		TapjoyPlugin.awardTapPointsSucceeded += HandleAwardTapPointsSucceeded;
		TapjoyPlugin.awardTapPointsFailed += HandleAwardTapPointsFailed;
		
		// Receive currency earned callbacks from Tapjoy
		TapjoyPlugin.tapPointsEarned += HandleTapPointsEarned;

		// Receive get full-screen success callback
		TapjoyPlugin.getFullScreenAdSucceeded += HandleGetFullScreenAdSucceeded;
		
		// Receive get full-screen failed callback
		TapjoyPlugin.getFullScreenAdFailed += HandleGetFullScreenAdFailed;
		
		// Receive get display success callback
		TapjoyPlugin.getDisplayAdSucceeded += HandleGetDisplayAdSucceeded;
		
		// Receive get display failed callback
		TapjoyPlugin.getDisplayAdFailed += HandleGetDisplayAdFailed;
		
		// Receive Video ad started callback from Tapjoy
		TapjoyPlugin.videoAdStarted += HandleVideoAdStarted;
		
		// Receive Video ad failed to play callback from Tapjoy
		TapjoyPlugin.videoAdFailed += HandleVideoAdFailed;
		
		// Receive Video completed callback from Tapjoy
		TapjoyPlugin.videoAdCompleted += HandleVideoAdCompleted;
		
		// Receive view opened callback from Tapjoy
		TapjoyPlugin.viewOpened += HandleViewOpened;
		
		// Receive view closed callback from Tapjoy
		TapjoyPlugin.viewClosed += HandleViewClosed;

		// Receive show offers failed callback from Tapjoy
		TapjoyPlugin.showOffersFailed += HandleShowOffersFailed;
	}

	void Start ()
	{
		Prepare ();
		// enable is set by Prepare only on Android or iOS, so polling runs only there.
		if (enable)
		{
			// Polls points every 2 seconds. Results arrive in HandleGetTapPointsSucceeded.
			InvokeRepeating("CheckTapJoy",0.0f,2.0f);
		}
	}

	void CheckTapJoy()
	{
		TapjoyPlugin.GetTapPoints ();
	}

	public static void Prepare()
    {

        if (Application.platform == RuntimePlatform.Android)
        {
            // Attaches the calling thread to the Java VM before the plugin makes JNI calls.
            AndroidJNI.AttachCurrentThread();
        }

        Dictionary<string, object> connectFlags = new Dictionary<string, object>();

        if (Application.platform == RuntimePlatform.Android)
        {
            // Set Android options and connect to Tapjoy
            connectFlags.Add(ENABLE_LOGGING_ANDROID, true);      // Optional

            TapjoyPlugin.RequestTapjoyConnect("ANDROID_APP_ID", // ANDROID
                                              "ANDROID_SECRET_KEY",
                                              connectFlags);
			// enable stays false on other platforms, where no connect request is made.
			enable = true;
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // Set iOS options and connect to Tapjoy
            connectFlags.Add(ENABLE_LOGGING_IOS, true);          // Optional
            connectFlags.Add("TJC_OPTION_COLLECT_MAC_ADDRESS", "1");

            TapjoyPlugin.RequestTapjoyConnect("IOS_APP_ID", // IPHONE
                                              "IOS_SECRET_KEY",
                                               connectFlags);
			enable = true;
		}
		
        // Get Tap Points if you use virtual currency (optional)
        TapjoyPlugin.GetTapPoints();
    }

    #region Handle Tapjoy Connect

    public void HandleTapjoyConnectSuccess()
    {
        Debug.Log("C#: HandleTapjoyConnectSuccess");
    }

    public void HandleTapjoyConnectFailed()
    {
        Debug.Log("C#: HandleTapjoyConnectFailed");
    }

    #endregion

    #region Handle Tap Points callbacks

    private void HandleGetTapPointsSucceeded(int points)
    {
        Debug.Log("C#: HandleGetTapPointsSucceeded: " + points);
        // Only the increase over the stored total is paid, and only once the player owns a car.
        // For example, stored 100 and queried 150 pays 50 times tapjoyCurrencyMultiplier.
        if(TapjoyPlugin.QueryTapPoints() > UserData.tapjoyPoints && UserData.ownedCarsData.Count > 0)
        {
            // The int cast drops any fractional part of the product.
            UserData.AddPlayerMoney((int)((TapjoyPlugin.QueryTapPoints() - UserData.tapjoyPoints)*Utils.tapjoyCurrencyMultiplier));
        }
        // Stored even when nothing was paid, so points from before owning a car are never paid
        // later.
        UserData.tapjoyPoints = TapjoyPlugin.QueryTapPoints();
        UserData.SaveTapjoyPoints();
    }

    public void HandleGetTapPointsFailed()
    {
        Debug.Log("C#: HandleGetTapPointsFailed");
    }

    public void HandleSpendTapPointsSucceeded(int points)
    {
        Debug.Log("C#: HandleSpendTapPointsSucceeded: " + points);
    }

    public void HandleSpendTapPointsFailed()
    {
        Debug.Log("C#: HandleSpendTapPointsFailed");
    }

    public void HandleAwardTapPointsSucceeded()
    {
        Debug.Log("C#: HandleAwardTapPointsSucceeded");
    }

    public void HandleAwardTapPointsFailed()
    {
        Debug.Log("C#: HandleAwardTapPointsFailed");
    }

    #endregion

    #region Handle Tap Points Earned callback

    public void HandleTapPointsEarned(int points)
    {
        Debug.Log("C#: CurrencyEarned: " + points);
        // Only shows the plugin's alert. Money is credited in the points poll, not here.
        TapjoyPlugin.ShowDefaultEarnedCurrencyAlert();
    }

    #endregion

    #region Handle FullScreen callbacks

    public void HandleGetFullScreenAdSucceeded()
    {
        Debug.Log("C#: HandleGetFullScreenAdSucceeded");
        // Shows the full-screen ad as soon as it has been fetched.
        TapjoyPlugin.ShowFullScreenAd();
    }

    public void HandleGetFullScreenAdFailed()
    {
        Debug.Log("C#: HandleGetFullScreenAdFailed");
    }

    #endregion

    #region Handle Display Ad callbacks

    public void HandleGetDisplayAdSucceeded()
    {
        Debug.Log("C#: HandleGetDisplayAdSucceeded");
        // Holds back the display ad while another Tapjoy view is open. viewIsShowing is kept by
        // the view opened and closed callbacks.
        if (!viewIsShowing)
        {
        	TapjoyPlugin.ShowDisplayAd(); 
        }
    }

    public void HandleGetDisplayAdFailed()
    {
        Debug.Log("C#: HandleGetDisplayAdFailed");
    }

    #endregion

    #region Handle Video Ad callbacks

    public void HandleVideoAdStarted()
    {
        Debug.Log("C#: HandleVideoAdStarted");
    }

    public void HandleVideoAdFailed()
    {
        Debug.Log("C#: HandleVideoAdFailed");
    }

    public void HandleVideoAdCompleted()
    {
        Debug.Log("C#: HandleVideoAdCompleted");
    }

    #endregion
    
    #region Handle View callbacks

    public void HandleViewOpened(TapjoyViewType viewType)
    {
        Debug.Log("C#: HandleViewOpened");
        viewIsShowing = true;
    }

    public void HandleViewClosed(TapjoyViewType viewType)
    {
        Debug.Log("C#: HandleViewClosed");
        viewIsShowing = false;
    }

    #endregion

    #region Handle Show Offers callback

    public void HandleShowOffersFailed()
    {
        Debug.Log("C#: HandleShowOffersFailed");
    }

    #endregion
}
