// Stand-in for NGUI's UIImageButton: the sprite names the button shows at rest, hovered and pressed.
using UnityEngine;

public class UIImageButton : MonoBehaviour
{
	public string normalSprite;
	public string hoverSprite;
	public string pressedSprite;
}
