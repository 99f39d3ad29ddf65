/*
 * Tweens this object's x and y scale with HOTween using an overshooting EaseOutBack, keeping z at
 * 1. show targets newScale, or showScale when newScale is 0, and hide targets hideScale.
 */
using UnityEngine;
using Holoville.HOTween;
public class ObjectHideShow : MonoBehaviour {

	public float hideScale;
	public float showScale = 1f;
	public float time = 0.2f;
	public void show(float newScale = 0, float time = 0.2f)
	{
		float scale;
		if(newScale == 0) scale = showScale;
		else scale = newScale;
		HOTween.To(this.gameObject.transform,time,new TweenParms().Prop("localScale",new Vector3(scale,scale,1f)).Ease(EaseType.EaseOutBack));
	}
	
	public void hide(float time = 0.2f)
	{
		HOTween.To(this.gameObject.transform,time,new TweenParms().Prop("localScale",new Vector3(hideScale,hideScale,1f)).Ease(EaseType.EaseOutBack));
	}
}
