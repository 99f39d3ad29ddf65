using UnityEngine;

/// <summary>
/// Carries out the action the confirmation was opened for, chosen by the shared
/// ToConfirmButton.type, once the transition and second-tap guards pass. Depending on the type, it
/// applies the pending upgrade, buys the car, opens the shop or quits the app.
/// </summary>
class DoConfirm : PanelChanger
{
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
        switch (ToConfirmButton.type)
        {
            case ToConfirmButton.confirmType.UPGRADE:
                Upgrade.UpgradeFeatureForCurrentCar(UpgradeButton.curUpgrade);
                CloseOpen(currentPanelType, PanelType.UPGRADE);
                Bonus.instance.BonusComplete(BonusTypes.BonusUpgrade, -1);
                break;
            case ToConfirmButton.confirmType.BUY_CAR:
                CloseOpen(currentPanelType, PanelType.MAIN);
                Dealer.instance.OnClick_CarBuyAccept();
                Bonus.instance.BonusComplete(BonusTypes.BonusUpgrade, -1);
                // When tutorialStatus is 2, buying a car turns the top panel buttons back on.
                if (GameManager.tutorialStatus == 2)
                {
                    TopPanel.instance.EnableButtons();
                }
                break;
            case ToConfirmButton.confirmType.DONATE:
                CloseOpen(currentPanelType, PanelType.SHOP);
                break;
            case ToConfirmButton.confirmType.QUIT:
                Application.Quit();
                break;
            case ToConfirmButton.confirmType.SHOP_VALIDATION:
                // prevPanelType is saved before CloseOpen and restored after it, so the panel from
                // before the confirmation survives the switch. The same value is also given to
                // GUIExcludingPanel.from.
                PanelType savedPrevPanelType = prevPanelType;
                CloseOpen(currentPanelType, PanelType.SHOP);
                prevPanelType = savedPrevPanelType;
                GUIExcludingPanel.from = savedPrevPanelType;
                break;
        }
    }
}
