/*
 * Singleton music player that survives scene loads and cycles through a fixed list of clips loaded
 * from Resources/Music. It stores the current index in PlayerPrefs, so each launch starts with the
 * track after the last one played. Awake destroys any second instance, then advances the index and
 * plays. Update moves to the next clip, wrapping to the first, whenever the AudioSource is not
 * playing.
 */
using UnityEngine;
using System.Collections.Generic;

public class MusicFlow : MonoBehaviour
{
    public static MusicFlow instance = null;    //singleton

    #region Class variables

    /// <summary>
    /// List order is the play order, and the persisted index points into it.
    /// </summary>
    private List<string> clipNames = new List<string>();
                         
    private AudioSource aSource;
    private float timer;
    private int iterator;

    private string regkey_AudioClip;

    #endregion

 

    /// <summary>
    /// Filled at construction so the list is ready before Awake reads its count.
    /// </summary>
    public MusicFlow()
    {
        clipNames.Add("Hard_Core_Gamer_full_mix");
        clipNames.Add("Off_Your_Rear_End_alternate_mix");
		clipNames.Add ("01");
		clipNames.Add ("06");
		clipNames.Add ("08");
		clipNames.Add ("09");
		clipNames.Add ("10");
		clipNames.Add ("11");
		clipNames.Add ("12");
		clipNames.Add ("16");
		clipNames.Add ("19");
		clipNames.Add ("24");
		clipNames.Add ("27");
		clipNames.Add ("28");
		clipNames.Add ("29");
		clipNames.Add ("30");
        regkey_AudioClip = "AudioClip";
    }

    #region Unity methods

    void Awake()
    {
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        else
        {
            instance = this;
        }
        DontDestroyOnLoad(gameObject);
        aSource = gameObject.GetComponent<AudioSource>();
        aSource.loop = false;
        // The stored value is the last played index. With 16 clips, a stored 15 wraps to 0 and a
        // stored 3 plays 4.
        iterator = PlayerPrefs.GetInt(regkey_AudioClip, 0);
        if ((iterator + 1) >= clipNames.Count)
        {
            SetCurrentIndex(0);
        }
        else
        {
            SetCurrentIndex(iterator + 1);
        }
        if (clipNames.Count > 0)
        {
            PlayCurrentClip();
        }
    }

    #endregion

    


    /// <summary>
    /// Lets other code skip to the next track, wrapping the same way as Update.
    /// </summary>
    public void PlayNextClip()
    {
        if ((iterator + 1) >= clipNames.Count)
        {
            SetCurrentIndex( 0);
        }
        else
        {
            SetCurrentIndex( iterator + 1);
        }
        PlayCurrentClip();
    }

    private void PlayCurrentClip()
    {
        aSource.Stop();
        Debug.Log("Playing Music" + clipNames[iterator] + ".mp3" + "");
        aSource.clip = (AudioClip)Resources.Load("Music/" + clipNames[iterator]);
        aSource.Play();
    }

    private void PlayFromIndex(int index)
    {
        if ((iterator + 1) <= clipNames.Count)
        {
            SetCurrentIndex( index);
            PlayCurrentClip();
        }
        else
        {
            iterator = 0;
        }
    }
    /// <summary>
    /// Writes and saves PlayerPrefs on every change, so the position survives quitting.
    /// </summary>
    private void SetCurrentIndex(int i)
    {
        this.iterator = i;
        PlayerPrefs.SetInt(regkey_AudioClip, this.iterator);
        PlayerPrefs.Save();
    }

    void Update()
    {

        // Looping is off, so a clip reaching its end stops playback and triggers the advance.
        if (!aSource.isPlaying)
        {
            if ((iterator + 1) == clipNames.Count)
            {
                SetCurrentIndex( 0);
            }
            else
            {
                SetCurrentIndex( iterator + 1);
            }
            PlayCurrentClip();
        }
    }

	
    

}
