/*
 * Single-app promo panel that adds switching of its own Button's interactability to the base show
 * and hide callbacks.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelADRenkei_SmallCR : AnimationCanvasGroupCR
{
    public Image ImageIcon;
    /// <summary>
    ///  Animation Completed Callback
    /// </summary>
    public override void ButtonAllActive()
    {
        base.ButtonAllActive();
        GetComponent<Button>().interactable = true;
    }

    /// <summary>
    ///  Animation Completed Callback
    /// </summary>
    public override void ButtonClosePushed()
    {
        // Locks the button until ButtonAllActive enables it again.
        base.ButtonClosePushed();
        GetComponent<Button>().interactable = false;
    }

}
