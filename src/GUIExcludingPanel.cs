/*
 * Overlay panel: Open plays the sound but skips GUIPanel.Open, leaving cameFrom unchanged, and
 * stores the previous panel in from; Close resets from and opened.
 */
using UnityEngine;

public class GUIExcludingPanel : GUIPanel
{
    public static PanelType from;
    public static bool opened = false;

    protected override void Open()
    {
        if (mouseDownSound != null)
            NGUITools.PlaySound(mouseDownSound, Options.volumeSound);
        from = PanelChanger.prevPanelType;
        opened = true;
    }

    protected override void Close()
    {
        base.Close();
        from = PanelType.NONE;
        opened = false;
    }
}
