/*
 * Handles the back action by looking at the current panel and opening the one before it. Some
 * panels go to a fixed target, and others return to a remembered origin stored in
 * GUIPanel.cameFrom or GUIExcludingPanel.from. Confirm and info dialogs are answered by sending
 * OnClick to their buttons, which are found by name. The race list closes itself through
 * RaceList.instance.
 */
using UnityEngine;

class BackButton : PanelChanger {
	protected override void OnClick () {	
	
		if (GameManager.tutorialStatus == 2 && PanelChanger.currentPanelType != PanelType.SHOP && UserData.ownedCarsData.Count == 0) return; //Отключаем кнопку.
		
		// Both inherited checks run after the tutorial gate. If either one fails, the click ends
		// with no panel change.
		if (!noSecondTapCheck ()) return;
		if (!noTransitionsCheck ()) return;
		
		switch (PanelChanger.currentPanelType) {
		case PanelType.FINISH:
			return;
			
		case PanelType.GARAGE:
			PanelChanger.CloseOpen(PanelChanger.currentPanelType, PanelType.MAIN);
			break;
		
		case PanelType.UPGRADE:
			PanelChanger.CloseOpen(PanelChanger.currentPanelType, GUIPanel.cameFrom);
			break;
			
		case PanelType.SHOP:			
			PanelChanger.CloseOpen(PanelChanger.currentPanelType, GUIExcludingPanel.from);
			break;
			
		case PanelType.OPTIONS:			
			PanelChanger.CloseOpen(PanelChanger.currentPanelType, GUIExcludingPanel.from);
			break;		
		
		case PanelType.DEALER:
			PanelChanger.CloseOpen (PanelChanger.currentPanelType, GUIPanel.cameFrom);
			break;
		
		case PanelType.OPTIONS_GAME:
			PanelChanger.CloseOpen (PanelChanger.currentPanelType, PanelType.PAUSE);
			break;
			
		case PanelType.GAME:
			// Pause only opens while the game runs at normal speed. At any other timeScale the
			// click falls through to the log with no panel change.
			if (Time.timeScale == 1) PanelChanger.CloseOpen (PanelChanger.currentPanelType, PanelType.PAUSE);
			break;
			
		case PanelType.RACE:
			PanelChanger.CloseOpen (PanelChanger.currentPanelType, PanelType.MAIN);
			break;
			
		case PanelType.PAUSE:			
			PanelChanger.CloseOpen (PanelChanger.currentPanelType, PanelType.GAME);
			break;
			
		case PanelType.RACE_LIST:
			RaceList.instance.ButtonClose();
			return;
		
		case PanelType.MAIN:
			// The confirm type is set before CONFIRM opens, so the dialog opens with QUIT as its
			// type.
			ToConfirmButton.type = ToConfirmButton.confirmType.QUIT;
			PanelChanger.CloseOpen(PanelChanger.currentPanelType, PanelType.CONFIRM);
			break;

		case PanelType.CONFIRM:
			if (ToConfirmButton.type != ToConfirmButton.confirmType.SHOP_VALIDATION) 			
				GameObject.Find("mnu Confirm btn Cancel").SendMessage ("OnClick");
			return;
			
		case PanelType.INFO:
			GameObject.Find("mnu Note btn Next").SendMessage ("OnClick");
			return;
		
		default:
			break;
		}		
		
		// Only reached by cases that break, not by those that return.
		Debug.Log (string.Format ("BACK from {0} to {1}", PanelChanger.prevPanelType, PanelChanger.currentPanelType));
		
	}
}
