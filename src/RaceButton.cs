/*
 * Selects a race in the list instead of switching panels; OnClick never calls doClick.
 */
using UnityEngine;
using System;

public class RaceButton : PanelChanger
{
	public GameObject star1;
	public GameObject star2;
	public GameObject star3;
	public GameObject star4;
	public GameObject starB1;
	public GameObject starB2;
	public GameObject starB3;
	public GameObject starB4;
	
	public UILabel bestTime;
	public UILabel bestDrift;
	public UILabel raceName;
	public UISlicedSprite lockSprite;
	public bool enable = true;

	protected override void OnClick ()
	{
		if (!noTransitionsCheck()) {
			return;
		}
		
		if (!noSecondTapCheck()) {
			return;
		}
		
		int raceIndex = 0;
		
		UITable table = this.gameObject.transform.parent.gameObject.GetComponent<UITable>();
		// The race index is this button's position among the parent table's children. All siblings
		// are reset to white before this one is marked, so only one race is highlighted.
		raceIndex = table.children.IndexOf(this.gameObject.transform);

		foreach (Transform child in table.children) {
			child.gameObject.GetComponent<UIButton>().defaultColor = Utils.colorWhite;
		}

		this.gameObject.GetComponent<UIButton>().defaultColor = Utils.colorCurrentRace;
		
		UserData.currentRace = raceIndex;
		RaceInfo.instance.ShowRaceInfo();
		RaceListScroll.instance.UpdateRaceButtonsColors();
	}
}
