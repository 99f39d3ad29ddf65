// Stand-in for NGUI's UISprite, UISlicedSprite and UIFilledSprite: a sprite of an atlas by name,
// and the filled sprite's fill amount (0..1). Nothing is drawn.
using UnityEngine;

public class UISprite : UIWidget
{
	UIAtlas mAtlas;
	string mSpriteName;

	public UIAtlas atlas {
		get { return mAtlas; }
		set { mAtlas = value; }
	}

	public string spriteName {
		get { return mSpriteName; }
		set { mSpriteName = value; }
	}
}

public class UISlicedSprite : UISprite
{
}

public class UIFilledSprite : UISprite
{
	float mFillAmount = 1f;

	public float fillAmount {
		get { return mFillAmount; }
		set { mFillAmount = Mathf.Clamp01(value); }
	}
}
