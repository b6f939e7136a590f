/*
 * Fires the Animator's VisibleTrigger or FadeOutTrigger to show the opening's title cover or fade
 * it out.
 */
using UnityEngine;

//オープニングのタイトルの覆い
public class SpriteCoverAllController : MonoBehaviour
{
    //タイトルを表示する
    public void VisibleAction()
    {
        GetComponent<Animator>().SetTrigger("VisibleTrigger");
    }

    //タイトルをフェードアウトする
    public void FadeOutAction()
    {
        GetComponent<Animator>().SetTrigger("FadeOutTrigger");
    }
}
