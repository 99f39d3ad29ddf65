// Stand-in for NGUI's UIDraggableCamera: a camera dragged to scroll a list, with its momentum.
// Dragging is not simulated; a press stops the momentum as in NGUI.
using UnityEngine;

public class UIDraggableCamera : MonoBehaviour
{
	public float momentumAmount = 35f;
	public float scrollWheelFactor;
	Vector2 mMomentum;
	bool mPressed;

	public Vector2 currentMomentum {
		get { return mMomentum; }
		set { mMomentum = value; }
	}

	public void Press(bool isPressed)
	{
		mPressed = isPressed;
		if (mPressed)
			mMomentum = Vector2.zero;
	}
}
