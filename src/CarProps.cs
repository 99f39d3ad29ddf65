/*
 * Shows a car's speed as the fill of the sprite under the child named "FG SpeedFactor". Start
 * first checks that the sprite and the two transforms are assigned.
 */
using UnityEngine;

public class CarProps : GUIPanel
{
    public Transform showPoint;
    public Transform hidePoint;
    private UIFilledSprite filledSprite;

    // Use this for initialization
    protected override void Start ()
    {
		base.Start();
		this.PanelType = PanelType.CAR_PROPS;

        filledSprite = DT.FindComponentInObject<UIFilledSprite>(this.gameObject, this.transform, "FG SpeedFactor", true);
        if (DT.ObjectIsNull(this, filledSprite, "UIFilledSprite", "filledSprite", this)) return;
        if (DT.ObjectIsNull(this, showPoint, "Transform", "showPoint", this)) return;
        if (DT.ObjectIsNull(this, hidePoint, "Transform", "hidePoint", this)) return;
    }


	public void SetSpeed(int carIdx)
	{
		// Maps a car index linearly to a fill fraction, (idx*30 + 100)/825. Index 0 gives 100/825,
		// about 0.12, and index 10 gives 400/825, about 0.48.
		float _speed = (carIdx  * 30 + 500 - 400) / 825.0f;
		if (filledSprite != null)
		{
			filledSprite.fillAmount = _speed;
		}
	}

	private void SetSpeedToZero()
	{
		filledSprite.fillAmount = 0;
	}
	
	private void SetSpeedToOne()
	{
       filledSprite.fillAmount = 1f;
	}
}
