/*
 * Sets up the main menu panel and queues the notices that the Notification panel later shows. On
 * Awake it makes sure a GameManager exists, clears the race flag and marks MAIN as the current
 * panel. On Start it enables the scene's cameras and readies the buttons, and during tutorial step
 * 2 with no owned cars it jumps straight to the dealer with a tooltip. Each Open queues notices
 * for cars affordable by stars, for cities whose star threshold is reached, and for race modes won
 * or won perfectly. Mode notices are recorded in a saved bit mask, so a saved notice is not queued
 * again.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
		
	public class MainMenu : GUIPanel
	{
		public GameObject[] buttons;
		
		protected override void Awake(){
			GameObject go = null;
			// The SceneLoaded call below uses GameManager.instance, so the component added here
			// must have set it by then.
			if(GameManager.instance == null){
				Debug.Log("Adding GameManager from MainMenu");
				go = new GameObject("GameManagerFromMainMenu");
				go.AddComponent<GameManager>();	
			}
			// No race is running in the menu; Options reads this flag before it touches race-only
			// objects such as the joystick and the race camera.
			GameManager.isRace = false;
			GameManager.instance.SceneLoaded();
			
			base.Awake();
			PanelType = global::PanelType.MAIN;
			// Notification.Update shows queued notes only while the current panel is MAIN, so this
			// value lets them appear.
			PanelChanger.currentPanelType = PanelType.MAIN;
		}
		
		protected override void Start(){
			
			base.Start();
			
			DT.FindComponent<Camera>(gameObject, "Camera Race", false).enabled = true;
			DT.FindComponent<Camera>(gameObject, "Camera Dealer", false).enabled = true;
			DT.FindComponent<Camera>(gameObject, "Camera Garage", false).enabled = true;
			DT.FindComponent<Camera>(gameObject, "Camera Shop", false).enabled = true;
			DT.FindComponent<Camera>(gameObject, "Camera RaceButtons", false).enabled = true;
	        // The shop camera keeps rendering, but its NGUI input handler is switched off.
	        DT.FindComponent<UICamera>(gameObject, "Camera Shop", false).enabled = false;
			
			PanelChanger.currentPanelType = PanelType;
			
			GameManager.StopTime(false);
			
			// Each button gets an NGUI collider so it can take touches, and OnPress(false) puts it
			// back in its unpressed state.
			foreach(GameObject go in buttons){
				NGUITools.AddWidgetCollider(go);
				go.GetComponent<UIButton>().OnPress(false);
			}
			// With tutorial step 2 and no owned cars, the player is sent to the dealer at tier 0.
			// The tooltip text offset is -220 on 16:9 screens and -174 on other screens, and the
			// pointer is the same for both.
			if(GameManager.tutorialStatus == 2 && UserData.ownedCarsData.Count == 0){
				UserData.currentTier = 0;
				PanelChanger.activeTransitions = 0;				
				PanelChanger.CloseOpen(PanelType.MAIN, PanelType.DEALER);
				if(GameManager.currentScreenAspectRatio == GameManager.ScreenAspects.sa16to9){
					SmallTooltip.SetPointer(new Vector3(0, -80, 0), new Vector3(0,0,90));
					SmallTooltip.ShowText(LocalizationNFD.instance.training_buy_car(), string.Empty, new Vector3(-220,0,0));
				}else{
					SmallTooltip.SetPointer(new Vector3(0, -80, 0), new Vector3(0,0,90));
					SmallTooltip.ShowText(LocalizationNFD.instance.training_buy_car(), string.Empty, new Vector3(-174,0,0));
				}
			}
			
			// Open runs last, after any tutorial redirect, so the notices are queued once the
			// panel state has been set.
			Open();
		}
		
		/// <summary>
		/// Nothing is queued while a note is still pending, so these checks run again only after
		/// the queue has emptied.
		/// </summary>
		protected override void Open(){
			base.Open();
			if(UserData.instance == null || Notification.GetNotesCount() > 0)
				return;
			
			for(int i =0; i < CC.CARS_TOTAL_COUNT; i++){
				// A car qualifies when it is not owned, not yet unlocked and affordable by stars;
				// Notification marks it unlocked when shown, so it is not queued a second time.
				if(!UserData.ownedCars[i] && !UserData.unlockedCars[i] && UserData.IsEnoughStarsToBuyCar(i))
					Notification.AddNote(NotificationInfo.InfoType.UNLOCKED_CAR, string.Empty, CC.CARS[i].title);
			}
			
			// The loop starts at city 1, so city 0 never gets a notice. The text is the 1-based
			// city number and dop is the index: c = 2 gives text "3" and dop 2.
			for(int c = 1; c < CC.MAX_NUMBER_OF_CITIES; c++){
				if(UserData.playerStars >= CC.STARS_TO_OPEN_CITY[c] && !UserData.unlockedCities[c])               
	                Notification.AddNote(NotificationInfo.InfoType.UNLOCKED_CITY, string.Empty, (c + 1).ToString(), c);
	        }
			
			CheckModeProgress();
		}
		
		/// <summary>
		/// For each RaceMode, works out whether every race in every city has at least one star and
		/// whether every race has its full stars. It then queues a notice for each achievement not
		/// yet flagged in the saved mask and saves the updated mask.
		/// </summary>
		private void CheckModeProgress(){
			int modesCount = System.Enum.GetValues(typeof(RaceMode)).Length;
			Dictionary<RaceMode, bool> isAllWin = new Dictionary<RaceMode, bool>();
			Dictionary<RaceMode, bool> isAllWinPerfect = new Dictionary<RaceMode, bool>();
			Dictionary<RaceMode, bool> isShowedMode = new Dictionary<RaceMode, bool>();
			Dictionary<RaceMode, bool> isShowedModePerfect = new Dictionary<RaceMode, bool>();
			foreach(RaceMode mode in System.Enum.GetValues(typeof(RaceMode))){
				isAllWin.Add(mode, true);
				isAllWinPerfect.Add(mode, true);
			}
			for(int c = 0; c < CC.MAX_NUMBER_OF_CITIES; c++){
				foreach(RaceMode mode in System.Enum.GetValues(typeof(RaceMode))){
					for(int i =0; i < CC.NUMBER_OF_RACES_IN_THE_CITY[c][mode]; i++){
						if(UserData.racesLocalInfo[c][mode][i].stars == 0)
							isAllWin[mode] = false;
						// Full stars are 3, plus 1 when the race has an objective: a race with an
						// objective and 3 stars reaches only 3 of 4, so its mode is not perfect.
						int maxStars = 3 + 
			                (UserData.racesLocalInfo[c][mode][i].objective != null ? 1 : 0);
						if(UserData.racesLocalInfo[c][mode][i].stars < maxStars)
							isAllWinPerfect[mode] = false;
					}
				}
			}
			int showedWindows = UserData.LoadShowedWindows();
			int checkedBit = 0;
			bool showed;
			foreach(RaceMode modeName in Enum.GetValues(typeof(RaceMode))){
				// Mask layout: the bit at the mode's value marks the won notice, and the bit at
				// value + modesCount marks the perfect notice. With 3 modes, mode 1 uses bits 1
				// and 4.
				checkedBit = 1 << ((int)modeName);
				showed = (checkedBit & showedWindows) == (checkedBit) ? true:false;
				isShowedMode.Add(modeName, showed);
				
				checkedBit = 1 << ((int)modeName + modesCount);
				showed = (checkedBit & showedWindows) == (checkedBit) ? true:false;
				isShowedModePerfect.Add(modeName, showed);
			}
			bool changeData = false;
			foreach(RaceMode mode in System.Enum.GetValues(typeof(RaceMode))){
				if(!isShowedMode[mode] && isAllWin[mode]){
					// dop carries the mode's position in Enum.GetValues, which Notification turns
					// back into the mode with GetValue.
					Notification.AddNote(NotificationInfo.InfoType.FINISHED_MODE, string.Empty, string.Empty, Array.IndexOf(Enum.GetValues(typeof(RaceMode)), mode));
					isShowedMode[mode] = true;	
					changeData = true;
				}
				if(!isShowedModePerfect[mode] && isAllWinPerfect[mode]){
					Notification.AddNote(NotificationInfo.InfoType.FINISHED_MODE_PERFECT, string.Empty, string.Empty, Array.IndexOf(Enum.GetValues(typeof(RaceMode)), mode));
					isShowedModePerfect[mode] = true;
					changeData = true;
				}
			}
			// The mask is rebuilt from both dictionaries and saved only when a new notice was
			// queued, so bits already set stay set.
			if(changeData){
				showedWindows = 0;
				foreach(RaceMode mode in System.Enum.GetValues(typeof(RaceMode))){
					showedWindows |= (isShowedMode[mode] ? 1:0) << ((int)mode);
					showedWindows |= (isShowedModePerfect[mode] ? 1:0) << ((int)mode + modesCount);
				}
				UserData.SaveShowedWindows(showedWindows);
			}
		}
	}
