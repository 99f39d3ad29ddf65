// Stand-in for NGUI's UICheckbox: checked or not. A change, and Start once, send functionName with
// the state (a bool) to eventReceiver, as NGUI 2 does.
using UnityEngine;

public class UICheckbox : MonoBehaviour
{
	public GameObject eventReceiver;
	public string functionName = "OnActivate";
	bool mChecked = true;

	public bool isChecked {
		get { return mChecked; }
		set {
			if (value == mChecked)
				return;
			mChecked = value;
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
			eventReceiver.SendMessage(functionName, mChecked, SendMessageOptions.DontRequireReceiver);
	}
}
