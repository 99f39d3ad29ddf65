/*
 * Builds, stacks and removes bonus offer buttons under the "Anchor" child, keeps the per-action
 * progress and raises bonus and rate-invite notifications. Start first loads the saved action
 * states and creates the per-type button lists, then creates buttons, then picks one bonus to
 * announce. Action states are 0 (not yet announced), 1 (announced) and 2 (completed), saved
 * through UserData as a '|'-separated string. Completing a bonus removes its button, saves the
 * state and restacks the rest, while the static flags carry upgrade-bonus and rate-invite state
 * between instances.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public enum BonusTypes
{
    BonusUpgrade,
    Action,
}

public class Bonus : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; MaxUpgradeFeature, CurBonusComplete and ShowBonusMessages read the current
    /// bonus through it.
    /// </summary>
    public static Bonus instance;

    /// <summary>
    /// Button names and notification parameters use a type's position in this array, so it follows
    /// the enum's declaration order.
    /// </summary>
    public static BonusTypes[] TypesArr = Enum.GetValues(typeof(BonusTypes)) as BonusTypes[];

    public BonusTypes CurBonusType;
    /// <summary>
    /// Stays -1 until ShowBonusMessages picks a button; for actions it indexes Action.TypesArr, for
    /// the upgrade bonus Upgrade.TypesArr.
    /// </summary>
    public int CurBonusSubtype = -1;

    /// <summary>
    /// Rows sit SpaceBetweenRows + offsetY = 57 units apart, going down from ButtonsOffset.y; row 2
    /// lands at y = 130 - 2 * 57 = 16.
    /// </summary>
    private const float SpaceBetweenRows = 2.0f;
    private static Vector3 ButtonsOffset = new Vector3(0, 130, 20);
    private int offsetY = 55;
    private static string ButtonNameBase = "btn";
    /// <summary>
    /// Indexed by enum position, so it must match BonusTypes in count and order.
    /// </summary>
    private static string[] ButtonSpecifikNames = new string[] { "BonusUpgrade", "Action" };

    private GameObject anchor;

    /// <summary>
    /// Holds one state (0, 1 or 2) per action type; buttons exist only for states 0 and 1.
    /// </summary>
    public Dictionary<ActionTypes, int> ActionsCompleted = new Dictionary<ActionTypes, int>();
    /// <summary>
    /// The lists are created in FillActionsCompletedDic and must exist before CreateButton indexes
    /// them.
    /// </summary>
    public Dictionary<BonusTypes, List<GameObject>> BonusButtons = new Dictionary<BonusTypes, List<GameObject>>();

    /// <summary>
    /// Read by GetBonusUpgradePrice through the current car's class.
    /// </summary>
    public static Dictionary<CarClassesEnum, float> BonusUpgradePrice = new Dictionary<CarClassesEnum, float> 
        { 
            { CarClassesEnum.A1, 2.99f },
            { CarClassesEnum.A2, 2.99f },
            { CarClassesEnum.B1, 1.99f},
            { CarClassesEnum.B2, 1.99f},
            { CarClassesEnum.C1, 0.99f},
            { CarClassesEnum.C2, 0.99f},
        };

    public UIAtlas atlas;
    public UIFont font;

    public static bool CanCreateUpgradeBonusBtn = false;

    public static bool ShowRateInvite = true;

    /// <summary>
    /// Set when the upgrade bonus has been announced, which stops ShowBonusMessages from choosing
    /// that button again.
    /// </summary>
    public static bool ShowUpgradeBonusForbiddance = false;

    public static int RateAward = 5000;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        this.anchor = Utils.getChildByName(this.transform, "Anchor", false);

        // Order matters: the loader creates BonusButtons and ActionsCompleted, CreateBonusButtons
        // reads both, and ShowBonusMessages needs the created buttons.
        FillActionsCompletedDic();
        CreateBonusButtons();
        ShowBonusMessages();

        // Status 0 becomes 1 only once every sprint race of city 0 has at least one star.
        if (UserData.RateStatus == 0) 
        {
            bool maxStar = true;
            for (int i = 0; i < CC.NUMBER_OF_RACES_IN_THE_CITY[0][RaceMode.Sprint]; i++)
            {
                if(UserData.racesLocalInfo[0][RaceMode.Sprint][i].stars == 0)
                {
                    maxStar = false;
                    break;
                }
            }

            if (maxStar)
            {
                UserData.SaveRateStatus(1);
            }
        }

        if (ShowRateInvite && UserData.RateStatus == 1)
        {
            GUIPanel.cameFrom = PanelType.MAIN;
            // Cleared before the note is added, so the invite shows at most once while the static
            // lives.
            ShowRateInvite = false;
            Notification.AddNote(NotificationInfo.InfoType.RATEGAME, LocalizationNFD.instance.bonustypes_action(), string.Format(LocalizationNFD.instance.rate_game_invite_text(), RateAward), 0);
        }
    }

    /// <summary>
    /// Collects every upgrade item whose level on the current car is below 2 and picks one at
    /// random; when none qualify, upgradeItem is left untouched and false is returned.
    /// </summary>
    public bool GetBonusUpgrade(ref UpgradeItem upgradeItem)
    {
        UpgradeParams curCarUpgrades = Upgrade.GetUpgradesForCurrentCar();
        List<UpgradeItem> UpgradesToUpg = new List<UpgradeItem>();
        foreach (UpgradeItem u in Upgrade.TypesArr)
            if (curCarUpgrades.GetAll()[Array.IndexOf(Upgrade.TypesArr, u)] < 2)
                UpgradesToUpg.Add(u);
        if (UpgradesToUpg.Count == 0)
            return false;
        System.Random rnd = new System.Random();
        upgradeItem = UpgradesToUpg[rnd.Next(0, UpgradesToUpg.Count)];
        return true;
    }
    
    public void CreateButton(int rowNum, BonusTypes bType, int subType)
    {
        int depth = NGUITools.CalculateNextDepth(this.anchor);

        int bTypeIndex = Array.IndexOf(Enum.GetValues(typeof(BonusTypes)), bType);

        GameObject newButtonGO = NGUITools.AddChild(this.anchor);
        // Suffix is the count of this type's buttons before adding, giving for example
        // "btnAction0", then "btnAction1".
        newButtonGO.name = ButtonNameBase + ButtonSpecifikNames[bTypeIndex] + BonusButtons[bType].Count.ToString();
        BonusButtons[bType].Add(newButtonGO);

        // Background
        UISlicedSprite background = NGUITools.AddWidget<UISlicedSprite>(newButtonGO);
        background.name = "Background";
        background.depth = depth;
        background.atlas = this.atlas;
        background.spriteName = bType == BonusTypes.Action ? "discount_cash" : "discount_upgrade";
        background.transform.localScale = new Vector3(50, 50, 1);
        background.MakePixelPerfect();

        // Label
        UILabel labelWidget = NGUITools.AddWidget<UILabel>(newButtonGO);
        labelWidget.name = "Label";
        labelWidget.font = this.font;
        labelWidget.gameObject.transform.localScale = new Vector3(22, 22, 1);
        labelWidget.gameObject.transform.localPosition = new Vector3(0, 1, -5);
        // For actions, subType indexes Action.TypesArr, and the label shows that action's percent.
        labelWidget.text = bType == BonusTypes.Action ? Action.All[Action.TypesArr[subType]].percent + "%" : string.Empty;

        NGUITools.AddWidgetCollider(newButtonGO);
        newButtonGO.collider.isTrigger = false;

        newButtonGO.transform.localPosition = CalcButtonPos(rowNum);

        // BonusButton keeps the type and subtype that BonusComplete and ShowBonusMessages match
        // on.
        newButtonGO.AddComponent<BonusButton>();
        newButtonGO.GetComponent<BonusButton>().bType = bType;
        newButtonGO.GetComponent<BonusButton>().subType = subType;

        newButtonGO.AddComponent<UIButtonScale>();
        newButtonGO.GetComponent<UIButtonScale>().tweenTarget = newButtonGO.transform.FindChild("Background");


        newButtonGO.AddComponent<UIButtonSound>();
        newButtonGO.GetComponent<UIButtonSound>().audioClip = Resources.Load("Sound/menu_panel", typeof(AudioClip)) as AudioClip;
        newButtonGO.GetComponent<UIButtonSound>().volume = 100;
    }

    /// <summary>
    /// Counts buttons of all types, so a new button takes the row under the last one.
    /// </summary>
    public int GetNumOfButtonRows()
    {
        int res = 0;
        foreach (BonusTypes val in Enum.GetValues(typeof(BonusTypes)))
        {
            res += BonusButtons[val].Count;
        }
        return res;
    }

    /// <summary>
    /// Restacks from row 0 in the anchor's child order, closing the gap a removed button leaves.
    /// </summary>
    public void MoveButtons()
    {
        int rowNum = 0;
        foreach (Transform child in this.anchor.transform)
        {
            child.localPosition = CalcButtonPos(rowNum);
            rowNum++;
        }

    }

    private Vector3 CalcButtonPos(int rowNum)
    {
        return new Vector3(ButtonsOffset.x, ButtonsOffset.y - rowNum * (SpaceBetweenRows + this.offsetY), ButtonsOffset.z);
    }

    /// <summary>
    /// Adds one button for each allowed action in state 0 or 1, then at most one upgrade button,
    /// which needs the flag, tutorial status 5 or higher and an upgradable item.
    /// </summary>
    public void CreateBonusButtons()
    {
        foreach (ActionTypes item in Action.TypesArr)
        {
            if (ActionsCompleted[item] <= 1 && Action.All[item].IsAllowed())
            {
                CreateButton(GetNumOfButtonRows(), BonusTypes.Action, Array.IndexOf(Action.TypesArr, item));
            }
        }

        // Only a placeholder for the ref argument; it is used only after GetBonusUpgrade returns
        // true and has overwritten it.
        UpgradeItem ui = UpgradeItem.Engine;
        if (CanCreateUpgradeBonusBtn && GameManager.tutorialStatus >= 5 && GetBonusUpgrade(ref ui))
        {
            CreateButton(GetNumOfButtonRows(), BonusTypes.BonusUpgrade, Array.IndexOf(Upgrade.TypesArr, ui));
        }
    }

    /// <summary>
    /// Runs once from Start; BonusButtons.Add would throw on a second call because the keys already
    /// exist.
    /// </summary>
    private void FillActionsCompletedDic()
    {
        ActionsCompleted.Clear();

        foreach (BonusTypes val in Enum.GetValues(typeof(BonusTypes)))
        {
            BonusButtons.Add(val, new List<GameObject>());
        }

        string actionsCompletedStr = UserData.LoadCompletedActions();
        // An empty string, a wrong field count or an unparsable field each reset every action to 0
        // and save that.
        if (actionsCompletedStr.Length == 0)
        {
            FillActionsCompletedDicByDefault();
            return;
        }

        // With three action types, "0|1|2" gives states 0, 1 and 2 in Action.TypesArr order.
        string[] splittedPocket = actionsCompletedStr.Split('|');
        if (splittedPocket.Length != Action.TypesArr.Length)
        {
            FillActionsCompletedDicByDefault();
            return;
        }

        int[] actionsCompleted = new int[splittedPocket.Length];
        try
        {
            for (int i = 0; i < actionsCompleted.Length; i++)
            {
                actionsCompleted[i] = Int32.Parse(splittedPocket[i]);
            }
        }
        catch (Exception e)
        {
            FillActionsCompletedDicByDefault();
            Debug.Log(e);
            return;
        }

        foreach (ActionTypes at in Action.TypesArr)
        {
            ActionsCompleted.Add(at, actionsCompleted[Array.IndexOf(Action.TypesArr, at)]);
        }
    }

    private void FillActionsCompletedDicByDefault()
    {
        ActionsCompleted.Clear();
        foreach (ActionTypes at in Action.TypesArr)
        {
            ActionsCompleted.Add(at, 0);
        }
        SaveCompletedActions();
    }

    private void SaveCompletedActions()
    {
        string actionsCompletedStr = string.Empty;

        foreach (ActionTypes at in Action.TypesArr)
        {
            // The separator goes only between values, so states [0, 2] save as "0|2".
            actionsCompletedStr += actionsCompletedStr.Length == 0 ? string.Empty : "|";
            actionsCompletedStr += ActionsCompleted[at].ToString();
        }
        UserData.SaveCompletedActions(actionsCompletedStr);

    }

    /// <summary>
    /// Marks an action completed (2) and saves, then removes the first matching button of that type
    /// and restacks the rest.
    /// </summary>
    public void BonusComplete(BonusTypes bType, int subType)
    {
        if (bType == BonusTypes.Action)
        {
            ActionsCompleted[Action.TypesArr[subType]] = 2;
            SaveCompletedActions();
        }

        // The copy keeps the list's indices, so RemoveAt(i) removes the same button; breaking
        // after the first removal keeps them aligned.
        GameObject[] gos = BonusButtons[bType].ToArray();

        for (int i = 0; i < gos.Length; i++)
        {
            // && binds tighter than ||, so for the upgrade type the first button in its list
            // matches whatever its subtype.
            if (gos[i].GetComponent<BonusButton>().bType == bType &&
                gos[i].GetComponent<BonusButton>().subType == subType &&
                bType == BonusTypes.Action ||
                bType == BonusTypes.BonusUpgrade)
            {
                BonusButtons[bType].RemoveAt(i);
                DestroyImmediate(gos[i]);
                if (bType == BonusTypes.BonusUpgrade)
                {
                    Bonus.CanCreateUpgradeBonusBtn = false;
                    Bonus.ShowUpgradeBonusForbiddance = false;
                }
                // DestroyImmediate has already detached the button, so MoveButtons restacks only
                // the remaining children.
                MoveButtons();
                break;
            }
        }
    }

    public static float GetBonusUpgradePrice()
    {
        // Treats classID as a power of two; classID 4 gives log2 = 2 and so the value at index 2
        // of Enum.GetValues(CarClassesEnum).
        int classIndex = (int)Math.Round(Math.Log(CC.CARS[UserData.currentCarIndex].classID, 2));
        return BonusUpgradePrice[(CarClassesEnum)Enum.GetValues(typeof(CarClassesEnum)).GetValue(classIndex)];
    }

    public void MaxUpgradeFeature()
    {
        // CurBonusSubtype is an index into Upgrade.TypesArr here.
        Upgrade.MaxUpgradeFeatureForCurrentCar(Bonus.instance.CurBonusSubtype);
        BonusComplete(BonusTypes.BonusUpgrade, Bonus.instance.CurBonusSubtype);
    }

    public void CurBonusComplete()
    {
        BonusComplete(Bonus.instance.CurBonusType, Bonus.instance.CurBonusSubtype);
    }

    /// <summary>
    /// Picks the highest-indexed allowed action still in state 0; failing that, the first upgrade
    /// button unless its announcement was already shown; otherwise it announces nothing.
    /// </summary>
    public void ShowBonusMessages()
    {
        int curActionIndex = -1;
        for (int i_item = ActionsCompleted.Count - 1; i_item >= 0; i_item--)
        {
            if (ActionsCompleted[Action.TypesArr[i_item]] == 0 && Action.All[Action.TypesArr[i_item]].IsAllowed())
            {
                curActionIndex = i_item;
                break;
            }
        }

        GameObject curBonusButton = null;
        // curActionIndex counts over all action types, and the Action button list only holds the
        // buttons that were created, so the button is found by its subtype.
        if (BonusButtons[BonusTypes.Action].Count > 0 && curActionIndex >= 0)
            curBonusButton = BonusButtons[BonusTypes.Action].Find(delegate(GameObject b) { return b.GetComponent<BonusButton>().subType == curActionIndex; });
        else if (BonusButtons[BonusTypes.BonusUpgrade].Count > 0 && !Bonus.ShowUpgradeBonusForbiddance)
            curBonusButton = BonusButtons[BonusTypes.BonusUpgrade][0];
        else
            return;

        Bonus.instance.CurBonusType = curBonusButton.GetComponent<BonusButton>().bType;
        Bonus.instance.CurBonusSubtype = curBonusButton.GetComponent<BonusButton>().subType;

        CreateNotification();
    }

    public void CreateNotification()
    {
        string infoTitle = string.Empty;
        string infoDesc = string.Empty;

        GUIPanel.cameFrom = PanelType.MAIN;

        switch (Bonus.instance.CurBonusType)
        {
            case BonusTypes.BonusUpgrade:
                infoTitle = LocalizationNFD.instance.bonustypes_bonusupgrade();
                infoDesc = string.Format(LocalizationNFD.instance.bonus_upgrade_confirm(), LocalizationNFD.GetUpgradeName(Upgrade.TypesArr[Bonus.instance.CurBonusSubtype]), Bonus.GetBonusUpgradePrice());
                // Clearing creation and setting the forbiddance keeps the upgrade bonus from being
                // offered or announced again.
                Bonus.CanCreateUpgradeBonusBtn = false;
                Bonus.ShowUpgradeBonusForbiddance = true;
                Notification.AddNote(NotificationInfo.InfoType.BONUS, infoTitle, infoDesc, Array.IndexOf(Enum.GetValues(typeof(BonusTypes)), Bonus.instance.CurBonusType));
                break;
            case BonusTypes.Action:
                infoTitle = LocalizationNFD.instance.bonustypes_action();
                ActionTypes at = Action.TypesArr[Bonus.instance.CurBonusSubtype];
                infoDesc = string.Format(LocalizationNFD.instance.bonus_action_confirm(), Action.All[at].percent, Action.All[at].quantity, Action.All[at].price, Action.All[at].old_price);
                // State 1 stops ShowBonusMessages from announcing this action again, while its
                // button stays because CreateBonusButtons keeps states up to 1.
                this.ActionsCompleted[Action.TypesArr[Bonus.instance.CurBonusSubtype]] = 1;
                SaveCompletedActions();

                Notification.AddNote(NotificationInfo.InfoType.BONUS, infoTitle, infoDesc, Array.IndexOf(Bonus.TypesArr, Bonus.instance.CurBonusType));
                break;
        }
    }
}
