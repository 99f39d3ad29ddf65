/*
 * Checks the Options panel end to end: PlayerPrefs are saved first, the menu or race scene is
 * built with OptionsScene's widgets, the panel is opened by a click, and the tests read sliders,
 * lists, audio volumes and static game settings. Every change made through a widget must apply at
 * once and be written back, which Relaunch proves by rebuilding from the saved values. The
 * language tests also cover the first launch through StartTests, and the music test registers
 * 5-second clips so track changes happen within a few dozen frames.
 */
using UnityEngine;
using Xunit;

// Options, language and music, on MenuScene, RaceScene and OptionsScene.
public class OptionsTests : GameTest
{
	/// <summary>
	/// The order matters: the saved AudioClip value is an index into this array, and the music test
	/// compares clip names by position.
	/// </summary>
	static readonly string[] Tracks = { "Hard_Core_Gamer_full_mix", "Off_Your_Rear_End_alternate_mix",
		"01", "06", "08", "09", "10", "11", "12", "16", "19", "24", "27", "28", "29", "30" };

	/// <summary>
	/// Saves a menu state, builds the menu with the options widgets, clicks Options and waits 10
	/// frames for the panel to show, then returns the Options singleton.
	/// </summary>
	static Options Menu()
	{
		MenuScene.Save(0, 0, 0);
		MenuScene.Load(delegate { OptionsScene.Menu(); });
		GameObject.Find("btn Options").SendMessage("OnClick");
		Frames(10);
		Assert.True(MenuScene.Shown("Panel - Options"));
		return Options.instance;
	}

	static float Volume(string name)
	{
		return GameObject.Find(name).GetComponent<AudioSource>().volume;
	}

	static void Saved(params object[] keysAndValues)
	{
		// Entries pair up as key then value; an odd count throws IndexOutOfRangeException, and a
		// value that is not an int throws InvalidCastException.
		for (int i = 0; i < keysAndValues.Length; i += 2)
			PlayerPrefs.SetInt((string)keysAndValues[i], (int)keysAndValues[i + 1]);
	}

	[Fact]
	public void TheMenuOptionsShowTheSavedValuesAndSaveEachChange()
	{
		// Volumes are saved as percents and read as fractions: 40 gives 0.4 on both Sound and
		// SoundMenu, and 30 gives 0.3 on Music. Quality 0 shows "Low" and ControlType 1 shows
		// "Joystick".
		Saved("VolumeSound", 40, "VolumeMusic", 30, "Quality", 0, "ControlType", 1, "Sensitivity", 30, "Vibration", 0);
		Options options = Menu();
		Assert.Equal(0.4f, Volume("Sound"));
		Assert.Equal(0.4f, Volume("SoundMenu"));
		Assert.Equal(0.3f, Volume("Music"));
		Assert.Equal(0.3f, options.musicSlider.sliderValue);
		Assert.Equal("Low", options.qualityList.selection);
		Assert.Equal("Joystick", options.controlsList.selection);
		Assert.Equal(0.5f, options.sensSlider.sliderValue);
		Assert.False(options.vibrationCBox.isChecked);
		// Neither AutoAcceleration nor CamControl is saved here, and both boxes are expected to be
		// checked.
		Assert.True(options.autoACBox.isChecked && options.camControlBox.isChecked);

		// Widget values are set directly, with no frames run before the asserts, so each change
		// handler must apply its effect at once.
		options.soundSlider.sliderValue = 0.8f;
		options.musicSlider.sliderValue = 0.5f;
		options.sensSlider.sliderValue = 1f;
		options.qualityList.selection = "High";
		options.vibrationCBox.isChecked = true;
		Assert.Equal(0.8f, Volume("Sound"));
		Assert.Equal(0.8f, Volume("SoundMenu"));
		Assert.Equal(0.5f, Volume("Music"));
		// A sensitivity slider at 1 gives 5, and "High" gives quality level 2.
		Assert.Equal(5f, VirtualJoystickRegion.acceleration_Sensivity);
		Assert.Equal(2, QualitySettings.GetQualityLevel());
		Assert.True(Options.vibration);
		// Relaunch, then Menu again, rebuilds everything from PlayerPrefs alone.
		Relaunch();
		options = Menu();
		Assert.Equal(0.8f, options.soundSlider.sliderValue);
		Assert.Equal(0.5f, Volume("Music"));
		Assert.Equal(1f, options.sensSlider.sliderValue);
		Assert.Equal("High", options.qualityList.selection);
		Assert.True(options.vibrationCBox.isChecked);
	}

