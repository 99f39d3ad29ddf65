/*
 * Holds the active language as a static LocalizationBase and turns game enums and indices into
 * text through it. Each helper reads instance at call time, so it reflects the language set last.
 * SetLocalization records the choice in UserData and PlayerPrefs, swaps instance and rebuilds
 * stringDict from GameObject name to text. It then writes those texts into the UILabels, and
 * passes the language to the AdLangSelectors, of the active objects it finds. The two dictionaries
 * convert between display names and Lang values.
 */
using UnityEngine;
using System.Collections.Generic;

public class LocalizationNFD
{
    /// <summary>
    /// English until SetLocalization replaces it; strings that callers already copied out keep the
    /// old language.
    /// </summary>
    public static LocalizationBase instance = new LocalizationEN ();
    
    /// <summary>
    /// Empty until the first SetLocalization; keys are GameObject names, not LocalizationBase
    /// member names.
    /// </summary>
    public static Dictionary<string, string> stringDict = new Dictionary<string,string>();
    
    /// <summary>
    /// Must stay the mirror image of LangToString. A new language also needs a case in
    /// SetLocalization and a LocalizationBase subclass.
    /// </summary>
    public static Dictionary<string, Lang> StringToLang = new Dictionary<string, Lang>() {
        { "English", Lang.English },
        { "Русский", Lang.Russian },
        { "Deutsch", Lang.German  },
        { "Français",Lang.French },
        { "Italiano",Lang.Italian},
        { "Español", Lang.Spanish },
        { "Korean", Lang.Korean }
    };
    
    /// <summary>
    /// Keys are Lang?, so a nullable Lang can be looked up directly, though a null key throws
    /// ArgumentNullException.
    /// </summary>
    public static Dictionary<Lang?, string> LangToString = new Dictionary<Lang?, string>() {
        { Lang.English, "English" },
        { Lang.Russian ,"Русский" },
        { Lang.German  ,"Deutsch"  },
        { Lang.French ,"Français"  },
        { Lang.Italian, "Italiano"  },
        { Lang.Spanish,"Español"  },
        { Lang.Korean,"Korean"  },
    };

	/// <summary>
	/// Upgrade items without a case return an empty string.
	/// </summary>
	public static string GetUpgradeName (UpgradeItem item)
	{
		switch (item)
		{
			case UpgradeItem.Engine:
				return instance.upgrade_engine();
			case UpgradeItem.Gearbox:
				return instance.upgrade_gearbox();
			case UpgradeItem.Handling:
				return instance.upgrade_handling();
			case UpgradeItem.Intake:
				return instance.upgrade_intake();
			case UpgradeItem.Tires:
				return instance.upgrade_tires();
			case UpgradeItem.Weight:
				return instance.upgrade_weight();
			default:
				return string.Empty;
		}
	}

	/// <summary>
	/// Index 0 passes -1, so the race title shows UserData.currentRace + 1; indices outside 0 to 3
	/// give an empty string.
	/// </summary>
	public static string GetInfoTitle (int index)
	{
		switch (index)
		{
		case 0:
			return instance.info_race_title(-1);
		case 1:
			return instance.info_opponents_title();
		case 2:
			return instance.info_objectives_title();
		case 3:
			return instance.info_requirements_title();
		default:
			return string.Empty;
		}
	}

	/// <summary>
	/// ind must be 0 to 7, one message per DriftPoints milestone. Higher values throw
	/// ArgumentOutOfRangeException.
	/// </summary>
	public static string GetDriftMessage (int ind)
	{
		// The list is rebuilt on every call so it follows the current instance, and a negative ind
		// throws ArgumentOutOfRangeException as well.
		List<string> messageList = new List<string>();
		messageList.Add(instance.drift_nice());
		messageList.Add(instance.drift_great());
		messageList.Add(instance.drift_excellent());
		messageList.Add(instance.drift_amazing());
		messageList.Add(instance.drift_godlike());
		messageList.Add(instance.drift_holyshit());
		messageList.Add(instance.drift_wtf());
		messageList.Add(instance.drift_enough());
		
		return messageList[ind];
	}

	/// <summary>
	/// ObjectiveType values without a case return an empty string.
	/// </summary>
	public static string ObjectiveToString (ObjectiveType type)
	{
		switch (type)
		{
		case ObjectiveType.NoCollisions:
			return instance.objective_no_collision(); 
		case ObjectiveType.DriftPoints:
			return instance.objective_drift_points(); 
		case ObjectiveType.SingleDrift:
			return instance.objective_single_drift(); 
		case ObjectiveType.TimeAttack:
			return instance.objective_time_attack(); 
		case ObjectiveType.MaxSpeed:
			return instance.objective_max_speed(); 
		case ObjectiveType.FlyTime:
			return instance.objective_fly_time();
		default:
			return string.Empty;
		}
	}

	public static string GetBonusTypeName (BonusTypes btype)
	{
		switch (btype)
		{
		case BonusTypes.BonusUpgrade:
			return instance.bonustypes_bonusupgrade();
		case BonusTypes.Action:
			return instance.bonustypes_action();
		default:
			return string.Empty;
		}
	}
	
