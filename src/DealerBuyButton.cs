/*
 * A click buys the current car through the base click when there are enough resources, and opens
 * the shop otherwise.
 */
using UnityEngine;

public class DealerBuyButton : PanelChanger
{
    protected override void OnClick()
    {
        // The confirm and cancel buttons read this shared type to decide their action.
        ToConfirmButton.type = ToConfirmButton.confirmType.BUY_CAR;
        if (!noTransitionsCheck())
        {
			return;
        }
		if (!noSecondTapCheck())
		{
			return;
        }
        if (UserData.IsEnoughResourcesToBuyCar(UserData.currentCarIndex))
        {
            doClick();
        }
        else
        {
			CloseOpen(currentPanelType, PanelType.SHOP);
        }
    }
}
