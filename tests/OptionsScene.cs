using UnityEngine;

// "Panel - Options" as Scene_MainMenu and the race scenes hold it:
// Options with its popup lists (quality, language with the display names of
// LocalizationNFD.StringToLang, controls), sliders and checkboxes, each sending its message to the
// panel; the fonts (assets: the labels' shared font, the main and the Korean one); the panel's
// labels; the next-track button (ChangeMusicButton); the ground materials the quality loads. Call
// inside Engine.Build, after the objects its Awake acts on: in a race, after RaceScene.Scene (the
// camera, HUD, pause panel and controls), e.g. Engine.Build(delegate { RaceScene.Scene(3);
// OptionsScene.InGame(); }).
public static class OptionsScene
{
	public static readonly string[] Labels = { "OptionsTitleLabel", "OptionsSoundLabel", "OptionsMusicLabel",
		"OptionsVibrationLabel", "OptionsLanguageLabel", "OptionsQualityLabel", "OptionsCloseLabel",
		"OptionsAutoALabel", "OptionsCamControlLabel", "OptionsControlsLabel", "OptionsSensLabel" };

	// The menu's panel (opened by the top bar's "btn Options") and the menu's "SoundMenu".
	public static Options Menu()
	{
		GameObject sound = new GameObject("SoundMenu");
		sound.AddComponent<AudioSource>();
		sound.AddComponent<SoundMenu>();
		return Panel(false);
	}

	// The race's panel, opened by "btn Options" on "Panel - Pause".
	public static Options InGame()
	{
		RaceScene.Button("PanelChanger", GameObject.Find("Panel - Pause"), "btn Options", PanelType.OPTIONS_GAME, null, string.Empty);
		return Panel(true);
	}

	static Options Panel(bool inGame)
	{
		foreach (string path in new string[] { "roads-n low", "roads-n medium", "roads-n" }) {
			Material m = new Material();
			m.name = path;
			Engine.RegisterResource(path, m);
		}
		Options options = MenuScene.Panel<Options>("Panel - Options", false);
		options.inGame = inGame;
		Transform t = options.transform;
		options.qualityList = Widget<UIPopupList>(t, "QualityList", "OnQualityChange");
		options.languageList = Widget<UIPopupList>(t, "LanguageList", "OnLanguageChange");
		options.languageList.items.AddRange(LocalizationNFD.StringToLang.Keys);
		options.controlsList = Widget<UIPopupList>(t, "ControlsList", "OnControlsChange");
		options.sensSlider = Widget<UISlider>(t, "SensSlider", "OnSensitivityChange");
		options.soundSlider = Widget<UISlider>(t, "SoundSlider", "OnSoundVolumeChange");
		options.musicSlider = Widget<UISlider>(t, "MusicSlider", "OnMusicVolumeChange");
		options.vibrationCBox = Widget<UICheckbox>(t, "VibrationCheckbox", "OnVibrationChange");
		options.autoACBox = Widget<UICheckbox>(t, "AutoACheckbox", "OnAutoAccelChange");
		options.camControlBox = Widget<UICheckbox>(t, "CamControlCheckbox", "OnCamControlChange");
		options.n4dFont = Font("n4d");
		options.fontMain = Font("Main");
		options.fontKorean = Font("Korean");
		foreach (string name in Labels)
			MenuScene.Label(t, name).font = options.n4dFont;
		MenuScene.Child(t, "btn Next Track").AddComponent("ChangeMusicButton");
		return options;
	}

	static T Widget<T>(Transform parent, string name, string function) where T : MonoBehaviour
	{
		T widget = MenuScene.Child(parent, name).AddComponent<T>();
		widget.GetType().GetField("eventReceiver").SetValue(widget, parent.gameObject);
		widget.GetType().GetField("functionName").SetValue(widget, function);
		return widget;
	}

	static UIFont Font(string name)
	{
		return Engine.Prefab(delegate {
			GameObject go = new GameObject(name);
			go.AddComponent<UIFont>();
			return go;
		}).GetComponent<UIFont>();
	}

	public static Options Panel()
	{
		return GameObject.Find("Panel - Options").GetComponent<Options>();
	}
}
