// Stand-in for NGUI's UIDraggablePanel: a clipped panel whose content is scrolled by moving the
// panel and shifting its clip range the other way.
using UnityEngine;

public class UIDraggablePanel : MonoBehaviour
{
	public void MoveRelative(Vector3 relative)
	{
		transform.localPosition += relative;
		UIPanel panel = GetComponent<UIPanel>();
		if (panel != null) {
			Vector4 cr = panel.clipRange;
			cr.x -= relative.x;
			cr.y -= relative.y;
			panel.clipRange = cr;
		}
	}
}
