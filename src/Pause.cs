/*
 * Sets up the pause panel, showing the main-menu button only after tutorial step 1. From step 2
 * the label shows the 1-based tier and the race title; before that it reads "Tutorial Race n" with
 * n = status + 1, so status 0 gives "Tutorial Race 1".
 */
using UnityEngine;
		
	public class Pause : GUIPanel
	{
		public UILabel currentRacelabel;
		public GameObject mainMenuButton;
		
		protected override void Start(){
			base.Start();
			mainMenuButton.SetActive(GameManager.tutorialStatus > 1 ? true : false);
			PanelType = global::PanelType.PAUSE;
			if(GameManager.tutorialStatus >= 2){
				currentRacelabel.text = string.Format("{0} {1}   {2}", LocalizationNFD.instance.info_tier(),  UserData.currentTier + 1, LocalizationNFD.instance.info_race_title());
				
			}
			else{
				currentRacelabel.text = "Tutorial Race " + (GameManager.tutorialStatus + 1);
			}
				
		}
	}
