/*
 * Keeps the top bar's car and currency labels current by refreshing them every half second. When
 * no cars are owned and tutorialStatus is 2, it hides the back and options buttons until
 * EnableButtons restores them.
 */
using UnityEngine;

public class TopPanel : MonoBehaviour {
    public UILabel carNameLabel;
    public UILabel carClassLabel;
    public UILabel carPowerLabel;
    public UILabel starLabel;
    public UILabel cashLabel;
    public UILabel debugLabel;
    public static TopPanel instance;
    public GameObject backButton;
    public GameObject optionsButton;

    void Awake() {
        instance = this;
        NGUITools.AddWidgetCollider(backButton);
        NGUITools.AddWidgetCollider(optionsButton);
        if (UserData.ownedCarsData.Count == 0 && GameManager.tutorialStatus == 2) {
            // The back button is hidden by zero scale rather than deactivation, and EnableButtons
            // undoes this by setting the scale back to 1.
            backButton.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
            optionsButton.SetActive(false);
        }     
    }

    public void EnableButtons() {
        backButton.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        optionsButton.SetActive(true);
    }

    void OnDestroy() {
        instance = null;
    }

    public void UpdateLabels() {
        // The car line shows the title, then the quoted class name from
        // RaceRequirement.CarClasses, then the rating followed by C.R., each in its own colour.
        carNameLabel.text = Utils.Color32ToString(Utils.colorBlue) + 
                        UserData.currentCarData.title + " \n " +
                        Utils.Color32ToString(Utils.colorStarsEnough) + "'" +
                        RaceRequirement.CarClasses[UserData.currentCarData.classID] + "'[-] " +
                        Utils.Color32ToString(Utils.colorCashEnough) + UserData.currentCarData.rating + " C.R.";
        cashLabel.text = moneyToString(UserData.playerMoney);
        starLabel.text = starsToString(UserData.playerStars);
    }

    void Start() {
        // Runs at once and then every 0.5 s for as long as this object is active.
        InvokeRepeating("UpdateLabels", 0.0f, 0.5f);
    }

    public static string moneyToString(int amount) {
        return amount.ToString();
    }

    public static string starsToString(int amount) {
        return amount.ToString();
    }
}
