/*
 * Starts a shop purchase for this button's pack and records the pack in the static donateType,
 * which the confirm dialog reads for its DONATE text.
 */
using UnityEngine;
using System;

class ShopBuyButton : MonoBehaviour
{
	public DonateType type;
	public static DonateType donateType;
	public UILabel priceLabel;
	public UILabel rewardLabel;
	
	void OnClick()
	{
		Debug.Log("Purchase " + type);
		
		donateType = type;
		
		// The free pack opens the offer wall with a currency multiplier; paid packs start a store
		// purchase with the product id from Shop.donateString.
		if (type == DonateType.free)
		{
			// free activator
			TapjoyPlugin.SetCurrencyMultiplier(Utils.tapjoyCurrencyMultiplier);
			TapjoyPlugin.ShowOffers();
		}
		else
		{
			Unibiller.initiatePurchase(Shop.donateString[type], String.Empty);
		}

		// In debug mode a purchase-succeeded message goes at once to the object named "New Text".
		if (GameManager.debugMode) {
			GameObject.Find("New Text").SendMessage("purchaseSucceededEvent", Shop.donateString[type]);
		}
	}
}
