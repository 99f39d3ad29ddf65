/*
 * Startup loader. Awake plays the intro movie, creates the game cache object, keeps the screen
 * from sleeping and starts a coroutine. After a short wait, the coroutine loads the lock scene,
 * the tutorial or the main menu through the cache's LoadScene component.
 */
using UnityEngine;
using System.Collections;

public class MainLoader : MonoBehaviour {
	public GameCache gameCachePrefab;
				
	void Awake() {
		Handheld.PlayFullScreenMovie ("logo_sound_NEW.mp4", Color.black, FullScreenMovieControlMode.Hidden);
		Instantiate(gameCachePrefab);
		
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		StartCoroutine (LoadMainLevel());
	}
	
	IEnumerator LoadMainLevel() {
		yield return new WaitForSeconds(0.3f);
		
		// The cache is found by tag, so the prefab must carry the GameCache tag, or the
		// application quits here.
		GameObject cache = GameObject.FindGameObjectWithTag ("GameCache");
		if (cache == null) {
			Debug.Log ("Object GameCache was not found! Application.Quit()");
			Application.Quit();
		}
		else {
			LoadScene loadScene = cache.GetComponent<LoadScene> ();
			if (GameManager.ShowLockScreen) {
				Debug.Log ("Loading lock scene");
				loadScene.StartLoad("Scene_AccessPlaying");
				yield break;
			}
			LoadTutorOrMenu(loadScene);
		}
	}

    public static void LoadTutorOrMenu(LoadScene loadScene = null)
    {
        // A missing TutorialStatus key reads as 0, which sends a new player to the tutorial.
        GameManager.tutorialStatus = PlayerPrefs.GetInt("TutorialStatus");
        // A PlayerMoney key overrides the saved status with 5. Status 1 with that key therefore
        // loads the main menu, while status 1 without it loads the tutorial.
        if (PlayerPrefs.HasKey("PlayerMoney"))
        {
            GameManager.tutorialStatus = 5;
        }
        // Default tutorial setting
        string strLevelLoad = "Scene_Tutorial";
        if (GameManager.tutorialStatus >= 2)
        {
            strLevelLoad = "Scene_MainMenu";
        }
        
        // Unity's bool conversion makes a null or destroyed LoadScene fall back to loading the
        // level directly with Application.LoadLevel.
        if (loadScene)
            loadScene.StartLoad(strLevelLoad);
        else
            Application.LoadLevel(strLevelLoad);
    }
}
