/*
 * The future-side item: it takes its sprite from the Resources path that GameController gives for
 * the item type, and fires Animator triggers to receive or remove it.
 */
using UnityEngine;

//未来側（受け取る側）のアイテム
public class ReceiveItemController : MonoBehaviour
{
    public GameController _GameController;

    //アイテムの画像を設定する
    public void SetItemImage(ItemType type)
    {
        GetComponent<SpriteRenderer>().sprite = Resources.Load(_GameController.GetItemFileName(type), typeof(Sprite)) as Sprite;
    }

    //未来に届く
    public void ReceiveItem()
    {
        GetComponent<Animator>().SetTrigger("ReceiveTrigger");
    }

    //受け取ったアイテムを消す
    public void DeleteItem()
    {
        GetComponent<Animator>().SetTrigger("DeleteTrigger");
    }
}
