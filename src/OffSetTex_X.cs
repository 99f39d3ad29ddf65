/*
 * Scrolls the main texture horizontally, keeping the accumulated offset between 0 and 1.
 */
using UnityEngine;

public class OffSetTex_X : MonoBehaviour {

	float offset;
	public float scrollSpeed = 0.5f;
	
	void Update () {
		offset += Time.deltaTime * scrollSpeed;
		if (offset > 1) offset -= 1;
		renderer.material.SetTextureOffset ("_MainTex", new Vector2(offset, 0));
	}
}