	[Fact]
	public void TheControlTypeRulesHoldAutoAccelerationAndTheCamera()
	{
		Saved("ControlType", 1, "AutoAcceleration", 1, "CamControl", 1);
		Options options = Menu();
		Assert.True(options.camControlBox.isChecked && CameraFollow.isCameraShiftAllowed);
		options.autoACBox.isChecked = false;
		Assert.Equal(0, PlayerPrefs.GetInt("AutoAcceleration"));
		// "Screen edges" forces auto acceleration on and camera shift off; unchecking auto
		// acceleration afterwards is undone.
		options.controlsList.selection = "Screen edges";
		Assert.True(options.autoACBox.isChecked);
		Assert.False(options.camControlBox.isChecked || CameraFollow.isCameraShiftAllowed);
		options.autoACBox.isChecked = false;
		Assert.True(options.autoACBox.isChecked);
		// PlayerPrefs end up holding the forced values, not the rejected unchecking.
		Assert.Equal(2, PlayerPrefs.GetInt("ControlType"));
		Assert.Equal(1, PlayerPrefs.GetInt("AutoAcceleration"));
		Assert.Equal(0, PlayerPrefs.GetInt("CamControl"));
	}

	[Fact]
	public void TheFirstLaunchStartsSoundAtHalfOnce()
	{
		// A LaunchCount of 1 marks the first launch: the saved 100 is replaced by half, 0.5 in the
		// source and 50 in PlayerPrefs.
		Saved("LaunchCount", 1, "VolumeSound", 100);
		Options options = Menu();
		Assert.Equal(0.5f, Volume("Sound"));
		Assert.Equal(50, PlayerPrefs.GetInt("VolumeSound"));
		options.soundSlider.sliderValue = 0.9f;
		// Loading the main menu again in the same run keeps the player's 0.9, so the halving
		// happens only once; two frames let the level load.
		Engine.RegisterScene("Scene_MainMenu", delegate { MenuScene.Base(); OptionsScene.Menu(); });
		Application.LoadLevel("Scene_MainMenu");
		Frames(2);
		Assert.Equal(0.9f, Volume("Sound"));
	}

