/*
 * Fills the shop's table of offer cells each time the panel opens, and turns the shop's input
 * colliders on when it opens and off when it closes. Open walks the table children in order and
 * pairs child i with Shop.donateOrder[i]. A non-negative entry selects a DonateType whose price,
 * reward, bonus and sprite come from Shop's lookup tables, -1 turns the cell into the free-money
 * offer, and -100 hides the cell. Hidden cells are kept in m_disabledCells and are reactivated at
 * the start of the next Open, so each opening starts from a fully visible table.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShopScroll : GUIExcludingPanel {
    /// <summary>
    /// Cells hidden by the last Open, which are reactivated before the table is filled again.
    /// </summary>
    private List<Transform> m_disabledCells;

    public static bool updateScrollablePart = false;

    protected override void Start() {
        base.Start();
        PanelType = PanelType.SHOP;
        m_disabledCells = new List<Transform>();
    }

    protected override void Open() {
        base.Open();
        // Shop colliders are enabled only while the panel is open; Close disables the same tagged
        // objects.
        foreach (GameObject colliderObject in GameObject.FindGameObjectsWithTag("ShopCollider")) {
            colliderObject.GetComponent<Collider>().enabled = true;
        }

        foreach (Transform cell in m_disabledCells) {
            cell.gameObject.SetActive(true);
        }
        m_disabledCells.Clear();

        UITable table = gameObject.GetComponent<UITable>();

        List<int> deleteList = new List<int>();
       
        // donateOrder needs at least as many entries as the table has children, because it is
        // indexed by child position.
        for (int i = 0; i < table.children.Count; i++)  {
            int typeindex = Shop.donateOrder[i];

            Transform t = table.children[i];
            if (typeindex >= 0) {
                // The star and the bonus label are shown only when the offer's bonus is nonzero.
                // The DonateType is the enum value at position typeindex in Enum.GetValues, which
                // orders values by their underlying number.
                Utils.getChildByName(t, "StarSprite").SetActive(Shop.donateBonus[(DonateType)System.Enum.GetValues(typeof(DonateType)).GetValue(typeindex)] != 0 ? true : false);
                Utils.getChildByName(t, "BonusLabel").SetActive(Shop.donateBonus[(DonateType)System.Enum.GetValues(typeof(DonateType)).GetValue(typeindex)] != 0 ? true : false);

                UILabel bonusLabel = Utils.getChildByName(t, "BonusLabel").GetComponent<UILabel>();
                int amount = Shop.donateBonus[(DonateType)System.Enum.GetValues(typeof(DonateType)).GetValue(typeindex)];
                // Entries with typeindex above 5 get the free caption under the amount, and the
                // others get the bonus caption.
                bonusLabel.text = amount.ToString() + "        \n" + (typeindex > 5 ? LocalizationNFD.instance.donate_free() : LocalizationNFD.instance.donate_bonus());
                
                ShopBuyButton but = t.gameObject.GetComponent<ShopBuyButton>();
                but.priceLabel.text = Shop.donatePrice[(DonateType)System.Enum.GetValues(typeof(DonateType)).GetValue(typeindex)];
                // For typeindex above 5 the reward text must parse as an int, because it is also
                // passed to misc_stars to build the stars suffix.
                but.rewardLabel.text = Shop.donateReward[(DonateType)System.Enum.GetValues(typeof(DonateType)).GetValue(typeindex)] + (typeindex > 5 ? " " + LocalizationNFD.instance.misc_stars(int.Parse(Shop.donateReward[(DonateType)System.Enum.GetValues(typeof(DonateType)).GetValue(typeindex)])) : string.Empty);
                but.type = (DonateType)System.Enum.GetValues(typeof(DonateType)).GetValue(typeindex);
                t.GetComponent<UIImageButton>().hoverSprite = t.GetComponent<UIImageButton>().normalSprite = t.GetComponent<UIImageButton>().pressedSprite = Shop.spriteNames[typeindex];
                t.GetComponentInChildren<UISlicedSprite>().spriteName = Shop.spriteNames[typeindex];
            } else if (typeindex == -1) {

                Utils.getChildByName(t, "BonusLabel").GetComponent<UILabel>().text = LocalizationNFD.instance.donate_get_money_for_free();
                Utils.getChildByName(t, "BonusLabel").SetActive(true);
                // The free offer reuses BonusLabel as a rotated banner: it is placed at (45, -55),
                // turned 45 degrees and given a y scale of 14.
                Utils.getChildByName(t, "BonusLabel").transform.localPosition = new Vector3(45.0f, -55.0f, 0.0f);
                Utils.getChildByName(t, "BonusLabel").transform.localEulerAngles = new Vector3(0.0f, 0.0f, 45.0f);
                Vector3 oldScale = Utils.getChildByName(t, "BonusLabel").transform.localScale;
                Utils.getChildByName(t, "BonusLabel").transform.localScale = new Vector3(oldScale.x, 14.0f, 0.0f);

                Utils.getChildByName(t, "StarSprite").SetActive(false);
                ShopBuyButton but = t.gameObject.GetComponent<ShopBuyButton>();
                but.priceLabel.text = string.Empty;
                but.rewardLabel.text = string.Empty;
                but.type = DonateType.free;
                t.GetComponent<UIImageButton>().hoverSprite = t.GetComponent<UIImageButton>().normalSprite = t.GetComponent<UIImageButton>().pressedSprite = "cashFree";
                t.GetComponentInChildren<UISlicedSprite>().spriteName = "cashFree";
            } else if (typeindex == -100) {
                deleteList.Add(i);
            }
          
        }
        
        // Cells are only deactivated, not removed, so table.children keeps its indices and the
        // next Open can line them up with donateOrder again.
        for (int i = deleteList.Count - 1; i >= 0; i--)
        {
            Transform cell = table.children[deleteList[i]];
            cell.gameObject.SetActive(false);
            m_disabledCells.Add(cell);
        }
    }

    protected override void Close() {
        base.Close();


        foreach (GameObject colliderObject in GameObject.FindGameObjectsWithTag("ShopCollider"))
        {
            colliderObject.GetComponent<Collider>().enabled = false;
        }
    }

    void Moved() {
        if (!Shop.showDots) {
            // When Shop.showDots is false, the shop camera snaps back to x = 0 before the
            // transition ends.
            Camera cam = GameObject.Find("Camera Shop").camera;
            cam.transform.localPosition = new Vector3(0.0f, cam.transform.localPosition.y, cam.transform.localPosition.z);
        }

        OnTransitionEnd();
    }
}
