// Stand-in for NGUI's UIWidget: the base of every drawn element, keeping its colour and depth. As in
// NGUI 2, a widget's size is its transform's scale (relativeSize is the size in those units).
using UnityEngine;

public abstract class UIWidget : MonoBehaviour
{
	Color mColor = Color.white;
	int mDepth;

	public Color color {
		get { return mColor; }
		set { mColor = value; }
	}

	public int depth {
		get { return mDepth; }
		set { mDepth = value; }
	}

	public virtual Vector2 relativeSize {
		get { return new Vector2(1f, 1f); }
	}

	// Whole pixels: the position and the scale are rounded, as NGUI does for a widget of no fixed size.
	public virtual void MakePixelPerfect()
	{
		Vector3 p = transform.localPosition;
		transform.localPosition = new Vector3(Mathf.Round(p.x), Mathf.Round(p.y), Mathf.Round(p.z));
		Vector3 s = transform.localScale;
		transform.localScale = new Vector3(Mathf.Round(s.x), Mathf.Round(s.y), 1f);
	}
}
