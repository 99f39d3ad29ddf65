// Stand-in for NGUI's UIButtonSound: the clip a button plays when clicked, and its volume.
using UnityEngine;

public class UIButtonSound : MonoBehaviour
{
	public AudioClip audioClip;
	public float volume = 1f;
}
