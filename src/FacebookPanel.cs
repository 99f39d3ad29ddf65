using UnityEngine;

using Holoville.HOTween;
using Holoville.HOTween.Core;

public class FacebookPanel : GUIPanel
{
    /// <summary>
    /// The panel type is set in Awake, before Start runs.
    /// </summary>
    protected override void Awake(){
			base.Awake ();
			this.PanelType = global::PanelType.FACEBOOK;
	}
			
    // Use this for initialization
	protected override void Start()
	{
		base.Start();
	}
}
