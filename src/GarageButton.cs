/*
 * Handles a tap on a garage slot, ignoring it during panel transitions or multi-touch. An empty
 * slot opens the dealer. Any other slot makes its car current and returns to the main panel.
 */
using System;
using UnityEngine;

public class GarageButton : MonoBehaviour
{
    private void OnClick()
    {
        if (PanelChanger.activeTransitions > 0)
        {
            return;
        }

        if (Input.touchCount > 1)
        {
            return;
        }
        // The slot index is this button's position among the parent UITable's children.
        // Garage.getCarIndex maps it to a car, and an empty CarName label marks an empty slot.
        int slotIndex = gameObject.transform.parent.gameObject.GetComponent<UITable>().children.IndexOf(gameObject.transform);
        string carName = gameObject.transform.FindChild("CarName").GetComponent<UILabel>().text;
        if (carName == string.Empty)
        {
            PanelChanger.CloseOpen(PanelType.GARAGE, PanelType.DEALER);
        }
        else
        {
            UserData.currentCarGarageIndex = Garage.getCarIndex(slotIndex);
            UserData.setCurrentCar(UserData.getGlobalIndexFromGarage(UserData.currentCarGarageIndex));
            PanelChanger.CloseOpen(PanelType.GARAGE, PanelType.MAIN);
            Bonus.instance.BonusComplete(BonusTypes.BonusUpgrade, -1);
        }
    }
}
