/*
 * Scrolls the main texture vertically by an offset taken straight from elapsed time.
 */
using UnityEngine;

public class OffSetTex_Y : MonoBehaviour {

	public float scrollSpeed = 0.5f;

	void Update () {
		float offset = Time.time * scrollSpeed;
		renderer.material.SetTextureOffset ("_MainTex", new Vector2(0,offset));
	}
}
