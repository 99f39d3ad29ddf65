/*
 * Builds the dealer's scrolling row of cars the player does not own yet and scrolls the dealer
 * camera toward the selected one. GenerateCarsMenuButtons makes one slot for each unowned entry of
 * CC.CARS, laid out left to right. RefreshCarItemColors then tints every slot from the player's
 * stars and money and from the current shop index. The static needToUpdate flag, set by
 * Dealer.addCarToGarage, makes Open rebuild the slots. Open then calls CarSelected, which
 * recolours the slots and tweens the camera so the selected slot comes into view.
 */
using UnityEngine;

using Holoville.HOTween;
using Holoville.HOTween.Core;

public class DealerScroll : GUIPanel
{
    public GameObject carSlotPrefab;
    public static DealerScroll instance = null;

    public static bool needToUpdate = false;

    protected override void Awake(){
        // Setting instance in Awake makes it available before any Start runs.
        instance = this;
    }

    protected override void Start()
    {
        base.Start();
        this.PanelType = global::PanelType.DEALER;
        GenerateCarsMenuButtons();
        // The wheel factor is a fiftieth of the camera's momentum amount, so a momentum of 35
        // gives a wheel factor of 0.7.
        GameObject.Find("Camera Dealer").camera.GetComponent<UIDraggableCamera>().scrollWheelFactor = GameObject.Find("Camera Dealer").camera.GetComponent<UIDraggableCamera>().momentumAmount / 50f;
    }

    protected override void Open()
    {
        base.Open();

        if (needToUpdate)
        {
            GenerateCarsMenuButtons();
        }

        if (UserData.currentCarShopIndex == -1)
        {
            UserData.currentCarShopIndex = 0;
        }
        CarSelected(UserData.getGlobalIndex(UserData.currentCarShopIndex));
    }

    private void GenerateCarsMenuButtons()
    {
        // k counts only the slots placed so far, so unowned cars sit side by side with no gaps
        // left for owned ones.
        int k = 0;
        // Destroy takes effect at the end of the frame, so the old slots are detached at once and
        // only the new ones are counted and coloured below.
        foreach (Transform child in this.transform)
        {
            GameObject.Destroy(child.gameObject);
        }
        this.transform.DetachChildren();

        for (int i = 0; i < CC.CARS_TOTAL_COUNT; i++)
        {
            if (!UserData.ownedCars[i])
            {
                GameObject carItem = (GameObject)Instantiate(carSlotPrefab);

                // Each button gets a UIDragCamera aimed at this panel's draggable camera, so a
                // drag that starts on a slot still scrolls the row.
                UIDragCamera dragCamera = carItem.transform.FindChild("Button").gameObject.AddComponent<UIDragCamera>();
                dragCamera.draggableCamera = this.GetComponent<UIDragCamera>().draggableCamera;

                carItem.transform.parent = GameObject.Find("Panel - Dealer Drag").transform;
                // Slots are 214 units apart on x. The third slot (k = 2) lands at x = 428, y =
                // -45, z = -5.
                carItem.transform.localPosition = new Vector3(0 + 214 * k, -45, -5);
                carItem.transform.localScale = new Vector3(1, 1, 1);

                carItem.transform.FindChild("CarName").GetComponent<UILabel>().text = CC.CARS[i].title;
                carItem.transform.FindChild("StarsLabel").GetComponent<UILabel>().text = CC.CARS[i].starsToUnlock.ToString();
                carItem.transform.FindChild("CashLabel").GetComponent<UILabel>().text = CC.CARS[i].price.ToString();

                // carN holds the global car index, not the slot position, so the button identifies
                // its car even though owned cars are skipped.
                carItem.transform.FindChild("Button").gameObject.GetComponent<DealerButton>().carN = i;
                k++;
            }
        }

        // Listed slots plus owned cars should add up to the total count. A mismatch is reported,
        // and the slots are kept as built.
        if (this.transform.childCount + UserData.ownedCarsData.Count != CC.CARS_TOTAL_COUNT)
            DT.LogError(string.Format("Wrong total count of car buttons: {0} Must be {1}", this.transform.childCount, CC.CARS_TOTAL_COUNT));

        this.RefreshCarItemColors();

        // Clearing the flag after the rebuild makes Open skip rebuilding until another car is
        // added.
        needToUpdate = false;
    }

