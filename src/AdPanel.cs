/*
 * Marks this GUIPanel as the AD panel in Awake, once the base setup has run.
 */
using UnityEngine;

public class AdPanel : GUIPanel
{
     protected override void Awake()
	{
		base.Awake();
		this.PanelType = PanelType.AD;
	}

    // Use this for initialization
    protected override void Start ()
	{
		base.Start();
	}
}
