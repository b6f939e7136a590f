/*
 * Holds the icon and text widgets PanelADRenkeiCR fills per app.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonADRenkeiCR : MonoBehaviour
{
    public Image ImageIcon;
    public Text TextAppName;
    public Text TextDescription;
    public Text TextDescription_Long;
}
