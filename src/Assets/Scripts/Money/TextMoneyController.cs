using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class TextMoneyController : MonoBehaviour
{
    //金額表示テキスト
    public Text _TextMoney;
    //現在の金額
    private int _nowValue = 0;
    //目標金額
    private int _targetValue = 0;

    /// <summary>
    /// Below one frame at 60fps, so each step in practice waits about one frame.
    /// </summary>
    private float _updateDelay = 0.01f; //コルーチンの待機時間
    
    // Start is called before the first frame update
    void Start()
    {
        
    }
    
    // Update is called once per frame
    void Update()
    {
        
    }

    //現在の所持金で更新してテキストを表示する
    public void UpdateTextNow(int money)
    {
        _TextMoney.text = "￥" + money.ToString();
        // Keeps the shown value as the start point for the next UpdateText.
        _nowValue = money;
    }

    //目標の所持金まで加算または減算したテキストに更新する
    public void UpdateText(int money)
    {
        _targetValue = money;

        if (_nowValue > _targetValue)             //今の所持金より目標所持金が少ないとき
        {
            // A gap of 101 or more moves a tenth of the gap by integer division: 1000 to 0 steps
            // to 900, and 101 steps by 10.
            if (_nowValue - _targetValue >= 101)     //差が100円以上ある時都度変更する値を増やす
            {
                _nowValue = _nowValue - (_nowValue - _targetValue) / 10;//差分を10分割して減らし値を小さくしておく
            }
            else
            {
                // Gaps of 100 or less close by one per step.
                _nowValue -= 1; //現在の所持金を減らす
            }

        }
        else if (_nowValue < _targetValue)        //今の所持金より目標所持金が多い時
        {
            if (_targetValue - _nowValue >= 101)     //差が100円以上ある時都度変更する値を増やす
            {
                _nowValue = _nowValue + (_targetValue - _nowValue) / 10; //差分を10分割して値を小さくして増やしておく
            }
            else
            {
               _nowValue += 1;   //現在の所持金を増やす
            }
        }

        UpdateTextNow(_nowValue);  //テキスト表示を更新する

        // The chain keeps rescheduling even after the target is reached. Each call starts another
        // chain, and all chains read the shared _targetValue, so the latest target wins.
        StartCoroutine(DelayMethod(_updateDelay, () =>
        {
            UpdateText(_targetValue);//_updateDelay秒後にこのメソッドを再起処理せずに加算または減算する
        }));
    }

    /// <summary>
    /// 指定した処理を遅延実行するメソッド
    /// </summary>
    /// <param name="waitTime"></param>
    /// <param name="action"></param>
    /// <returns></returns>
    private IEnumerator DelayMethod(float waitTime, System.Action action)
    {
        yield return new WaitForSeconds(waitTime);
        action();
    }
}
