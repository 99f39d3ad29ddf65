/*
 * A click shifts the race map tier by changeBy, but not during panel transitions or on repeated
 * taps.
 */
using UnityEngine;

public class ChangeTierButton : PanelChanger
{
	public int changeBy = 1;
    protected override void OnClick()
    {
        if (!noTransitionsCheck())
		{
			return;
        }
		if (!noSecondTapCheck())
		{
			return;
        }

		RaceMap.instance.ChangeTier(changeBy);
    }
}
