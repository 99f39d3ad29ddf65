// Stand-in for NGUI's UIButtonScale: the transform that a button scales when hovered or pressed.
using UnityEngine;

public class UIButtonScale : MonoBehaviour
{
	public Transform tweenTarget;
}
