/*
 * Shows one localized banner group at a time. Each group gets an AdRotator that cycles its
 * banners, and only the group for the chosen language stays active. Awake starts with English.
 */
using UnityEngine;

public class AdLangSelector : MonoBehaviour
{
	[System.Serializable]
	public struct LangObject
	{
		public Lang language;
		public GameObject obj;
	}

	[System.Serializable]
	public struct RotatorOptions
	{
		public float changeEverySeconds;
	}

	public enum Platform
	{
		Android = 0,
		iOS = 1,
		WP8 = 2
	}
	
	public RotatorOptions rotatorOptions;
	public LangObject[] localizedBanners;
	public string clicksStatsUrl = "http://ads.studio.example/click";
	
	Lang m_lang = Lang.English;

	void Awake () {
		ChangeLanguage(m_lang);
	}
	
	public void ChangeLanguage (Lang lang) {
		foreach(LangObject langObject in localizedBanners)
		{
			// The rotator is added while the object is still active, so Unity runs its Awake and
			// collects the banners before Init hands them this selector. A group that already has
			// a rotator is not initialised again on later language changes.
			if(langObject.obj.GetComponent<AdRotator>() == null)
			{
				AdRotator rotator = langObject.obj.AddComponent<AdRotator>();
				rotator.Init(this);
			}
			langObject.obj.SetActive(false);
		}
		
		foreach(LangObject langObject in localizedBanners)
		{
			// Only the first group with a matching language is activated. If none matches, every
			// group stays hidden.
			if(langObject.language == lang)
			{
				langObject.obj.SetActive(true);
				break;
			}
		}
	}

	public static Platform CurrentPlatform () {
		return Platform.Android;
	}

}
