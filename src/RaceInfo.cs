/*
 * Fills in and animates the race details panel. For a race it shows the prize or target for each
 * finishing place, the opponent cars, the objectives with their reward, and the car requirement;
 * for a tier it shows a shorter summary. ShowRaceInfo and ShowTierInfo both call
 * StartCommonCondition first, which clears every label and parks it off to the right or at zero
 * scale. They then fill the labels and start a coroutine that tweens the rows back in one after
 * another. RaceAnimation ends by recording in sbState what the start button will do, and
 * StartRaceButton acts on that state when the button is pressed.
 */
using System.Collections.Generic;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;
using UnityEngine;
using System.Collections;

public class RaceInfo : GUIPanel
{
	/// <summary>
	/// Section headers. Index 0 sits above the places, 1 above the opponents, 2 above the
	/// objectives and 3 above the requirement; ShowTierInfo reuses index 0 for the tier name.
	/// </summary>
	public GameObject[] titles;
	public GameObject[] placesL;
	public GameObject[] placesV;
	public GameObject[] objN;
	public GameObject[] objV;
	public GameObject objectivesGameObject;
	/// <summary>
	/// Filled in Start from the children named 1car to 5car, and carsV from 1value to 5value, so
	/// both lists hold five entries.
	/// </summary>
	private List<GameObject> carsL;
	private List<GameObject> carsV;
	public GameObject reqN;
	public GameObject reqV;
	/// <summary>
	/// Resting scales captured in Start before anything is zeroed; every scale-in tween grows a
	/// label from zero back to these values.
	/// </summary>
	private Vector3 titleNormalScale;
	private Vector3 valueNormalScale;
	private Vector3 nameStartPosition;
	private Vector3 objImageScale;
	private Vector3 oppNameStartPosition;
	private Vector3 reqNameStartPosition;
	private Vector3 objNameStartPosition;
	public UILabel selectCarLabel;
	private Vector3 selectCarLabelStartPosition;
	/// <summary>
	/// Row pitch in local units shared by the places, opponents and objectives. For example, place
	/// labels at y 0 and y -30 give 30.
	/// </summary>
	private int placeVerticalSpace;
	private List<CarData> oppCars = new List<CarData>();
	private RaceLocalInfo rInfo;
	public static RaceInfo instance;

	public GameObject startRaceButton;
	public UISlicedSprite tierImage;
	public UISlicedSprite objImage;
	/// <summary>
	/// Car that the Choose or Buy button state acts on; set alongside sbState near the end of
	/// RaceAnimation.
	/// </summary>
	private string sbCarName = string.Empty;
	public static bool mapMode = true;
	public static bool animating;
	private RaceInfo.StartButtonState sbState;
	public static bool rInfoTooltipShown;
	public Transform startButtonOn;
	public Transform startButtonOff;

	/// <summary>
	/// Pause in seconds between one row's slide starting and its value label scaling in, which
	/// staggers the rows.
	/// </summary>
	private float animationDelay = 0.07f;
	
	protected override void Start ()
	{
		base.Start();
		RaceInfo.instance = this;
		PanelType = PanelType.RACE;
		carsL = new List<GameObject>();
		carsV = new List<GameObject>();
		
		for (int i = 0; i < 5; i++)
		{
			// Child names are built as "1car" through "5car".
			carsL.Add(Utils.getChildByName(this.transform, (i + 1) + "car", false));
		}
		
		for (int j = 0; j < 5; j++)
		{
			carsV.Add(Utils.getChildByName(this.transform, (j + 1) + "value", false));
		}
		
		reqN = Utils.getChildByName(this.transform, "ReqName", false);
		reqV = Utils.getChildByName(this.transform, "ReqValue", false);
		// Read from the scene layout here, because StartCommonCondition later sets these labels to
		// zero scale.
		titleNormalScale = titles[0].transform.localScale;
		valueNormalScale = placesV[0].transform.localScale;
		
		if (GameManager.currentScreenAspectRatio == GameManager.ScreenAspects.sa16to9)
		{
			// On 16:9 screens both target scales are narrowed to 80% in x.
			titleNormalScale.x *= 0.8f;
			valueNormalScale.x *= 0.8f;
		}
		
		nameStartPosition = placesL[0].transform.localPosition;
		placeVerticalSpace = (int)(nameStartPosition.y - placesL[1].transform.localPosition.y);
		oppNameStartPosition = carsL[0].transform.localPosition;
		reqNameStartPosition = reqN.transform.localPosition;
		// Only objN[0] is read; the other objective rows are placed from this start position plus
		// multiples of placeVerticalSpace.
		objNameStartPosition = objN[0].transform.localPosition;
		objImageScale = objImage.transform.localScale;
		selectCarLabelStartPosition = this.selectCarLabel.transform.localPosition;
	}
	
