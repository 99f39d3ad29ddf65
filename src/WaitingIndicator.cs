/*
 * Shows an animated row of dots while something is being checked, and stores in PlayerPrefs
 * whether the indicator is shown.
 */
using UnityEngine;
using System.Collections;

public class WaitingIndicator : MonoBehaviour
{
	public UILabel waiter;
	
	public int max = 5;
	public float pause = 1.0f;
	private int count = 1;
	
	/// <summary>
	/// Show stores 1 and Hide 0, so a restart during a check shows the indicator again.
	/// </summary>
	public void Show() 
	{
		gameObject.SetActive(true);
		PlayerPrefs.SetInt("ShowIndicatorChecking", 1);
		PlayerPrefs.Save();
	}
	
	public void Hide()
	{
		gameObject.SetActive(false);
		PlayerPrefs.SetInt("ShowIndicatorChecking", 0);
		PlayerPrefs.Save();
	}
	
	void OnEnable()
	{
		StartCoroutine("Tick");
		waiter.text = string.Empty;
	}
	
	void OnDisable()
	{
		StopCoroutine("Tick");
	}
	
	IEnumerator Tick()
	{
		while(true)
		{
			// Every pause seconds it shows count dots separated by spaces, cycling from 1 to max,
			// so with max 5 it goes from one dot up to five and back to one; text is cleared on
			// enable, so the first dots appear after one pause.
			yield return new WaitForSeconds(pause);
			
			string s = ".";
			
			for (int i = 1; i < count; i++)
				s = s + " .";
			
			waiter.text = s;
			
			count++;
			
			if (count > max)
				count = 1;
		}
	}
}