	public static List<string> GetNoteButtonsText ()
	{
		// Each note_button_no call builds a new list, and len sets how many pairs the random pick
		// can reach.
		int len = instance.note_button_no().Count;
		
		int aim = 10;
		int rnd = Random.Range(0,aim);
		int shift = 0;
		// With aim 10 and len 4, rnd 0 to 6 keeps shift at 0, while rnd 7, 8 and 9 give shift 3, 2
		// and 1. So shift stays below len, and pair 0 shows 70% of the time.
		if (rnd > aim - len)
		{
			shift = aim-rnd;
		}
		
		List<string> list = new List<string>();
		list.Add(instance.note_button_no()[shift]);
		list.Add(instance.note_button_yes()[shift]);
		
		return list;
	}

    public static void SetLocalization(Lang lang)
    {
		// UserData and PlayerPrefs are written before the switch, so a Lang value with no case is
		// still saved under its enum name, such as Korean, while instance keeps the previous
		// language.
		UserData.language = lang;
        PlayerPrefs.SetString("Language", lang.ToString());

        switch (lang)
        {
            case Lang.Russian:
                instance = new LocalizationRU();
				break;
				
			case Lang.English:
                instance = new LocalizationEN();
				break;
				
			case Lang.German:
                instance = new LocalizationDE();
				break;
				
			case Lang.French:
                instance = new LocalizationFR();
				break;
				
			case Lang.Italian:
                instance = new LocalizationIT();
				break;

			case Lang.Spanish:
                instance = new LocalizationES();
				break;				
					
			case Lang.Korean:
					instance = new LocalizationKO();
				break;				
        }

        // Built after instance is replaced, so every value is in the new language; some keys share
        // one member, such as UpgradeLabel and MapUpgradeLabel.
        stringDict = new Dictionary<string, string>() {
            {"DealerLabel",instance.main_menu_dealer()},
            {"GarageLabel",instance.main_menu_garage()},
            {"UpgradeLabel",instance.main_menu_upgrade()},            
            {"PlayLabel",instance.main_menu_next()},
            
            {"FacebookActivateLabel", instance.facebook_activate()},
            {"FacebookLoginLabel", instance.facebook_login()},
            
            {"UEngineLabel",instance.upgrade_engine()},
            {"UIntakeLabel" ,instance.upgrade_intake()},
            {"UHandlingLabel",instance.upgrade_handling()},
            {"UTiresLabel",instance.upgrade_tires()},
            {"UWeightLabel",instance.upgrade_weight()},
            {"UGearboxLabel",instance.upgrade_gearbox()},
            {"BackLabel", instance.top_panel_back()},
            {"BackLabelGame", instance.misc_menu()},
            {"CarRating", instance.misc_car_rating()},
            
            {"YesLabel", instance.misc_yes()},
            {"CancelLabel", instance.misc_cancel()},


            {"OptionsTitleLabel",instance.options_title()},
            {"OptionsSoundLabel",instance.options_sound()},
            {"OptionsMusicLabel",instance.options_music()},
            {"OptionsVibrationLabel",instance.options_vibration()},
            {"OptionsLanguageLabel",instance.options_language()},
            {"OptionsQualityLabel",instance.options_quality()},
            {"OptionsCloseLabel",instance.options_close()},    
            {"OptionsAutoALabel",instance.options_auto_acceleration()},        
            {"OptionsCamControlLabel",instance.options_cam_control()},        
            {"OptionsControlsLabel",instance.options_controls()},        
            {"OptionsSensLabel",instance.options_sensitivity()},        

            
            {"DealerBuyLabel",instance.dealer_buy()},
            
            
            {"PauseContinueLabel", instance.pause_continue()},
            {"PauseRestartLabel" ,instance.pause_restart()},
            { "PauseOptionsLabel" ,instance.pause_options()},
            { "PauseMainMenuLabel" ,instance.pause_mainmenu() },
            { "PauseTitleLabel", instance.pause_string()},

            {  "DriftTotalNameLabel",instance.game_drift_total()},
            {  "PositionNameLabel",instance.game_position()},
            {  "TimeLimitNameLabel",instance.game_time_limit()},
            {  "TimeNameLabel",instance.game_time_total()},
            
            {"MapUpgradeLabel", instance.main_menu_upgrade()},
            
            {"NoteNextLabel", instance.misc_ok()},
            {"NoteBuyLabel", instance.dealer_buy()},
            
            //lock screen
            {"coninuePlaying",instance.lockScene_continuePlaying_text()},
            {"getFullVersion",instance.lockScene_getFullVersion_text()},
            {"lblOR",instance.lockScene_or_text()},
            {"download",instance.lockScene_download_text()},
            {"onGooglePlay",instance.lockScene_onGooglePlay_text()},
            {"playForFree",instance.lockScene_playForFree_text()},
        };

        // Unity's FindObjectsOfType returns only active objects, so labels on inactive objects or
        // in scenes loaded later keep their old text until this runs again.
        foreach (GameObject o in GameObject.FindObjectsOfType(typeof(GameObject)))
        {
            // A label is set only when its GameObject name matches a key exactly and the object
            // has a UILabel.
            if (stringDict.ContainsKey(o.name) && o.GetComponent<UILabel>() != null)
                o.GetComponent<UILabel>().text = stringDict[o.name];
			// AdLangSelector objects are updated whatever their name.
			if (o.GetComponent<AdLangSelector>() != null)
				o.GetComponent<AdLangSelector>().ChangeLanguage(lang);
        }
		
		// Both Race flags are set on every call, whatever language was chosen.
		Race.updateDriftPlace = true;
		Race.updateTimePlace = true;
    }
}
