// Stand-in for NGUI's NGUIMath: only the bounds of the widgets under a transform.
using UnityEngine;

public static class NGUIMath
{
	// The box around the (active) widgets under child, in root's local space. A widget spans
	// -0.5..0.5 of its relativeSize around its position, scaled by its transform (centre pivot).
	public static Bounds CalculateRelativeWidgetBounds(Transform root, Transform child)
	{
		UIWidget[] widgets = child.GetComponentsInChildren<UIWidget>();
		if (widgets.Length == 0)
			return new Bounds(Vector3.zero, Vector3.zero);
		bool first = true;
		Bounds b = new Bounds(Vector3.zero, Vector3.zero);
		foreach (UIWidget w in widgets) {
			Vector2 size = w.relativeSize;
			for (int corner = 0; corner < 4; corner++) {
				Vector3 local = new Vector3(size.x * ((corner & 1) == 0 ? -0.5f : 0.5f), size.y * ((corner & 2) == 0 ? -0.5f : 0.5f), 0f);
				Vector3 p = root.InverseTransformPoint(w.transform.TransformPoint(local));
				if (first)
					b = new Bounds(p, Vector3.zero);
				else
					b.Encapsulate(p);
				first = false;
			}
		}
		return b;
	}
}
