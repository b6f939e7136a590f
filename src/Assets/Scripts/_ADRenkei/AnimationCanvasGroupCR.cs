using UnityEngine;
using UnityEngine.UI;

public class AnimationCanvasGroupCR : MonoBehaviour
{
    public virtual void Hide()
    {
        var tmpAnim = GetComponent<Animator>();
        // Hide only clears the Animator's Show flag; with no Animator attached it does nothing and
        // the object stays active.
        if (tmpAnim != null)
        {
            tmpAnim.SetBool("Show", false);
        }
    }

    /// <summary>
    /// Hide Animation Completed Callback
    /// </summary>
    public virtual void ButtonAllActive()
    {

    }

    /// <summary>
    ///  Animation Completed Callback
    /// </summary>
    public virtual void ButtonClosePushed()
    {
        var tmpAnim = GetComponent<Animator>();
        tmpAnim.SetBool("Show", false);
    }

    /// <summary>
    /// Hide Animation Completed Callback
    /// </summary>
    public virtual void SetActiveFalse_Self()
    {
        gameObject.SetActive(false);
    }


}
