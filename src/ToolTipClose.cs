/*
 * Closes whichever tooltip owns this button: the large Tooltip when the parent carries one,
 * otherwise the small one.
 */
using UnityEngine;

public class ToolTipClose : MonoBehaviour
{
	void OnClick()
	{
		if (this.gameObject.transform.parent.gameObject.GetComponent<Tooltip>() != null)
		{
			Tooltip.Hide();
		}
		else
		{
			SmallTooltip.Hide();
		}
	}
}
