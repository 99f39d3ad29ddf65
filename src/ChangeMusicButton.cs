/*
 * A click moves the shared music player on to its next clip.
 */
using UnityEngine;

class ChangeMusicButton : MonoBehaviour
{
    private void OnClick()
    {
        MusicFlow.instance.PlayNextClip();
    }
}
