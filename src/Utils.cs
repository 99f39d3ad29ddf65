/*
 * Shared static helpers for the UI. They hold colour constants and turn colours into bracketed hex
 * tags. They search transform hierarchies, convert percents, and apply localisation by enum name.
 * They also build a label that pops in, shakes and fades using HOTween tweens. TextFormat puts
 * such colour tags around runs of digits in label text.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Holoville.HOTween;


public class Utils:MonoBehaviour{
	public static string GUILayer = "GUI";
	public static float tapjoyCurrencyMultiplier = 1f;
	public static string tapjoyCurrencyID = "Credits";
	
	public static Color32 colorStarsEnough = new Color32(255, 250, 150, 255);
	public static Color32 colorStarsNotEnough = new Color32(255, 50, 50, 255);
	
	public static Color32 colorCashEnough = new Color32(170, 170, 170, 255);
	public static Color32 colorCashNotEnough = new Color32(255, 50, 50, 255);
	
	public static Color32 colorCurrentRace = new Color32(155, 255, 155, 255);
	public static Color32 colorNormalRace = new Color32(255, 255, 255, 255);
	public static Color32 colorRestrictedRace = new Color32(255, 125, 125, 255);
	
	public static Color32 colorNameText = new Color32(237,237,198,255);
	public static Color32 colorValueText = new Color32(252, 252, 147, 255);
	
	public static Color32 colorBlue = new Color32(160, 230, 230, 255);
	public static Color32 colorDarkBlue = new Color32(20, 60, 230, 255);
	
	public static Color32 colorTimeGood = new Color32(33,255,46,255);
	public static Color32 colorTimeBad = new Color32(185,20,20,255);
	
	public static Color32 colorTransparent = new Color32(20, 20, 20, 0);
	
	public static Color32 colorDriftRed = new Color32(255, 20, 20, 0);
	public static Color32 colorWhite = new Color32(255, 255, 255, 255);
	
	/// <summary>
	/// Scales each 0-1 channel to 0-255 and writes two hex digits, dropping alpha. For example,
	/// Color(1, 0.5, 0) gives "[FF7F00]".
	/// </summary>
	public static string ColorToString(Color color) {
        return "[" + ((int)(color.r * 255)).ToString("X2") + ((int)(color.g * 255)).ToString("X2") +((int)(color.b * 255)).ToString("X2") + "]";
    }
	
	/// <summary>
	/// Writes the byte channels directly, so colorCashEnough gives "[AAAAAA]"; alpha is dropped.
	/// </summary>
	public static string Color32ToString(Color32 color) {
		return String.Format("[{0}{1}{2}]", color.r.ToString("X2"), color.g.ToString("X2"), color.b.ToString("X2"));
	}

	/// <summary>
	/// Depth-first search that tests the node itself first, by an exact name or a substring when
	/// partOfNameGiven is true, and returns the first match in pre-order or null.
	/// </summary>
	public static GameObject getChildByName(Transform obj, string name, bool partOfNameGiven = false){
		if (obj.name == name){
			return obj.gameObject;
		}
		else
			if(partOfNameGiven && obj.name.Contains(name))
				return obj.gameObject;

		GameObject go =null;
		foreach ( Transform child in obj ){
			go = getChildByName(child, name, partOfNameGiven);
			if(go != null){
				return go;
			}
		}

		return null;
	}

	/// <summary>
	/// The result starts with go itself, followed by its descendants in pre-order.
	/// </summary>
	public static List<GameObject> GetAllChildren(GameObject go){
		List<GameObject> goList = new List<GameObject>();
		goList.Add(go);
		
		foreach ( Transform child in go.transform ){
			goList.AddRange(GetAllChildren(child.gameObject));
		}
		return goList;
	}
	
	/// <summary>
	/// 0.456 rounds to 46, and Percent2float(46) gives 0.46.
	/// </summary>
	public static int Float2percent(float f) {
		return Mathf.RoundToInt(f * 100f);
	}
	
	public static float Percent2float(int p) {
		return (p / 100f);
	}
	/// <summary>
	/// Coroutine lasting about 3.7 seconds. The label starts at twice appearScaleXY and 30 units
	/// low, then tweens over 0.6 s to its place and appear scale while alpha goes to 1. Eight 0.2 s
	/// jitter steps follow.
	/// </summary>
	public static System.Collections.IEnumerator ShakeEffect(UILabel label, string text, int normalScaleXY, int appearScaleXY, Color32 color) {
		Vector3 pos = label.gameObject.transform.localPosition;
		Vector3 size = new Vector3(appearScaleXY, appearScaleXY, 0);
		label.color = color;
		label.gameObject.transform.localScale = size * 2;
		label.gameObject.transform.localPosition = pos + new Vector3(0, -30, 0);
		label.text = text;
		label.gameObject.transform.localEulerAngles = Vector3.zero;
		HOTween.To(label, 0.6f, new TweenParms().Prop("color", new Color(label.color.r, label.color.g, label.color.b, 1)).Ease(EaseType.Linear));
		HOTween.To(label.gameObject.transform, 0.6f, new TweenParms().Prop("localPosition", pos).Ease(EaseType.EaseOutQuint));
		HOTween.To(label.gameObject.transform, 0.6f, new TweenParms().Prop ("localScale", size).Ease (EaseType.EaseOutQuint));
		
		yield return new WaitForSeconds(0.6f);
		
		for (int i = 0; i < 8; i++) {
			HOTween.To (label.gameObject.transform, 0.2f, new TweenParms().Prop("localPosition", pos + new Vector3 (GetRand(10), GetRand(10), 0)).Ease(EaseType.Linear));
			// On steps 0 and 4 it tilts up to 7.5 degrees either way and pulses the scale to 1.2x,
			// then returns to the normal scale after the wait.
			if (i % 4 == 0) {
				HOTween.To (label.gameObject.transform, 0.1f, new TweenParms().Prop("localRotation", new Vector3 (0, 0, GetRand(15))).Ease(EaseType.EaseInOutExpo));
				HOTween.To (label.gameObject.transform, 0.2f, new TweenParms().Prop ("localScale", size * 1.2f).Ease (EaseType.EaseInOutQuint));
			}
			yield return new WaitForSeconds (0.2f);
			
			if (i % 4 == 0) {
				HOTween.To (label.gameObject.transform, 0.1f, new TweenParms().Prop ("localScale", size).Ease (EaseType.EaseInOutQuint));
			}
			// From step 6 a 1.5 s fade to alpha 0 runs, overlapping the last steps and the final
			// wait.
			if (i == 6) {
				HOTween.To (label, 1.5f, new TweenParms().Prop ("color", new Color (label.color.r, label.color.g, label.color.b, 0)).Ease (EaseType.Linear));
			}
		}
		HOTween.To(label.gameObject.transform, 0.5f, new TweenParms().Prop("localPosition", pos).Ease(EaseType.EaseInOutQuint));
		HOTween.To(label.gameObject.transform, 0.3f, new TweenParms().Prop("localScale", size * 2).Ease(EaseType.EaseInOutQuint));
		yield return new WaitForSeconds (1.5f);
		label.gameObject.transform.localPosition = pos;
		// Finally snaps to the starting position and normalScaleXY.
		label.gameObject.transform.localScale = new Vector3 (normalScaleXY, normalScaleXY, 0);
	}
	
	/// <summary>
	/// Returns a value in [-coeff/2, coeff/2]; for example, 10 gives -5 to 5.
	/// </summary>
	public static float GetRand(float coeff) {
		return coeff * UnityEngine.Random.Range(-0.5f, 0.5f);
	}
	
	public static void SetLocalization(string langStr ) {
		try {
			// Enum.Parse also accepts numeric strings. "99" parses, fails IsDefined and falls back
			// to English, while an unknown name throws and is only logged, leaving the language
			// unchanged.
			Lang lang = (Lang)Enum.Parse(typeof(Lang), langStr);
			if (Enum.IsDefined(typeof(Lang), lang)) {
				LocalizationNFD.SetLocalization(lang);
			} else {
				Debug.Log (lang + " is not an underlying value of the Lang enumeration.");
				LocalizationNFD.SetLocalization(Lang.English);
			}
		}
		catch (ArgumentException) {
			Debug.Log ("Not a member of the Lang enumeration.");
		}
	}
	
	/// <summary>
	/// Follows a slash path such as "Panel/Button". It takes the first node named "Panel" among
	/// this transform and its active descendants, then searches that node for "Button".
	/// </summary>
	public static Transform FindTransform(Transform parent, string name) {
		if (parent.name == name) {
			return parent;
		}
		string[] segments = name.Split('/');

		foreach ( Transform child in parent.GetComponentsInChildren<Transform>() ) {
			if (child.name == segments[0]) {
				if (segments.Length == 1) {
					return child;
				}
				return FindTransform(child, name.Substring(name.IndexOf('/') + 1));
			}
		}
		return null;
	}
	
	/// <summary>
	/// The label receives the raw text, and only the returned string is coloured. Digits outside
	/// brackets get the cash colour tag and "[-]" when the run ends.
	/// </summary>
	public static string TextFormat(string newText, UILabel lab) {
		lab.text = newText;
		string[] s = newText.Split(new string[] { "\n" }, StringSplitOptions.None);
		newText = string.Empty;
		List<string> newS = new List<string>(s);
		// Split always yields at least one line. A final empty line is ensured, so every real
		// line, the last included, ends with "[-]\n".
		if (newS[newS.Count - 1] != string.Empty) {
			newS.Add(string.Empty);
		}
		int n = newS.Count;
		for (int i = 0; i < n; i++) {
			string str = newS[i];
			string resultStr = string.Empty;
			bool open = false;
			bool colorWasSet = false;
			for (int j = 0; j < str.Length; j++) {
				char ch = str[j];
				// Digits inside a "[...]" tag stay uncoloured because open is set. For example,
				// "Cost 25$" becomes "Cost [AAAAAA]25[-]$[-]\n".
				if ( (ch == '0' || ch == '1' || ch == '2' || ch == '3' || ch == '4' ||
										ch == '5' || ch == '6' || ch == '7' || ch == '8' || ch == '9') && open == false) {
					if (colorWasSet == false) {
						resultStr += ColorToString(colorCashEnough);
						colorWasSet = true;
					}
				}
				else {
					if (colorWasSet) {
						resultStr += "[-]";
						colorWasSet = false;
					}
				}
				switch (ch) {
				case '[':
					resultStr += ch;
					open = true;
					break;
				case ']':
					resultStr += ch;
					open = false;
					break;
				default:
					resultStr += ch;
					break;
				}
			}
			if (i != n - 1) {
				resultStr += "[-]\n";
			}
			newText += resultStr;
		}
		return newText;
	}
}