	/// <summary>
	/// Puts every label back into its hidden pre-animation state, so a panel can be shown again
	/// while a previous animation is still running.
	/// </summary>
	void StartCommonCondition()
	{
		objectivesGameObject.GetComponent<BoxCollider>().enabled = false;
		// Stops by name, which matches the string-based StartCoroutine calls used below; a
		// half-finished RaceAnimation or TierAnimation can no longer keep moving labels.
		StopCoroutine("RaceAnimation");
		StopCoroutine("TierAnimation");
		
		
		for (int i = 0; i < this.titles.Length; ++i)
		{
			this.titles[i].transform.localScale = new Vector3 (0, 0, 0);
			this.titles[i].GetComponent<UILabel>().text = LocalizationNFD.GetInfoTitle (i);
		}
		
		for (int j = 0; j < this.placesL.Length; j++)
		{
			this.placesL[j].GetComponent<UILabel>().color = Utils.colorNameText;
			this.placesL[j].GetComponent<UILabel>().text = string.Empty;
			// Each name label starts 300 units right of its row and is slid back to x =
			// nameStartPosition.x by the animation.
			this.placesL[j].transform.localPosition = new Vector3(nameStartPosition.x + 300, nameStartPosition.y - placeVerticalSpace * j, nameStartPosition.z);
			this.placesL[j].transform.localScale = valueNormalScale;
		}
		
		foreach (GameObject placeValue in this.placesV)
		{
			placeValue.GetComponent<UILabel>().color = Utils.colorValueText;
			placeValue.transform.localScale = new Vector3(0, 0, 0);
			placeValue.GetComponent<UILabel>().text = string.Empty;			
		}
		
		for (int k = 0; k < this.carsL.Count; ++k)
		{
			carsL[k].GetComponent<UILabel>().text = string.Empty;
			carsL[k].transform.localPosition = new Vector3(oppNameStartPosition.x + 300, oppNameStartPosition.y - placeVerticalSpace * k, oppNameStartPosition.z);
			carsL[k].transform.localScale = valueNormalScale;
		}
		
		foreach (GameObject carValue in this.carsV)
		{
			carValue.GetComponent<UILabel>().text = string.Empty;
			carValue.transform.localScale = new Vector3(0, 0, 0);
		}
		
		this.reqN.GetComponent<UILabel>().text = string.Empty;
		this.reqV.GetComponent<UILabel>().text = string.Empty;
		this.reqV.transform.localScale = new Vector3(0, 0, 0);
		this.reqN.transform.localPosition = new Vector3(reqNameStartPosition.x + 300, reqNameStartPosition.y, reqNameStartPosition.z);
		this.reqN.transform.localScale = valueNormalScale;
		
		// Requirement labels turn to the warning colours when the current car does not meet this
		// race's requirement.
		this.reqN.GetComponent<UILabel>().color = RaceRequirement.CanPlay(UserData.currentCarData.title, UserData.currentMode, UserData.currentTier, UserData.currentRace) ? Utils.colorNameText : Utils.colorStarsNotEnough;
		this.reqV.GetComponent<UILabel>().color = RaceRequirement.CanPlay(UserData.currentCarData.title, UserData.currentMode, UserData.currentTier, UserData.currentRace) ? Utils.colorValueText : Utils.colorTimeBad;
		
		for (int l = 0; l < this.objN.Length; ++l)
		{
			this.objV[l].GetComponent<UILabel>().color = Utils.colorValueText;
			this.objV[l].transform.localScale = new Vector3(0, 0, 0);
			// Objective values sit one unit lower than their name row.
			this.objV[l].transform.localPosition = new Vector3(this.objV[l].transform.localPosition.x, objNameStartPosition.y - placeVerticalSpace * l - 1, this.objV[l].transform.localPosition.z);
			this.objV[l].GetComponent<UILabel>().text = string.Empty;
			this.objN[l].GetComponent<UILabel>().color = Utils.colorNameText;
			this.objN[l].GetComponent<UILabel>().text = string.Empty;
			this.objN[l].transform.localPosition = new Vector3(objNameStartPosition.x + 300, objNameStartPosition.y - placeVerticalSpace * l, objNameStartPosition.z);
			this.objN[l].transform.localScale = valueNormalScale;
		}

		// A start-button tween still running from the last show is rewound before the button is
		// moved to its off position.
		if (HOTween.IsTweening(this.startRaceButton.transform))
		{
			Debug.Log("Rewinded " + HOTween.Rewind(this.startRaceButton.transform));
		}

		this.startRaceButton.transform.localPosition = this.startButtonOff.localPosition;
		this.tierImage.color = new Color32(255, 255, 255, 0);
		this.objImage.transform.localScale = new Vector3(0, 0, 0);
		// The select-car hint is parked 80 units below its resting place and is only slid up when
		// the requirement fails.
		this.selectCarLabel.transform.localPosition = selectCarLabelStartPosition + new Vector3(0, -80, 0);
	}
	
