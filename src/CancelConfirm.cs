/*
 * Cancels a confirmation after a second-tap guard, returning to a panel picked by the shared
 * ToConfirmButton.type.
 */
using UnityEngine;

class CancelConfirm : PanelChanger
{
    protected override void OnClick()
    {
        if (!noSecondTapCheck())
        {
            return;
        }
        switch (ToConfirmButton.type)
        {
            case ToConfirmButton.confirmType.UPGRADE:
                CloseOpen(currentPanelType, PanelType.UPGRADE);
                break;
            case ToConfirmButton.confirmType.BUY_CAR:
                // Cancelling a car purchase moves the dealer's car index back when any car is
                // owned. It then goes to the garage if there are notifications or the previous
                // panel was not the dealer, and to the dealer otherwise.
                if (UserData.ownedCarsData.Count > 0)
                    Dealer.CarIndexBack();
                CloseOpen(currentPanelType, 
                Notification.GetNotesCount() > 0 || prevPanelType != PanelType.DEALER ? 
                PanelType.GARAGE : PanelType.DEALER);
                break;
            case ToConfirmButton.confirmType.DONATE:
                CloseOpen(currentPanelType, PanelType.SHOP);
                break;
            case ToConfirmButton.confirmType.QUIT:
                CloseOpen(currentPanelType, PanelType.MAIN);
                break;
        }
    }
}
