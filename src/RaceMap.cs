/*
 * Drives a tier map panel. It keeps one NGUI background sprite per tier, a set of race mode
 * buttons and an upgrade button, and animates them through HOTween and SafeTween. Open calls
 * ChangeTier(0) with first set, so the chosen tier is always fully redrawn. ChangeTier cross-fades
 * tier backgrounds, updates the lock indicators and calls resetModeButtons to reposition and fade
 * the buttons. SetMode shrinks the map controls and opens the race list, and BackToTierSelection
 * brings the mode buttons back. UserData.currentTier is the shared state: ChangeTier writes it,
 * while resetModeButtons and getModeButtonPosition read it rather than curTier.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;

public class RaceMap : GUIPanel {
	
	/// <summary>
	/// Filled in Start with the objects tagged ModeButton found at that moment. Each one needs a
	/// RaceModeButton component and children named Background, star and Label, which
	/// resetModeButtons looks up by name.
	/// </summary>
	private GameObject[] modeButtons;
	public GameObject upgradeButton;
	
	/// <summary>
	/// Indexed by tier 0..2; each list maps a race mode to its local position. Tier 0's Time
	/// button stands where tutorial step 4's pointer aims (CheckTutorialTooltips).
	/// </summary>
	private List<KeyValuePair<RaceMode, Vector3>>[] modeButtonsStartPosition;
	/// <summary>
	/// Per-tier rest position of the upgrade button, chosen by screen aspect in Start. Only indices
	/// 0..2 are set, although the array is sized to CC.MAX_NUMBER_OF_CITIES.
	/// </summary>
	private Vector3[] upgradeButtonStartPosition;
	/// <summary>
	/// Tier backgrounds in tier order, found by the child names TierBgr1, TierBgr2 and so on. A
	/// missing name is skipped, so the list can be shorter than CC.MAX_NUMBER_OF_CITIES, and
	/// ChangeTier clamps against its Count.
	/// </summary>
	private List<GameObject> tiers;
	
	/// <summary>
	/// Displayed tier. ChangeTier recomputes it from UserData.currentTier on each call, and
	/// resetChangeTierButtons treats 0 as the first tier and 2 as the last.
	/// </summary>
	public int curTier = 0;
	public GameObject nextTierButton;
	public GameObject prevTierButton;
	public GameObject curTierLabel;
	public GameObject raceInfo;
	
	/// <summary>
	/// Captured once in Start as the rest scale and rest positions that resetChangeTierButtons
	/// tweens back to.
	/// </summary>
	private Vector3 curTierLabelScale;
	private Vector3 nextTierButtonStartPosition;
	private Vector3 prevTierButtonStartPosition;
	
	public static RaceMap instance;
	
	/// <summary>
	/// Lets the next ChangeTier run its full redraw even when the tier is unchanged. Open sets it
	/// just before ChangeTier(0), which clears it.
	/// </summary>
	private bool first = true;
	public static bool opened = false;
	
	/// <summary>
	/// Indexed by tutorialStatus - 2, so step 2 keeps only Drift, step 3 only Sprint and step 4
	/// only Time.
	/// </summary>
	private List<RaceMode> tutorialModeOrder = new List<RaceMode>(){	RaceMode.Drift,
																		RaceMode.Sprint,
																		RaceMode.Time };
	
	override protected void Start () {
		base.Start ();
		instance = this;
		PanelType = PanelType.RACE;
		curTier = UserData.currentTier;
		tiers = new List<GameObject>();
		
		for (int i = 0; i < CC.MAX_NUMBER_OF_CITIES; i++)
		{
			for (int j = 0; j < transform.childCount; j++)
			{
				if (transform.GetChild(j).gameObject.name == "TierBgr" + (i + 1))
				{
					tiers.Add(transform.GetChild(j).gameObject);
					// Alpha 0 hides every tier background until ChangeTier fades the selected one
					// in.
					transform.GetChild(j).gameObject.GetComponent<UISlicedSprite>().color = new Color(1, 1, 1, 0);
					break;
				}
			}
		}
		
		
		// Unity's tag search returns only active objects, so a mode button that is inactive when
		// Start runs is never collected.
		modeButtons = GameObject.FindGameObjectsWithTag("ModeButton");
		
		foreach (GameObject gm in modeButtons)
		{
			// Zero X and Y scale hides the buttons until resetModeButtons scales them up.
			gm.transform.localScale = new Vector3(0, 0, 1);
		}
		
		modeButtonsStartPosition = new List<KeyValuePair<RaceMode, Vector3>>[CC.MAX_NUMBER_OF_CITIES];
		upgradeButtonStartPosition = new Vector3[CC.MAX_NUMBER_OF_CITIES];
		
		curTierLabelScale = curTierLabel.transform.localScale;
		
		// Both layouts differ only in positions. Each defines Sprint, Drift and Time for tiers
		// 0..2, so getModeButtonPosition finds a match for all three modes on those tiers.
		if (GameManager.currentScreenAspectRatio == GameManager.ScreenAspects.sa16to9)
		{
			modeButtonsStartPosition[0] = new List<KeyValuePair<RaceMode, Vector3>>();
			modeButtonsStartPosition[0].Add(new KeyValuePair<RaceMode, Vector3>(RaceMode.Sprint, new Vector3(-252f, -30, -1)));
			modeButtonsStartPosition[0].Add(new KeyValuePair<RaceMode, Vector3>(RaceMode.Drift, new Vector3(-300f, 120, -1)));
			modeButtonsStartPosition[0].Add(new KeyValuePair<RaceMode, Vector3>(RaceMode.Time, new Vector3(-8f, -10, -1)));
			
			modeButtonsStartPosition[1] = new List<KeyValuePair<RaceMode, Vector3>>();
			modeButtonsStartPosition[1].Add(new KeyValuePair<RaceMode, Vector3>(RaceMode.Sprint, new Vector3(-170f, 135, -1)));
			modeButtonsStartPosition[1].Add(new KeyValuePair<RaceMode, Vector3>(RaceMode.Drift, new Vector3(25f, -10, -1)));
			modeButtonsStartPosition[1].Add(new KeyValuePair<RaceMode, Vector3>(RaceMode.Time, new Vector3(-250f, -24, -1)));
			
			modeButtonsStartPosition[2] = new List<KeyValuePair<RaceMode, Vector3>>();
			modeButtonsStartPosition[2].Add(new KeyValuePair<RaceMode, Vector3>(RaceMode.Sprint, new Vector3(20f, -50, -1)));
			modeButtonsStartPosition[2].Add(new KeyValuePair<RaceMode, Vector3>(RaceMode.Drift, new Vector3(-262, 105, -1)));
			modeButtonsStartPosition[2].Add(new KeyValuePair<RaceMode, Vector3>(RaceMode.Time, new Vector3(-45f, 80, -1)));
			
			upgradeButtonStartPosition[0] = new Vector3(-113, 103, -1);
			upgradeButtonStartPosition[1] = new Vector3(-304, 127, -1);
			upgradeButtonStartPosition[2] = new Vector3(-300, -70, -1);
			
		}
		else
		{
			modeButtonsStartPosition[0] = new List<KeyValuePair<RaceMode, Vector3>>();
			modeButtonsStartPosition[0].Add(new KeyValuePair<RaceMode, Vector3>(RaceMode.Sprint, new Vector3(-180f, -30, -1)));
			modeButtonsStartPosition[0].Add(new KeyValuePair<RaceMode, Vector3>(RaceMode.Drift, new Vector3(-260f, 120, -1)));
			modeButtonsStartPosition[0].Add(new KeyValuePair<RaceMode, Vector3>(RaceMode.Time, new Vector3(23f, -10, -1)));
			
			modeButtonsStartPosition[1] = new List<KeyValuePair<RaceMode, Vector3>>();
			modeButtonsStartPosition[1].Add(new KeyValuePair<RaceMode, Vector3>(RaceMode.Sprint, new Vector3(-120f, 135f, -1)));
			modeButtonsStartPosition[1].Add(new KeyValuePair<RaceMode, Vector3>(RaceMode.Drift, new Vector3(25f, -10, -1)));
			modeButtonsStartPosition[1].Add(new KeyValuePair<RaceMode, Vector3>(RaceMode.Time, new Vector3(-167f, -24, -1)));
			
			modeButtonsStartPosition[2] = new List<KeyValuePair<RaceMode, Vector3>>();
			modeButtonsStartPosition[2].Add(new KeyValuePair<RaceMode, Vector3>(RaceMode.Sprint, new Vector3(20f, -50f, -1)));
			modeButtonsStartPosition[2].Add(new KeyValuePair<RaceMode, Vector3>(RaceMode.Drift, new Vector3(-215f, 105f, -1)));
			modeButtonsStartPosition[2].Add(new KeyValuePair<RaceMode, Vector3>(RaceMode.Time, new Vector3(-45f, 80f, -1)));
			
			upgradeButtonStartPosition[0] = new Vector3(-278f, -70, -1);
			upgradeButtonStartPosition[1] = new Vector3(-278f, -70, -1);
			upgradeButtonStartPosition[2] = new Vector3(-278f, -70, -1);
		}
		
		// Read once here, so every later slide-in returns the arrows to where they stood at Start.
		nextTierButtonStartPosition = nextTierButton.transform.localPosition;
		prevTierButtonStartPosition = prevTierButton.transform.localPosition;
	}
	
	void OnDestroy() {
		instance = null;
	}
	
	/// <summary>
	/// Shows a tooltip only for tutorial steps 2, 3 and 4; any other status shows nothing. Steps 3
	/// and 4 offset the text differently for the 16:9 layout, and step 4 also moves the pointer.
	/// </summary>
	void CheckTutorialTooltips() {
		if (GameManager.tutorialStatus < 5)
		{
			switch (GameManager.tutorialStatus)
			{
				case 2:
					SmallTooltip.SetPointer(new Vector3(-150f, 50f, 0), new Vector3(0, 0, 0));
					SmallTooltip.ShowText(LocalizationNFD.instance.training_mode1(), string.Empty, new Vector3(0, 0, 0), true, 180);
					break;
				case 3:
					if (GameManager.currentScreenAspectRatio == GameManager.ScreenAspects.sa16to9)
					{
						SmallTooltip.SetPointer(new Vector3(-150f, -20, 0), new Vector3(0,0,20));
						SmallTooltip.ShowText(LocalizationNFD.instance.training_mode2(), string.Empty, new Vector3(0, 0, 0), true, 180);
					} else {
						SmallTooltip.SetPointer(new Vector3(-150f,-20, 0), new Vector3(0,0,20));
						SmallTooltip.ShowText(LocalizationNFD.instance.training_mode2(), string.Empty, new Vector3(58f+5f, 0, 0), true, 180);
					}
					break;
				case 4:
					if (GameManager.currentScreenAspectRatio == GameManager.ScreenAspects.sa16to9)
					{
						SmallTooltip.SetPointer(new Vector3(150, 0, 0), new Vector3(0,0,160));
						SmallTooltip.ShowText(LocalizationNFD.instance.training_mode3(), string.Empty, new Vector3(-260, 0, 0), true, 180);					
					} else {
						SmallTooltip.SetPointer(new Vector3(140, 0, 0), new Vector3(0,0,160));
						SmallTooltip.ShowText(LocalizationNFD.instance.training_mode3(), string.Empty, new Vector3(-210, 0, 0), true, 180);					
					}
					break;
			}
		}
	}
	
	override protected void Open()
	{
		base.Open();
		opened = true;
		// ChangeTier(0) below calls this again with a 0.7 delay and the slide. This first call
		// starts the arrows' scale tweens with no delay.
		resetChangeTierButtons(0,true);
		// With first set, ChangeTier(0) gets past its early return, so backgrounds, lock icons and
		// buttons are redrawn on every open.
		first = true;
		ChangeTier(0);
		RaceInfo.instance.ShowTierInfo();
		// The upgrade button and the next-tier arrow stay hidden until tutorial status reaches 5.
		upgradeButton.SetActive((GameManager.tutorialStatus >= 5)? true : false);
		nextTierButton.SetActive((GameManager.tutorialStatus >= 5)? true : false);
		
		// During tutorial steps 2..4 only one mode button stays active. The range check keeps the
		// index into tutorialModeOrder within 0..2.
		if (GameManager.tutorialStatus < 5 && GameManager.tutorialStatus >= 2)
		{
			foreach (GameObject gm in modeButtons) 
			{
				gm.SetActive((gm.GetComponent<RaceModeButton>().mode == tutorialModeOrder[GameManager.tutorialStatus - 2])? true : false);
			}
		}
		
		CheckTutorialTooltips();
	}
	
	override protected void Close()
	{
		base.Close();
		opened = false;
		// Fades the current tier background from 0.95 alpha to 0 after a 0.7 delay, the reverse of
		// the fade-in in ChangeTier.
		SafeTween.Color(tiers[curTier].GetComponent<UISlicedSprite>(), 
					new Color(tiers[curTier].GetComponent<UISlicedSprite>().color.r,
					tiers[curTier].GetComponent<UISlicedSprite>().color.g,
					tiers[curTier].GetComponent<UISlicedSprite>().color.b, 0.95f),
					new Color(tiers[curTier].GetComponent<UISlicedSprite>().color.r,
					tiers[curTier].GetComponent<UISlicedSprite>().color.g,
					tiers[curTier].GetComponent<UISlicedSprite>().color.b, 0.00f),
					0.6f, true, false, EaseType.Linear, 0.7f);
	}
	
	public void SetMode()
	{
		// Resets the race index to 0, opens the race list panel, and then shrinks every map
		// control to zero scale.
		UserData.currentRace = 0;
		PanelChanger.Open(PanelType.RACE_LIST);
		foreach (GameObject gm in modeButtons)
		{
			HOTween.To(gm.transform, 0.6f,
				  new TweenParms().Prop("localScale", new Vector3(0,0,1))
						   .Ease(EaseType.EaseOutQuint));
			
		}
		// Finishing these tweens first ends any slide or scale started by resetChangeTierButtons,
		// so the shrink tweens below don't compete with them.
		HOTween.Complete(nextTierButton.transform);
		HOTween.Complete(prevTierButton.transform);
		HOTween.Complete(curTierLabel.transform);
		HOTween.To(upgradeButton.transform, 0.6f,
				  new TweenParms().Prop("localScale", new Vector3(0,0,1))
						   .Ease(EaseType.EaseOutQuint));
		HOTween.To(nextTierButton.transform, 0.6f,
				  new TweenParms().Prop("localScale", new Vector3(0,0,1))
						   .Ease(EaseType.EaseOutQuint));
		HOTween.To(prevTierButton.transform, 0.6f,
				  new TweenParms().Prop("localScale", new Vector3(0,0,1))
						   .Ease(EaseType.EaseOutQuint));
		
		HOTween.To(curTierLabel.transform, 0.6f,
				  new TweenParms().Prop("localScale", new Vector3(0,0,1))
						   .Ease(EaseType.EaseOutQuint));
		raceInfo.GetComponent<RaceInfo>().ShowRaceInfo();
		NotButton.Reset();
		// Blocks clicks on the tier image while the race list is shown. resetModeButtons turns the
		// collider back on.
		RaceInfo.instance.tierImage.GetComponent<BoxCollider>().enabled = false;
		
	}
	
	/// <summary>
	/// Redraws the upgrade and mode buttons for UserData.currentTier. end is 1 for an allowed tier
	/// and 0 for a locked one, so a locked tier's buttons scale and fade to nothing. delay is
	/// passed only to the colour fades.
	/// </summary>
	public void resetModeButtons(float delay=0)
	{
		float end = UserData.TierIsAllowed(UserData.currentTier) ? 1.0f : 0.0f;
		
		// UserData.currentTier must be 0..2 here, since only those table entries are set.
		SafeTween.Move(upgradeButton, upgradeButton.transform.localPosition, upgradeButtonStartPosition[UserData.currentTier],0,false,false,EaseType.EaseInQuint);
		SafeTween.Scale(upgradeButton, new Vector3(0, 0, 1), new Vector3(end, end, 1), 0, true, false, EaseType.Linear, 0);
		UISlicedSprite tsp = upgradeButton.transform.FindChild("Background").GetComponent<UISlicedSprite>();
		UILabel ul = upgradeButton.transform.FindChild("MapUpgradeLabel").GetComponent<UILabel>();
		SafeTween.Color(tsp, new Color(tsp.color.r, tsp.color.g, tsp.color.b, 0), new Color(tsp.color.r, tsp.color.g, tsp.color.b, end), 0.6f, true, false, EaseType.Linear, delay);
		SafeTween.Color(ul, new Color(ul.color.r, ul.color.g, ul.color.b, 0), new Color(ul.color.r, ul.color.g, ul.color.b, end), 0.6f, true, false, EaseType.Linear, delay);
		
		foreach (GameObject gm in modeButtons)
		{
			// Label shows stars earned over the tier's maximum for this mode, for example 4/9.
			gm.transform.FindChild("Label").GetComponent<UILabel>().text = UserData.GetStarsEarnedNumInCityMode(UserData.currentTier, gm.GetComponent<RaceModeButton>().mode).ToString() + "/" 
					+ CC.GetStarsMaxInTierMode(UserData.currentTier, gm.GetComponent<RaceModeButton>().mode).ToString();
			// A mode with no entry in the tier table is sent to the origin, because
			// getModeButtonPosition returns Vector3.zero.
			SafeTween.Move(gm, gm.transform.localPosition, getModeButtonPosition(gm.GetComponent<RaceModeButton>().mode),0,false,false,EaseType.EaseInQuint);
			SafeTween.Scale(gm, new Vector3(0, 0, 1), new Vector3(end, end, 1), 0, true, false, EaseType.Linear, 0);
			tsp = gm.transform.FindChild("Background").GetComponent<UISlicedSprite>();
			SafeTween.Color(tsp, new Color(tsp.color.r, tsp.color.g, tsp.color.b, 0), new Color(tsp.color.r, tsp.color.g, tsp.color.b, end), 0.6f, true, false, EaseType.Linear, delay);
			tsp = gm.transform.FindChild("star").GetComponent<UISlicedSprite>();
			SafeTween.Color(tsp, new Color(tsp.color.r, tsp.color.g, tsp.color.b, 0), new Color(tsp.color.r, tsp.color.g, tsp.color.b, end), 0.6f, true, false, EaseType.Linear, delay);
			UILabel lb = gm.transform.FindChild("Label").GetComponent<UILabel>();
			SafeTween.Color(lb, new Color(lb.color.r, lb.color.g, lb.color.b, 0), new Color(lb.color.r, lb.color.g, lb.color.b, end), 0.6f, true, false, EaseType.Linear, delay);
			
		}
		
		RaceInfo.instance.tierImage.GetComponent<BoxCollider>().enabled = true;
	}
	
	/// <summary>
	/// Next is shrunk to zero at tier 2 and prev at tier 0; otherwise each scales to 1 after delay.
	/// With positionAnimation the arrows jump 60 units outward and slide back to their Start
	/// positions over 1.6 s. The label always returns to its captured scale.
	/// </summary>
	public void resetChangeTierButtons(float delay=0, bool positionAnimation=true)
	{
		if (curTier == 2) 
		{
			HOTween.To(nextTierButton.transform, 0.6f,
				  new TweenParms().Prop("localScale", new Vector3(0,0,1))
						   .Ease(EaseType.EaseOutQuint).Delay(delay));
		} else {
			HOTween.To(nextTierButton.transform, 0.6f,
				  new TweenParms().Prop("localScale", new Vector3(1,1,1))
						   .Ease(EaseType.EaseOutQuint).Delay(delay));
		}
		if (curTier == 0) 
		{
			HOTween.To(prevTierButton.transform, 0.6f,
				  new TweenParms().Prop("localScale", new Vector3(0,0,1))
						   .Ease(EaseType.EaseOutQuint).Delay(delay));
		} else {
			HOTween.To(prevTierButton.transform, 0.6f,
				  new TweenParms().Prop("localScale", new Vector3(1,1,1))
						   .Ease(EaseType.EaseOutQuint).Delay(delay));
		}
		
		if (positionAnimation)
		{
			nextTierButton.transform.localPosition = nextTierButtonStartPosition + new Vector3(60, 0, 0);
			prevTierButton.transform.localPosition = prevTierButtonStartPosition - new Vector3(60, 0, 0);
			
			
			HOTween.To(nextTierButton.transform, 1.6f,
					  new TweenParms().Prop("localPosition", nextTierButtonStartPosition)
							   .Ease(EaseType.EaseOutQuint));
			HOTween.To(prevTierButton.transform, 1.6f,
					  new TweenParms().Prop("localPosition", prevTierButtonStartPosition)
							   .Ease(EaseType.EaseOutQuint));
		}
		
		HOTween.To(curTierLabel.transform, 0.6f,
				  new TweenParms().Prop("localScale", curTierLabelScale)
						   .Ease(EaseType.EaseOutQuint).Delay(delay));
	}
	
	public void BackToTierSelection()
	{
		// Fades the mode buttons back in after 0.7 and restores the tier info.
		resetModeButtons(0.7f);
		RaceInfo.instance.ShowTierInfo();
	}
	
	/// <summary>
	/// Does a linear search of the current tier's table and returns Vector3.zero when the mode has
	/// no entry.
	/// </summary>
	private Vector3 getModeButtonPosition(RaceMode mode)
	{
		for (int i = 0; i < modeButtonsStartPosition[UserData.currentTier].Count; i++)
		{
			if (modeButtonsStartPosition[UserData.currentTier][i].Key == mode) return modeButtonsStartPosition[UserData.currentTier][i].Value;
		}
		
		return Vector3.zero;
	}
	public void ChangeTier(int changeBy)
	{
		// start is the previous curTier, clamped. The new tier is UserData.currentTier plus
		// changeBy, clamped to the tier list, so stepping +1 from tier 2 stays at 2.
		int start = Mathf.Clamp(curTier, 0, tiers.Count -1);
		curTier = UserData.currentTier;
		curTier += changeBy;
		curTier = Mathf.Clamp(curTier, 0, tiers.Count -1);
		Debug.Log("ChangeTier " + changeBy + " " +  curTier);
		
		// changeBy 0, as used by Open, gives a 0.7 delay and the slide-in. Stepping with the
		// arrows gives no delay and no slide.
		resetChangeTierButtons(changeBy == 0 ? 0.7f : 0, changeBy == 0 ? true : false);
		
		// A step past either end leaves start equal to curTier, so only the arrows are refreshed.
		// first lets the opening call through.
		if (curTier == start && !first)	return;
		first = false;
		
		// Stored here so that resetModeButtons and getModeButtonPosition, which read
		// UserData.currentTier, see the new tier.
		UserData.currentTier = curTier;
		// The label shows a 1-based number, so tier index 1 reads as 2.
		transform.FindChild("TierLabel").GetComponent<UILabel>().text = LocalizationNFD.instance.info_tier() + " " + (curTier + 1);
		
		// Lock image, star and label are shown by scaling them up and hidden by scaling them to
		// zero. For a locked tier the label shows that tier's entry in CC.STARS_TO_OPEN_CITY.
		if (UserData.TierIsAllowed(UserData.currentTier))
		{
			transform.FindChild("TierLockImage").transform.localScale = new Vector3(0, 0, 1);
			transform.FindChild("TierLockLabel").transform.localScale = new Vector3(0, 0, 1);
			transform.FindChild("TierLockStar").transform.localScale = new Vector3(0, 0, 1);
			
		} else {
			transform.FindChild("TierLockLabel").transform.localScale = new Vector3(30, 30, 1);
			transform.FindChild("TierLockStar").transform.localScale = new Vector3(35, 35, 1);
			transform.FindChild("TierLockImage").transform.localScale = new Vector3(70, 70, 1);
			transform.FindChild("TierLockLabel").GetComponent<UILabel>().text = CC.STARS_TO_OPEN_CITY[curTier].ToString();
		}
		
		// Cross-fades the backgrounds: the old one goes from 0.95 alpha to 0 and the new one from
		// 0 to 0.95, both with no delay.
		SafeTween.Color(tiers[start].GetComponent<UISlicedSprite>(), 
					new Color(tiers[start].GetComponent<UISlicedSprite>().color.r,
					tiers[start].GetComponent<UISlicedSprite>().color.g,
					tiers[start].GetComponent<UISlicedSprite>().color.b, 0.95f),
					new Color(tiers[start].GetComponent<UISlicedSprite>().color.r,
					tiers[start].GetComponent<UISlicedSprite>().color.g,
					tiers[start].GetComponent<UISlicedSprite>().color.b, 0.00f),
					0.6f, true, false, EaseType.Linear, 0);
		SafeTween.Color(tiers[curTier].GetComponent<UISlicedSprite>(), 
					new Color(tiers[curTier].GetComponent<UISlicedSprite>().color.r,
					tiers[curTier].GetComponent<UISlicedSprite>().color.g,
					tiers[curTier].GetComponent<UISlicedSprite>().color.b, 0.00f),
					new Color(tiers[curTier].GetComponent<UISlicedSprite>().color.r,
					tiers[curTier].GetComponent<UISlicedSprite>().color.g,
					tiers[curTier].GetComponent<UISlicedSprite>().color.b, 0.95f),
					0.6f, true, false, EaseType.Linear, 0);
		
		resetModeButtons();
		
		// Tweens the label from its captured scale toward 90% of it.
		SafeTween.Scale(curTierLabel, 
			curTierLabelScale, curTierLabelScale*0.9f,
			0.5f, false, true,
			EaseType.EaseOutQuart, 0);
		
		RaceInfo.instance.ShowTierInfo();
	}
}
