/*
 * Tweens the object's local scale over 0.3 seconds, to scaleTo on x and y when the mouse enters
 * and back to 1 when it leaves.
 */
using UnityEngine;

public class ObjectScale : MonoBehaviour
{
    public float scaleTo = 1.2f;

	void OnMouseEnter()
    {
        Holoville.HOTween.HOTween.To(base.gameObject.transform,0.3f,new Holoville.HOTween.TweenParms().Prop("localScale",new Vector3(scaleTo,scaleTo,1)));
    }

    void OnMouseExit()
    {
        Holoville.HOTween.HOTween.To(base.gameObject.transform, 0.3f, new Holoville.HOTween.TweenParms().Prop("localScale", new Vector3(1, 1, 1)));
    }
}
