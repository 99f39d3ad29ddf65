// Stand-in for NGUI's UISlider: a value from 0 to 1. A change, and Start once, send functionName
// with the value (a float) to eventReceiver, as NGUI 2 does.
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
			Notify();
		}
	}

	void Start()
	{
		Notify();
	}

	void Notify()
	{
		if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
			eventReceiver.SendMessage(functionName, mValue, SendMessageOptions.DontRequireReceiver);
	}
}
