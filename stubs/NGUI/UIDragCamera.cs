// Stand-in for NGUI's UIDragCamera: put on a control, it passes drags to a UIDraggableCamera.
using UnityEngine;

public class UIDragCamera : MonoBehaviour
{
	public UIDraggableCamera draggableCamera;
}
