/*
 * Shows a small tooltip chosen by the type string; only "objectives" is handled, and any other
 * value does nothing.
 */
using UnityEngine;

class TooltipInvoker : MonoBehaviour
{
	public string type = string.Empty;
	
	void OnClick()
	{
		switch (type)
		{
			case "objectives":
			    // 16:9 screens place the box at x 222, 300 wide, with the pointer at -110; other
			    // aspects use x 208, 215 wide, with the pointer at -128.
			    if(GameManager.currentScreenAspectRatio == GameManager.ScreenAspects.sa16to9)
				{	
					SmallTooltip.SetPointer(new Vector3(0f, -110f, 0f), new Vector3(0f, 0f, 90f));
        			SmallTooltip.ShowText(LocalizationNFD.instance.training_objectives(), string.Empty, new Vector3(222, 120, 0), true, 300, false);
				}
				else
				{
					SmallTooltip.SetPointer(new Vector3(0, -128f, 0), new Vector3(0, 0, 90));
        			SmallTooltip.ShowText(LocalizationNFD.instance.training_objectives(), string.Empty, new Vector3(208, 120, 0), true, 215, false);
				}
			break;
		}
	}
}
