using UnityEngine;


/// <summary>
/// Drives a button's background colour and collider from its state, applying visuals only when the
/// state changes or a refresh is forced.
/// </summary>
public class ButtonBehaviour : MonoBehaviour
{
    public ButtonState   state = ButtonState.NORMAL;
    public bool      allowSelectFrozen;   // true allows collider on FROZEN state and states FROZEN_SELECTED; default false

    public enum ButtonState
    {
        UNDEFINED = 0,                    // NEVER assign
        NORMAL,                           // use for regular status
        SELECTED,                         // when button pushed - will stay selected
        FROZEN,                           // when button is blocked - least visible
        FROZEN_SELECTED,                  // when blocked but still selected - can be user defined too
        OFF,                              // when every element including collider must be inactive
        WRONG,                            // behaviour becomes inactive, attempt to mark as such
    }

    private const string SUBOBJECT_NAME_LABEL    = "UILabel";
    private const string SUBOBJECT_NAME_LABEL2   = "UILabel2";
    private const string SUBOBJECT_NAME_LABEL3   = "UILabel3";
    private const string SUBOBJECT_NAME_BG       = "UISlicedSprite";

    public Color normalStateBGColor;
    public Color frozenStateBGColor;
    public Color selectedStateBGColor;
    public Color frozenSelectedStateBGColor;

    private ButtonState lastState;         // state the button was in last update

    private UILabel lbl;
    private UILabel lbl2;
    private UILabel lbl3;
    private UISlicedSprite bg;

    public string text
    {
        get
        {
            return GetLabelText(lbl);
        }
        set
        {
            SetLabelText(lbl, value);
        }
    }
    public string text2
    {
        get
        {
            return GetLabelText(lbl2);
        }
        set
        {
            SetLabelText(lbl2, value);
        }
    }
    public string text3
    {
        get
        {
            return GetLabelText(lbl3);
        }
        set
        {
            SetLabelText(lbl3, value);
        }
    }

    /// <summary>
    /// Looks up the child label and sprite first so the forced refresh below has them; a missing
    /// main label or background turns the button WRONG.
    /// </summary>
    private void Awake()
    {
    // Check hierarchy and mark button as wrong as at least one of its elements is absent
        if (! IntegrityCheck()) MarkAsWrong();  // lbl2 and lbl3 aren't checked

        lastState = ButtonState.UNDEFINED;
        RefreshOutward(true);
    }

    private void OnEnable()
    {
        // Resetting lastState makes the next Update reapply visuals after re-enabling, since
        // UNDEFINED never equals a valid state.
        lastState = ButtonState.UNDEFINED;
    }

//----------    Update visuals    -------------------------------------------------------------
    void Update ()
    {
        RefreshOutward();
    }

//----------   change visual button state (except WRONG)  ------------------------------------
    public void RefreshOutward(bool forced)
    {
        // WRONG is final and never repainted; otherwise work is skipped when nothing changed,
        // unless forced.
        if(state == ButtonState.WRONG || (lastState == state && state != ButtonState.UNDEFINED && !forced))
        {
            return;
        }

        // OFF hides children and the collider but keeps this object active so Update keeps running
        // and can restore the button later.
        if (state == ButtonState.OFF)   // turn off every element including colliders
        {
            SetSelfAndChildrenActivty(false);
            lastState = state;
            return;
        }
        else if( forced && (state != ButtonState.OFF) || !forced && (lastState == ButtonState.OFF || lastState == ButtonState.UNDEFINED) )
        {
            SetSelfAndChildrenActivty(true);
        }

        switch(state)
        {
            case ButtonState.SELECTED:
            {
                bg.color = selectedStateBGColor;
                SetColliderActivity(true);
                break;
            }

            case ButtonState.FROZEN:
            {
                bg.color = frozenStateBGColor;
                if (! allowSelectFrozen)
                {
                    SetColliderActivity(false);
                }
                break;
            }

            case ButtonState.NORMAL:
            {
                bg.color = normalStateBGColor;
                SetColliderActivity(true);
                break;
            }

            case ButtonState.FROZEN_SELECTED:
            {
                bg.color = frozenSelectedStateBGColor;
                // The collider follows allowSelectFrozen here, so this state is only usable when
                // that flag is set.
                SetColliderActivity(allowSelectFrozen);
                if (!allowSelectFrozen)
                {
                    DT.LogError(string.Format("Button {0}: unacceptable state '{1}' while AllowSelectFrozen isn't set!", transform.name, state));
                }
                break;
            }

            // UNDEFINED reaches here only if assigned by hand; the button is then disabled for
            // good.
            case ButtonState.UNDEFINED:
            {
                DT.LogError(string.Format("Button {0}: State '{1}' must not be assigned manually!", transform.name, state));
                MarkAsWrong();
                break;
            }

            default:
            {
                DT.LogError(string.Format("Button {0}: Unhandled state: '{1}'", transform.name, state));
                break;
            }
        }
        lastState = state;
    }

    public void RefreshOutward()        //for updates
    {
        RefreshOutward(false);
    }

    public void ToCenterMainLabel()
    {
        lbl.transform.localPosition = Vector3.zero;
    }

//----------    Setup and configure the button elements     ---------------------------------
    private bool IntegrityCheck()
    {
        // Only the main label and background are required; the second and third labels are
        // optional and may stay null.
        bool rightInterface = true;     // return value

        rightInterface = rightInterface && (lbl  =  DT.FindComponentInObject<UILabel>(transform, SUBOBJECT_NAME_LABEL, false ))  != null;
        lbl2        = DT.FindComponentInObject<UILabel>(transform, SUBOBJECT_NAME_LABEL2, true);
        lbl3        = DT.FindComponentInObject<UILabel>(transform, SUBOBJECT_NAME_LABEL3, true);
        // The lookup runs before the && so bg is assigned even when the label check already
        // failed.
        rightInterface = (bg   = DT.FindComponentInObject<UISlicedSprite>(transform, SUBOBJECT_NAME_BG, false)) != null && rightInterface;

        return rightInterface;
    }

    private void SetLabelText(UILabel label, string newText)
    {
        // Skipping equal text avoids needless label updates every time text is set.
        if (label != null && label.text != newText)
        {
            label.text = newText;
        }
    }

    private string GetLabelText(UILabel label)
    {
        return label != null ? label.text : string.Empty;
    }

    /// <summary>
    /// Paints the button frozen, if a background exists, and drops clicks; RefreshOutward ignores
    /// it afterwards.
    /// </summary>
    private void MarkAsWrong()
    {
        state = ButtonState.WRONG;
        if (bg != null)
        {
            bg.color = frozenStateBGColor;
        }
        SetColliderActivity(false);
        DT.LogWarning(string.Format("Button '{0}' marked as WRONG!", transform.name));
    }

    /// <summary>
    /// Despite the name, this object itself is left alone and only descendants are toggled,
    /// inactive ones included.
    /// </summary>
    private void SetSelfAndChildrenActivty(bool flag)     // except self
    {
        Transform[] trs = GetComponentsInChildren<Transform>(true);    //includeInactive
        foreach(Transform tr in trs)
        {
            if (tr != transform)    //used to avoid self deactivation which prevents update() execution and further reactivation
            {
                tr.gameObject.SetActive(flag);
            }
        }
        SetColliderActivity(flag);
    }

    private void SetColliderActivity(bool flag)
    {
        var collider = GetComponent<Collider>();   // must be attached on gameObject of the script itself
        if (collider != null)
        {
            collider.enabled = flag;
        }
    }
}
