/*
 * Exposes four colors as public fields that can be set on a GameObject.
 */
using UnityEngine;

public class ColorLabelBehaviour : MonoBehaviour {
	public Color color1, color2, color3, color4;
	
}
