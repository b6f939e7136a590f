/*
 * The present-side item: it takes its sprite from GameController's Resources path for the item
 * type, and PutItem and SendItem fire the Animator triggers that place it and send it.
 */
using UnityEngine;

//こちら側（送る側）のアイテム
public class SendItemController : MonoBehaviour
{
    public GameController _GameController;

    //アイテムの画像を設定する
    public void SetItemImage(ItemType type)
    {
        GetComponent<SpriteRenderer>().sprite = Resources.Load(_GameController.GetItemFileName(type), typeof(Sprite)) as Sprite;
    }

    //タイムマシンに置く
    public void PutItem()
    {
        GetComponent<Animator>().SetTrigger("PutTrigger");
    }

    //未来へ送る
    public void SendItem()
    {
        GetComponent<Animator>().SetTrigger("SendTrigger");
    }
}
