/*
 * The item list. Pressing an item button stores that item as selected and fills the detail texts
 * from GameController; the send button then passes the selection to eventStart. The list is shown
 * and hidden through the Animator's "Show" bool, and EnableItems and EnableWaterOnly decide which
 * buttons can be pressed.
 */
using UnityEngine;
using UnityEngine.UI;

//アイテム一覧
public class ScrollViewController : MonoBehaviour
{
    public GameController _GameController;
    //アイテムのボタン（添字 = ItemType）
    public Button[] _ButtonItems;
    //アイテム詳細のテキスト
    public Text _TextItemName;
    public Text _TextItemDetail;
    public Text _TextItemPrice;

    //詳細に表示中のアイテム
    private ItemType _selectedItem;

    //アイテムが押されたら詳細を表示する
    public void ItemButtonPushed(int index)
    {
        // The button's index is cast to ItemType, so buttons must be wired with their ItemType
        // value.
        _selectedItem = (ItemType)index;
        _TextItemName.text = _GameController.getItemName(_selectedItem);
        _TextItemDetail.text = _GameController.getItemDetail(_selectedItem);
        _TextItemPrice.text = "￥" + _GameController.getItemPrice(_selectedItem);
        _GameController._ItemDetail.gameObject.SetActive(true);
    }

    //詳細の送るボタンで送る
    public void SendButtonPushed()
    {
        // Sends the item shown last; before any item has been pressed, this is ItemType 0.
        _GameController.eventStart(_selectedItem);
    }

    //全アイテムの選択可否
    public void EnableItems(bool b)
    {
        foreach (Button button in _ButtonItems)
        {
            button.interactable = b;
        }
    }

    //チュートリアル中は水だけ送れる
    public void EnableWaterOnly()
    {
        EnableItems(false);
        // This relies on _ButtonItems being indexed by ItemType.
        _ButtonItems[(int)ItemType.I_Water].interactable = true;
    }

    //一覧を表示する
    public void EnableAction()
    {
        GetComponent<Animator>().SetBool("Show", true);
    }

    //一覧を隠す
    public void DisableAction()
    {
        GetComponent<Animator>().SetBool("Show", false);
    }
}
