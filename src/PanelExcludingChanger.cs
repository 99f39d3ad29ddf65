/*
 * Ignores clicks during shop bill validation or while an excluding panel blocks a change, and
 * skips the notification check.
 */
using UnityEngine;

public class PanelExcludingChanger : PanelChanger {
	protected override void OnClick()
	{
		if (currentPanelType == PanelType.CONFIRM && (ToConfirmButton.type == ToConfirmButton.confirmType.SHOP_VALIDATION))
		{
			return;
		}
		if (nextPanelType != currentPanelType && GUIExcludingPanel.opened)
		{
			return;
		}
		if (noTransitionsCheck() && noSecondTapCheck())
			doClick();
	}
}
