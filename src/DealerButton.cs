/*
 * A click makes car carN the current car and passes it to the dealer scroll, unless a transition
 * or a repeated tap blocks it.
 */
using UnityEngine;

public class DealerButton : PanelChanger
{
    public int carN = -1;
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
        UserData.setCurrentCar(carN);
		DealerScroll.instance.CarSelected(carN);
    }
}
