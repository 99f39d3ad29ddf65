/*
 * Leads to the confirmation dialog or acts directly, depending on the confirm type. The chosen
 * type goes into the static field that Confirm reads on Open. BUY_CAR and UPGRADE check money
 * first and send the player to the shop when short. BONUS starts a purchase and RATEGAME opens the
 * store page, and both then return to MAIN.
 */
using UnityEngine;
using System;
using System.Linq;

public class ToConfirmButton : PanelChanger
{

    public enum confirmType
    {
        BUY_CAR,
        QUIT,
        DONATE,
        TODONATECONFIRM,
        UPGRADE,
        CHOOSEINGARAGE,
        DONOTHAVEPROPERCAR,
        BONUS,
		RATEGAME,
		SHOP_VALIDATION
    }

    public static confirmType type = confirmType.BUY_CAR;
    public confirmType cType;
    /// <summary>
    /// A one-shot switch: when set, the next click takes the static type instead of this button's
    /// cType. CloseOpen clears it when leaving INFO.
    /// </summary>
    public static bool useStaticType;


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
		
		if (useStaticType) 
		{
			cType = type;
			
			useStaticType = false;
		} 
		else 
		{
			type = cType;
		}

        Debug.Log("click " + cType);

        // Types with no case only update the static type and open nothing.
        switch (cType)
        {
            case confirmType.BUY_CAR:
                if (UserData.IsEnoughResourcesToBuyCar(UserData.currentCarIndex))
                {
                    doClick();
                }
                else
                {
                    PanelChanger.CloseOpen(PanelChanger.currentPanelType, PanelType.SHOP);
                }
                break;

            case confirmType.UPGRADE:
                // if all 3 levels of upgrade were purchased - click on 'buy' should do nothing! just to be sure
                if (Upgrade.GetUpgradesForCurrentCar().GetAll()[Array.IndexOf(Enum.GetValues(typeof(UpgradeItem)), UpgradeButton.curUpgrade)] >= 3)
                {
                    return;
                }

                // The same price the dialog shows: car price times the cost factor for the item's
                // current level, truncated to int.
                if (UserData.playerMoney >= (int)(UserData.currentCarData.price * Upgrade.ItemCost[Upgrade.GetUpgradesForCurrentCar().GetAll()[Array.IndexOf(Enum.GetValues(typeof(UpgradeItem)), UpgradeButton.curUpgrade)]]))
                {
                    doClick();
                }
                else
                {
                    // When money is short, the upgrade screen gives way to the shop, and
                    // GUIExcludingPanel.from records UPGRADE.
                    PanelChanger.CloseOpen(PanelType.UPGRADE, PanelType.SHOP);
                    GUIExcludingPanel.from = PanelType.UPGRADE;
                    PanelChanger.prevPanelType = PanelType.UPGRADE;
                }
                break;

            case confirmType.BONUS:
                string nFId = string.Empty;
                switch (Bonus.instance.CurBonusType)
                {
                    case BonusTypes.BonusUpgrade:
                        nFId = "telrono.upgrade_" + RaceRequirement.CarClasses[UserData.currentCarData.classID].ToLower();
                        break;
                    case BonusTypes.Action:
                        // The subtype must index a value of ActionTypes; with three values, only 0
                        // to 2 pass.
                        if (Bonus.instance.CurBonusSubtype < 0 || Bonus.instance.CurBonusSubtype > Enum.GetValues(typeof(ActionTypes)).Length - 1)
                        {
                            return;
                        }
                        ActionTypes action = (ActionTypes)Enum.GetValues(typeof(ActionTypes)).GetValue(Bonus.instance.CurBonusSubtype); 
                        nFId = "telrono." + action.ToString().ToLower();
                        break;
                    default:
                        Debug.Log("ToConfirmButton.OnClick()->confirmType.BONUS. Bonus.instance.CurBonusType == null!");
                        return;
                }
                // The purchase is started and the menu returns to MAIN right away, without waiting
                // for the result.
                Unibiller.initiatePurchase(nFId, String.Empty);
                if (GameManager.debugMode)
                {
                    GameObject.Find("New Text").SendMessage("purchaseSucceededEvent", nFId);
                }
                PanelChanger.CloseOpen(PanelChanger.currentPanelType, PanelType.MAIN);
                break;
            case confirmType.RATEGAME:
                Application.OpenURL(CC.ANDROID_MARKET_RATE_URL);
                PanelChanger.CloseOpen(PanelChanger.currentPanelType, PanelType.MAIN);
                UserData.SaveRateStatus((int)UserData.RateStatuses.RateLater);
                break;
        }
    }
}
