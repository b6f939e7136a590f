/*
 * The text is built once in Start from fields set before then; HP 30 and EXP -5 show "+30" and
 * "-5", and 0 shows "0". The object destroys itself three seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

//アイテムを送った結果の表示（プレハブ）
public class ResultTextCR : MonoBehaviour
{
    public Text _TextResult;
    public int HP;
    public int EXP;
    public int Price;
    public int Earn;
    public int Point;

    void Start()
    {
        _TextResult.text = "HP " + HP.ToString("+0;-0;0") + "\nEXP " + EXP.ToString("+0;-0;0") + "\nPrice ￥" + Price + "\nEarn ￥" + Earn + "\nPoint +" + Point;
        //3秒後に消える
        Destroy(gameObject, 3f);
    }
}
