/*
 * Handles the purchase of the access product. Start connects Unibiller's static events to the
 * IapBillValidator on the same object, wires the validator's verdicts to this component, and
 * starts the biller. The waiting indicator is shown while validation runs. An accepted access
 * purchase stores WasPaid = 1 and reports an ad event, and each handled outcome hides the
 * indicator again.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;

public class Buy_Unibill : MonoBehaviour {

    public WaitingIndicator indicator;

    IapBillValidator m_validator;

    enum State {
        None,
        Checking,
        Failed,
        Validated,
    }

    void Start () {

        if(Resources.Load("unibillInventory.json") == null) { 
            Debug.LogError("You must define your purchasable inventory within the inventory editor!");
            gameObject.SetActive(false); 
            return;
        }

        m_validator = gameObject.GetComponent<IapBillValidator>();
        
        m_validator.onPurchaseValidateStartedEvent += onValidationStarted;
        m_validator.onPurchaseValidatedEvent += onPurchased;
        m_validator.onPurchaseDeclinedEvent += onFailed;
        
        Unibiller.onBillerReady += onBillerReady;
        Unibiller.onPurchaseCancelled += m_validator.onPurchaseCancelled;
        Unibiller.onPurchaseFailed += m_validator.onPurchaseFailed;
        Unibiller.onPurchaseCompleteEvent += m_validator.onPurchasedCallback;
        
        Unibiller.Initialise();
    }

    /// <summary>
    /// Removes only the Unibiller subscriptions; the handlers on the validator's own events stay
    /// attached.
    /// </summary>
    void OnDestroy(){
        Unibiller.onBillerReady -= onBillerReady;
        Unibiller.onPurchaseCancelled -= m_validator.onPurchaseCancelled;
        Unibiller.onPurchaseFailed -= m_validator.onPurchaseFailed;
        Unibiller.onPurchaseCompleteEvent -= m_validator.onPurchasedCallback;
    }

    void onBillerReady(UnibillState state){
        Debug.Log("onBillerReady:" + state);
    }
   
    void onTransactionsRestored (bool success){
        Debug.Log("Transactions restored.");
    }

    void onValidationStarted(IapPayment e) {
        indicator.Show();
    }

    void onPurchased(IapPayment payment) {

        Debug.Log("Purchase OK: " + payment.item.Id);
        Debug.Log("Receipt: " + payment.receipt);
        Debug.Log(string.Format("{0} has now been purchased {1} times.", payment.item.name, Unibiller.GetPurchaseCount(payment.item)));

        // Only the access product is acted on; any other id is just logged and saved unchanged.
        switch (payment.item.Id) {

            case "telrono.play_access":
                // Stores 1 under WasPaid, then reads the value back only to log it.
                PlayerPrefs.SetInt("WasPaid", 1);

                Http.Manager.SendAdEvent("Access Purchased");
                Debug.Log("Set WasPaid = " + PlayerPrefs.GetInt("WasPaid", 0));
            break;

        }
        
        PlayerPrefs.Save();

        indicator.Hide();

    }

    /// <summary>
    /// Reports a cancelled access purchase as an ad event; the indicator is hidden for any id.
    /// </summary>
    void onCancelled(IapPayment payment){
        switch (payment.item.Id) {
            case "telrono.play_access":
                Http.Manager.SendAdEvent("Buy Access Cancelled");
            break;
        }
        Debug.Log("Purchase cancelled: " + payment.item.Id);
        indicator.Hide();
    }

    /// <summary>
    /// Reached through the validator's decline event; every id hides the indicator, but only the
    /// access product sends an ad event.
    /// </summary>
    void onFailed(IapPayment payment) {
        switch (payment.item.Id) {
            case "telrono.play_access":
                Http.Manager.SendAdEvent("Buy Access Failed");
            break;
        }
        Debug.Log("Purchase failed: " + payment.item.Id);
        indicator.Hide();
    }

}
