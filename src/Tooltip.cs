/*
 * Shows the centred full tooltip, which can carry one icon to the left of its text and fades and
 * scales in and out. AddImage stores a pending image. The next SetText shifts and narrows the text
 * label to make room for it, rebuilds the icon panel, formats the text through the base class and
 * then drops the pending image. Update blends mCurrent toward the target set by ShowText or Hide,
 * uses its square as both alpha and scale, and lowers the time scale when stopTime is set.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Describes an icon by sprite name, local position and size.
/// </summary>
public class TextContainerImage {
    public string tag;
    public Vector3 position;
    public Vector3 size;

    public TextContainerImage(string tag, Vector3 pos, Vector3 size) {
        this.tag = tag;
        this.position = pos;
        this.size = size;
    }
}

class Tooltip : TextContainer {
    public static Tooltip mInstance;
    public UIAtlas atlas;
    protected Vector3 textPosition;
    private List<TextContainerImage> images;

    private int lineWidth;

    UIWidget[] mWidgets;
    protected float mTarget;
    protected float mCurrent;
    private float startAnimationTime;
    public Vector2 scaleFrom = new Vector2(1.0f, 1.0f);
    public Vector2 scaleTo = new Vector2(1.2f, 1.2f);
    public static bool stopTime = true;
    public float appearSpeed = 10.0f;

    void Awake() {
        images = new List<TextContainerImage>();
        mInstance = this;
        // The label's starting line width and position are the base values that SetText offsets
        // from on every call.
        lineWidth = textLabel.lineWidth;
        textPosition = textLabel.transform.localPosition;
    }

    void OnDestroy() {
        mInstance = null;
    }

    protected override void Start() {
        base.Start();

        mSize = this.transform.localScale;
        
        SetAlpha(0.0f);
    }

    public static void ShowText(string text, string title, bool stopTime = true) {
        if (mInstance != null) {
            Tooltip.stopTime = stopTime;
            mInstance.SetText(text, title);
            mInstance.mTarget = 1.0f;
            // Resetting startAnimationTime restarts the blend from the current value, so a new
            // show or hide is not cut short by an older start time.
            mInstance.startAnimationTime = 0;
        }
    }

    public static void AddImage(string spriteName, Vector3 size) {
        // Replacing the list keeps only the latest image, placed at (-180, 60).
        mInstance.images = new List<TextContainerImage>();
        mInstance.images.Add(new TextContainerImage(spriteName, new Vector3(-180, 60, 0), size));
    }

    void ShowImages() {
        if (Utils.FindTransform(transform, "imagesPanel") != null) {
            // Any panel from an earlier call is destroyed first, so icons do not pile up.
            Destroy(Utils.FindTransform(transform, "imagesPanel").gameObject);
        }

        GameObject imageContainer = new GameObject("imagesPanel");
        imageContainer.layer = LayerMask.NameToLayer(Utils.GUILayer);

        imageContainer.transform.parent = transform;
        imageContainer.transform.localPosition = new Vector3(0, 0, 0);
        imageContainer.transform.localScale = new Vector3(1, 1, 1);


        foreach (TextContainerImage image in images) {
            GameObject icon = new GameObject();
            icon.name = image.tag;
            icon.layer = LayerMask.NameToLayer(Utils.GUILayer);
            icon.transform.parent = imageContainer.transform;
            icon.AddComponent<UISlicedSprite>();
            UISlicedSprite iconSprite = icon.GetComponent<UISlicedSprite>();
            iconSprite.atlas = atlas;
            iconSprite.spriteName = image.tag;
            iconSprite.transform.localPosition = image.position;
            iconSprite.transform.localScale = new Vector3(image.size.x, image.size.y, 1);
            
        }
    }

    public static void AddText(string text) {
        // Appends to the label's current text, which already holds the tags SetText added, and
        // passes the result through SetText again.
        ShowText(mInstance.textLabel.text + text, mInstance.titleLabel.text, true);
    }

    public static void Hide() {
        if (mInstance != null) {
            mInstance.mTarget = 0.0f;
            mInstance.startAnimationTime = 0;
        }
    }

    protected override void SetText(string newText, string newTitle) {
        // With a 64-wide image and a base line width of 400, the label moves right by 84 and wraps
        // at 316.
        textLabel.transform.localPosition = textPosition + ((images.Count > 0) ? new Vector3(images[0].size.x + 20, 0.0f, 0.0f) : Vector3.zero);
        textLabel.lineWidth = lineWidth - ((images.Count > 0) ? (int)(images[0].size.x) + 20 : 0);
        ShowImages();
        base.SetText(newText, newTitle);
        // Clearing the list afterwards means a later ShowText has no image unless AddImage is
        // called again first.
        mInstance.images = new List<TextContainerImage>();
    }

    protected virtual void SetAlpha(float val) {
        mWidgets = GetComponentsInChildren<UIWidget>();
        for (int i = 0, imax = mWidgets.Length; i < imax; ++i) {
            UIWidget w = mWidgets[i];
            Color c = w.color;
            c.a = val;
            w.color = c;
        }
    }

    void Update() {
        if (mCurrent != mTarget) {
            if (startAnimationTime == 0) startAnimationTime = Time.realtimeSinceStartup;
            mCurrent = Mathf.Lerp(mCurrent, mTarget, (Time.realtimeSinceStartup - startAnimationTime) * appearSpeed);
            if (Mathf.Abs(mCurrent - mTarget) < 0.001f) { 
                mCurrent = mTarget; 
                startAnimationTime = 0;
            }
            SetAlpha(mCurrent * mCurrent);

            if (stopTime) {
                GameManager.ChangeTimeScale(1.0f - mCurrent);
            }
            if (scalingTransitions) {
                // The tooltip grows from nothing as it appears; at mCurrent 0.5 it is drawn at a
                // quarter of its scale and a quarter alpha.
                transform.localScale = new Vector3(mCurrent * mCurrent, mCurrent * mCurrent, 1.0f);
                // Position stays pinned to the parent's origin while scaling.
                transform.localPosition = Vector3.zero;
            }
        }
    }
}
