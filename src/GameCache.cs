/*
 * Keeps game-wide values in static fields so they outlive scene loads and need no instance. The
 * values are scene names, the current scene, the player name, a load version and a scores string.
 * Each is read and written only through plain getter and setter pairs that do no validation.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameCache : MonoBehaviour
{
	#region Scene
	private static List<string> scenesNames = new List<string>();
	private static string currentSceneName = "Scene_MainMenu"; 
	
	public static void AddSceneName(string name)
	{
		// Duplicates are not rejected, so the same name can be stored more than once.
		scenesNames.Add(name);
	}
	
	public static bool ExistsSceneName(string name)
	{
		return scenesNames.Contains(name);	
	}
	
	public static List<string> GetSceneNames()
	{
		// Returns the live list rather than a copy, so changes made through it alter the cache.
		return scenesNames;
	}
	
	public static string GetCurrentSceneName()
	{
		return currentSceneName;
	}
	
	public static void SetCurrentSceneName(string name)
	{
		currentSceneName = name;
	}
	
	
	#endregion
	
	#region PlayerName
	static string currentPlayerName = "New player";
	
	public static string GetCurrentPlayerName()
	{
		return currentPlayerName;
	}
	
	public static void SetCurrentPlayerName(string name)
	{
		currentPlayerName = name;
	}
	#endregion
	
	#region LoadVersion
	static int currentLoadVersion = -1;
	
	public static int GetCurrentLoadVersion()
	{
		return currentLoadVersion;
	}
	
	public static void SetCurrentLoadVersion(int loadVersion)
	{
		currentLoadVersion = loadVersion;
	}
	#endregion

	#region Scores cach
	private static string m_lastScoresData = string.Empty;

	public static string getLastScoresData()
	{
		return m_lastScoresData;
	}
	
	public static void saveScoresData(string data)
	{
		m_lastScoresData = data;
	}
	#endregion
}
