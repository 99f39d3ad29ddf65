// Stand-in for NGUI's UIPopupList: its items and the selected one. A change of selection sends
// functionName with the selected item (a string) to eventReceiver, as NGUI 2 does.
using System.Collections.Generic;
using UnityEngine;

public class UIPopupList : MonoBehaviour
{
	public GameObject eventReceiver;
	public string functionName = "OnSelectionChange";
	public List<string> items = new List<string>();
	string mSelectedItem;

	public string selection {
		get { return mSelectedItem; }
		set {
			if (value == mSelectedItem)
				return;
			mSelectedItem = value;
			if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
				eventReceiver.SendMessage(functionName, mSelectedItem, SendMessageOptions.DontRequireReceiver);
		}
	}
}
