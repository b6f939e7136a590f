/*
 * Every frame sets the Image's fill to _nowValue divided by 10000, so 2500 gives a quarter.
 * RedColor and BlueColor only change the Image's colour.
 */
using UnityEngine;
using UnityEngine.UI;

//ENのゲージ
public class GuageBController : MonoBehaviour
{
    //現在の値（最大10000）
    public int _nowValue;

    void Update()
    {
        //現在の値をゲージの長さにする
        GetComponent<Image>().fillAmount = _nowValue / 10000f;
    }

    //インフィニティ使用中は赤
    public void RedColor()
    {
        GetComponent<Image>().color = Color.red;
    }

    //通常は青
    public void BlueColor()
    {
        GetComponent<Image>().color = Color.blue;
    }
}
