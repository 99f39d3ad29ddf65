/*
 * Describes the discounted bundle offers. Each Action pairs an offer type with an amount, a
 * current price, a former price and a discount percent. All holds one preset Action per offer type
 * for three types, keyed by that type, and IsAllowed gates each offer on the player's star count.
 */
using UnityEngine;
using System.Collections.Generic;

public class Action {

    public ActionTypes type;
    public float quantity;
    public float price;
    public float old_price;
    public int percent;

    public UIFont font;

    public Action(ActionTypes _type, float _quantity, float _price, float _old_price, int _percent) {
        type = _type;
        quantity = _quantity;
        price = _price;
        old_price = _old_price;
        percent = _percent;
    }

	/// <summary>
	/// GetValues returns an untyped Array; the as-cast turns it into the typed array of every
	/// ActionTypes value.
	/// </summary>
	public static ActionTypes[] TypesArr = System.Enum.GetValues(typeof(ActionTypes)) as ActionTypes[];
    public static Dictionary<ActionTypes, Action> All = new Dictionary<ActionTypes, Action>() {
            
            {ActionTypes.Discount75_170000,  new Action(ActionTypes.Discount75_170000, 170000, 1.99f, 4.99f, 75)},
            {ActionTypes.Discount70_900000,  new Action(ActionTypes.Discount70_900000, 900000, 5.99f, 19.99f, 70)},
            {ActionTypes.Discount75_2200000, new Action(ActionTypes.Discount75_2200000, 2200000, 12.99f, 49.99f, 75)},
            
        };

    /// <summary>
    /// Unlocks by UserData.playerStars. For example, 70 stars opens the first two offers but not
    /// the third, which needs 125. A type with no case here is never allowed.
    /// </summary>
    public bool IsAllowed() {
        switch (type) {
            case ActionTypes.Discount75_170000: if (UserData.playerStars >= 35) return true; else return false;
            case ActionTypes.Discount70_900000: if (UserData.playerStars >= 70) return true; else return false;
            case ActionTypes.Discount75_2200000: if (UserData.playerStars >= 125) return true; else return false;
        }

        return false;
    }
}
