/*
 * Builds and refreshes the scrollable column of race buttons for the current tier and mode. Open
 * rebuilds the buttons only when the tier or mode differs from the last build, and
 * UpdateRaceButtonsColors recolours them whenever the current race or car changes.
 */
using Holoville.HOTween;
using Holoville.HOTween.Plugins;
using UnityEngine;
using System;

internal class RaceListScroll : GUIPanel
{
	public static RaceListScroll instance = null;
	private RaceMode previousMode;
	/// <summary>
	/// Starts at -1 so that the first Open always builds the buttons.
	/// </summary>
	private int previouslyCity = -1;
	/// <summary>
	/// Picks which SpriteFeature effect marks the current race: the whole button when true, only
	/// its background when false.
	/// </summary>
	private bool scaleFull = true;
	public GameObject raceButtonPrefab;
	public static bool opened;
	protected override void Start()
	{
		base.Start();
		instance = this;
		PanelType = PanelType.RACE_LIST;
	}

	private void OnDestroy()
	{
		instance = null;
	}

	protected override void Open()
	{
		base.Open();
		opened = true;
		GameObject.Find("Camera RaceButtons").camera.GetComponent<UIDraggableCamera>().currentMomentum = new Vector2(0, 0);
		// Scrolling momentum is cleared and the camera reset to the top each time the list opens.
		GameObject.Find("Camera RaceButtons").camera.transform.localPosition = new Vector3(0, 52, 0);
		EnableColliders(true);
		// Existing buttons are kept unless the tier or mode has changed.
		if ((this.previouslyCity != UserData.currentTier) || (previousMode != UserData.currentMode))
		{
			this.previouslyCity = UserData.currentTier;
			previousMode = UserData.currentMode;
			foreach (Transform child in base.transform)
			{
				// Deactivated first because Destroy only takes effect at the end of the frame; the
				// old buttons are hidden at once and the new ones are created alongside them.
				child.gameObject.SetActive(false);
				UnityEngine.Object.Destroy(child.gameObject);
			}

			for (int i = 0; i < CC.NUMBER_OF_RACES_IN_THE_CITY[UserData.currentTier][this.previousMode]; i++)
			{
				GameObject buttonObject = (GameObject) UnityEngine.Object.Instantiate(this.raceButtonPrefab);
				RaceButton raceButton = buttonObject.GetComponent<RaceButton>();
				
				buttonObject.GetComponent<UIDragCamera>().draggableCamera = base.GetComponent<UIDragCamera>().draggableCamera;
				buttonObject.transform.parent = base.transform;
				// Buttons are stacked 110 units apart starting at y -50. For example, the third
				// button (i = 2) sits at y -270.
				buttonObject.transform.localPosition = new Vector3(195, -50 - 110 * i, -5);
				buttonObject.transform.localScale = new Vector3(1, 1, 1);
				raceButton.raceName.text = LocalizationNFD.instance.info_race_title(i + 1);
				int stars = UserData.racesLocalInfo[UserData.currentTier][UserData.currentMode][i].stars;
				RaceObjectives objs = CC.RacesObjectives[UserData.currentMode][UserData.currentTier][i];

				// The fourth star and its slot are only shown for races whose objectives reward
				// stars.
				if (objs != null && objs.rewardTypes.Contains(RewardType.Stars))
				{
					raceButton.starB4.transform.localScale = new Vector3(30, 30, 1);
					raceButton.star4.transform.localScale = (stars > 3) ? new Vector3(30, 30, 1) : new Vector3(0, 0, 0);
				}
				else
				{
					raceButton.starB4.transform.localScale = new Vector3(0, 0, 1);
					raceButton.star4.transform.localScale = new Vector3(0, 0, 1);
				}

				// Each star shows once the saved count exceeds its threshold. For example, 2 stars
				// show star1 and star2 only.
				raceButton.star3.transform.localScale = (stars > 2) ? new Vector3(30, 30, 1) : new Vector3(0, 0, 0);
				raceButton.star2.transform.localScale = (stars > 1) ? new Vector3(30, 30, 1) : new Vector3(0, 0, 0);
				raceButton.star1.transform.localScale = (stars > 0) ? new Vector3(30, 30, 1) : new Vector3(0, 0, 0);
				raceButton.bestTime.text = RaceTime.GetTimeString(UserData.racesLocalInfo[UserData.currentTier][this.previousMode][i].timeRecord);
				raceButton.bestDrift.text = LocalizationNFD.instance.text_drift() + ": " + UserData.racesLocalInfo[UserData.currentTier][this.previousMode][i].driftRecord;

				// Sprint races must be in sequence to unlock; races in other modes are never
				// locked.
				if ((UserData.currentMode == RaceMode.Sprint && UserData.RaceIsInSequence(UserData.currentTier, i)) || UserData.currentMode != RaceMode.Sprint)
				{
					raceButton.lockSprite.transform.localScale = new Vector3(0, 0, 0);
					buttonObject.GetComponent<RaceButton>().enable = true;
				}
				else
				{
					raceButton.lockSprite.transform.localScale = new Vector3(100, 100, 0);
					buttonObject.GetComponent<RaceButton>().enable = false;
				}
			}
		}

		this.UpdateRaceButtonsColors();
	}

	/// <summary>
	/// The race index is the child's position in the UITable's children. The current race gets the
	/// highlight colour and pulse, and any race the current car cannot enter gets the restricted
	/// colour instead.
	/// </summary>
	public void UpdateRaceButtonsColors()
	{
		foreach (Transform child in base.transform)
		{
			int raceIndex = base.GetComponent<UITable>().children.IndexOf(child);
			child.FindChild("Background").GetComponent<UISprite>().color = (raceIndex == UserData.currentRace) ? Utils.colorCurrentRace : Utils.colorNormalRace;
			// Exactly one of the two SpriteFeature components is enabled on the current race,
			// chosen by scaleFull; on all other buttons both are off.
			child.FindChild("Background").GetComponent<SpriteFeature>().enabled = !this.scaleFull && (raceIndex == UserData.currentRace);
			child.gameObject.GetComponent<SpriteFeature>().enabled = this.scaleFull && (raceIndex == UserData.currentRace);

			if (!RaceRequirement.CanPlay(UserData.currentCarData.title, UserData.currentMode, UserData.currentTier, raceIndex))
			{
				child.FindChild("Background").GetComponent<UISprite>().color = Utils.colorRestrictedRace;
			}
		}
	}

	public static void EnableColliders(bool enable)
	{
		// Every object tagged RaceCollider is switched, not only those under this panel.
		foreach (GameObject colliderObject in GameObject.FindGameObjectsWithTag("RaceCollider"))
		{
			colliderObject.GetComponent<Collider>().enabled = enable;
		}
	}

	protected override void Close()
	{
		base.Close();
		GameObject.Find("Camera RaceButtons").camera.GetComponent<UIDraggableCamera>().currentMomentum = new Vector2(0, 0);
		EnableColliders(false);
		RaceInfo.mapMode = true;
		// Closing the list also returns the map to tier 0 and marks RaceInfo as being in map mode.
		RaceMap.instance.ChangeTier(0);
		opened = false;
	}

	private void Moved()
	{
		this.OnTransitionEnd();
	}
}
