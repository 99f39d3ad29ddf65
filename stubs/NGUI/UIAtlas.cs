// Stand-in for NGUI's UIAtlas: the sprite sheet that sprites name; it holds nothing here.
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}
