/*
 * Panel that holds the race list; its close button hands control back to the map's tier selection.
 */
using Holoville.HOTween;
using Holoville.HOTween.Plugins;
using UnityEngine;

internal class RaceList : GUIPanel
{
	public static RaceList instance;
	protected override void Start()
	{
		base.Start();
		instance = this;
		PanelType = PanelType.RACE_LIST;
	}

	private void OnDestroy()
	{
		instance = null;
	}

	public void ButtonClose()
	{
		// Ignored during multi-touch or while RaceInfo is still animating.
		if (Input.touchCount > 1 || RaceInfo.animating)
		{
			return;
		}

		PanelChanger.Close(PanelType.RACE_LIST, string.Empty, false, 0.3f, 0.3f);
		PanelChanger.currentPanelType = PanelType.RACE;
		RaceMap.instance.BackToTierSelection();
	}

	private void Moved()
	{
		this.OnTransitionEnd();
	}
}
