// Stand-in for NGUI's UISlider: a value from 0 to 1. A change sends functionName with the new value
// (a float) to eventReceiver, as NGUI 2 does.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	public GameObject eventReceiver;
	public string functionName = "OnSliderChange";
	float mValue = 1f;

	public float sliderValue {
		get { return mValue; }
		set {
			float v = Mathf.Clamp01(value);
			if (v == mValue)
				return;
			mValue = v;
			if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
				eventReceiver.SendMessage(functionName, mValue, SendMessageOptions.DontRequireReceiver);
		}
	}
}
