using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	static string Start()
	{
		Program.BuildFirstScene();
		for (int i = 0; i < 30 && Application.loadedLevelName == string.Empty; i++)
			Engine.Step(0.1f);
		return Application.loadedLevelName;
	}

	[Fact]
	public void AnUnpaidInstallStopsAtTheLockScreen()
	{
		Assert.Equal("Scene_AccessPlaying", Start());
	}

	[Fact]
	public void APaidInstallGoesPastTheLock()
	{
		PlayerPrefs.SetInt("WasPaid", 1);
		Assert.NotEqual("Scene_AccessPlaying", Start());
		Assert.NotEqual(string.Empty, Application.loadedLevelName);
	}
}
