/*
 * Ties a SwitchableMenu to one UITweener on a target transform. Awake picks the first tweener
 * whose tweenGroup equals the activator type's number, Start subscribes the parent menu's
 * Appearing_End or Fading_End to that tweener's onFinished, and Play runs the tween forward or
 * backward. The parent menu must be assigned before Start runs; SwitchableMenu does this in its
 * own Awake.
 */
using UnityEngine;

public class MenuActivator : MonoBehaviour 
{
	public enum ActivatorTypes { Appearing = 0, Fading = 1 }

	public Transform targetTweenerTransform = null;
	public ActivatorTypes typeAndTweenGroup;
	
	UITweener destinationTweener = null;

	SwitchableMenu _parentSwitchableMenu = null;
	public SwitchableMenu parentSwitchableMenu {
		get {return _parentSwitchableMenu;}
		set {_parentSwitchableMenu = value;}
	}

	void Awake ()
	{
		// With no target, or no tweener of its group on it, the activator disables itself;
		// SwitchableMenu then switches menus instantly.
		if(targetTweenerTransform == null) {enabled = false;return;}
		
		UITweener[] tweeners = targetTweenerTransform.GetComponents<UITweener>();
		if(DT.ObjectIsNull(this, tweeners, "UITweener[]", "tweeners", this)) return;
		
		// Appearing matches tween group 0 and Fading matches group 1; if several tweeners share
		// that group, only the first found is used.
		for(int k=0; k<tweeners.Length; k++) 
			if(tweeners[k].tweenGroup == (int)typeAndTweenGroup) 
				{destinationTweener = tweeners[k];break;}
		if(DT.ObjectIsNull(this, destinationTweener, "UITweener", "destinationTweener", this)) {enabled = false;return;}
		
	}

	void Start ()
	{
		if(DT.ObjectIsNull(this, parentSwitchableMenu, "SwitchableMenu", "parentSwitchableMenu", this)) return; 
			
		if(typeAndTweenGroup == ActivatorTypes.Appearing) {
			destinationTweener.onFinished += parentSwitchableMenu.Appearing_End; 
		}
		else { // ActivatorType.Fading
			destinationTweener.onFinished += parentSwitchableMenu.Fading_End;			
		}
	}
	
	public virtual void Play(bool flag) 
	{
		if(destinationTweener == null) return;
		destinationTweener.Play(flag);
	}
	
}