	/// <summary>
	/// Loads the stored info for the current tier, mode and race, fills the place, requirement and
	/// opponent data, then starts RaceAnimation.
	/// </summary>
	public void ShowRaceInfo()
	{
		this.StartCommonCondition();
		
		int levelCity = UserData.currentTier;
		int levelRace = UserData.currentRace;
		RaceMode mode = UserData.currentMode;
		this.rInfo = UserData.GetRaceLocalInfo(levelCity, mode, levelRace);
		
		for (int i = 0; i < this.placesL.Length; ++i)
		{
			// rInfo.prize must have at least as many entries as there are place labels.
			this.placesV[i].GetComponent<UILabel>().text = "$" + this.rInfo.prize[i];
			
			switch (mode)
			{
				case RaceMode.Sprint:
					this.placesL[i].GetComponent<UILabel>().text = Utils.Color32ToString(Utils.colorBlue) + LocalizationNFD.instance.placesString(i);
					break;
				case RaceMode.Drift:
				// A drift target is the stored condition times the mode's coefficient. For
				// example, 5 × 1000 shows "1. 5000" in the first row.
				this.placesL[i].GetComponent<UILabel>().text = string.Format("{0}. {1}{2}", ((i + 1)), Utils.Color32ToString(Utils.colorBlue), CC.VictoryConditions[mode][levelCity][levelRace][i] * CC.VictoryConditionsCoeff[mode]);
					break;
				case RaceMode.Time:
					// The time condition times the coefficient is multiplied by 1000 before
					// formatting, and only the first five characters of the string are kept.
					string timeStr = RaceTime.GetTimeString((int)CC.VictoryConditions[mode][levelCity][levelRace][i] * CC.VictoryConditionsCoeff[mode] * 1000).Substring(0, 5);
					this.placesL[i].GetComponent<UILabel>().text = string.Format("{0}. {1}{2}", ((i + 1)), Utils.Color32ToString(Utils.colorBlue), timeStr);
					break;
			}
		}
		
        this.reqV.GetComponent<UILabel>().text = RaceRequirement.GetTrackRequirements(UserData.currentMode, UserData.currentTier, UserData.currentRace);
		string carName = RaceRequirement.GetTrackRequirements(UserData.currentMode, UserData.currentTier, UserData.currentRace);
		// A requirement that resolves to no car index is treated as a car class, so the class
		// caption is shown; otherwise the single-car caption is shown.
		this.reqN.GetComponent<UILabel>().text = (CC.getCarIndex(carName) == -1) ? LocalizationNFD.instance.info_requirements_car_class() : LocalizationNFD.instance.info_requirements_car();
		this.oppCars = new List<CarData>();
		
		// Opponent cars are listed only for Sprint races; in other modes the list stays empty and
		// the opponent rows show no text.
		if (UserData.currentMode == RaceMode.Sprint)
		{
			int[] carList = CC.AICars[UserData.currentTier][UserData.currentRace];
			
			foreach (int aiCarIndex in carList)
			{
				this.oppCars.Add(CC.AICARS[aiCarIndex]);
			}
		}
		
		base.StartCoroutine("RaceAnimation");
	}
	
