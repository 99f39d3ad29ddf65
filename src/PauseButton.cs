/*
 * Ignores clicks on the finish screen and, unlike the base, skips the notification check.
 */
using UnityEngine;

    class PauseButton : PanelChanger
    {
		protected override void OnClick()
        {
			if (currentPanelType == PanelType.FINISH || !noTransitionsCheck() || !noSecondTapCheck()) {
				return;
			}
            doClick();
        }
    }
