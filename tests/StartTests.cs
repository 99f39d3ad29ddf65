using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	// Unity's part for the first scene, then frames until the next scene loads; returns the tips
	// label the player saw while loading.
	internal static UILabel Start()
	{
		Program.BuildFirstScene();
		UILabel tips = GameObject.Find("TipsLabel").GetComponent<UILabel>();
		for (int i = 0; i < 30 && Application.loadedLevelName == string.Empty; i++)
			Engine.Step(0.1f);
		return tips;
	}

	[Fact]
	public void AFirstLaunchShowsTipZeroInTheSystemLanguageAndStopsAtTheLockScreen()
	{
		Application.systemLanguage = SystemLanguage.German;
		UILabel tips = Start();
		Assert.Equal("Scene_AccessPlaying", Application.loadedLevelName);
		Assert.Equal("logo_sound_NEW.mp4", Engine.playedMovie);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Assert.Equal(new LocalizationDE().loading_main_text(0), tips.text);
		Assert.Equal("German", PlayerPrefs.GetString("Language"));
		Assert.Equal(1, PlayerPrefs.GetInt("LaunchCount"));
	}

	[Fact]
	public void ALaterLaunchKeepsTheSavedLanguageAndShowsAnotherTip()
	{
		Application.systemLanguage = SystemLanguage.German;
		Start();
		Relaunch();
		Application.systemLanguage = SystemLanguage.French;
		UILabel tips = Start();
		Assert.IsType<LocalizationDE>(LocalizationNFD.instance);
		Assert.NotEqual(new LocalizationDE().loading_main_text(0), tips.text);
		Assert.Equal(2, PlayerPrefs.GetInt("LaunchCount"));
		Assert.Equal("Scene_AccessPlaying", Application.loadedLevelName);
	}

	[Fact]
	public void OnlyTheListedScenesLoad()
	{
		Program.BuildFirstScene();
		Engine.Step(0.05f);
		LoadScene loader = GameObject.FindGameObjectWithTag("GameCache").GetComponent<LoadScene>();
		loader.StartLoad("Scene_Drift01_07");   // the first city has six drift races
		Engine.Step(0.05f);
		Assert.Equal(string.Empty, Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("LaunchCount"));
		loader.StartLoad("Scene_Drift01_06");
		Engine.Step(0.05f);
		Assert.Equal("Scene_Drift01_06", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("LaunchCount"));
	}

	[Theory]
	[InlineData(0, false, "Scene_Tutorial")]
	[InlineData(2, false, "Scene_MainMenu")]
	[InlineData(1, true, "Scene_MainMenu")]
	public void APaidInstallGoesToTheTutorialUntilItIsDoneOrMoneyIsSaved(int tutorialStatus, bool savedMoney, string scene)
	{
		PlayerPrefs.SetInt("WasPaid", 1);
		PlayerPrefs.SetInt("TutorialStatus", tutorialStatus);
		if (savedMoney)
			PlayerPrefs.SetInt("PlayerMoney", 100);
		Start();
		Assert.Equal(scene, Application.loadedLevelName);
	}
}
