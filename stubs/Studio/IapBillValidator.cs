// Stand-in for the studio's receipt validator (IapBillValidator, IapPayment): it takes Unibill's
// events and checks nothing with a server; a completed purchase with a receipt is validated, an
// empty receipt is declined, and a cancel or a failure is declined without a check.
using UnityEngine;

public class IapPayment
{
	public PurchasableItem item;
	public string receipt;

	internal IapPayment(PurchasableItem item, string receipt)
	{
		this.item = item;
		this.receipt = receipt;
	}
}

public class IapBillValidator : MonoBehaviour
{
	public event System.Action<IapPayment> onPurchaseValidateStartedEvent;
	public event System.Action<IapPayment> onPurchaseValidatedEvent;
	public event System.Action<IapPayment> onPurchaseDeclinedEvent;

	public void onPurchasedCallback(PurchaseEvent e)
	{
		IapPayment payment = new IapPayment(e.PurchasedItem, e.Receipt);
		if (onPurchaseValidateStartedEvent != null)
			onPurchaseValidateStartedEvent(payment);
		if (string.IsNullOrEmpty(payment.receipt))
			Decline(payment);
		else if (onPurchaseValidatedEvent != null)
			onPurchaseValidatedEvent(payment);
	}

	public void onPurchaseCancelled(PurchasableItem item)
	{
		Decline(new IapPayment(item, string.Empty));
	}

	public void onPurchaseFailed(PurchasableItem item)
	{
		Decline(new IapPayment(item, string.Empty));
	}

	void Decline(IapPayment payment)
	{
		if (onPurchaseDeclinedEvent != null)
			onPurchaseDeclinedEvent(payment);
	}
}
