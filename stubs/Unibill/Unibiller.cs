// Stand-in for Unibill, the in-app billing plugin: the inventory is read from
// Resources/unibillInventory.json and the store answers unpaid. A purchase is answered on the next
// frame as cancelled (failed for an unknown item or before Initialise), as the device's store
// would answer later; only a test's CompletePurchaseForTest completes one.
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

public enum UnibillState
{
	SUCCESS,
	CRITICAL_ERROR
}

public class PurchasableItem
{
	string id;
	string itemName;

	internal PurchasableItem(string id, string name)
	{
		this.id = id;
		itemName = name;
	}

	public string Id {
		get { return id; }
	}

	public string name {
		get { return itemName; }
	}
}

public class PurchaseEvent
{
	PurchasableItem item;
	string receipt;

	internal PurchaseEvent(PurchasableItem item, string receipt)
	{
		this.item = item;
		this.receipt = receipt;
	}

	public PurchasableItem PurchasedItem {
		get { return item; }
	}

	public string Receipt {
		get { return receipt; }
	}
}

public static class Unibiller
{
	// The object whose Update delivers the store's answers, as Unibill's own callback object does.
	class Callbacks : MonoBehaviour
	{
		void Update()
		{
			// Answers that a callback queues while these run wait for the next frame, because only
			// the copy taken here is delivered.
			System.Action[] due = pending.ToArray();
			pending.Clear();
			foreach (System.Action answer in due)
				answer();
		}
	}

	static List<PurchasableItem> items = new List<PurchasableItem>();
	static Dictionary<string, int> purchases = new Dictionary<string, int>();
	static List<System.Action> pending = new List<System.Action>();
	static Callbacks callbacks;
	static bool initialised;

	public static event System.Action<UnibillState> onBillerReady;
	public static event System.Action<PurchasableItem> onPurchaseCancelled;
	public static event System.Action<PurchasableItem> onPurchaseFailed;
	public static event System.Action<PurchaseEvent> onPurchaseCompleteEvent;

	static Unibiller()
	{
		Engine.onReset += Reset;
	}

	public static bool Initialised {
		get { return initialised; }
	}

	public static void Initialise()
	{
		items.Clear();
		initialised = false;
		TextAsset inventory = Resources.Load("unibillInventory.json") as TextAsset;
		if (inventory != null) {
			try {
				using (JsonDocument doc = JsonDocument.Parse(inventory.text))
					foreach (JsonElement e in doc.RootElement.GetProperty("items").EnumerateArray())
						items.Add(new PurchasableItem(e.GetProperty("id").GetString(), e.GetProperty("name").GetString()));
				initialised = true;
			} catch (JsonException) {
			} catch (KeyNotFoundException) {
			} catch (System.InvalidOperationException) {
			}
		}
		if (!initialised) {
			items.Clear();
			Debug.LogError("Unibill: no valid inventory at Resources/unibillInventory.json");
		}
		if (onBillerReady != null)
			onBillerReady(initialised ? UnibillState.SUCCESS : UnibillState.CRITICAL_ERROR);
	}

	public static PurchasableItem GetPurchasableItemById(string id)
	{
		foreach (PurchasableItem item in items)
			if (item.Id == id)
				return item;
		return null;
	}

	public static int GetPurchaseCount(PurchasableItem item)
	{
		int count;
		return item != null && purchases.TryGetValue(item.Id, out count) ? count : 0;
	}

	public static void initiatePurchase(PurchasableItem item, string payload = "")
	{
		PurchasableItem listed = item == null ? null : GetPurchasableItemById(item.Id);
		if (listed != null)
			Answer(delegate { if (onPurchaseCancelled != null) onPurchaseCancelled(listed); });
		else
			Answer(delegate { if (onPurchaseFailed != null) onPurchaseFailed(item); });
	}

	public static void initiatePurchase(string id, string payload = "")
	{
		PurchasableItem item = GetPurchasableItemById(id);
		// An id not in the inventory still reaches the store as an item made up on the spot, and
		// it is answered as failed.
		initiatePurchase(item ?? new PurchasableItem(id, id), payload);
	}

	// Test hook: the store completes a purchase of a listed item now, with the given receipt.
	public static void CompletePurchaseForTest(string id, string receipt)
	{
		PurchasableItem item = GetPurchasableItemById(id);
		if (item == null)
			throw new System.ArgumentException("Unibill has no item " + id + " (not initialised, or not in the inventory)");
		purchases[id] = GetPurchaseCount(item) + 1;
		if (onPurchaseCompleteEvent != null)
			onPurchaseCompleteEvent(new PurchaseEvent(item, receipt));
	}

	static void Answer(System.Action answer)
	{
		pending.Add(answer);
		if (callbacks == null) {
			GameObject go = new GameObject("Unibill");
			Object.DontDestroyOnLoad(go);
			callbacks = go.AddComponent<Callbacks>();
		}
	}

	static void Reset()
	{
		onBillerReady = null;
		onPurchaseCancelled = null;
		onPurchaseFailed = null;
		onPurchaseCompleteEvent = null;
		items.Clear();
		purchases.Clear();
		pending.Clear();
		callbacks = null;
		initialised = false;
	}
}
