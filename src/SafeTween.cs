/*
 * Static helpers that start HOTween tweens on local scale, local position, widget color and local
 * rotation, each behind the same guard. With reset on, the property is first snapped to from; with
 * reset off, the call does nothing unless the property already equals from, so a tween that is
 * still running is not stacked. A yoyo tween runs two loops of time/2 each, out to the target and
 * back, so the whole round trip still takes time.
 */
using UnityEngine;
using Holoville.HOTween;

public class SafeTween
{
    public static void Scale(GameObject go, Vector3 from, Vector3 to, float time, bool reset = true, bool yoyo = true, EaseType eType = EaseType.EaseInQuint, float delay = 0f)
    {
        if (reset && go.transform.localScale != from)
        {
            go.transform.localScale = from;
        }
        else if (go.transform.localScale != from )
        {
            return;
        }

        if (!yoyo)
        {
            HOTween.To(go.transform, time, new TweenParms().Prop("localScale",to).Ease(eType).Delay(delay));
        } else
        {
            // Example: time 0.4 gives 0.2 seconds out and 0.2 seconds back, ending at the start
            // value.
            HOTween.To(go.transform, time / 2.0f, new TweenParms().Prop("localScale", to).Ease(eType).Loops(2, LoopType.Yoyo).Delay(delay));
        }
    }

    public static void Move(GameObject go, Vector3 from, Vector3 to, float time, bool reset = true, bool yoyo = true, EaseType eType = EaseType.EaseInQuint)
    {
        if (reset && go.transform.localPosition != from)
        {
            go.transform.localPosition = from;
        }
        else if (go.transform.localPosition != from)
        {
            return;
        }

        if (!yoyo)
        {
            HOTween.To(go.transform, time, new TweenParms().Prop("localPosition", to).Ease(eType));
        } else
        {
            HOTween.To(go.transform, time / 2.0f, new TweenParms().Prop("localPosition", to).Ease(eType).Loops(2,LoopType.Yoyo));
        }
    }

    /// <summary>
    /// Tweens the widget's color field directly, with the same guard and yoyo timing as Scale.
    /// </summary>
    public static void Color(UIWidget obj, Color from, Color to, float time, bool reset = true, bool yoyo = true, EaseType eType = EaseType.EaseInQuint, float delay = 0f)
    {
        if (reset && obj.color != from)
        {
            obj.color = from;
        }
        else if (obj.color != from)
        {
            return;
        }

        if (!yoyo)
        {
            HOTween.To(obj, time, new TweenParms().Prop("color", to).Ease(eType).Delay(delay));
        }
        else
        {
            HOTween.To(obj, time / 2.0f, new TweenParms().Prop("color", to).Ease(eType).Loops(2, LoopType.Yoyo).Delay(delay));
        }
    }

    /// <summary>
    /// The third Prop argument marks the target as relative, so the Euler angles in to are added to
    /// the current rotation rather than set.
    /// </summary>
    public static void Rotate(GameObject go, Quaternion from, Vector3 to, float time, bool reset = true, bool yoyo = true, EaseType eType = EaseType.EaseInQuint)
    {
        if (reset && go.transform.localRotation != from)
        {
            go.transform.localRotation = from;
        }
        // A whole turn ends at the start rotation, so the angle between them is 0.
        else if (Quaternion.Angle(go.transform.localRotation, from) != 0f)
        {
            return;
        }

        if (!yoyo)
        {
            HOTween.To(go.transform, time, new TweenParms().Prop("localRotation", to, true).Ease(eType));
        }
        else
        {
            HOTween.To(go.transform, time / 2.0f, new TweenParms().Prop("localRotation", to, true).Ease(eType).Loops(2, LoopType.Yoyo));
        }
    }
}
