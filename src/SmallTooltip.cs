/*
 * Shows one positioned tooltip that fades in and out and can slow game time while it is visible.
 * ShowText and Hide only set a target opacity on the static instance. Update moves the current
 * value toward that target each frame and applies its square as alpha to all child widgets. When
 * stopTime is set, it also sets the time scale to one minus the current value. The box collider is
 * enabled while text is shown, so a click can hide the tooltip.
 */
using UnityEngine;

class SmallTooltip : TextContainer {
    public static SmallTooltip mInstance;
    public UIAtlas atlas;
    
    private int offset = 10;

    UIWidget[] mWidgets;
    protected float mTarget;
    protected float mCurrent;
    private float startAnimationTime;
    public Vector2 scaleFrom = new Vector2(1.0f, 1.0f);
    public Vector2 scaleTo = new Vector2(1.2f, 1.2f);
    public static bool stopTime = true;
    public float appearSpeed = 10.0f;
    
    private bool hideOnClick;
    public GameObject pointer;

    void Awake() {
        mInstance = this;
        
        NGUITools.AddWidgetCollider(this.gameObject);
    }

    protected override void Start() {
        base.Start();

        mSize = this.transform.localScale;
        
        SetAlpha(0.0f);
    }

    public static void SetPointer (Vector3 pos, Vector3 direction) {
        mInstance.pointer.transform.localPosition = pos;
        mInstance.pointer.transform.localEulerAngles = direction;
    }
    public static void ShowText(string text, string title, Vector3 pos, bool hideOnClick = true, int lineWidth = 300, bool stopTime = true) {
        if (mInstance != null) {
            mInstance.hideOnClick = hideOnClick;
            mInstance.transform.localPosition = new Vector3(pos.x, pos.y, mInstance.transform.localPosition.z);
            SmallTooltip.stopTime = stopTime;
            mInstance.textLabel.lineWidth = lineWidth;
            mInstance.SetText(text, title);
            mInstance.mTarget = 1.0f;
        }
    }

    public static void Hide() {
        if (mInstance != null) {
            // Disabling the collider stops the hidden tooltip from catching clicks.
            mInstance.mTarget = 0.0f;
            mInstance.gameObject.GetComponent<BoxCollider>().enabled = false;
        }
    }

    protected override void SetText(string newText, string newTitle) {
        base.SetText(newText, newTitle);
        // The background is 20 times the label's relative size, and the label goes at its top-left
        // corner, inset by offset. A 200 by 60 background places the label at (-90, 20).
        background.transform.localScale = new Vector3(textLabel.relativeSize.x * 20.0f, textLabel.relativeSize.y * 20.0f, 0.0f);
        // Adding the widget collider again fits it to the resized background.
        NGUITools.AddWidgetCollider(this.gameObject);
        mInstance.gameObject.GetComponent<BoxCollider>().enabled = true;
        textLabel.transform.localPosition = new Vector3(-background.transform.localScale.x / 2 + offset, background.transform.localScale.y / 2 - offset, 0.0f);
    }

    void OnClick() {
        if (hideOnClick) {
            Hide();
        }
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
            // The blend factor grows with real time since the animation began, so at appearSpeed
            // 10 it reaches 1 after 0.1 s. Using real time keeps the fade running while the time
            // scale is lowered.
            mCurrent = Mathf.Lerp(mCurrent, mTarget, (Time.realtimeSinceStartup - startAnimationTime) * appearSpeed);
            if (Mathf.Abs(mCurrent - mTarget) < 0.001f) { 
                mCurrent = mTarget; 
                startAnimationTime = 0;
            }

            SetAlpha(mCurrent * mCurrent);

            if (stopTime) {
                // A fully shown tooltip gives a time scale of 0, and a half-shown one gives 0.5.
                GameManager.ChangeTimeScale(1.0f - mCurrent);
            }
        }          
    }
}