	/// <summary>
	/// Reveals the sections in order: places, opponents, objectives (only when the race has any),
	/// then the requirement. It then sets the start button and finally clears animating about one
	/// second later.
	/// </summary>
	private IEnumerator RaceAnimation()
	{
		animating = true;
		SafeTween.Scale(titles[0], Vector3.zero, titleNormalScale, 0.6f, true, false, EaseType.EaseInQuint, 0);
		this.startRaceButton.GetComponent<UIButton>().enabled = true;
		
		for (int i = 0; i < this.placesL.Length; i++)
		{
			SafeTween.Move(placesL[i], placesL[i].transform.localPosition, new Vector3(nameStartPosition.x, nameStartPosition.y - i * placeVerticalSpace, 1), 0.6f, true, false, EaseType.EaseInQuint);
			// The yield falls between the name slide and the value scale-in, so each value appears
			// one delay after its name.
			yield return new WaitForSeconds(this.animationDelay);
			SafeTween.Scale(placesV[i], Vector3.zero, valueNormalScale, 0.6f, true, false, EaseType.EaseInQuint, 0);
		}
		
		SafeTween.Scale(titles[1], Vector3.zero, titleNormalScale, 0.6f, true, false, EaseType.EaseInQuint, 0);
		
		for (int i = 0; i < this.carsL.Count; i++)
		{
			// Rows beyond the number of opponents still slide in, but their text is left empty by
			// StartCommonCondition.
			if (oppCars.Count > i)
			{
				carsL[i].GetComponent<UILabel>().text = oppCars[i].title;
				carsV[i].GetComponent<UILabel>().text = oppCars[i].speed + " C.R.";
			}
		
			SafeTween.Move(carsL[i], carsL[i].transform.localPosition, new Vector3(oppNameStartPosition.x, oppNameStartPosition.y - i * placeVerticalSpace, 1), 0.6f, true, false, EaseType.EaseInQuint);
			yield return new WaitForSeconds(this.animationDelay);
			SafeTween.Scale(carsV[i], new Vector3(0, 0, 0), valueNormalScale, 0.6f, true, false, EaseType.EaseInQuint, 0);
		}
		
		if (this.rInfo.objective != null)
		{
			// The objectives area only takes clicks while objectives are shown;
			// StartCommonCondition disables it again on the next show.
			this.objectivesGameObject.GetComponent<BoxCollider>().enabled = true;
			
			// While the tutorial counter is below 5, a pointer tooltip about objectives is shown,
			// with its position and width depending on the aspect ratio.
			if (GameManager.tutorialStatus < 5)
			{
				if (GameManager.currentScreenAspectRatio == GameManager.ScreenAspects.sa16to9)
				{
					SmallTooltip.SetPointer(new Vector3(0, -110, 0), new Vector3(0, 0, 90));
					SmallTooltip.ShowText(LocalizationNFD.instance.training_objectives(), string.Empty, new Vector3(222, 120, 0), true, 300, false);
				} else
				{
					SmallTooltip.SetPointer(new Vector3(0, -128, 0), new Vector3(0, 0, 90));
					SmallTooltip.ShowText(LocalizationNFD.instance.training_objectives(), string.Empty, new Vector3(208, 120, 0), true, 215, false);
				}				rInfoTooltipShown = true;
			}
			
			SafeTween.Scale(titles[2], Vector3.zero, titleNormalScale, 0.6f, true, false, EaseType.EaseInQuint, 0);
			
			for (int i = 0; i < this.objN.Length; i++)
			{
				// Stops at the number of objective values, so the remaining objN and objV rows
				// stay free for the reward row.
				if (rInfo.objective.values.Count == i)
				{
					break;
				}
				
				objN[i].GetComponent<UILabel>().text = string.Format(LocalizationNFD.ObjectiveToString(rInfo.objective.types[i]), Utils.Color32ToString(Utils.colorValueText), rInfo.objective.values[i]);
				SafeTween.Move(objN[i], objN[i].transform.localPosition, new Vector3(objNameStartPosition.x, objNameStartPosition.y - placeVerticalSpace * i, 1), 0.6f, true, false, EaseType.EaseInQuint);
				yield return new WaitForSeconds(this.animationDelay);
				
				// A value of -1 means the objective has no separate value label, so objV stays
				// empty and at zero scale.
				if (rInfo.objective.values[i] != -1f)
				{
					objV[i].GetComponent<UILabel>().text = rInfo.objective.values[i].ToString();
					SafeTween.Scale(objV[i], Vector3.zero, valueNormalScale, 0.6f, true, false, EaseType.EaseInQuint, 0);
				}
			}

			// The reward uses the row just after the last objective. For example, 2 objectives put
			// it in row 2, so objN and objV need more entries than there are objective values.
			int rewardLabelIndex = rInfo.objective.values.Count;

			for (int i = 0; i < rInfo.objective.rewardTypes.Count; i++)
			{
					switch (rInfo.objective.rewardTypes[i])
					{
						case RewardType.Cash:
							// Once the race has 4 stars, a cash reward shows a quarter of its
							// amount. For example, 1000 shows as "$250", and below 4 stars as
							// "$1000".
							objV[rewardLabelIndex].GetComponent<UILabel>().text = "$" + (rInfo.stars < 4 ? rInfo.objective.rewards[i] : rInfo.objective.rewards[i] / 4);
							break;
						case RewardType.Stars:
							// A stars reward shows an image instead of text; which sprite is used
							// depends on whether the fourth star is already earned, and it pops in
							// after a 0.6 s delay.
							if (rInfo.stars == 4)
							{
								objImage.spriteName = "main_star";
							} else
							{
								objImage.spriteName = "main_star2";
							}
	
							SafeTween.Scale(objImage.gameObject, Vector3.zero, objImageScale, 0.2f, true, false, EaseType.EaseOutBack, 0.6f);
							break;
					}
			}

			// The reward row always gets the reward caption in blue, even when only a stars reward
			// leaves its value label empty.
			objN[rewardLabelIndex].GetComponent<UILabel>().text = LocalizationNFD.instance.objective_reward();
			objN[rewardLabelIndex].GetComponent<UILabel>().color = Utils.colorBlue;
			SafeTween.Move(objN[rewardLabelIndex], objN[rewardLabelIndex].transform.localPosition, new Vector3(objNameStartPosition.x, objNameStartPosition.y - placeVerticalSpace * rewardLabelIndex, 1), 0.6f, true, false, EaseType.EaseInQuint);
			SafeTween.Scale(objV[rewardLabelIndex], Vector3.zero, valueNormalScale, 0.6f, true, false, EaseType.EaseInQuint, 0);
		}
		
		SafeTween.Scale(titles[3], Vector3.zero, titleNormalScale, 0.6f, true, false, EaseType.EaseInQuint, 0);
		SafeTween.Move(reqN, reqN.transform.localPosition, new Vector3(reqNameStartPosition.x, reqNameStartPosition.y, 1), 0.6f, true, false, EaseType.EaseInQuint);
		yield return new WaitForSeconds(this.animationDelay);
		SafeTween.Scale(reqV, Vector3.zero, valueNormalScale, 0.6f, true, false, EaseType.EaseInQuint, 0);
		// A longer pause of three delays before the start button is decided, so the button moves
		// after the requirement row has settled.
		yield return new WaitForSeconds(this.animationDelay * 3);

		string reqStr = RaceRequirement.TrackRequirements[UserData.currentMode][UserData.currentTier][UserData.currentRace];
		bool reqOK = RaceRequirement.CanPlay(UserData.currentCarData.title, UserData.currentMode, UserData.currentTier, UserData.currentRace);
		// In Sprint mode, indOK is required before the race can start.
		bool indOK = UserData.RaceIsInSequence(UserData.currentTier, UserData.currentRace);
		DebugPanel.Print("Race " + UserData.currentRace + ": req " + reqStr + " " + reqOK);
        // Requirement not met: the button turns gray and shows the hint, and its action depends on
        // the requirement string. Longer than two characters means a car name, exactly two means a
        // class code.
        if (!reqOK)
		{
			SafeTween.Move(this.selectCarLabel.gameObject, selectCarLabelStartPosition + new Vector3(0, -80, 0), selectCarLabelStartPosition, 0.6f, true, false, EaseType.EaseInQuint);
			this.startRaceButton.GetComponentInChildren<UISprite>().spriteName = "button_gray3";
			
			// The player owns the named car, so the button will only select it.
			if ((reqStr.Length > 2) && UserData.HasCar(reqStr))
			{
				this.selectCarLabel.text = string.Format(LocalizationNFD.instance.text_set_current_car(), Utils.Color32ToString(Utils.colorStarsEnough), Utils.Color32ToString(Utils.colorBlue), reqStr);
				this.sbState = RaceInfo.StartButtonState.Choose;
				this.sbCarName = reqStr;
			} else if ((reqStr.Length > 2) && !UserData.HasCar(reqStr))
			{
				// The named car is not owned; the caption depends on whether the player's money
				// covers its price, but the button is set to Buy either way.
				if (CC.CARS[CC.getCarIndex(reqStr)].price > UserData.playerMoney)
				{
					this.selectCarLabel.text = string.Format(LocalizationNFD.instance.text_dont_have_enough_money_to_buy_car(), Utils.Color32ToString(Utils.colorStarsNotEnough), Utils.Color32ToString(Utils.colorTimeBad), reqStr, CC.CARS[CC.getCarIndex(reqStr)].price);
				}
				else
				{
					this.selectCarLabel.text = string.Format(LocalizationNFD.instance.text_have_enough_money_to_buy_car(), Utils.Color32ToString(Utils.colorTimeBad), Utils.Color32ToString(Utils.colorStarsNotEnough), reqStr, CC.CARS[CC.getCarIndex(reqStr)].price);
				}

				this.sbState = RaceInfo.StartButtonState.Buy;
				this.sbCarName = reqStr;
			}
			else if (reqStr.Length == 2)
			{
				// With true, the call looks for a car of the required class; a non-empty result is
				// chosen directly, otherwise the false call below names a car to buy.
				string carName = RaceRequirement.GetTrackRequirementsSingleCar(UserData.currentMode, UserData.currentTier, UserData.currentRace, true);
				DebugPanel.Print("Key car: " + carName);
				
				if (carName != string.Empty)
				{
					this.selectCarLabel.text = string.Format(LocalizationNFD.instance.text_set_current_car_from_class(), Utils.Color32ToString(Utils.colorCashEnough), Utils.Color32ToString(Utils.colorBlue), carName, Utils.Color32ToString(Utils.colorStarsEnough), RaceRequirement.CarClasses[CC.CARS[CC.getCarIndex(carName)].classID]);
					this.sbState = RaceInfo.StartButtonState.Choose;
					this.sbCarName = carName;
				}
				else
				{
					carName = RaceRequirement.GetTrackRequirementsSingleCar(UserData.currentMode, UserData.currentTier, UserData.currentRace, false);
					DebugPanel.Print("Key car 2: " + carName);
				
					if (CC.CARS[CC.getCarIndex(carName)].price > UserData.playerMoney)
					{
						this.selectCarLabel.text = string.Format(LocalizationNFD.instance.text_dont_have_enough_money_to_buy_car_from_class(), Utils.Color32ToString(Utils.colorStarsNotEnough), Utils.Color32ToString(Utils.colorTimeBad), carName, Utils.Color32ToString(Utils.colorStarsEnough), RaceRequirement.CarClasses[CC.CARS[CC.getCarIndex(carName)].classID], CC.CARS[CC.getCarIndex(carName)].price);
					}
					else
					{
						this.selectCarLabel.text = string.Format(LocalizationNFD.instance.text_have_enough_money_to_buy_car_from_class(), Utils.Color32ToString(Utils.colorCashEnough), Utils.Color32ToString(Utils.colorBlue), carName, Utils.Color32ToString(Utils.colorStarsEnough), RaceRequirement.CarClasses[CC.CARS[CC.getCarIndex(carName)].classID], CC.CARS[CC.getCarIndex(carName)].price);
					}

					this.sbState = RaceInfo.StartButtonState.Buy;
					this.sbCarName = carName;
				}
			}
			
			// The start button slides in for any failed requirement. When the string is shorter
			// than two characters, sbState is not assigned here and keeps its earlier value.
			SafeTween.Move(this.startRaceButton, this.startRaceButton.transform.localPosition, this.startButtonOn.localPosition, 0.6f, true, false, EaseType.EaseInQuint);
		}
		else if ((UserData.currentMode == RaceMode.Sprint && indOK) || UserData.currentMode != RaceMode.Sprint)
		{
			this.sbState = StartButtonState.Start;
			this.startRaceButton.GetComponentInChildren<UISprite>().spriteName = "map_start";
			SafeTween.Move(this.startRaceButton, this.startRaceButton.transform.localPosition, this.startButtonOn.localPosition, 0.6f, true, false, EaseType.EaseInQuint);
		}

		yield return new WaitForSeconds(1f);
		animating = false;
	}
	
