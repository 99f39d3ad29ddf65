// Stand-in for NGUI's UIButton: the colour of the button's widget at rest (defaultColor, taken from
// the widget at first use) and when pressed; NGUI tweens between them, here the colour is set at once.
using UnityEngine;

public class UIButton : MonoBehaviour
{
	static readonly Color pressedColor = Color.gray;
	Color mColor = Color.white;
	bool mInit;

	public Color defaultColor {
		get {
			Init();
			return mColor;
		}
		set {
			Init();
			mColor = value;
		}
	}

	public void OnPress(bool isPressed)
	{
		if (!enabled)
			return;
		Init();
		UIWidget widget = GetComponentInChildren<UIWidget>();
		if (widget != null)
			widget.color = isPressed ? pressedColor : mColor;
	}

	void Init()
	{
		if (mInit)
			return;
		mInit = true;
		UIWidget widget = GetComponentInChildren<UIWidget>();
		if (widget != null)
			mColor = widget.color;
	}
}
