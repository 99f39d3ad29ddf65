/*
 * Each frame, checks the UILabel text. When the text changes, it restarts a HOTween pulse from
 * scale1 up to scale2 times the original scale and back, using two yoyo loops.
 */
using UnityEngine;
using Holoville.HOTween;

public class LabelChange : MonoBehaviour {

	private Vector3 normalScale;
	public float scale1 = 1f;
	public float scale2 = 1.2f;
	public float animationTime = 0.2f;
	private string prevText = "0";

	void Awake(){
		// Captured in Awake, before Start rescales the object, so every scale target derives from
		// the editor scale.
		normalScale = this.transform.localScale;		
	}
	
	// Use this for initialization
	void Start () {
		this.gameObject.transform.localScale = normalScale*scale1;
	}
	
	// Update is called once per frame
	void Update () {
		UILabel label = this.gameObject.GetComponent<UILabel>();
		if(label.text != prevText)
		{
			// Snaps back to the base size first, so a change that arrives mid-pulse starts from
			// the same scale.
			if(this.gameObject.transform.localScale != normalScale*scale1)
			this.gameObject.transform.localScale = normalScale*scale1;
			prevText = label.text;
			HOTween.To(this.gameObject.transform,animationTime,new TweenParms().Prop("localScale",normalScale*scale2).Loops(2, LoopType.Yoyo));
		}
	}
}
