/*
 * Drives in-app purchases for the shop. OnEnable connects Unibiller's static store events to the
 * IapBillValidator on the same object, wires the validator's verdicts back to this component, and
 * then starts the biller. When validation starts, the screen switches to the confirm panel. An
 * accept or a decline only sets m_state, and Update acts on that state once no panel transition is
 * running. Accepted purchases add money and/or stars in PlayerPrefs, chosen by product id, and
 * some of them also send a message to the object tagged BonusPanel.
 */
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class Bank_UniBill : MonoBehaviour {
	IapBillValidator m_validator;
	/// <summary>
	/// Written by the validator callbacks and read by Update, which sets it back to None after
	/// acting on a result.
	/// </summary>
	State m_state;
	/// <summary>
	/// The panel that was previous when validation began; Update restores it into PanelChanger and
	/// GUIExcludingPanel once the result is handled.
	/// </summary>
	PanelType m_prevPanelType;


	enum State {
		None,
		Checking,
		Failed,
		Validated

	}

    void OnEnable()
    {

        // Without the inventory asset the component switches itself off before the validator is
        // fetched. m_validator then stays null, and OnDisable checks for that.
        if(Resources.Load("unibillInventory.json") == null) { 
            Debug.LogError("You must define your purchasable inventory within the inventory editor!");
            gameObject.SetActive(false); 
            return;
        }

        // Needs an IapBillValidator on the same GameObject; it sits between the store callbacks
        // and the handlers below.
        m_validator = gameObject.GetComponent<IapBillValidator>();
        
        m_validator.onPurchaseValidateStartedEvent += onValidationStarted;
        m_validator.onPurchaseValidatedEvent += onPurchased;
        m_validator.onPurchaseDeclinedEvent += onFailed;
        
        Unibiller.onBillerReady += onBillerReady;
        Unibiller.onPurchaseCancelled += m_validator.onPurchaseCancelled;
        Unibiller.onPurchaseFailed += m_validator.onPurchaseFailed;
        Unibiller.onPurchaseCompleteEvent += m_validator.onPurchasedCallback;
        
        Unibiller.Initialise();

        // Clears any result left over from an earlier enable so that Update does not act on it.
        m_state = State.None;
    }

    // Unibill's static events outlive the menu: what OnEnable subscribed is taken back here, so a new
    // enable or a new menu does not hear a purchase twice.
    void OnDisable()
    {
        // A plain reference check, true only when OnEnable returned before assigning the
        // validator; nothing was subscribed in that case.
        if (ReferenceEquals(m_validator, null)) return;
        m_validator.onPurchaseValidateStartedEvent -= onValidationStarted;
        m_validator.onPurchaseValidatedEvent -= onPurchased;
        m_validator.onPurchaseDeclinedEvent -= onFailed;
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

    void onValidationStarted(IapPayment e)
    {
        m_state = State.Checking;

        // Captured before switching to the confirm panel, so that Update can put it back after the
        // result arrives.
        m_prevPanelType = PanelChanger.prevPanelType; 
        Debug.Log("m_prevPanelType = " + m_prevPanelType);

        // Marks the confirm panel as showing a shop validation before it is opened.
        ToConfirmButton.type = ToConfirmButton.confirmType.SHOP_VALIDATION;
        PanelChanger.CloseOpen(PanelChanger.currentPanelType, PanelType.CONFIRM); 
    }

    void onPurchased(IapPayment payment)
    {

        // Navigation is left to Update, which reopens the shop only after panel transitions
        // finish.
        m_state = State.Validated;

        Debug.Log("Purchase OK: " + payment.item.Id);
        Debug.Log("Receipt: " + payment.receipt);
        Debug.Log(string.Format("{0} has now been purchased {1} times.", payment.item.name, Unibiller.GetPurchaseCount(payment.item)));

        switch (payment.item.Id)
        {
            case "telrono.70_000_cash":
                // The default of 25000 applies when no PlayerMoney key exists yet, so a first
                // purchase of this pack leaves 25000 + 70000 = 95000.
                PlayerPrefs.SetInt("PlayerMoney", PlayerPrefs.GetInt("PlayerMoney", 25000) + 70000);
                break;
            case "telrono.170_000_cash":
                PlayerPrefs.SetInt("PlayerMoney", PlayerPrefs.GetInt("PlayerMoney", 25000) + 170000);
                break;

            case "telrono.400_000_cash":
                PlayerPrefs.SetInt("PlayerMoney", PlayerPrefs.GetInt("PlayerMoney", 25000) + 400000);
                // From this pack upward, the cash packs also grant stars: 2, 4, 6 and 12 for the
                // four larger sizes.
                PlayerPrefs.SetInt("PlayerStars", PlayerPrefs.GetInt("PlayerStars", 0) + 2);
                break;

            case "telrono.900_000_cash":
                PlayerPrefs.SetInt("PlayerMoney", PlayerPrefs.GetInt("PlayerMoney", 25000) + 900000);
                PlayerPrefs.SetInt("PlayerStars", PlayerPrefs.GetInt("PlayerStars", 0) + 4);
                break;

            case "telrono.2_200_000_cash":
                PlayerPrefs.SetInt("PlayerMoney", PlayerPrefs.GetInt("PlayerMoney", 25000) + 2200000);
                PlayerPrefs.SetInt("PlayerStars", PlayerPrefs.GetInt("PlayerStars", 0) + 6);
                break;

            case "telrono.5_000_000_cash":
                PlayerPrefs.SetInt("PlayerMoney", PlayerPrefs.GetInt("PlayerMoney", 25000) + 5000000);
                PlayerPrefs.SetInt("PlayerStars", PlayerPrefs.GetInt("PlayerStars", 0) + 12);
                break;


            case "telrono.2_stars":
                PlayerPrefs.SetInt("PlayerStars", PlayerPrefs.GetInt("PlayerStars", 0) + 2);
                break;
            case "telrono.5_stars":
                PlayerPrefs.SetInt("PlayerStars", PlayerPrefs.GetInt("PlayerStars", 0) + 5);
                break;
            case "telrono.12_stars":
                PlayerPrefs.SetInt("PlayerStars", PlayerPrefs.GetInt("PlayerStars", 0) + 12);
                break;
            case "telrono.30_stars":
                PlayerPrefs.SetInt("PlayerStars", PlayerPrefs.GetInt("PlayerStars", 0) + 30);
                break;
            case "telrono.90_stars":
                PlayerPrefs.SetInt("PlayerStars", PlayerPrefs.GetInt("PlayerStars", 0) + 90);
                break;
            case "telrono.210_stars":
                PlayerPrefs.SetInt("PlayerStars", PlayerPrefs.GetInt("PlayerStars", 0) + 210);
                break;
            
            // Discount offers credit money only, then call CurBonusComplete on the object tagged
            // BonusPanel; the lookup needs such an object to be active.
            case "telrono.discount75_170000":
                PlayerPrefs.SetInt("PlayerMoney", PlayerPrefs.GetInt("PlayerMoney", 25000) + 170000);

                GameObject b1 = GameObject.FindGameObjectWithTag("BonusPanel");
                b1.SendMessage("CurBonusComplete");
                break;

            case "telrono.discount70_900000":
                PlayerPrefs.SetInt("PlayerMoney", PlayerPrefs.GetInt("PlayerMoney", 25000) + 900000);
               
                GameObject b2 = GameObject.FindGameObjectWithTag("BonusPanel");
                b2.SendMessage("CurBonusComplete");
                break;

            case "telrono.discount75_2200000":
                PlayerPrefs.SetInt("PlayerMoney", PlayerPrefs.GetInt("PlayerMoney", 25000) + 2200000);
                
                GameObject b3 = GameObject.FindGameObjectWithTag("BonusPanel");
                b3.SendMessage("CurBonusComplete");
                break;

            // All six upgrade ids share one branch: each sends MaxUpgradeFeature to the BonusPanel
            // object, and no id is passed along.
            case "telrono.upgrade_a1":
            case "telrono.upgrade_a2":
            case "telrono.upgrade_b1":
            case "telrono.upgrade_b2":
            case "telrono.upgrade_c1":
            case "telrono.upgrade_c2":
                GameObject go = GameObject.FindGameObjectWithTag("BonusPanel");
                go.SendMessage("MaxUpgradeFeature");
                break;
        }

        // Flushes the changed keys; an id that matches no case still reaches this point and
        // changes nothing.
        PlayerPrefs.Save();

    }

    void onCancelled(IapPayment payment){
		Debug.Log("Purchase cancelled: " + payment.item.Id);
	}

    void onFailed(IapPayment payment)
    {
		Debug.Log("Purchase failed: " + payment.item.Id);

		// A decline counts as Failed only while a validation is in progress; otherwise the state
		// is left alone and Update shows nothing.
		if (m_state == State.Checking) {
			m_state = State.Failed;
		}
    }


	void Update () {
		// Results are held in m_state until PanelChanger reports no active transitions, so they
		// can wait across several frames.
		if (PanelChanger.activeTransitions <= 0) {
			if (m_state == State.Failed) {
				m_state = State.None;

                // Stays on the confirm panel, which is found by object name, and calls its
                // validationFailed; only the remembered previous panel is restored.
                GameObject.Find("Panel - Confirm").GetComponent<Confirm>().validationFailed();


                PanelChanger.prevPanelType = m_prevPanelType; 
                GUIExcludingPanel.from = m_prevPanelType;            
            }

			if (m_state == State.Validated) {
				m_state = State.None;

                // On success the shop is opened in place of whatever panel is current.
                PanelChanger.CloseOpen(PanelChanger.currentPanelType, PanelType.SHOP);
                GUIExcludingPanel.from = m_prevPanelType;
                PanelChanger.prevPanelType = m_prevPanelType;
            }	 
		}
	}
}
