/*
 * Sets the interface language, builds the list of scene names that may be loaded, and loads one of
 * them asynchronously on request while Update shows how far the load has got. Start must run
 * before StartLoad, because StartLoad writes to the tips label that Start finds and Downloader
 * checks the name against the list that Start fills. Downloader sets stageProgress, and Update
 * reads it every frame to choose which progress text to show.
 */
using System.Runtime.InteropServices;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LoadScene : MonoBehaviour
{
	public string[] urls;
	public static string regkey_Language = "Language";
	
	private WWW www;
	private AsyncOperation asyncOperation;
	/// <summary>
	/// 2 and 3 show the async load percentage, 0 shows nothing, and -1 is set after a failed load.
	/// </summary>
	private int stageProgress;
	
	private List<string> scenes = new List<string>();
	private string errorsString = string.Empty;
	private bool viewError;
	
	private AssetBundle assetBundle;
	/// <summary>
	/// Saved count of loads started; zero means first launch.
	/// </summary>
	private int launchCount;

	private UILabel progressLabel, tipsLabel;
	
	public int loadVersion = 114;
	// Use this for initialization
	private void Start()
	{
		progressLabel = GameObject.Find("ProgressLabel").GetComponent<UILabel>();
		tipsLabel = GameObject.Find("TipsLabel").GetComponent<UILabel>();
		
		// GetInt returns 0 for a missing key, so a fresh install counts as the first launch and
		// uses the system language.
		launchCount = PlayerPrefs.GetInt("LaunchCount");
		if (launchCount == 0)
			Utils.SetLocalization(Application.systemLanguage.ToString());
		else 
			Utils.SetLocalization(PlayerPrefs.GetString(regkey_Language, "English"));
		
		scenes.Add( "Scene_MainMenu" );
		scenes.Add( "Scene_AccessPlaying" );
		scenes.Add( "Scene_Tutorial");
		
		// Builds names such as "Scene_Drift01_03" for city index 0, mode Drift and race j = 2; the
		// race number gets two digits, and the city number is only prefixed with one "0".
		for (int i = 0; i < CC.MAX_NUMBER_OF_CITIES; i++)
		{
			foreach (RaceMode mode in Enum.GetValues(typeof(RaceMode)))
			{
				for (int j = 0; j < CC.NUMBER_OF_RACES_IN_THE_CITY[i][mode]; j++)
				{
					string s = (j + 1).ToString();
					if (s.Length == 1) s = "0" + s;
					scenes.Add ( "Scene_" + mode + "0" + (i + 1) + "_" + s );
				}
			}
		}
	}
	
	public void StartLoad(string nameScene)
	{
		// Passes 0 on the first launch to get the first tip, and -1 otherwise to get a random one.
		tipsLabel.text = LocalizationNFD.instance.loading_main_text(launchCount == 0 ? 0 : -1);
		StartCoroutine(Downloader(nameScene));
	}
	
	// Update is called once per frame
	private void Update()
	{
		switch (stageProgress)
		{
		case 0:
			
			break;
		case 1:
			// Progress runs from 0 to 1 and is cut down to a whole percent, so 0.427 shows as 42.
			progressLabel.text = LocalizationNFD.instance.loading_unpacking() + ((int)(www.progress * 100f)) + "%";
			break;
		case 2:
		case 3:
			progressLabel.text = LocalizationNFD.instance.loading_loading() + ((int)(asyncOperation.progress * 100f)) + "%";
			break;
		}
	}
	
	private IEnumerator Downloader(string nameScene)
	{
		GameObject.Find("Camera").GetComponent<Camera>().enabled = true;
		viewError = false;
		
		if (scenes.Contains(nameScene))
		{
			int nextStageProcess = 2;
			
			if (viewError)
			{
				tipsLabel.text = Utils.Color32ToString(Utils.colorTimeBad) + LocalizationNFD.instance.lauhcn_error() + errorsString;
			}
			else
			{
				// Increments before saving, so the next Start reads a nonzero count and uses the
				// saved language.
				PlayerPrefs.SetInt("LaunchCount", ++launchCount);
				PlayerPrefs.Save();
				
				GameCache.SetCurrentSceneName(nameScene);
				GameCache.SetCurrentLoadVersion(loadVersion);
				
				Resources.UnloadUnusedAssets();
				GC.Collect();
				asyncOperation = Application.LoadLevelAsync(nameScene);
				if (asyncOperation == null)
				{
					// error load level!!!
					stageProgress = -1;
					errorsString += "Can't load level!\n";
					viewError = true;
					yield break; // exit coroutine!!!
				}
				
				stageProgress = nextStageProcess;
				// Resumes only when the scene has finished loading, then clears the stage and the
				// error state.
				yield return asyncOperation;
				stageProgress = 0;
				viewError = false;
				errorsString = string.Empty;
			}
		}
		else
		{
			errorsString += "Can't find scene!\n";
			viewError = true;
			yield break;
		}
	}
}
