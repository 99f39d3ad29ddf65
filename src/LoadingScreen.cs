/*
 * Loading panel that, when opened, plays the top panel's transition and shows a tip, overall star
 * progress and the version. It then starts an asynchronous scene load and displays its progress
 * every frame. The static instance set in Awake gates both Load methods. The string overload
 * ignores its argument and builds the scene name from the current mode, tier and race.
 */
using UnityEngine;

public class LoadingScreen : GUIPanel {

	public UILabel progressLabel;
	public UILabel tipsLabel;
	public UILabel gameProgressLabel;
	public UILabel versionLabel;
	
	static AsyncOperation loadingOperation;

	public static LoadingScreen instance = null;
	static bool update;

	protected override void Awake() {
		instance = this;
	}

	public static void Load(int index){
		if (instance == null) return;
		Application.LoadLevel(index);
	}

	public static void Load(string name){
		if (instance == null) return;
		update = true;
		GameManager.isRace = true;
		// Tier and race indices are passed 1-based into the mode's scene-name format.
		loadingOperation = Application.LoadLevelAsync(string.Format(CC.SCENE_NAMES[UserData.currentMode],UserData.currentTier+1,UserData.currentRace+1));
	}
	
	protected override void Open() {
		base.Open();
		GameObject go = GameObject.Find("Panel - Top");
		GUIPanel topPanel = go.GetComponent<GUIPanel>();
		
		topPanel.playTransition(true, 0.2F, 0.3F);
		
		tipsLabel.text = LocalizationNFD.instance.loading_main_text(-1);
		
		int totalStars = 0;
		int howManyStarsCanBeGathered = 0;
		for(int i = 0; i <CC.MAX_NUMBER_OF_CITIES; i++)
		{
			totalStars += UserData.GetStarsEarnedNumInTier(i);
			howManyStarsCanBeGathered += CC.GetStarsMaxInTier(i);
		}
		// Uses integer division, so 45 of 120 stars gives 4500 / 120 = 37%.
		gameProgressLabel.text = LocalizationNFD.instance.loading_game_progress()+ ((int)((float)((totalStars*100)/howManyStarsCanBeGathered))).ToString() + "%";
		versionLabel.text = "v" + GameManager.version;
		Load(string.Empty);
	}
	
	protected override void Update() {		
		base.Update();

		// Set only by the string Load overload, so loadingOperation exists by the time this reads
		// it.
		if (update) {
			progressLabel.text = LocalizationNFD.instance.loading_loading()+((int)(loadingOperation.progress*100)).ToString() + "%";
		}
	}
}
