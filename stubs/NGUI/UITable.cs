// Stand-in for NGUI's UITable: lays its active children out by name, top to bottom in one column,
// each below the widgets of the one before; then calls onReposition. repositionNow asks for that
// in the next LateUpdate.
using System.Collections.Generic;
using UnityEngine;

public class UITable : MonoBehaviour
{
	public delegate void OnReposition();

	public bool repositionNow;
	public OnReposition onReposition;

	// The active children sorted by name (children of equal names keep their order).
	public List<Transform> children {
		get {
			List<Transform> list = new List<Transform>();
			foreach (Transform child in transform)
				if (child.gameObject.activeSelf) {
					int i = list.Count;
					while (i > 0 && string.CompareOrdinal(list[i - 1].name, child.name) > 0)
						i--;
					list.Insert(i, child);
				}
			return list;
		}
	}

	public void Reposition()
	{
		float y = 0f;
		foreach (Transform child in children) {
			Bounds b = NGUIMath.CalculateRelativeWidgetBounds(child, child);
			Vector3 scale = child.localScale;
			float top = b.max.y * scale.y, height = b.size.y * scale.y;
			child.localPosition = new Vector3(-b.min.x * scale.x, -y - top, child.localPosition.z);
			y += height;
		}
		if (onReposition != null)
			onReposition();
	}

	void LateUpdate()
	{
		if (repositionNow) {
			repositionNow = false;
			Reposition();
		}
	}
}
