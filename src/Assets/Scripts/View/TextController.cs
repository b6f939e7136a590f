/*
 * Shows a given line in a UI text, activating it and its balloon image when the text is inactive;
 * another call hides both.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextController : MonoBehaviour
{
    public Text uiText;
    public Image ImageFukisashi;

    void Start()
    {
        
    }
    
    public void TextUpdate(string t)
    {
        // Only the text's state is checked; the image follows it.
        if (!uiText.IsActive())
        {
            uiText.gameObject.SetActive(true);
            ImageFukisashi.gameObject.SetActive(true);
        }
        //セリフを設定して表示する
        uiText.text = t;
    }

    public void disableFukidashi()
    {
        if (uiText.IsActive())
        {
            uiText.gameObject.SetActive(false);
            ImageFukisashi.gameObject.SetActive(false);
        }
    }
}
