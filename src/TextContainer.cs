/*
 * Serves as the base for the tooltips: it holds the text and title labels and rewrites text so
 * every run of digits outside square-bracket tags is coloured. SetText splits the label's
 * processed text into lines and makes sure the last line is empty. It then rebuilds each line,
 * opening the cash colour before a digit run and closing it with [-] when a non-digit follows.
 * Every line but the last gets [-] and a newline, which also closes a run that ends the line.
 */
using UnityEngine;
using System.Collections.Generic;

class TextContainer : MonoBehaviour  {
    public Camera uiCamera;
    public UILabel textLabel;
    public UILabel titleLabel;
    public UISlicedSprite background;
    protected int linesCount;
    protected int textSize;
    protected int titleSize;

    protected Vector3 mSize;
    protected Vector3 mPos = new Vector3(0.0f, 0.0f, 0.0f);

    public bool scalingTransitions = true;

    public string title {
        get {
            return titleLabel.text;
        }
    }

    public string text {
        get {
            return textLabel.text;
        }
    }

    protected virtual void Start() {
        // Label scales are stored truncated to int.
        textSize = (int)textLabel.transform.localScale.x;
        titleSize = (int)titleLabel.transform.localScale.x;

        if (uiCamera == null) {
            uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
        }
    }

    protected virtual void SetText(string newText, string newTitle) {
        // Can't work without a text label
        if (textLabel == null || string.IsNullOrEmpty(newText)) return;
        textLabel.text = newText;
        newText = textLabel.processedText;
        // Example: "Cost 25" becomes "Cost " plus the colour tag plus "25[-]\n", because the empty
        // line added below is the last one.
        string[] splitArray = newText.Split(new string[] { "\n" }, System.StringSplitOptions.None);
        newText = string.Empty;
        List<string> lines = new List<string>(splitArray);

        // Because the last line is always empty, every line with content ends with the closing tag
        // and a newline.
        if (lines[lines.Count - 1] != string.Empty) {
            lines.Add(string.Empty);
        }
        linesCount = lines.Count;

        for (int i = 0; i < linesCount; i++) {
            string line = lines[i];
            string newLine = string.Empty;
            // inBrackets keeps digits inside tags, such as colour codes, uncoloured. It is set
            // after the digit check, so it takes effect from the next character.
            bool inBrackets = false;
            bool isLastC = false;

            for (int j = 0; j < line.Length; j++) {
                char c = line[j];

                if (c == '0' || c == '1' || c == '2' || c == '3' || c == '4' || c == '5' || c == '6' || c == '7' || c == '8' || c == '9') {
                    if (!inBrackets) {
                        if (!isLastC) {
                            newLine += Utils.ColorToString(Utils.colorCashEnough);
                            isLastC = true;
                        }
                        
                    }
                }
                else {
                    if (isLastC) {
                        newLine += "[-]";
                        isLastC = false;
                    }
                }

                switch (c) {
                    case '[':
                        newLine = newLine + c;
                        inBrackets = true;
                        break;
                    case ']':
                        newLine = newLine + c;
                        inBrackets = false;
                        break;
                    default:
                        newLine = newLine + c;
                        break;
                }

            }
            if (i != linesCount - 1) {
                newLine += "[-]\n";
            }
            newText += newLine;

        }
        
        textLabel.text = newText;
        titleLabel.text = newTitle;
    }
}