	[Fact]
	public void TheRaceOptionsSetTheControlsTheCarsAndTheGround()
	{
		Saved("ControlType", 1, "VolumeSound", 20);
		RaceScene.Choose(RaceMode.Sprint, 0, 0, 3);
		RaceScene.Resources();
		Engine.Build(delegate { RaceScene.Scene(3); OptionsScene.InGame(); });
		// 55 frames get the race past its countdown. The saved 20 gives 0.2, and joystick control
		// shows the stick, hides goCar-OBJ and turns autogas on.
		Frames(55);
		Assert.Equal(0.2f, Volume("Sound"));
		Assert.NotNull(GameObject.Find("StickButton Obj"));
		Assert.Null(GameObject.Find("goCar-OBJ"));
		Assert.True(CarSS.autogas);
		GameObject player = RaceScene.Player(), rival = GameObject.Find("Rival 1");
		// A Spoiler child is attached as a high quality part on both player and rival, so their
		// removal at low quality can be seen.
		player.GetComponent<CarSS>().highQualityParts = new GameObject[] { MenuScene.Child(player.transform, "Spoiler") };
		rival.GetComponent<CarSSAI>().highQualityParts = new GameObject[] { MenuScene.Child(rival.transform, "Spoiler") };
		GameObject.Find("btn Pause").SendMessage("OnClick");
		Frames(5);
		GameObject.Find("btn Options").SendMessage("OnClick");
		Frames(5);
		Assert.True(MenuScene.Shown("Panel - Options"));

		Options options = Options.instance;
		// Low quality must switch the ground to the low road material, set the far clip to 250 and
		// remove the spoilers. Accelerometer must hide the stick, set controlType 0 and show
		// goCar-OBJ.
		options.qualityList.selection = "Low";
		options.controlsList.selection = "Accelerometer";
		options.autoACBox.isChecked = false;
		Assert.Equal("roads-n low", GameObject.FindGameObjectWithTag("Ground").GetComponent<MeshRenderer>().material.name);
		Assert.Equal(250f, GameObject.Find("Camera Race").camera.farClipPlane);
		Assert.Null(GameObject.Find("Spoiler"));
		Assert.Null(GameObject.Find("StickButton Obj"));
		Assert.Equal(0f, GameObject.Find("Camera Race").GetComponent<CameraFollow>().controlType);
		Assert.NotNull(GameObject.Find("goCar-OBJ"));
		Assert.False(CarSS.autogas);
		// Escape must close the options back to the pause panel; by then all three changes must be
		// in PlayerPrefs.
		Input.keysDown.Add(KeyCode.Escape);
		Frames(5);
		Assert.True(PanelChanger.currentPanelType == PanelType.PAUSE && !MenuScene.Shown("Panel - Options"));
		Assert.Equal(0, PlayerPrefs.GetInt("Quality"));
		Assert.Equal(0, PlayerPrefs.GetInt("ControlType"));
		Assert.Equal(0, PlayerPrefs.GetInt("AutoAcceleration"));
	}

	// Banners for English and Korean.
	static void Banners()
	{
		AdLangSelector ads = new GameObject("Banners").AddComponent<AdLangSelector>();
		ads.localizedBanners = new AdLangSelector.LangObject[2];
		ads.localizedBanners[0].language = Lang.English;
		ads.localizedBanners[0].obj = MenuScene.Child(ads.transform, "English banners");
		ads.localizedBanners[1].language = Lang.Korean;
		ads.localizedBanners[1].obj = MenuScene.Child(ads.transform, "Korean banners");
	}

	[Fact]
	public void ChoosingALanguageRelabelsTheMenuAndIsKept()
	{
		// Quality 2 and ControlType 1 are saved so the test can check that the lists keep the same
		// index when relabelled in Korean.
		Saved("Quality", 2, "ControlType", 1);
		MenuScene.Save(0, 0, 0);
		MenuScene.Load(delegate { OptionsScene.Menu(); Banners(); });
		Options options = Options.instance;
		UILabel sound = GameObject.Find("OptionsSoundLabel").GetComponent<UILabel>();
		Assert.Equal("Sound", sound.text);
		// Choosing Korean must swap LocalizationNFD.instance and relabel the menu at once; a fresh
		// LocalizationKO supplies the expected texts.
		options.languageList.selection = "Korean";
		LocalizationKO ko = new LocalizationKO();
		Assert.IsType<LocalizationKO>(LocalizationNFD.instance);
		Assert.Equal(ko.options_sound(), sound.text);
		Assert.Equal(ko.options_title(), GameObject.Find("OptionsTitleLabel").GetComponent<UILabel>().text);
		Assert.Equal(ko.options_qualities(), options.qualityList.items.ToArray());
		Assert.Equal(ko.options_qualities()[2], options.qualityList.selection);
		Assert.Equal(ko.options_controlTypes()[1], options.controlsList.selection);
		// Korean text is drawn with fontKorean as the replacement font; Deutsch later restores
		// fontMain.
		Assert.Same(options.fontKorean, sound.font.replacement);
		Assert.True(GameObject.Find("Korean banners") != null && GameObject.Find("English banners") == null);
		Assert.Equal("Korean", PlayerPrefs.GetString("Language"));
		// The language change must not rewrite the saved quality.
		Assert.Equal(2, PlayerPrefs.GetInt("Quality"));

		Relaunch();
		MenuScene.Load(delegate { OptionsScene.Menu(); Banners(); });
		options = Options.instance;
		sound = GameObject.Find("OptionsSoundLabel").GetComponent<UILabel>();
		// After relaunch the saved "Language" brings Korean back, along with its texts and font.
		Assert.Equal("Korean", options.languageList.selection);
		Assert.Equal(ko.options_sound(), sound.text);
		Assert.Same(options.fontKorean, sound.font.replacement);
		options.languageList.selection = "Deutsch";
		Assert.Equal(new LocalizationDE().options_sound(), sound.text);
		Assert.Same(options.fontMain, sound.font.replacement);
		Assert.Null(GameObject.Find("Korean banners"));
	}

