/*
 * Sets the orbit camera's vertical limits to 10–60 degrees. Every 0.2 seconds it enables
 * MouseOrbit only while the MAIN, UPGRADE or DEALER panel type is current.
 */
using UnityEngine;

public class MainMenuCamera : MonoBehaviour {

	// Use this for initialization
	void Start () {
		InvokeRepeating("CheckMenuType", 0, 0.2f);
		GetComponent<MouseOrbit>().yMinLimit = 10;
		GetComponent<MouseOrbit>().yMaxLimit = 60;
	}
	
	void CheckMenuType () {
			if (PanelChanger.currentPanelType == PanelType.MAIN || PanelChanger.currentPanelType == PanelType.UPGRADE || PanelChanger.currentPanelType == PanelType.DEALER)
			{
				GetComponent<MouseOrbit>().enabled = true;
			}
			else
			{
				GetComponent<MouseOrbit>().enabled = false;
			}
	}
}
