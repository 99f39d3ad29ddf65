/*
 * Drives every switch between menu panels. A click passes the shared gates, sends an optional
 * message to a target, then calls CloseOpen with the current and next panel types. CloseOpen picks
 * delays, durations and flags for that pair, and Close and Open map each panel type to scene
 * objects by name, handing each one to add. add plays a transition at once when forced, or queues
 * it; CheckTransitionsQueue drains the queue while activeTransitions is zero. Panel types, the
 * transition count, the queue and a carry-over delay are static and shared by all changers.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// BACK is not a panel; CloseOpen replaces it with GUIPanel.cameFrom.
/// </summary>
public enum PanelType {
	NONE,
	BETAWARNING,
	LOADING,
	MAIN,
	FACEBOOK,
	DEALER,
	INFO,
	RACE,
	RACE_LIST,
	OPTIONS,
	OPTIONS_GAME,
	CONFIRM,
	SHOP,
	GARAGE,
	GAME,
	UPGRADE,
	CAR_PROPS,
	FINISH,
	PAUSE,
	BACK,
	FB,
	AD,
}

public class PanelChanger : MonoBehaviour {

	public static PanelChanger pc;

	/// <summary>
	/// target and functionName name an optional message sent on click. nextPanelType NONE means the
	/// click only sends that message.
	/// </summary>
	public GameObject target;
	public string functionName;
	public PanelType nextPanelType = PanelType.NONE;

	/// <summary>
	/// Shared by all changers. CloseOpen updates these, and some subclasses also write them
	/// directly.
	/// </summary>
	public static PanelType  currentPanelType = PanelType.NONE;
	public static PanelType  prevPanelType = PanelType.NONE;

	public AudioClip mouseDeniedSound;
	
	/// <summary>
	/// Queued transitions start only while this is zero. It is forced to zero on RACE to GAME and
	/// on PAUSE to MAIN.
	/// </summary>
	public static int activeTransitions = 0;

	/// <summary>
	/// Non-forced transitions wait here in order. dopDelay is extra delay that the next Close or
	/// Open adds and then clears.
	/// </summary>
	static List<Transition> trans = new List<Transition>();
	static float dopDelay = 0;

	void Awake()
	{
		mouseDeniedSound = (AudioClip)Resources.Load("Sound/menu_denied");
	}

	# region OnClick
	protected virtual void OnClick () 
	{
		if (canClick())
			doClick();
	}

	protected void doClick()
	{
		callFunction();
		
		if (nextPanelType == PanelType.NONE) return;
		// Clicking toward the panel already shown goes back instead. For example, in OPTIONS with
		// previous MAIN, a button whose next is OPTIONS closes OPTIONS and opens MAIN.
		if (nextPanelType == currentPanelType)
		{
			CloseOpen(currentPanelType, prevPanelType);
		}
		else
		{
			CloseOpen(currentPanelType, nextPanelType);
		}
	}
	# endregion OnClick

	protected bool canClick()
	{
		// The denied sound plays only for running transitions or pending notifications; a second
		// finger on the screen is refused silently.
		if(this.mouseDeniedSound!=null)
			if(!noTransitionsCheck() || !noMessagesCheck())
				NGUITools.PlaySound(mouseDeniedSound, Options.volumeSound);
		
		return noTransitionsCheck() && noMessagesCheck() && noSecondTapCheck();
	}

	protected bool noTransitionsCheck()
	{
		if (activeTransitions > 0) 
		{
			Debug.Log("NoTransitionsCheck: there are still transitions in place");
			return false;
		}
		return true;
	}
	
	protected bool noMessagesCheck()
	{
		if (Notification.GetNotesCount() > 0 || Notification.opened) 
		{
			Debug.Log("NoMessagesCheck: there are messages to read first");
			return false;
		}
		return true;
	}
	
	protected bool noSecondTapCheck()
	{
		// Any touch count above one refuses the click; mouse input reports zero touches and
		// passes.
		if (Input.touchCount > 1) {
			return false;
		}
		return true;
	}

	protected void callFunction()
	{
		// A missing target falls back to this object and stays set. DontRequireReceiver means no
		// error when nothing handles the message, and the sender object is passed as the argument.
		if (functionName != string.Empty) {
			if (target == null) {
				target = this.gameObject;
			}

			target.SendMessage (functionName, this.gameObject, SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// Holds the arguments of one deferred playTransition call until the queue reaches it.
	/// </summary>
	public class Transition
	{
		public GameObject target;
		public bool forward;
		public bool force;
		public float delay;
		public float duration;
		
		public Transition(GameObject _target, bool _forward, bool _force, float _delay, float _duration)
		{
			forward = _forward;
			force = _force;
			delay = _delay;
			duration = _duration;
			target = _target;
		}
	}
	
	public static void CheckTransitionsQueue()
	{
		// Starts at most one queued transition per call, and only when none is active. The head
		// entry is then removed, so the queue runs first in, first out.
		if (trans.Count > 0 && activeTransitions == 0) {
			Debug.Log(trans[0].target + " " + trans[0].force + " " + trans[0].delay + " " + trans[0].duration);
			trans[0].target.GetComponent<GUIPanel>().playTransition(trans[0].forward, trans[0].delay, trans[0].duration);
			trans.Remove(trans[0]);
		}
	}

	static void add (string menu, bool forward, bool force, float delay, float duration)
	{
		// Panels are found by exact object name, and GameObject.Find only returns active objects.
		// Forced transitions skip the queue; in either branch the queue then gets a chance to
		// advance.
		if (force) {
			GameObject.Find(menu).GetComponent<GUIPanel>().playTransition(forward, delay, duration);
		} else {
			trans.Add(new Transition(GameObject.Find(menu), forward, force, delay, duration));
		}

		CheckTransitionsQueue();
	}
	
	public static void CloseOpen(PanelType from, PanelType to)
	{
		// Both types are recorded before BACK is resolved, so currentPanelType holds the requested
		// value rather than the panel BACK leads to.
		prevPanelType = from;
		currentPanelType = to;
		
		if (to == PanelType.BACK) {
			to = GUIPanel.cameFrom;
			GUIPanel.cameFrom = PanelType.NONE;
		}
		
		string hideFlag = string.Empty;
		string showFlag = string.Empty;
		float hideDelay = 0f;
		float showDelay = 0f;
		float hideAnimTime = 0.5f;
		float showAnimTime = 0.5f;
		// hideForce never changes, so the hide side is always immediate. Only the show side can
		// be queued (SHOP→INFO, GARAGE→DEALER).
		bool hideForce = true, showForce = true;
		
		// The "temporary" flag makes Close keep the dealer's car index when the dealer is only
		// covered by CONFIRM or SHOP.
		if (from == PanelType.DEALER) {

			if (to == PanelType.CONFIRM || to == PanelType.SHOP) {
				hideFlag = "temporary";		
			}
		}
		
		if (from == PanelType.MAIN && to == PanelType.DEALER) {
			showDelay = 0.2f;
		}
		if (to == PanelType.CONFIRM) {
			hideAnimTime = 0.2f;
		}
		if (from == PanelType.CONFIRM) 
		{
			showAnimTime = 0.2f;
		}
		
		if (from == PanelType.CONFIRM && to == PanelType.UPGRADE) 
		{
			showForce = true;
		}			
		if (from == PanelType.MAIN && to == PanelType.OPTIONS)
		{
			hideAnimTime = 0.3f;
			showAnimTime = 0.3f;
		}
		if (from == PanelType.MAIN && to == PanelType.UPGRADE)
		{
			showDelay = 0.2f;
		}
		if (from == PanelType.MAIN || from == PanelType.DEALER) {
			if (to == PanelType.RACE) {
				hideAnimTime = 0.2f;			
			}
		}
		if (from == PanelType.PAUSE && to == PanelType.OPTIONS_GAME) {
			showDelay = 0.2f;
		}
		if (from == PanelType.OPTIONS_GAME && to == PanelType.PAUSE) {
			showDelay = 0.2f;
		}
		if (from == PanelType.MAIN && to == PanelType.INFO)
		{
			hideAnimTime = 0.2f;
		}		
		if (from == PanelType.SHOP && to == PanelType.INFO)
		{
			showForce = true;
		}
		
		if (from == PanelType.OPTIONS && to == PanelType.MAIN)
		{
			showAnimTime = 0.4f;
		}
		if (from == PanelType.GARAGE && to == PanelType.MAIN) {
			showDelay = 0.8f;
		}
		

		if (from == PanelType.DEALER && to == PanelType.MAIN) {
			showDelay = 0.2f;
		}
		// Later rules overwrite earlier ones for the same pair. SHOP to MAIN gets 1 here and ends
		// at 0.5 below, SHOP to RACE ends at 0.7, and SHOP to RACE_LIST is set to 1 here and 0.7
		// further down.
		if (from == PanelType.SHOP && to != PanelType.INFO) {
			showDelay = 1;
		}
		if (from == PanelType.SHOP) {
			if (to == PanelType.MAIN || to == PanelType.UPGRADE) {
				showDelay = 0.5f;
			}
		}
		if (from == PanelType.SHOP && to == PanelType.DEALER) {
			showDelay = 0.4f;
		}
		if (from == PanelType.SHOP && to == PanelType.RACE) {
			showDelay = 0.7f;
		}
		if (from == PanelType.SHOP && to == PanelType.INFO) {
			showForce = false;
		}
		// GARAGE to DEALER queues the dealer show with a 0.6 s delay instead of playing it at
		// once.
		if (from == PanelType.GARAGE && to == PanelType.DEALER) {
			showDelay = 0.6f;
			showForce = false;			
		}
		if (from == PanelType.GARAGE && to == PanelType.SHOP) {
			showDelay = 1;
		}
		// Leaving RACE for GAME exits before any Close or Open. Every other target gets a 0.4 s
		// hide delay while the race list scroll is open.
		if (from == PanelType.RACE) {
			switch (to) {
				case PanelType.UPGRADE: 
					showDelay = 0.1f;
					break;
				
				case PanelType.MAIN:
				case PanelType.DEALER:
					hideAnimTime = 0.2f;
					showDelay = 0.1f;
					break;

				case PanelType.GAME: // reset
					activeTransitions = 0;
					return;
			}
			
			hideDelay = RaceListScroll.opened ? 0.4f : 0;
		}
		
		if (from == PanelType.RACE_LIST)
		{
			// CloseAll makes the Close of RACE_LIST also close the RACE panels.
			switch(to)
			{
			case PanelType.OPTIONS:
				hideFlag = "CloseAll";
				break;
			
			case PanelType.SHOP:
				hideFlag = "CloseAll";
				break;
				
			case PanelType.DEALER:
				hideFlag = "CloseAll";
				break;
			}
		}
		
		if (to == PanelType.RACE_LIST && from == PanelType.SHOP)
		{
			showDelay = 0.7f;
		}
		
		// PAUSE to MAIN also returns with no panel animation and a cleared transition count.
		if (from == PanelType.PAUSE && to == PanelType.MAIN)
		{
			activeTransitions = 0;
			return;
		}
		if (to == PanelType.LOADING)
		{
			hideFlag = "CloseAll";
		}
		// prevPanelType equals from here, so leaving INFO always clears ToConfirmButton's
		// static-type mode.
		if (prevPanelType == PanelType.INFO)
		{
			ToConfirmButton.useStaticType = false;
		}
		
		// Close runs before Open, so any dopDelay left over from earlier calls is used up by
		// Close.
		Close(from, hideFlag, hideForce, hideDelay, hideAnimTime);
		Open(to, showFlag, showForce, showDelay, showAnimTime);
	}
	
	public static void Close(PanelType menu, string flag = "", bool force = true, float delay = 0f, float duration = 0.5f)
	{
		SmallTooltip.Hide ();
		// The carry-over delay is applied once and then cleared.
		delay += dopDelay;
		dopDelay = 0;
		
		switch (menu) 
		{
		case PanelType.MAIN:
			add("Panel - Main", false, force, delay, duration);
			add("Panel - Facebook", false, force, delay, duration);
			add("Panel - Ad", false, force, delay, duration);
			break;
			
		case PanelType.DEALER:
			// Dealer panels always close at once with fixed timings, ignoring force, delay and
			// duration.
			add("Panel - Dealer Drag", false, true, 0f, 0.5f);
			add("Panel - Dealer", false, true, 0f, 0.6f);
			
			if (flag != "temporary") {
				Dealer.CarIndexBack();
			}
			break;
			
		case PanelType.INFO:
			add("Panel - Notification", false, force, delay, 0.2f);
			// The notification tween eases in and out on close and bounces on open; each call sets
			// the method it needs.
			GameObject.Find("Panel - Notification").GetComponent<TweenTransform>().method = UITweener.Method.EaseInOut;
		
			break;
			
		case PanelType.RACE_LIST:
			add("Panel - Race Drag", false, true, 0f, 0.3f);
			add("Panel - RaceList", false, true, 0f, 0.4f);
			
			if (flag == "CloseAll") {
				Close (PanelType.RACE, string.Empty, true, 0f, 0.5f);
			}
			break;
			
		case PanelType.RACE:
			add("Panel - RaceMap", false, true, delay, 0.3f);
			add("Panel - RaceInfo", false, true, delay, 0.4f);
			break;
			
		case PanelType.OPTIONS_GAME:
			add("Panel - Options", false, force, delay, 0.2f);
			break;
			
		case PanelType.OPTIONS:
			add("Panel - Options", false, force, delay, 0.3f);
			break;
			
		case PanelType.CONFIRM:
			add("Panel - Confirm", false, force, delay, 0.2f);
			break;
			
		case PanelType.SHOP:
			// The shop camera is disabled here and enabled again by Open.
			DT.FindComponent<UICamera>(null, "Camera Shop", false).enabled = false;
			add("Panel - Shop Drag", false, force, delay, 0.5f);
			// Each main panel waits as long as its drag panel's hide (shop 0.5 s, garage 0.8 s)
			// and is always forced.
			add("Panel - Shop", false, true, 0.5f, duration);
			break;
			
		case PanelType.GARAGE:
			add("Panel - Garage Drag", false, force, delay, 0.8f);
			add("Panel - Garage", false, true, 0.8f, duration);
			break;
			
		case PanelType.FINISH:
			add("Panel - Finish", false, force, delay, duration);
			break;
			
		case PanelType.PAUSE:
			add("Panel - Pause", false, force, delay, 0.2f);
			break;
			
		case PanelType.GAME:
			add("Panel - Game", false, force, delay, 0.3f);
			break;
			
		case PanelType.UPGRADE:
			add("Panel - Upgrade", false, force, delay, 0.3f);
			break;
		}
	}
	
	public static void Open(PanelType menu, string flag = "", bool force = true, float delay = 0f, float duration = 0.5f)
	{
		SmallTooltip.Hide ();
		delay += dopDelay;
		dopDelay = 0;
		
		// Most panels here are forced whatever the force argument says. Only MAIN, FACEBOOK, the
		// main dealer panel, INFO, the race map and UPGRADE use the argument.
		switch (menu) {
			case PanelType.LOADING:
				add("Panel - Loading", true, true, 0.2f, 0.3f);
				break;
				
			case PanelType.MAIN:
				add("Panel - Main", true, force, delay, duration);
				add("Panel - Facebook", true, force, delay, duration);
				add("Panel - Ad", true, force, delay, duration);
				break;
			
			case PanelType.FACEBOOK:
				// Facebook is opened on its own only while MAIN is current.
				if(currentPanelType == PanelType.MAIN)
					add("Panel - Facebook", true, force, delay, duration);
				break;
				
			case PanelType.DEALER:
				add("Panel - Dealer", true, force, delay, duration);
				add("Panel - Dealer Drag", true, true, delay, 0.8f);
				break;
				
			case PanelType.INFO:
				add("Panel - Notification", true, force, delay, duration);
				GameObject.Find("Panel - Notification").GetComponent<TweenTransform>().method = UITweener.Method.BounceIn;
			
				break;
				
			case PanelType.RACE_LIST:
				// With the map closed, this opens the race map and info instead of the list and
				// leaves 0.6 s of dopDelay for a later call; the nested Open uses up the old
				// dopDelay first. With the map open, the list shows and its drag panel follows 0.7
				// s later.
				if (!RaceMap.opened) {
					Open(PanelType.RACE, flag, force, delay, duration);
					dopDelay = 0.6f;
					RaceMap.instance.SetMode();
				}
				else {
					add ("Panel - RaceList", true, true, delay, 0.6f);
					add("Panel - Race Drag", true, true, delay + 0.7f, 0.3f);
				}
				break;
				
			case PanelType.RACE:
				add("Panel - RaceMap", true, force, delay, 0.3f);
				add("Panel - RaceInfo", true, true, delay, 0.3f);
				break;
				
			case PanelType.OPTIONS:
				add("Panel - Options", true, true, delay, duration);
				break;
				
			case PanelType.CONFIRM:
				add("Panel - Confirm", true, true, delay, 0.2f);
				break;
				
			case PanelType.SHOP:
				DT.FindComponent<UICamera>(null, "Camera Shop", false).enabled = true;
				add("Panel - Shop", true, true, delay, duration);
				add("Panel - Shop Drag", true, true, delay, 0.8f);
				break;
				
			case PanelType.GARAGE:
				add("Panel - Garage", true, true, delay, duration);
				add("Panel - Garage Drag", true, true, delay, 0.8f);
				break;
				
			case PanelType.OPTIONS_GAME:
				add("Panel - Options", true, true, delay, 0.2f);
				break;
				
			case PanelType.FINISH:
				add("Panel - Finish", true, true, delay, duration);
				break;
				
			case PanelType.PAUSE:
				add("Panel - Pause", true, true, delay, 0.2f);
				break;
				
			case PanelType.GAME:
				add("Panel - Game", true, true, delay, 0.3f);
				break;
				
			case PanelType.UPGRADE:
				add("Panel - Upgrade", true, force, delay, 0.3f);
				break;
		}
	}
}
