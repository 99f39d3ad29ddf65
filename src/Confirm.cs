/*
 * Fills the shared confirmation dialog each time it opens, choosing text, image and layout from
 * the static ToConfirmButton.type set by the button that led here. Start finds the OK and Cancel
 * buttons by scene name, so Open and validationFailed depend on Start having run first. Open hides
 * both images by zeroing their scale, and only the matching case then gives one a size. Names and
 * prices are formatted into localized strings together with color codes. The static opened flag is
 * true between Open and Close.
 */
using UnityEngine;
using System;
	
    public class Confirm : GUIPanel
    {
		private GameObject m_btnOk;
		private GameObject m_btnCancel;

        public UILabel question;
        public UISlicedSprite carImage;
        public UISlicedSprite upgradeImage;

        public static bool opened = false;

        /// <summary>
        /// Used after a shop bill check fails. Only OK is shown again, because the SHOP_VALIDATION
        /// case hid both buttons, so Cancel stays hidden.
        /// </summary>
        public void validationFailed()
        {
            m_btnOk.SetActive(true);
            question.text = string.Format("Failed!");
        }

        protected override void Start()
        {
            base.Start();
		this.PanelType = PanelType.CONFIRM;

            m_btnOk = GameObject.Find("mnu Confirm btn OK");
            m_btnCancel = GameObject.Find("mnu Confirm btn Cancel");
        }

        protected override void Open()
        {
            base.Open();
        	opened = true;

            // Zero scale hides an image without deactivating it; any case below that needs an
            // image sets a real size.
            upgradeImage.transform.localScale = new Vector3(0, 0, 0);
            carImage.transform.localScale = new Vector3(0, 0, 0);
            
            // Buttons are shown again on every open because SHOP_VALIDATION turns them off.
            setButtonsEnabled();

            switch (ToConfirmButton.type)
            {
                case ToConfirmButton.confirmType.CHOOSEINGARAGE:
                    carImage.transform.localScale = new Vector3(0, 0, 0);
                    question.transform.localPosition = new Vector3(80, 0, 0);
                    question.lineWidth = 200;
                    // The requirement for the current race, looked up by mode, tier and race
                    // index, fills the single placeholder of the localized sentence.
                    question.text = string.Format(LocalizationNFD.instance.text_set_current_car(), RaceRequirement.TrackRequirements[UserData.currentMode][UserData.currentTier][UserData.currentRace]);
                    break;

                case ToConfirmButton.confirmType.UPGRADE:
                    question.transform.localPosition = new Vector3(80, 0, 0);
                    // The Weight icon gets a wide 150x50 box, and every other upgrade icon gets a
                    // square 100x100 box. The sprite name is built from the lowercased enum name.
                    if (UpgradeButton.curUpgrade == UpgradeItem.Weight)
                    {
                        upgradeImage.transform.localScale = new Vector3(150, 50, 0);
                    }
                    else
                    {
                        upgradeImage.transform.localScale = new Vector3(100, 100, 0);
                    }
                    upgradeImage.spriteName = "upgrade_" + UpgradeButton.curUpgrade.ToString().ToLower();
                    question.lineWidth = 200;
                    // Arguments must stay in this order to match the localized format: highlight
                    // color, upgrade name, cash color, price. The price is the car price times the
                    // cost factor for the item's current level, truncated to int. For example, a
                    // price of 20000 and a factor of 0.15 give 3000.
                    question.text = string.Format(
                        LocalizationNFD.instance.text_buy_upgrade(),
                        Utils.Color32ToString(Utils.colorBlue),
                        LocalizationNFD.GetUpgradeName(UpgradeButton.curUpgrade),
                        Utils.Color32ToString(Utils.colorCashEnough),
                        (int)(UserData.currentCarData.price * Upgrade.ItemCost[Upgrade.GetUpgradesForCurrentCar().GetAll()[Array.IndexOf(Enum.GetValues(typeof(UpgradeItem)), UpgradeButton.curUpgrade)]])
						);
                    break;

                case ToConfirmButton.confirmType.BUY_CAR:
                    question.transform.localPosition = new Vector3(80, 0, 0);
                    // The car's title serves both as its sprite name and as the name shown in the
                    // text.
                    carImage.spriteName = UserData.carsData[UserData.currentCarIndex].title;
                    carImage.transform.localScale = new Vector3(180, 130, 0);
                    question.lineWidth = 200;
                    question.text = string.Format(
                        LocalizationNFD.instance.text_buy_car(),
                        Utils.Color32ToString(Utils.colorBlue),
                        UserData.carsData[UserData.currentCarIndex].title,
                        Utils.Color32ToString(Utils.colorCashEnough), 
                        TopPanel.moneyToString(UserData.carsData[UserData.currentCarIndex].price)
						);
                    break;

                case ToConfirmButton.confirmType.DONATE:
                    question.transform.localPosition = new Vector3(80, 0, 0);
                    question.lineWidth = 200;
                    // Reward and price are read for the pack last chosen in the shop, which is
                    // stored in ShopBuyButton.donateType.
                    question.text = string.Format(
                        LocalizationNFD.instance.text_donate(),
                        Utils.Color32ToString(Utils.colorBlue),
                        Shop.donateReward[ShopBuyButton.donateType],
                        Utils.Color32ToString(Utils.colorCashEnough),
                        Shop.donatePrice[ShopBuyButton.donateType]
						);
                    break;

                case ToConfirmButton.confirmType.QUIT:
                    carImage.transform.localScale = new Vector3(0, 0, 0);
                    question.transform.localPosition = new Vector3(0, 0, 0);
                    question.lineWidth = 360;
                    question.text = string.Format(
                        LocalizationNFD.instance.text_quit()
						);
                    break;
                case ToConfirmButton.confirmType.TODONATECONFIRM:
                    // Only the text changes here, so position and line width stay as the previous
                    // open left them. Types with no case also keep the previous text.
                    question.text = string.Format("You don't have enough stars/cash to buy this car. Do you want to purchase some?");
                    break;
				case ToConfirmButton.confirmType.SHOP_VALIDATION:
					// Both buttons are hidden while the bill is checked, so the dialog offers no
					// choice until validationFailed shows OK again.
					setButtonsEnabled(false);
					carImage.transform.localScale = new Vector3(0, 0, 0);
                    question.transform.localPosition = new Vector3(0, 0, 0);
                    question.lineWidth = 360;
                    question.text = string.Format("Validating bill....");
					break;
            }
        }

        protected override void Close()
        {
            opened = false;
            base.Close();
        }

		protected void setButtonsEnabled(bool flag = true)
		{
			m_btnOk.SetActive(flag);
			m_btnCancel.SetActive(flag);
		}
    }
