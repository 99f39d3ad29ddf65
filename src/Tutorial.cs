/*
 * Shows a tutorial tooltip when the player reaches this trigger. Start maps each tutorial step to
 * the trigger names in it; OnTriggerEnter looks up the step after the current status, shows the
 * window named after this object and disables its collider so it fires once.
 */
using UnityEngine;
using System.Collections.Generic;

public class Tutorial : MonoBehaviour
{
    private Transform triggerTransform;
    private Dictionary<int, List<string>> triggers = new  Dictionary<int, List<string>>();

	// Use this for initialization
	void Start ()
    {
        triggerTransform = this.transform;

        triggers.Add(1, new List<string>() { "1_1", "1_2", "1_3", "1_4" });
        triggers.Add(2, new List<string>() { "2_1", "2_2" });
	}

    private void OnTriggerEnter(Collider collision)
    {
        // The Player tag is checked on the parent, so a collider with no parent is ignored.
        Transform target = collision.transform.parent;
        if (target == null) 
            return;

        if (!target.gameObject.CompareTag("Player"))
            return;

        // Only statuses 0 and 1 are handled, reading steps 1 and 2; any other status ignores the
        // trigger.
        if (GameManager.tutorialStatus == 0 || GameManager.tutorialStatus == 1)
        {
            if (!triggers[GameManager.tutorialStatus + 1].Contains(triggerTransform.name))
        		return; 

        	ShowTutorialWindow(triggerTransform.name);

            triggerTransform.collider.enabled = false; 
        }
    }

    private void ShowTutorialWindow(string triggerName)
    {
        switch (triggerName)
        {
            // The welcome and opponents texts are format strings filled with a drift point value.
            case "1_1": Tooltip.ShowText(string.Format(LocalizationNFD.instance.training_welcome(),CC.TRAINING_DRIFT_POINTS_1), LocalizationNFD.instance.misc_welcome()); break;
            case "1_2": Tooltip.AddImage("controls_brake",new Vector3(100,60,0)); Tooltip.ShowText(LocalizationNFD.instance.training_use_brake(), LocalizationNFD.instance.misc_attention()); break;
            case "1_3": Tooltip.ShowText(LocalizationNFD.instance.training_drift_points(), LocalizationNFD.instance.misc_drift_points()); break;
            case "1_4": Tooltip.ShowText(LocalizationNFD.instance.training_options(), LocalizationNFD.instance.options_title()); break;
            case "2_1": Tooltip.ShowText(string.Format(LocalizationNFD.instance.training_opponents(),CC.TRAINING_DRIFT_POINTS_2), string.Empty); break;
        }
    }
}
