/*
 * Keeps the first SoundMenu alive across scene loads as instance and destroys any later copy.
 */
using UnityEngine;

public class SoundMenu : MonoBehaviour
{
    public static SoundMenu instance;

    void Awake()
    {
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);

        instance = this;
    }
}
