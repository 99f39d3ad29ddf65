/*
 * Runs the in-race HUD panel. Awake registers the panel as the static instance and makes sure a
 * GameManager exists before telling it the scene has loaded. Start colours the labels for the
 * current race mode, starts the race, freezes every tagged car and runs a countdown. The countdown
 * ends by unfreezing the cars and starting RaceTime. Update refreshes speed, time and drift totals
 * every frame, switches slow motion on and off from airborne time, and redraws the target place
 * and time limit only when the static flags ask for it. StartShakeEffect plays a HOTween shake
 * animation on a label, and Restart and MainMenu load another scene.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class Race : GUIPanel {

	/// <summary>
	/// Start sets updateDriftPlace and updateTimePlace to true, and Update clears each one after a
	/// single refresh, so any other code can request a redraw by setting them again.
	/// </summary>
	public static bool updateDriftPlace = true;
	public static bool updateTimePlace = true;
	/// <summary>
	/// While this is true, Update skips the fly-time text and slow motion. In this file only
	/// UnFreezeCars changes it, setting it to false.
	/// </summary>
	public static bool freezed = true;

	/// <summary>
	/// Holds the isDriftMessage argument of the most recent StartShakeEffect call.
	/// </summary>
	public static bool lastIsDriftMessage = false;

	//30:34:678
	public UILabel timeLimitNameLabel;
	public UILabel timeLimitValueLabel;
	//Total drift points:
	public UILabel driftTotalNameLabel;
	public UILabel driftTotalValueLabel;
	//Position name and value
	public UILabel positionNameLabel;
	public UILabel positionValueLabel;
	//Speed:
	public UILabel speedNameLabel;
	public UILabel speedValueLabel;
	//Time:
	public UILabel timeNameLabel;
	public UILabel timeValueLabel;

	//On right middle
	public UILabel driftCurrentValue;
	public UILabel driftCurrentFade;
	//First place:
	public UILabel driftTargetNameLabel;
	public UILabel driftTargetValueLabel;
	//You must drift with this speed for 2:42 seconds
	public UILabel objectiveLabel;

	public static Race instance;

	/// <summary>
	/// Countdown step i shows countText[i] and plays beepSounds[i], so beepSounds needs at least
	/// four clips.
	/// </summary>
	private string[] countText = {"3","2","1","GO"};

	/// <summary>
	/// Slot 0 holds the player's Rigidbody and slots 1..n hold the enemy cars in
	/// FindGameObjectsWithTag order.
	/// </summary>
	Rigidbody[] fixedCars;

	public AudioClip[] beepSounds;
	private AudioSource source;

	public GameObject label321;
	private Vector3 labelNormalScale;

	protected override void Open()
	{
		GameManager.StopTime(false);
		Options.MutePlayer(false);
		base.Open();
	}

	/// <summary>
	/// Time is stopped with StopTime(true) unless PanelChanger's current type is FINISH. In every
	/// case the player is muted.
	/// </summary>
	protected override void Close()
	{
		if(PanelChanger.currentPanelType != PanelType.FINISH)
		{
			GameManager.StopTime(true);
		}
		Options.MutePlayer(true);
		base.Close();
	}

	/// <summary>
	/// isRace and instance are set before base.Awake runs. The GameManager is created if it is
	/// missing, because the last line dereferences GameManager.instance.
	/// </summary>
	protected override void Awake()
	{
		GameManager.isRace = true;

		instance = this;
		this.PanelType = PanelType.GAME;
		PanelChanger.activeTransitions = 0;
		base.Awake();

		if(GameManager.instance == null)
		{
			Debug.Log("Creating GameManager");
			GameObject gm_go;
			gm_go = new GameObject("GameManagerFromRace");
			gm_go.AddComponent<GameManager>();
		}
		GameManager.instance.SceneLoaded();
	}

	/// <summary>
	/// Clearing the static reference keeps other code from reaching a destroyed panel after the
	/// scene unloads.
	/// </summary>
	void OnDestroy()
	{
		instance = null;
	}

	protected override void Start()
	{
		Debug.Log("CCI " + UserData.currentCarIndex);
		updateTimePlace = true;
		updateDriftPlace = true;

		timeValueLabel.text = RaceTime.timeString;
		timeLimitValueLabel.color = new Color(
			Utils.colorTimeGood.r/255, 
			Utils.colorTimeGood.g/255, 
			Utils.colorTimeGood.b/255, 
			1);
    
		// StartRace runs before FreezeCars, which then collects the tagged cars and locks them
		// until the countdown finishes.
		GameManager.instance.StartRace();
		FreezeCars();

		// The countdown beeps need an AudioSource on the "Camera Race" object, so one is added if
		// it is missing.
		if(GameObject.Find("Camera Race").GetComponent<AudioSource>() == null)
		{
			GameObject.Find("Camera Race").AddComponent<AudioSource>(); // Adding AudioSource for countdown sounds
		}
		source = GameObject.Find("Camera Race").GetComponent<AudioSource>();

		// The volume is stored as an integer percentage. When no value has been saved, the default
		// is the percentage equivalent of 1.
		source.volume = Utils.Percent2float (PlayerPrefs.GetInt("VolumeSound", Utils.Float2percent(1)));

		// Drift mode shows the target-score labels and Sprint mode shows the position labels.
		// Every other mode leaves both pairs transparent.
		driftTargetNameLabel.color = UserData.currentMode == RaceMode.Drift ? 
			Utils.colorNameText : Utils.colorTransparent;
		driftTargetValueLabel.color = UserData.currentMode == RaceMode.Drift ? 
			Utils.colorValueText : Utils.colorTransparent;
		positionNameLabel.color = UserData.currentMode == RaceMode.Sprint ? 
			Utils.colorNameText : Utils.colorTransparent;
		positionValueLabel.color = UserData.currentMode == RaceMode.Sprint ? 
			Utils.colorValueText : Utils.colorTransparent;
		speedNameLabel.color = Utils.colorNameText;
		speedValueLabel.color = Utils.colorValueText;
		timeNameLabel.color = Utils.colorNameText;
		timeValueLabel.color = Utils.colorValueText;
		timeLimitNameLabel.color = Utils.colorNameText;
		timeLimitValueLabel.color = Utils.colorValueText;
		driftTotalNameLabel.color = Utils.colorNameText;
		driftTotalValueLabel.color = Utils.colorValueText;

		StartCoroutine(CountDownAnimation());
	}

	/// <summary>
	/// WaitForSeconds runs on scaled time, and the loop below holds the countdown while the game is
	/// paused. The cars are therefore released no sooner than five seconds after Start: one second,
	/// then four one-second steps.
	/// </summary>
	IEnumerator CountDownAnimation()
	{
		labelNormalScale = label321.transform.localScale;
		
		yield return new WaitForSeconds(1);
		
		while(Time.timeScale == 0)
		{
			yield return new WaitForEndOfFrame();
		}
		
		for (int i = 0; i < countText.Length; i++) 
		{
			yield return new WaitForSeconds (1);
			label321.GetComponent<UILabel>().text = countText[i];
			// Each step tweens the label from its normal scale to double, and fades it from opaque
			// red to transparent, over 0.8 seconds.
			SafeTween.Scale(label321, labelNormalScale, labelNormalScale*2, 0.8f, true, false, EaseType.EaseOutQuint, 0);
			SafeTween.Color(label321.GetComponent<UILabel>(), new Color(1,0,0,1), new Color(1,0,0,0), 0.8f, true, false, EaseType.Linear, 0);
			source.clip = beepSounds [i];
			source.Play ();
		}
		// The cars are released as soon as "GO" appears, with no extra wait.
		UnFreezeCars();
	}

	private void FreezeCars()
	{
		GameObject[] enemyCarGOs = GameObject.FindGameObjectsWithTag("Enemy");
		GameObject[] playerCarGOs = GameObject.FindGameObjectsWithTag("Player");

		// When this check returns true, fixedCars stays null and FixCars then does nothing.
		if(DT.ObjectsIsNull(this, playerCarGOs, "GameObject[]", "playerCarGOs"))
		{
			return;
		}

		// A player count other than one is only logged, and element 0 is still treated as the
		// player.
		if(playerCarGOs.Length != 1)
		{
			DT.LogError(string.Format("Found incorrect number of objects with tag '{1}': {0}. Must be only one object",
			                          playerCarGOs.Length, "Player"));
		}
		// With three enemy cars, for example, the array gets four slots.
		fixedCars = new Rigidbody[enemyCarGOs.Length+1];
		fixedCars[0] = DT.FindComponentInObject<Rigidbody>(playerCarGOs[0].transform, "");

		for(int i = 0; i < enemyCarGOs.Length; i++)
		{
			fixedCars[i+1] = DT.FindComponentInObject<Rigidbody>(enemyCarGOs[i].transform, "");
		}
		// While the cars are frozen, the current panel type is this panel's own type. UnFreezeCars
		// later sets it to GAME.
		PanelChanger.currentPanelType = PanelType;
		FixCars(true);
	}

	/// <summary>
	/// Freezing locks X and Z position and all rotation but leaves Y free. Unfreezing replaces
	/// every constraint with None.
	/// </summary>
	private void FixCars(bool freeze)
	{
		if(fixedCars == null)
		{
			return;
		}

		for(int i = 0; i < fixedCars.Length; i++)
		{
			fixedCars[i].constraints = 
				freeze ? RigidbodyConstraints.FreezePositionX 
					| RigidbodyConstraints.FreezePositionZ 
					| RigidbodyConstraints.FreezeRotation : RigidbodyConstraints.None;
		}
	}

	/// <summary>
	/// The race clock starts at the same moment the cars are released.
	/// </summary>
	private void UnFreezeCars()
	{
		RaceTime.Go();
		FixCars(false);
		freezed = false;
		PanelChanger.currentPanelType = PanelType.GAME;
	}
	
	protected override void Update()
	{
		base.Update();
		if (CameraFollow.fly_time > 0.5f && !freezed)
		{
			// Fly time is truncated to two decimals and padded. For example, 0.734 becomes "0.73",
			// 1.2 becomes "1.20" and 2 becomes "2.00".
			string flyTimeText = (((int)(CameraFollow.fly_time*100))/100f).ToString();

			if (flyTimeText.Length == 1)
				flyTimeText += ".00";
			else if (flyTimeText.Substring (flyTimeText.IndexOf ('.')+1).Length == 1)
				flyTimeText += "0";


			GameObject.FindGameObjectWithTag("DriftCurScore").GetComponent<UILabel>().text =
				LocalizationNFD.instance.misc_fly () + flyTimeText;

		}
		// Slow motion only while airborne between 0.5 and 1.5 seconds, and not while paused. Once
		// fly time leaves that window, a timescale of exactly 0.4 is taken as set here and normal
		// time is restored.
		if (!freezed && Time.timeScale != 0 && CameraFollow.fly_time > 0.5f && CameraFollow.fly_time < 1.5)
						Time.timeScale = 0.4f;
		else if (!freezed && Time.timeScale == 0.4f)
			GameManager.StopTime (false);

		// The drift total is truncated to an integer every frame.
		driftTotalValueLabel.text = ((int)DriftPoints.SumPoints).ToString();
		
		if(updateDriftPlace && UserData.currentMode == RaceMode.Drift)
		{
			updateDriftPlace = false;
			float[] conditions = CC.VictoryConditions[UserData.currentMode][UserData.currentTier][UserData.currentRace];
			// The index is driftPlace minus 2, clamped to 0..2. Place 1 gives index 0, place 3
			// gives 1, and place 5 or lower gives 2. The value shown is that place's condition
			// times the Drift coefficient.
			driftTargetNameLabel.text = LocalizationNFD.instance.placesString(Mathf.Clamp(DriftPoints.driftPlace-2,0,2))+":";
			driftTargetValueLabel.text = (conditions[Mathf.Clamp(DriftPoints.driftPlace-2,0,2)]*
			                              CC.VictoryConditionsCoeff[RaceMode.Drift]).ToString();
		}
		
		if(updateTimePlace)
		{
			updateTimePlace = false;
			// This is the fraction of the limit already used. With a 120-second limit and 30
			// seconds left it is 0.75. Outside Time mode it is scaled by 0.8 to 0.6, so the colour
			// never goes all the way to the bad colour.
			float timeProgress = 1-(float)(RaceTime.remainingTime.TotalSeconds/RaceTime.raceTimeLimit.TotalSeconds);
			timeProgress *= UserData.currentMode == RaceMode.Time ? 1F : 0.8f;
			// The colour is blended linearly in 0–255 channel space and divided by 255 when it is
			// applied below.
			float r = (Utils.colorTimeGood.r - (Utils.colorTimeGood.r - Utils.colorTimeBad.r) * timeProgress);
			float g = (Utils.colorTimeGood.g - (Utils.colorTimeGood.g - Utils.colorTimeBad.g) * timeProgress);
			float b = (Utils.colorTimeGood.b - (Utils.colorTimeGood.b - Utils.colorTimeBad.b) * timeProgress);
			timeLimitValueLabel.color = RaceTime.timeIsOut ? Utils.colorTimeBad : new Color(r/255,g/255,b/255,1);
			driftTotalValueLabel.color = RaceTime.timeIsOut ? Utils.colorTimeBad : Utils.colorValueText;

			// On 16:9 screens the limit shows milliseconds, as in "01:05:432". Other aspect ratios
			// show hundredths, as in "01:05:43".
			if(GameManager.currentScreenAspectRatio==GameManager.ScreenAspects.sa16to9)
				timeLimitValueLabel.text = string.Format("{0:00}:{1:00}:{2:000}", 
				                                         RaceTime.raceTimeLimit.Minutes, 
				                                         RaceTime.raceTimeLimit.Seconds, 
				                                         RaceTime.raceTimeLimit.Milliseconds);
			else
				timeLimitValueLabel.text = string.Format("{0:00}:{1:00}:{2:00}", 
				                                         RaceTime.raceTimeLimit.Minutes, 
				                                         RaceTime.raceTimeLimit.Seconds, 
				                                         RaceTime.raceTimeLimit.Milliseconds/10);
			if(UserData.currentMode != RaceMode.Time)
			{
				timeLimitNameLabel.text = LocalizationNFD.instance.game_time_limit();
			}
			else
			{
				// In Time mode the label names the current place. timePlace minus 1 is clamped to
				// 0..2, so place 1 maps to index 0.
				timeLimitNameLabel.text = LocalizationNFD.instance.placesString(Mathf.Clamp(RaceTime.timePlace-1,0,2))+":";
			}
		}

		timeValueLabel.text = RaceTime.timeString;
		// The "{0:0}" format rounds the speed to a whole number, and the localized unit is added
		// after it.
		speedValueLabel.text = string.Format("{0:0} "+LocalizationNFD.instance.misc_speed(), CarSS.Speed);
	}

	/// <summary>
	/// A string-started coroutine takes only one argument, so the five values are packed into an
	/// array. Starting and stopping by name lets a new call cancel a shake that is still running.
	/// </summary>
	public void StartShakeEffect(UILabel label, string text, int normalScaleXY, int appearScaleXY, Color32 color, bool isDriftMessage = false)
	{
		lastIsDriftMessage = isDriftMessage;
		StopCoroutine("ShakeEffect");

		object[] parms = new object[5]{ label, text, normalScaleXY, appearScaleXY, color};
		StartCoroutine("ShakeEffect", parms);

	}

	/// <summary>
	/// The label starts at twice the appear scale, 30 units below its position. Over 0.6 seconds it
	/// moves into place, shrinks to the appear scale and its alpha tweens to 1. Eight 0.2-second
	/// jitter steps follow. Steps 0 and 4 also rotate the label and pulse it to 1.2 times its size,
	/// and step 6 starts a 1.5-second fade-out. Finally the label is snapped back to its stored
	/// position and normal scale.
	/// </summary>
	private IEnumerator ShakeEffect(object[] parms)
	{
		UILabel label = parms[0] as UILabel;
		string text = parms[1] as string;
		int normalScaleXY = (int)parms[2];
		int appearScaleXY = (int)parms[3];
		Color32 color = (Color32)parms[4];
		Vector3 pos = label.gameObject.transform.localPosition;
		Vector3 size = new Vector3(appearScaleXY,appearScaleXY,0);
		label.color = color;
		label.gameObject.transform.localScale = size*2;
		label.gameObject.transform.localPosition = pos+new Vector3(0,-30,0);
		label.text = text;

		label.gameObject.transform.localEulerAngles = Vector3.zero;
		HOTween.To(label, 0.6f, new TweenParms().Prop("color",new Color(label.color.r, label.color.g,label.color.b,1)).Ease(EaseType.Linear));
		HOTween.To(label.gameObject.transform, 0.6f, new TweenParms().Prop("localPosition",pos).Ease(EaseType.EaseOutQuint));
		HOTween.To(label.gameObject.transform, 0.6f, new TweenParms().Prop("localScale", size).Ease(EaseType.EaseOutQuint));

		yield return new WaitForSeconds(0.6f);
		
		for (int i = 0; i < 8; i++) 
		{
			HOTween.To(label.gameObject.transform, 0.2f, new TweenParms().Prop("localPosition",pos+new Vector3(Utils.GetRand(10),Utils.GetRand(10),0)).Ease(EaseType.Linear));
			if(i%4 == 0)
			{
				HOTween.To(label.gameObject.transform, 0.1f, new TweenParms().Prop("localRotation",new Vector3(0,0,Utils.GetRand(15))).Ease(EaseType.EaseInOutExpo));
				HOTween.To(label.gameObject.transform, 0.2f, new TweenParms().Prop("localScale", size*1.2f).Ease(EaseType.EaseInOutQuint));
			}
			yield return new WaitForSeconds(0.2f);
			
			if(i%4 == 0)
			{
				HOTween.To(label.gameObject.transform, 0.1f, new TweenParms().Prop("localScale", size).Ease(EaseType.EaseInOutQuint));
			}
			if(i == 6)
			{
				HOTween.To(label, 1.5f, new TweenParms().Prop("color",new Color(label.color.r, label.color.g,label.color.b,0)).Ease(EaseType.Linear));
			}
		}
		
		HOTween.To(label.gameObject.transform, 0.5f, new TweenParms().Prop("localPosition",pos).Ease(EaseType.EaseInOutQuint));
		HOTween.To(label.gameObject.transform, 0.3f, new TweenParms().Prop("localScale", size*2).Ease(EaseType.EaseInOutQuint));
		
		yield return new WaitForSeconds(1.5f);
		label.gameObject.transform.localPosition = pos;
		label.gameObject.transform.localScale = new Vector3(normalScaleXY,normalScaleXY,0);
	}

	void Restart(){
		GameManager.StopTime(false);
		// A tutorial status below 2 always reloads the tutorial scene, whatever race is selected.
		if(GameManager.tutorialStatus < 2)
		{
			Application.LoadLevel ("Scene_Tutorial");
		}
		else
		{
			// The race number is one-based and padded to two digits. currentRace 4 gives "05" and
			// currentRace 11 gives "12".
			string newPlaceNumber = (UserData.currentRace+1).ToString();
			if(newPlaceNumber.Length == 1)
			{
				newPlaceNumber = "0"+newPlaceNumber;
			}
			string sceneName = string.Format(CC.SCENE_NAMES[UserData.currentMode], 
			                                 UserData.currentTier+1, 
			                                 newPlaceNumber);
			Debug.Log("Restart "+sceneName);
			Application.LoadLevel (sceneName);
		}
	}

	/// <summary>
	/// Before the load, this calls StopTime(false), the same call Update uses to leave slow motion.
	/// </summary>
	void MainMenu(){
		GameManager.StopTime(false);
		Application.LoadLevel ("Scene_MainMenu");
	}
	
}
