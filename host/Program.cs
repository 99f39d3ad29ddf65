// The start: does Unity's part for the game's first scene (an object with MainLoader, whose cache
// prefab carries GameCache and LoadScene, and the labels and camera LoadScene looks up), then runs
// frames until the next scene loads and prints its name. PlayerPrefs are kept in the file named by
// the first argument (player.prefs by default).
using System;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		Engine.Reset();
		Engine.prefsFile = args.Length > 0 ? args[0] : "player.prefs";
		PlayerPrefs.Load();
		BuildFirstScene();
		for (int frame = 0; frame < 300 && Application.loadedLevelName == string.Empty; frame++)
			Engine.Step(1f / 30f);
		Console.WriteLine("Scene: " + Application.loadedLevelName);
		return Application.loadedLevelName == string.Empty ? 1 : 0;
	}

	public static void BuildFirstScene()
	{
		GameObject cache = Engine.Prefab(delegate {
			GameObject go = new GameObject("GameCache");
			go.tag = "GameCache";
			go.AddComponent<GameCache>();
			go.AddComponent<LoadScene>();
			return go;
		});
		Engine.Build(delegate {
			new GameObject("ProgressLabel").AddComponent<UILabel>();
			new GameObject("TipsLabel").AddComponent<UILabel>();
			new GameObject("Camera").AddComponent<Camera>();
			new GameObject("MainLoader").AddComponent<MainLoader>().gameCachePrefab = cache.GetComponent<GameCache>();
		});
	}
}
