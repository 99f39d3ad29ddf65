/*
 * Holds the in-app purchase catalogue as static tables keyed by DonateType: display price, reward
 * text, store product id and a per-pack integer. It also holds donateOrder, a list of indices,
 * plus a shop panel. The tables are static, so they are built once when Shop is first used and are
 * shared by every instance. The price strings read the Action and Bonus tables at that moment.
 * Awake can replace donateOrder, Start sets the panel type and the draggable camera, and Open
 * plays the open sound.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Values are used as indices: 0..11 match spriteNames and the donateOrder entries; the upgrade
/// entries are fixed at 16 onward, and free (the Tapjoy cell) takes 15.
/// </summary>
public enum DonateType {
	cash1,
	cash2,
	cash3,
	cash4,
	cash5,
	cash6,
	stars1,
	stars2,
	stars3,
	stars4,
	stars5,
	stars6,
	
	Discount75_170000,
	Discount70_900000,
	Discount75_2200000,
	
	free,
	Upgrade_A1 = 16,
	Upgrade_A2,
	Upgrade_B1,
	Upgrade_B2,
	Upgrade_C1,
	Upgrade_C2,
}

public class Shop : GUIExcludingPanel {
	
	/// <summary>
	/// Entries 0..11 are DonateType values in the order listed, so 2, 1, 0 puts cash3 before cash2
	/// and cash1. The -1 entry is not a DonateType value.
	/// </summary>
	public static List<int> donateOrder = new List<int>() {
		-1,
		2, 1, 0, 3, 4, 5,
		8, 7, 6, 9, 10, 11
	};
	
	public Texture2D[] dot;
	
	public static bool showDots = false;
	
	public static string[] spriteNames = new string[] {	"cash1", "cash2", "cash3", "cash4", "cash5", "cash6",
														"stars1", "stars2", "stars3", "stars4", "stars5", "stars6"};
	
	/// <summary>
	/// Built once at type initialisation. The discount and upgrade entries concatenate values read
	/// from Action.All and Bonus.BonusUpgradePrice at that time, so later changes to those tables
	/// are not picked up. free has no entry.
	/// </summary>
	public static Dictionary<DonateType, string> donatePrice = new Dictionary<DonateType, string>()
	{
		{DonateType.cash1, "USD 2.99"},
		{DonateType.cash2, "USD 4.99"},
		{DonateType.cash3, "USD 9.99"},
		{DonateType.cash4, "USD 19.99"},
		{DonateType.cash5, "USD 49.99"},
		{DonateType.cash6, "USD 99.99"},

		{DonateType.stars1, "USD 2.99"},
		{DonateType.stars2, "USD 4.99"},
		{DonateType.stars3, "USD 9.99"},
		{DonateType.stars4, "USD 19.99"},
		{DonateType.stars5, "USD 49.99"},
		{DonateType.stars6, "USD 99.99"},
		
		{DonateType.Discount75_170000, "USD " + Action.All[ActionTypes.Discount75_170000].price},
		{DonateType.Discount70_900000, "USD " + Action.All[ActionTypes.Discount75_170000].price },
		{DonateType.Discount75_2200000, "USD " + Action.All[ActionTypes.Discount75_170000].price },
		
		{DonateType.Upgrade_A1, "USD " + Bonus.BonusUpgradePrice[CarClassesEnum.A1]},
		{DonateType.Upgrade_A2, "USD " + Bonus.BonusUpgradePrice[CarClassesEnum.A2]},
		{DonateType.Upgrade_B1, "USD " + Bonus.BonusUpgradePrice[CarClassesEnum.B1]},
		{DonateType.Upgrade_B2, "USD " + Bonus.BonusUpgradePrice[CarClassesEnum.B2]},
		{DonateType.Upgrade_C1, "USD " + Bonus.BonusUpgradePrice[CarClassesEnum.C1]},
		{DonateType.Upgrade_C2, "USD " + Bonus.BonusUpgradePrice[CarClassesEnum.C2]}
		
	};

	/// <summary>
	/// Only the twelve cash and star packs have reward text. Discount, upgrade and free types have
	/// no entry.
	/// </summary>
	public static Dictionary<DonateType, string> donateReward = new Dictionary<DonateType, string>()
	{
		{DonateType.cash1, "$70 000"},
		{DonateType.cash2, "$170 000"},
		{DonateType.cash3, "$400 000"},
		{DonateType.cash4, "$900 000"},
		{DonateType.cash5, "$2 200 000"},
		{DonateType.cash6, "$5 000 000"},

		{DonateType.stars1, "2"},
		{DonateType.stars2, "5"},
		{DonateType.stars3, "12"},
		{DonateType.stars4, "30"},
		{DonateType.stars5, "90"},
		{DonateType.stars6, "210"}
	};

	
	/// <summary>
	/// Store product id for each purchasable type. Every DonateType except free has one.
	/// </summary>
	public static Dictionary<DonateType, string> donateString = new Dictionary<DonateType, string>()
	{
		{DonateType.cash1, "telrono.70_000_cash"},
		{DonateType.cash2, "telrono.170_000_cash"},
		{DonateType.cash3, "telrono.400_000_cash"},
		{DonateType.cash4, "telrono.900_000_cash"},
		{DonateType.cash5, "telrono.2_200_000_cash"},
		{DonateType.cash6, "telrono.5_000_000_cash"},

		{DonateType.stars1, "telrono.2_stars"},
		{DonateType.stars2, "telrono.5_stars"},
		{DonateType.stars3, "telrono.12_stars"},
		{DonateType.stars4, "telrono.30_stars"},
		{DonateType.stars5, "telrono.90_stars"},
		{DonateType.stars6, "telrono.210_stars"},

		{DonateType.Discount75_170000, "telrono.discount75_170000"},
		{DonateType.Discount70_900000, "telrono.discount70_900000"},
		{DonateType.Discount75_2200000, "telrono.discount75_2200000"},

		{DonateType.Upgrade_A1, "telrono.upgrade_a1"},
		{DonateType.Upgrade_A2, "telrono.upgrade_a2"},
		{DonateType.Upgrade_B1, "telrono.upgrade_b1"},
		{DonateType.Upgrade_B2, "telrono.upgrade_b2"},
		{DonateType.Upgrade_C1, "telrono.upgrade_c1"},
		{DonateType.Upgrade_C2, "telrono.upgrade_c2"}
	};
	
	/// <summary>
	/// Holds one integer per cash and star pack. It is zero for the two smallest packs of each kind
	/// and rises with pack size, up to 12 for cash and 30 for stars.
	/// </summary>
	public static Dictionary<DonateType, int> donateBonus = new Dictionary<DonateType, int>()
	{	
		{DonateType.cash1, 0},
		{DonateType.cash2, 0},
		{DonateType.cash3, 2},
		{DonateType.cash4, 4},
		{DonateType.cash5, 6},
		{DonateType.cash6, 12},
		{DonateType.stars1, 0},
		{DonateType.stars2, 0},
		{DonateType.stars3, 2},
		{DonateType.stars4, 6},
		{DonateType.stars5, 15},
		{DonateType.stars6, 30}
	};
	
	override protected void Awake()
	{
		base.Awake();
		// Because donateOrder is static, the replacement list stays in place for every later Shop.
		// The leading -1 is dropped, and -100 is inserted after the six cash entries.
		if (!CC.isTapjoyEnabled)
		{
			donateOrder = new List<int>() {
			2, 1, 0, 3, 4, 5,
			-100,
			8, 7, 6, 9, 10, 11
			};
		}
	}
	
	override protected void Start() 
	{
		base.Start();
		PanelType = PanelType.SHOP;
		// GameObject.Find only finds an active object named Camera Shop, so that camera must be
		// active when Start runs.
		alignDraggableCamera(GameObject.Find("Camera Shop"));
	}
	
	override protected void Open()
	{
		base.Open();
		// Plays only when a sound is assigned, at the user's sound volume.
		if (mouseDownSound != null) NGUITools.PlaySound(mouseDownSound, Options.volumeSound);
	}
	
	void Moved()
	{
		// Each call flips the static flag shared by all Shop instances, so two calls restore it.
		showDots = !showDots;
		OnTransitionEnd();
	}
}
