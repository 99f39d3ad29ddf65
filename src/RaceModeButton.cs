/*
 * Switches race mode in place. It sets the current panel to RACE_LIST directly, with no
 * transitions, and refreshes the race map.
 */
using UnityEngine;


    class RaceModeButton : PanelChanger
    {
        public RaceMode mode;

		protected override void OnClick()
        {
			if (!noTransitionsCheck()) {
				return;
			}
			
			if (!noSecondTapCheck()) {
				return;
			}
			
			// если данный уровень  задач не разрешен для данной модели - пропускаем
			if (!UserData.TierIsAllowed(UserData.currentTier)) {
				return;
			}
			
			PanelChanger.currentPanelType = PanelType.RACE_LIST;
			RaceInfo.mapMode = false;

			UserData.currentMode = mode;
			// The race index goes back to 0, the first race of the new mode.
			UserData.currentRace = 0;

			RaceMap.instance.SetMode();
        }
    }
