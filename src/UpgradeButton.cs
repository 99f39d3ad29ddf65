/*
 * Stores the clicked upgrade in the static curUpgrade, which ToConfirmButton and the confirm
 * dialog read, then runs the confirm flow as UPGRADE.
 */
using UnityEngine;

public class UpgradeButton: ToConfirmButton
{

    public UpgradeItem upgradeType;
    public static UpgradeItem curUpgrade;

    protected override void OnClick()
    {
		if (!noTransitionsCheck()) {
			return;
		}
		
		if (!noSecondTapCheck()) {
			return;
		}
		
        curUpgrade = upgradeType;
        cType = confirmType.UPGRADE;

        // base.OnClick repeats the transition and touch checks, and if useStaticType is set it
        // replaces UPGRADE with the static type.
        base.OnClick();
    }
}
