/*
 * Validates the button's bonus type and subtype, then stores both on the Bonus singleton and asks
 * it to create a notification.
 */
using UnityEngine;

public class BonusButton : PanelChanger {
	
	public BonusTypes bType;
	public int subType = -1;
	
	protected override void OnClick () {
		if (!canClick()) return;
		
		if (subType < 0) return;
		
		//Handle bonus type and subtypes
		switch (bType) {
		case BonusTypes.BonusUpgrade:
			// The subtype is treated as an index into the enum's values: with 4 UpgradeItem
			// values, only 0 to 3 pass. The default of -1 is already rejected above.
			if (subType > System.Enum.GetValues(typeof(UpgradeItem)).Length-1) {
				Debug.Log("Unknown UpgradeItem value! ");
				return;
			}
			break;
		case BonusTypes.Action:
			if (subType > System.Enum.GetValues(typeof(ActionTypes)).Length-1) {
				Debug.Log("Unknown ActionTypes value! ");
				return;
			}
		break;
		default:
			Debug.Log("Unknown BonusTypes bType! return");			
			return;			
		}
		
		Bonus.instance.CurBonusType = bType;
		Bonus.instance.CurBonusSubtype = subType;
		Bonus.instance.CreateNotification();
		
	}

}
