/*
 * Cycles through those children of one object that have an AdBanner with a URL for the current
 * platform, showing one at a time. Awake hides every child, collects the usable ones and shows the
 * first. Init copies the switching interval from the selector's options and passes the selector on
 * to each collected banner.
 */
using UnityEngine;
using System.Collections.Generic;

public class AdRotator : MonoBehaviour
{
	AdLangSelector.RotatorOptions m_options;
	AdLangSelector m_ad;
	List<GameObject> m_list = new List<GameObject>();
	int m_current;
	float m_timeToRotate = 3.0f;

	void Awake () {
		Transform tr = transform;
		int count = tr.childCount;
		for(int i = 0; i < count; i++)
		{
			GameObject child = tr.GetChild(i).gameObject;
			if(child != null)
			{
				child.SetActive(false);
				if(child.GetComponent<AdBanner>() != null && child.GetComponent<AdBanner>().IsAvailableOnCurrentPlatform())
				{
					m_list.Add(child);
				}
			}
		}

		if(m_list.Count > 0)
		{
			m_list[0].SetActive(true);
		}
	}

	public void Init (AdLangSelector ad) {
		m_ad = ad;
		m_options = ad.rotatorOptions;
		m_timeToRotate = m_options.changeEverySeconds;

		foreach(GameObject banner in m_list)
		{
			banner.GetComponent<AdBanner>().Init(m_ad);
		}
	}

	void FixedUpdate () {
		// Inside FixedUpdate, Time.deltaTime is the fixed step, so the countdown advances in fixed
		// steps. Until Init runs, it counts down from 3 seconds.
		m_timeToRotate -= Time.deltaTime;
		if(m_timeToRotate < 0)
		{
			Rotate ();
			m_timeToRotate = m_options.changeEverySeconds;
		}
	}
	
	void Rotate () {
		if(m_list.Count == 0)
			return;

		// The index wraps around: with 3 banners and m_current at 2, it becomes 3 and then 0. The
		// next banner is shown before the previous one is hidden. With a single banner, prev
		// equals next, so it stays visible.
		GameObject prev = m_list[m_current];
		m_current ++;
		if(m_current >= m_list.Count)
		{
			m_current = 0;
		}
		
		m_list[m_current].SetActive(true);
		if(prev != m_list[m_current])
		{
			prev.SetActive(false);
		}
	}
}
