/*
 * Runs the options panel, used both in the menu and in game, which loads saved settings from
 * PlayerPrefs into static fields and the NGUI controls. Each control change writes its value back
 * with PlayerPrefs.Save right away and applies it live: audio source volumes, the ground material,
 * the camera clip distance and car quality, and the control type for the joystick and race camera
 * while racing. Awake sets the static instance and OnDestroy clears it. isInitState is true from
 * Awake until Start and again while the language lists are rebuilt, so reselecting a control type
 * during setup does not clear the camera-control checkbox.
 */
using UnityEngine;
using System.Collections.Generic;
		
	public class Options : GUIExcludingPanel
	{
	    private const float volumeSound_max = 1.0f;
        private const float volumeMusic_max = 1.0f;
        
        private const string regkey_volumeMusic = "VolumeMusic";
	    private const string regkey_volumeSound = "VolumeSound";
        private const string regkey_quality = "Quality";
	    private const string regkey_vibration = "Vibration";
        private const string regkey_autoAccel = "AutoAcceleration";
		private const string regkey_camControl = "CamControl";
		private const string regkey_controlType = "ControlType";
        private const string regkey_sensitivity = "Sensitivity";

	    public static float volumeMusic;
	    public static float volumeSound;
	    public static int quality;
	    private bool autoAccel = true;
	    private bool camControl = true;
	    public static bool vibration = true;
	    private float sensitivity;
		
		public static int controlType;
		public bool inGame;		
		
		private static bool firstChangeMade;
		public static bool mutePlayer;
	    private AudioSource musicAS, soundMV, soundMenu;
	    /// <summary>
	    /// True during Awake and a language change so the setup of the lists does not clear the
	    /// camera-control checkbox in OnControlsChange.
	    /// </summary>
	    private bool isInitState = true;

		public static Options instance;
		public UIPopupList qualityList, languageList, controlsList;
		public UISlider sensSlider, soundSlider, musicSlider;
		public UICheckbox vibrationCBox, autoACBox, camControlBox;
		public UIFont n4dFont, fontMain, fontKorean;
		
		protected override void Awake(){
			Debug.Log("Options init state true");
			isInitState = true;
			base.Awake();
			if(inGame)
				PanelType = global::PanelType.OPTIONS_GAME;
			else
				PanelType = global::PanelType.OPTIONS;
			instance = this; 
	        LoadPrefs();
			// The shown entries come from the current localization, so the saved quality and
			// control-type indexes depend on those lists keeping their order.
			languageList.selection = LocalizationNFD.LangToString[UserData.language];

			qualityList.items = new List<string>();
			qualityList.items.AddRange(LocalizationNFD.instance.options_qualities());
			qualityList.selection = instance.qualityList.items[quality];
			controlsList.items = new List<string>();
			controlsList.items.AddRange(LocalizationNFD.instance.options_controlTypes());
			controlsList.selection = instance.controlsList.items[controlType];
			vibrationCBox.isChecked = vibration;
			autoACBox.isChecked = autoAccel;
			camControlBox.isChecked = camControl;		
            // The slider maps 0..1 to a sensitivity of 10..50; the default of 15 gives (15 - 10) /
            // 40 = 0.125.
            sensSlider.sliderValue = (sensitivity - 10f) / 40f;
			
			GameManager.CheckComponents();
			// The audio sources are found by name; only SoundMenu is null-checked, so the Music
			// and Sound objects must exist.
			musicAS = DT.FindComponent<AudioSource>("Music", false);
	        soundMV = DT.FindComponent<AudioSource>("Sound", false);
	        soundMenu = DT.FindComponent<AudioSource>("SoundMenu", false);
	        
	        musicAS.volume = volumeMusic;
			soundMV.volume = volumeSound;
			if(soundMenu != null)
				soundMenu.volume = volumeSound;
							
			
			// The sliders take the volumes actually applied to the sources, overriding the values
			// LoadPrefs set on them.
			musicSlider.sliderValue = musicAS.volume;
			soundSlider.sliderValue = soundMV.volume;
		}
		
		protected override void Start(){
			base.Start();
			// From here on, choosing any control type other than the accelerometer unchecks camera
			// control.
			isInitState = false;
		}
        private void OnDestroy(){
            instance = null;
        }
	    /// <summary>
	    /// Volumes are stored as integer percents through Utils.Float2percent and read back with
	    /// Percent2float. LoadPrefs also sets the two sliders, so they must be assigned before it
	    /// is called.
	    /// </summary>
	    public void LoadPrefs(){
            // On the first launch, sound starts at 0.5 only once per run because of the static
            // flag, and this value is not saved. The else applies only to the sound volume, so
            // music is always read from prefs.
            if(PlayerPrefs.GetInt("LaunchCount") == 1 && !firstChangeMade){
                volumeSound = 0.5f;
                firstChangeMade = true;
            }
            else
	        volumeSound = Utils.Percent2float(PlayerPrefs.GetInt(regkey_volumeSound, Utils.Float2percent(1f)));
	        volumeMusic = Utils.Percent2float(PlayerPrefs.GetInt(regkey_volumeMusic, Utils.Float2percent(1f)));
			
			musicSlider.sliderValue = volumeMusic;
			soundSlider.sliderValue = volumeSound;
	        // Defaults when nothing is saved: quality 1, vibration, auto acceleration and camera
	        // control on, control type 0, sensitivity 15.
	        quality = PlayerPrefs.GetInt(regkey_quality, 1);
	        vibration = System.Convert.ToBoolean(PlayerPrefs.GetInt(regkey_vibration, 1));
	        autoAccel = System.Convert.ToBoolean(PlayerPrefs.GetInt(regkey_autoAccel, 1));
			controlType = PlayerPrefs.GetInt(regkey_controlType, 0);
			camControl = System.Convert.ToBoolean(PlayerPrefs.GetInt(regkey_camControl, 1));
            sensitivity = PlayerPrefs.GetInt(regkey_sensitivity, 15);
	    }
		
		private void OnSoundVolumeChange()
	    {
			if(soundSlider == null)
				return;
            volumeSound = soundSlider.sliderValue;
	        if (soundMV != null)
	        {
	            soundMV.volume = volumeSound;
	        }
	        if (soundMenu != null)
	        {
	            soundMenu.volume = volumeSound;
	        }
	        PlayerPrefs.SetInt(regkey_volumeSound, Utils.Float2percent(volumeSound));
	        PlayerPrefs.Save();
	    }

	    private void OnMusicVolumeChange()
	    {
			if(musicSlider == null)
				return;
            volumeMusic = musicSlider.sliderValue;
	        if (musicAS != null)
	        {
	            musicAS.volume = volumeMusic;
	        }
	        PlayerPrefs.SetInt(regkey_volumeMusic, Utils.Float2percent(volumeMusic));
	        PlayerPrefs.Save();
	    }

        private void OnSensitivityChange() {
            // Slider 0.5 gives 10 + 20 = 30, which is saved as 30 and passed to the joystick as 3.
            sensitivity = 10f + sensSlider.sliderValue * 40f;
            VirtualJoystickRegion.acceleration_Sensivity = sensitivity / 10f;
            PlayerPrefs.SetInt(regkey_sensitivity, (int)sensitivity);
            PlayerPrefs.Save();
        }
			
		public void OnQualityChange(string val){
			// Maps the localized entry back to its index, so val must match a string in the
			// current quality list.
			quality = System.Array.IndexOf(LocalizationNFD.instance.options_qualities(), val);
			if (GameObject.FindGameObjectWithTag("Ground") != null){
				// Quality 0, 1 and 2 load "roads-n low", "roads-n medium" and "roads-n", in that
				// order.
				GameObject.FindGameObjectWithTag("Ground").GetComponent<MeshRenderer>().material = Resources.Load("roads-n" + (new[] {" low", " medium", ""})[quality]) as Material;
            }

            if (GameObject.Find("Camera Race") != null)
            {
                GameObject.Find("Camera Race").camera.farClipPlane = CC.CAMERA_FAR_CLIPPING[quality];
            }

            // Car and enemy quality updates happen only when a player car exists, that is during a
            // race.
            if (GameManager.ourPlayer)
            {
                GameManager.ourPlayer.GetComponent<CarSS>().OnQualityChanged(quality);
                GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
                foreach (GameObject enemy in enemies)
                {
                    enemy.GetComponent<CarSSAI>().OnQualityChanged(quality);
                }
            }

            // The same index sets both the Unity quality level and the saved value.
            QualitySettings.SetQualityLevel(quality);
            PlayerPrefs.SetInt(regkey_quality, quality);
            PlayerPrefs.Save();
	    }

		private void OnControlsChange(string val){
			controlType = System.Array.IndexOf(LocalizationNFD.instance.options_controlTypes(), val);
			// Joystick and race camera objects are touched only in a race; otherwise the value is
			// only saved.
			if(GameManager.isRace){
				VirtualJoystickRegion.instance.SetControlType((VirtualJoystickRegion.ControlTypes)controlType);
				GameObject.Find("Camera Race").GetComponent<CameraFollow>().controlType = controlType;
			}
			// OnAutoAccelChange reads the control type from PlayerPrefs rather than from the
			// field, so it is stored before the checkboxes are changed.
			PlayerPrefs.SetInt(regkey_controlType, controlType);
				// Screen-edge control always needs auto acceleration.
				if(controlType == (int)VirtualJoystickRegion.ControlTypes.ScreenEdges && !autoACBox.isChecked)
					autoACBox.isChecked = true;
				// Any control type other than the accelerometer turns camera control off, except
				// during initial setup.
				if(!isInitState && controlType != (int)VirtualJoystickRegion.ControlTypes.Accelerometer)
					camControlBox.isChecked = false;
            PlayerPrefs.Save();
		}
	    private void OnVibrationChange()
	    {
			if(vibrationCBox == null)
				return;
            vibration = vibrationCBox.isChecked;
            PlayerPrefs.SetInt(regkey_vibration, System.Convert.ToInt32(vibration));
            PlayerPrefs.Save();
	    }

	    private void OnAutoAccelChange()
        {
			if(autoACBox == null)
				return;
			// Uses 0 when nothing is saved. With screen-edge control the checkbox is forced back
			// on, so auto acceleration cannot be turned off in that mode.
			VirtualJoystickRegion.ControlTypes savedControlType = (VirtualJoystickRegion.ControlTypes) PlayerPrefs.GetInt(regkey_controlType);
			if(savedControlType == VirtualJoystickRegion.ControlTypes.ScreenEdges)
				autoACBox.isChecked = true;
            autoAccel = autoACBox.isChecked;
			if(GameManager.isRace)
	            VirtualJoystickRegion.SetAutoGas(autoAccel);
            PlayerPrefs.SetInt(regkey_autoAccel, System.Convert.ToInt32(autoAccel));
            PlayerPrefs.Save();
	    }

		private void OnCamControlChange(){
			if(camControlBox == null)
				return;
			camControl = camControlBox.isChecked;
			// The static flag is what CameraFollow reads to allow camera shifting.
			CameraFollow.isCameraShiftAllowed = camControl;
            PlayerPrefs.SetInt(regkey_camControl, System.Convert.ToInt32(camControl));
            PlayerPrefs.Save();
		}

		private void OnLanguageChange(string val){
			LocalizationNFD.SetLocalization(LocalizationNFD.StringToLang[val]);
			// The lists are rebuilt in the new language and reselected by the same saved indexes,
			// in the init state so the reselection keeps the camera-control checkbox.
			isInitState = true;
			qualityList.items = new List<string>();
			qualityList.items.AddRange(LocalizationNFD.instance.options_qualities());
			qualityList.selection = instance.qualityList.items[quality];		
			controlsList.items = new List<string>();
			controlsList.items.AddRange(LocalizationNFD.instance.options_controlTypes());
			controlsList.selection = instance.controlsList.items[controlType];
			isInitState = false;
			// Korean text is drawn by pointing the shared font's replacement at the Korean font;
			// every other language points it back to the main font.
			if(LocalizationNFD.StringToLang[val] == Lang.Korean){
				Debug.Log (string.Empty + n4dFont.name);
				n4dFont.replacement = fontKorean;
			}
			else{
				n4dFont.replacement = fontMain;
			}
		}

		/// <summary>
		/// Enables or disables the AudioSource on the player car and on every object tagged Enemy.
		/// With no player car it returns without changing mutePlayer.
		/// </summary>
		public static void MutePlayer(bool mute) {
			if(GameManager.ourPlayer == null) {
				return;
			}
			GameManager.ourPlayer.GetComponent<AudioSource>().enabled = !mute;
			GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
			foreach (GameObject enemy in enemies)
			{
				enemy.GetComponent<AudioSource>().enabled = !mute;
			}
			mutePlayer = mute;
		}
		
	}
