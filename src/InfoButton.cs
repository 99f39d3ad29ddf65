/*
 * When both guards pass, moves the dealer's car index back and then runs the base click.
 */
using UnityEngine;

class InfoButton : PanelChanger
{
    protected override void OnClick()
    {
        if (noTransitionsCheck() && noSecondTapCheck())
        {
            Dealer.CarIndexBack();
            doClick();
        }
    }
}
