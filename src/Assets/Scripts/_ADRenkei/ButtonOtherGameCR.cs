/*
 * Shows the button only once ADRenkeiCR has built its full panel, checked every frame; reading
 * instance creates the singleton if none exists.
 */
using UnityEngine;
using UnityEngine.UI;


public class ButtonOtherGameCR : MonoBehaviour
{
    #region Inspector Fields
    [SerializeField] private Button ButtonOtherGame;
    #endregion

    //PanelReady用
    #region UnityMethod
    void Update()
    {
        if (ADRenkeiCR.instance.PanelIsReady)
        {
            ButtonOtherGame.gameObject.SetActive(true);
        }
        else
        {
            ButtonOtherGame.gameObject.SetActive(false);
        }

    }
    #endregion
}
