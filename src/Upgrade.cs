/*
 * Stores per-car upgrade levels, charges for upgrades, derives car ratings and applies the levels
 * to the car in a race. Each car title maps to six levels from 0 to 3. The table is saved as one
 * string with a group of six numbers per car and is checked when reloaded; an invalid save is
 * deleted and replaced by all-zero levels. Every change goes through SetUpgradesForCurrentCar,
 * which updates the car's rating and saves at once.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// GetAll and SetUpgrade address the fields by index 0 to 5, in this order.
/// </summary>
public struct UpgradeParams {
    public int engine;
    public int intake;
    public int handling;
    public int tires;
    public int weight;
    public int gearbox;

    public UpgradeParams(int _engine, int _intake, int _handling, int _tires, int _weight, int _gearbox) {
        engine = _engine;
        intake = _intake;
        handling = _handling;
        tires = _tires;
        weight = _weight;
        gearbox = _gearbox;
    }

    public List<int> GetAll() {
        List<int> ret = new List<int>();

        ret.Add(engine);
        ret.Add(intake);
        ret.Add(handling);
        ret.Add(tires);
        ret.Add(weight);
        ret.Add(gearbox);

        return ret;
    }

    /// <summary>
    /// An index outside 0 to 5 leaves the struct unchanged.
    /// </summary>
    public void SetUpgrade(int i, int value) {
        switch (i) {
            case 0:
                engine = value;
                break;
            case 1:
                intake = value;
                break;
            case 2:
                handling = value;
                break;
            case 3:
                tires = value;
                break;
            case 4:
                weight = value;
                break;
            case 5:
                gearbox = value;
                break;
        }
    }
}

public class Upgrade : GUIPanel {

    public static Dictionary<string, UpgradeParams> CarsUpgrades = new Dictionary<string, UpgradeParams>();
    /// <summary>
    /// The fraction of the car's price charged per upgrade, indexed by the current level: going
    /// from 0 to 1 costs 2.5 percent, 1 to 2 costs 5 percent and 2 to 3 costs 10 percent.
    /// </summary>
    public static float[] ItemCost = new float[3] { 0.025f, 0.05f, 0.1f };

    /// <summary>
    /// The change per level applied in a race: torque for the first two items, handling for the
    /// next two and mass for the last two.
    /// </summary>
    public static int EngineUpgradeBonus = 7;
    public static int SilencerUpgradeBonus = 7;

    public static float RudderUpgradeBonus = -0.06f;
    public static float TiresUpgradeBonus = -0.06f;

    public static int WeightUpgradeBonus = -75;
    public static int GearboxUpgradeBonus = -75;

    public static UpgradeItem[] TypesArr = System.Enum.GetValues(typeof(UpgradeItem)) as UpgradeItem[];    

    public static Upgrade instance;

    public GameObject button1;
    public GameObject button2;
    public GameObject button3;
    public GameObject button4;
    public GameObject button5;
    public GameObject button6;

    protected override void Awake() {
        PanelType = PanelType.UPGRADE;
	    instance = this;
    }

    protected override void Start() {
        base.Start();
        LoadUpgrades();
    }

    protected override void Update() {
        base.Update();
    }

    protected override void Open() {
        base.Open();
        UpdateButtonsLabels();
    }

    protected override void Close() {
	    base.Close();
    }

    void OnDestroy() {
	    instance = null;
    }

    static void LoadUpgrades() {
        string json = UserData.LoadUpgrades();
        
        // An empty save gives every car zero levels and writes that state back.
        if (json.Length == 0) {
            CarsUpgrades.Clear();
            for (int i = 0; i < CC.CARS.Length; i++) {
                CarsUpgrades.Add(CC.CARS[i].title, new UpgradeParams(0, 0, 0, 0, 0, 0));
            }
            UserData.SaveUpgrades(Pack_Upgrades_To_String());
        } else {
            // The table is cleared first because a failed unpack can leave some cars already
            // added; after DeleteUpgrades, LoadUpgrades runs again.
            CarsUpgrades.Clear();
            if (!Unpack_Upgrades_To_Dic(json)) {
                Debug.Log("Deleting Player Upgrades!");
                UserData.DeleteUpgrades();
                LoadUpgrades();
            }
        }

        for (int i = 0; i < CC.CARS.Length; i++) {
            UpdateCarRating(i);      
        }
    }

    static string Pack_Upgrades_To_String() {
        string json = string.Empty;

        foreach (var kvp in CarsUpgrades) {
            if (json.Length > 0)
                json += ";";
            // Each car becomes six numbers joined by |, and cars are joined by ;, for example
            // 1|0|2|0|0|3;0|0|0|0|0|0.
            json += string.Format("{0}|{1}|{2}|{3}|{4}|{5}", kvp.Value.engine, kvp.Value.intake, kvp.Value.handling, 
                                  kvp.Value.tires, kvp.Value.weight, kvp.Value.gearbox);
        }

        return json;
    }

    static bool Unpack_Upgrades_To_Dic(string str) {
        string[] cars = str.Split(';');

        // The save must hold exactly one group per car in CC.CARS, and groups are matched to cars
        // by position.
        if (cars.Length != CC.CARS.Length) {
            Debug.Log("Can't load data from registry. Invalid cars array length!");
            return false;
        }

        for (int i = 0; i < cars.Length; i++) {
            string[] upgradeValues = cars[i].Split('|');

            if (upgradeValues.Length != 6) {
                Debug.Log("Can't load data from registry. Invalid cars parameters number!");
                return false;
            }
            int[] values = new int[6];
            for (int j = 0; j < 6; j++) {
                // A non-numeric value makes the save invalid. Values outside 0 to 3 are reset to 0.
                if (!int.TryParse(upgradeValues[j], out values[j]))
                    return false;
                if (values[j] > 3 || values[j] < 0)
                    values[j] = 0;    
            }

            CarsUpgrades.Add(CC.CARS[i].title, new UpgradeParams(values[0], values[1], values[2], values[3],
                                                                values[4], values[5]));
        }

        return true;
    }

    public static void UpdateCarRating(int carIndex) {
        // The rating starts from the car's speed truncated to int and gains 2, 3 and 4 for
        // reaching levels 1, 2 and 3 of each upgrade. So an upgrade at level 2 adds 5, and all six
        // at level 3 add 54.
        CC.CARS[carIndex].rating = (int)CC.CARS[carIndex].speed;
        for (int j = 0; j < 6; j++) {

            for (int i = 0; i < 3; i++) {
                if (GetUpgradesForCar(carIndex).GetAll()[j] > i)
                    CC.CARS[carIndex].rating += i + 2;
            }
        }
    }

    public static UpgradeParams GetUpgradesForCar(int carIndex) {
        return CarsUpgrades[CC.CARS[carIndex].title];
    }

    public static UpgradeParams GetUpgradesForCurrentCar() {
        return GetUpgradesForCar(UserData.currentCarIndex);
    }

    static void SetUpgradesForCurrentCar(UpgradeParams up) {
        CarsUpgrades[CC.CARS[UserData.currentCarIndex].title] = up;
        UpdateCarRating(UserData.currentCarIndex);
        UserData.SaveUpgrades(Pack_Upgrades_To_String());
    }

    public static void UpgradeFeatureForCurrentCar(UpgradeItem item) {
        // The item's position among the UpgradeItem values is used as the field index, so that
        // enum's order must match the field order.
        int index = System.Array.IndexOf(System.Enum.GetValues(typeof(UpgradeItem)), item);

        // UpgradeParams is a struct, so p is a copy, and changes reach CarsUpgrades only through
        // SetUpgradesForCurrentCar.
        UpgradeParams p = CarsUpgrades[CC.CARS[UserData.currentCarIndex].title];

        // Nothing happens at level 3 or when the player cannot afford the cost. Example: for a car
        // priced 20000, going from level 1 costs 1000.
        if ((p.GetAll()[index] == 3) || UserData.playerMoney < (int) (UserData.currentCarData.price * ItemCost[p.GetAll()[index]]))
            return;
        
        UserData.AddPlayerMoney((int)-(UserData.currentCarData.price * ItemCost[p.GetAll()[index]]));

        p.SetUpgrade(index, Mathf.Clamp(p.GetAll()[index] + 1, 0, 3));

        SetUpgradesForCurrentCar(p);
        instance.UpdateButtonsLabels();
    }

    public static void MaxUpgradeFeatureForCurrentCar(int index) {

        UpgradeParams p = CarsUpgrades[CC.CARS[UserData.currentCarIndex].title];

        // Adding 3 and clamping sets the item straight to level 3 without charging.
        p.SetUpgrade(index, Mathf.Clamp(p.GetAll()[index] + 3, 0, 3));

        SetUpgradesForCurrentCar(p);
        instance.UpdateButtonsLabels();
    }

    public static void ApplyUpgradesInRace(GameObject player) {
        // Levels are reloaded from the save before use, and the bonuses add to the values the car
        // already has.
        LoadUpgrades();
	    
        UpgradeParams p = CarsUpgrades[CC.CARS[UserData.currentCarIndex].title];

	    if (player == null)
		    return;

        // Example: engine 3 and intake 2 add 35 to maxTorque, and weight 3 lowers mass by 225.
        player.GetComponent<CarSS>().maxTorque += p.engine * EngineUpgradeBonus;
        player.GetComponent<CarSS>().maxTorque += p.intake * SilencerUpgradeBonus;
        player.GetComponent<CarSS>().handlingTendency += p.handling * RudderUpgradeBonus;
        player.GetComponent<CarSS>().handlingTendency += p.tires * TiresUpgradeBonus;
        player.rigidbody.mass += p.weight * WeightUpgradeBonus;
        player.rigidbody.mass += p.gearbox * GearboxUpgradeBonus;
    }

    public void UpdateButtonsLabels() {
        for (int i = 0; i < 6; i++) {

            // Buttons are found by the names "btn 1" to "btn 6" and match field indices 0 to 5.
            GameObject button = GameObject.Find("btn " + (i + 1).ToString());

            Utils.getChildByName(button.transform, "Cost").GetComponent<UILabel>().text = "";

            Utils.getChildByName(button.transform, "level1").GetComponent<UISlicedSprite>().spriteName = GetUpgradesForCurrentCar().GetAll()[i] > 0 ? "upgrade_on" : "upgrade_off";
            Utils.getChildByName(button.transform, "level2").GetComponent<UISlicedSprite>().spriteName = GetUpgradesForCurrentCar().GetAll()[i] > 1 ? "upgrade_on" : "upgrade_off";
            Utils.getChildByName(button.transform, "level3").GetComponent<UISlicedSprite>().spriteName = GetUpgradesForCurrentCar().GetAll()[i] > 2 ? "upgrade_on" : "upgrade_off";

            // A maxed item keeps the empty cost label set above.
            if (GetUpgradesForCurrentCar().GetAll()[i] == 3) {
                continue;
            }

            int price = (int) (ItemCost[GetUpgradesForCurrentCar().GetAll()[i]] * UserData.currentCarData.price);

            Utils.getChildByName(button.transform, "Cost").GetComponent<UILabel>().text = "$" + price.ToString();

            // The cost turns to the not-enough colour when it exceeds the player's money, which
            // matches the check in UpgradeFeatureForCurrentCar.
            Utils.getChildByName(button.transform, "Cost").GetComponent<UILabel>().color = price > UserData.playerMoney ? Utils.colorCashNotEnough : Utils.colorCashEnough;
        }
    }
}