	/// <summary>
	/// Reuses the race layout for a tier summary: the completion percentage and the stars still
	/// needed, with the third place row blanked.
	/// </summary>
	public void ShowTierInfo()
	{
		this.StartCommonCondition();
		titles[0].GetComponent<UILabel>().text = LocalizationNFD.instance.info_tier_capital() + " " + (UserData.currentTier + 1);
		placesL[0].GetComponent<UILabel>().text = LocalizationNFD.instance.info_tier_completed();
		// The multiplication comes before the integer division. For example, 7 of 12 stars gives
		// 700 / 12 = 58%.
		placesV[0].GetComponent<UILabel>().text = (UserData.GetStarsEarnedNumInTier(UserData.currentTier) * 100 / CC.GetStarsMaxInTier(UserData.currentTier)) + "%";
		// Stars still missing to open this tier. For example, 40 required with 25 owned shows 15;
		// zero or less leaves both labels blank.
		int starsToUnlock = CC.STARS_TO_OPEN_CITY[UserData.currentTier] - UserData.playerStars;
		placesL[1].GetComponent<UILabel>().text = starsToUnlock > 0 ? LocalizationNFD.instance.info_tier_stars_to_unlock() : string.Empty;
		placesV[1].GetComponent<UILabel>().text = starsToUnlock > 0 ? starsToUnlock.ToString() : string.Empty;
		placesL[1].GetComponent<UILabel>().color = Utils.colorStarsNotEnough;
		placesV[1].GetComponent<UILabel>().color = Utils.colorStarsNotEnough;
		placesL[2].GetComponent<UILabel>().text = string.Empty;
		placesV[2].GetComponent<UILabel>().text = string.Empty;
		tierImage.spriteName = "Tier " + (UserData.currentTier + 1).ToString();
		// Tier index 2 gets a different position and a taller scale for its image.
		tierImage.transform.localPosition = new Vector3(16, UserData.currentTier == 2 ? -70 : -90, 0);
		tierImage.transform.localScale = new Vector3(160, UserData.currentTier == 2 ? 190 : 160, 1);
		tierImage.color = new Color32(255, 255, 255, 255);
		base.StartCoroutine("TierAnimation");
	}
	
