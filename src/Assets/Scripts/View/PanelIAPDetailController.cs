/*
 * Shows or hides the panel by activating or deactivating its own GameObject.
 */
using UnityEngine;

//課金アイテム1つの詳細パネル
public class PanelIAPDetailController : MonoBehaviour
{
    public void Appear()
    {
        gameObject.SetActive(true);
    }

    public void Disappear()
    {
        gameObject.SetActive(false);
    }
}
