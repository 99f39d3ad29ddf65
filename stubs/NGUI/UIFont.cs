// Stand-in for NGUI's UIFont: only its replacement, the font that labels using this one draw with.
using UnityEngine;

public class UIFont : MonoBehaviour
{
	UIFont mReplacement;

	public UIFont replacement {
		get { return mReplacement; }
		set {
			UIFont rep = value == this ? null : value;
			if (rep != null && rep.replacement == this)
				rep.replacement = null;
			mReplacement = rep;
		}
	}
}