	[Fact]
	public void AFirstLaunchInALanguageTheGameLacksIsInEnglish()
	{
		// The game has no Japanese localization, so the first launch must fall back to English.
		// The access scene is registered because StartTests.Start moves into it after its first
		// frame.
		Application.systemLanguage = SystemLanguage.Japanese;
		Engine.RegisterScene("Scene_AccessPlaying", delegate {
			new GameObject("playForFree").AddComponent<UILabel>();
			BuyOrDownload screen = new GameObject("BuyOrDownload").AddComponent<BuyOrDownload>();
			screen.NeedForDrift = new GameObject("NeedForDrift");
			screen.IronTanks = new GameObject("IronTanks");
		});
		UILabel tips = StartTests.Start();
		// The loading tip shows the first loading text from LocalizationEN, index 0.
		Assert.Equal(new LocalizationEN().loading_main_text(0), tips.text);
		Frames(1);
		Assert.Equal(new LocalizationEN().lockScene_playForFree_text(), GameObject.Find("playForFree").GetComponent<UILabel>().text);
		Assert.Equal("English", PlayerPrefs.GetString("Language"));
	}

	// The menu with the tracks as 5 s clips.
	static AudioSource Music()
	{
		foreach (string name in Tracks) {
			AudioClip clip = new AudioClip();
			clip.name = name;
			clip.length = 5f;
			// Clips are registered under "Music/" plus their name, the path the game loads tracks
			// from.
			Engine.RegisterResource("Music/" + name, clip);
		}
		Menu();
		return GameObject.Find("Music").GetComponent<AudioSource>();
	}

	[Fact]
	public void MusicPlaysTheTracksInTurnAfterTheSavedOne()
	{
		// A saved 14 must play index 15 ("30") and save 15 as the current track.
		Saved("AudioClip", 14);
		AudioSource music = Music();
		Assert.NotNull(GameObject.Find("Sound"));
		Assert.Equal("30", music.clip.name);
		Assert.True(music.isPlaying);
		Assert.Equal(15, PlayerPrefs.GetInt("AudioClip"));
		Frames(31);
		// Once that clip ends, playback wraps around to index 0.
		Assert.Equal(Tracks[0], music.clip.name);
		GameObject.Find("btn Next Track").SendMessage("OnClick");
		// The Next Track button changes the track at once, without a frame.
		Assert.Equal(Tracks[1], music.clip.name);
		Frames(49);
		Assert.Equal(Tracks[1], music.clip.name);
		// The track chosen with the button is still playing 49 frames later, and its index 1 is
		// saved; after a relaunch index 2 plays.
		Assert.Equal(1, PlayerPrefs.GetInt("AudioClip"));
		Relaunch();
		Assert.Equal(Tracks[2], Music().clip.name);
	}
}