    private void RefreshCarItemColors()
    {
        foreach (Transform childTf in this.transform)
        {
            // The car is found again from its CarName label text, so the title written in
            // GenerateCarsMenuButtons must be one that getGlobalIndex can look up.
            int carGlobalIndex = UserData.getGlobalIndex(childTf.FindChild("CarName").GetComponent<UILabel>().text);
            // Only the slot matching currentCarShopIndex gets the green background; every other
            // slot is reset to white.
            if (UserData.getShopIndex(carGlobalIndex) == UserData.currentCarShopIndex)
            {
                childTf.FindChild("Button").FindChild("Background").GetComponent<UISprite>().color = new Color32(155, 255, 155, 255);
            }
            else
            {
                childTf.FindChild("Button").FindChild("Background").GetComponent<UISprite>().color = new Color32(255, 255, 255, 255);
            }
            // Each label turns red when its requirement is not met and keeps its own colour when
            // it is.
            childTf.FindChild("CarName").GetComponent<UILabel>().color = UserData.IsEnoughResourcesToBuyCar(carGlobalIndex) ? new Color32(155, 230, 230, 255) : new Color32(255, 50, 50, 255);
            childTf.FindChild("StarsLabel").GetComponent<UILabel>().color = UserData.IsEnoughStarsToBuyCar(carGlobalIndex) ? new Color32(255, 250, 150, 255) : new Color32(255, 50, 50, 255);
            childTf.FindChild("CashLabel").GetComponent<UILabel>().color = UserData.IsEnoughMoneyToBuyCar(carGlobalIndex) ? new Color32(170, 170, 170, 255) : new Color32(255, 50, 50, 255);

            // A lock icon shows, at its size in the slot prefab, while its requirement is unmet.
            if (UserData.IsEnoughStarsToBuyCar(carGlobalIndex))
            {
                childTf.FindChild("StarsLock").localScale = new Vector3(0.0f, 0.0f, 1.0f);
            }
            else
            {
                childTf.FindChild("StarsLock").localScale = carSlotPrefab.transform.FindChild("StarsLock").localScale;
            }
            if (UserData.IsEnoughMoneyToBuyCar(carGlobalIndex))
            {
                childTf.FindChild("CashLock").localScale = new Vector3(0.0f, 0.0f, 1.0f);
            }
            else
            {
                childTf.FindChild("CashLock").localScale = carSlotPrefab.transform.FindChild("CashLock").localScale;
            }
        }
    }

    public void CarSelected(int carN)
    {
        // Colours are refreshed on every selection so the green highlight follows
        // currentCarShopIndex.
        RefreshCarItemColors();

        int indF = UserData.getShopIndex(carN);

        // The first two and the last two slots leave the camera where it is. With 10 slots, only
        // shop indices 2 to 7 scroll it.
        if (indF < 2 || indF > this.transform.childCount - 3)
            return;

        // The first slot's background width stands in for every slot's width.
        float bw = this.transform.GetChild(0).FindChild("Button").FindChild("Background").localScale.x;
        // With a width of 214 and indF = 4, targetX is 90 + 214 × 2 = 518.
        float targetX = 90 + bw * (indF - 2);
        Debug.Log("Selected " + carN + " " + targetX);
        Transform transformToAlign = GameObject.Find("Camera Dealer").transform;

        // Only x moves to the target; y is kept and z is set to 0, easing in and out over 0.6
        // seconds.
        HOTween.To(transformToAlign, 0.6f, new TweenParms().Prop("localPosition", new Vector3(targetX, transformToAlign.localPosition.y, 0.0f))
            .Ease(EaseType.EaseInOutQuad));
    }

}
