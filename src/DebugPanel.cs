/*
 * Shows an on-screen text log while GameManager.debugMode is on. Awake registers the static
 * instance, resets the label to startText, and scales the panel to zero on x and y when debug mode
 * is off. Print appends one line per call. Once the shown text splits into more than 15 lines,
 * Print first resets the label to startText, which keeps the log short.
 */
using UnityEngine;
using System;

using Holoville.HOTween;
using Holoville.HOTween.Core;

class DebugPanel : MonoBehaviour
{
    public static string startText =
        "December 14.1\n- - - - - - - - - - - - - - - - -\n";
    public UILabel debugLabel;
    public static DebugPanel instance = null;
    public UISlicedSprite background;
    public static bool showed = false;

    private void Awake()
    {
        instance = this;
        ResetText();
        instance.gameObject.transform.localScale = GameManager.debugMode ? new Vector3(1, 1, 0) : new Vector3(0, 0, 0);
    }

    private void ResetText()
    {
        instance.debugLabel.text = startText;
    }

    public static void Print(string text)
    {
        if (!GameManager.debugMode)
        {
            return;
        }

        // Print does nothing before Awake has set instance or while the label has no processed
        // text yet.
        if (instance == null || instance.debugLabel.processedText == null)
            return;

        // The text splits on newlines, so 16 or more pieces trigger the reset. The reset comes
        // before the append, so the new line is the first one after startText.
        if (instance.debugLabel.processedText.Split(new string[] { "\n" }, StringSplitOptions.None).Length > 15)
        {
            instance.debugLabel.text = startText;
        }
        instance.debugLabel.text += text + "\n";
    }

    private void HideShowPanel()
    {
        // Each call flips the showed flag and fades the label's alpha from 0 to 1 or from 1 to 0
        // over 0.2 seconds, keeping its RGB values.
        showed = !showed;
        if (showed)
            SafeTween.Color(this.debugLabel, new Color(debugLabel.color.r, debugLabel.color.g, debugLabel.color.b, 0), new Color(debugLabel.color.r, debugLabel.color.g, debugLabel.color.b, 1), 0.2f);
        else
            SafeTween.Color(this.debugLabel, new Color(debugLabel.color.r, debugLabel.color.g, debugLabel.color.b, 1), new Color(debugLabel.color.r, debugLabel.color.g, debugLabel.color.b, 0), 0.2f);
    }
}
