/*
 * Every frame sets the Image's fill to _nowValue divided by 10000, so 5000 gives a half-filled
 * gauge.
 */
using UnityEngine;
using UnityEngine.UI;

//HP・EXPのゲージ
public class GuageAController : MonoBehaviour
{
    //現在の値（最大10000）
    public int _nowValue;

    void Update()
    {
        //現在の値をゲージの長さにする
        GetComponent<Image>().fillAmount = _nowValue / 10000f;
    }
}