	private IEnumerator TierAnimation()
	{
		animating = true;
		SafeTween.Scale(titles[0], Vector3.zero, titleNormalScale, 0.6f, true, false, EaseType.EaseInQuint, 0);

		// Only the first two place rows are revealed, matching the two rows ShowTierInfo fills.
		for (int i = 0; i < 2; i++)
		{
			SafeTween.Move(placesL[i], placesL[i].transform.localPosition, new Vector3(nameStartPosition.x, nameStartPosition.y - i * placeVerticalSpace, 1), 0.6f, true, false, EaseType.EaseInQuint);
			yield return new WaitForSeconds(this.animationDelay);
			SafeTween.Scale(placesV[i], new Vector3(0, 0, 0), valueNormalScale, 0.6f, true, false, EaseType.EaseInQuint, 0);
		}

		yield return new WaitForSeconds(1);
		animating = false;
	}

	/// <summary>
	/// Runs the action chosen at the end of RaceAnimation.
	/// </summary>
	private void StartRaceButton()
	{
		switch (this.sbState)
		{
			case StartButtonState.Choose:
				UserData.setCurrentCar(sbCarName);
				RaceListScroll.instance.UpdateRaceButtonsColors();
				// After switching cars, the race list colours are refreshed and the panel is
				// rebuilt, so requirement and button state are recomputed for the new car.
				this.ShowRaceInfo();
				break;

			case StartButtonState.Buy:
				// Leaves the race list for the dealer panel, with the required car made current
				// and selected there.
				PanelChanger.CloseOpen(PanelType.RACE_LIST, PanelType.DEALER);
				int carIndex = CC.getCarIndex(sbCarName);
				UserData.setCurrentCar(carIndex);
				DealerScroll.instance.CarSelected(carIndex);
				break;

			case StartButtonState.Start:
				// Preferences are saved before the loading panel opens for the race.
				UserData.SavePrefs();
				PanelChanger.CloseOpen(PanelChanger.currentPanelType, PanelType.LOADING);
				break;
		}
	}

	/// <summary>
	/// What the start button does when pressed: start the race, select an owned car, or go to the
	/// dealer to buy one.
	/// </summary>
	private enum StartButtonState
	{
		Start,
		Choose,
		Buy
	}
}
