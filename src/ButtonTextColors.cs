/*
 * Holds colors set in the Inspector and turns a color into a bracketed hex prefix, with its alpha
 * byte read separately.
 */
using UnityEngine;


public class ButtonTextColors : MonoBehaviour
{
    public Color32 titleColor;
    public Color32 titleOwnedColor;
    public Color32 titleLockedColor;

    public Color32 moneyColor;
    public Color32 moneyLockedColor;

    public Color32 resourcesOwnedColor;

    public Color32 starsColor;
    public Color32 starsLockedColor;

    public string GetColoring(Color32 color)
    {
        // For example, r=255, g=128, b=0 gives "[ff8000]"; alpha is left out of this string.
        return string.Format("[{0:x2}{1:x2}{2:x2}]", color.r, color.g, color.b);
    }
    
    public byte GetAlpha(Color32 color)
    {
        return color.a;
    }
}
