/*
 * Drives twenty energy icons through Animator triggers to show fill level and single uses.
 */
using UnityEngine;
using UnityEngine.UI;

public class OtherEnergyController : MonoBehaviour
{
    public Image[] _ImgEnergy;

    // セットするたびにエネルギー状態が変化
    public int Energy
    {
        set
        {
            // Each set visits indices 0 to 19, so _ImgEnergy needs at least 20 entries; e.g. 5
            // makes 0-4 green and 5-19 white.
            for (int i = 0; i < 20; i++)
            {
                if (i < value)
                {
                    _ImgEnergy[i].GetComponent<Animator>().SetTrigger("GreenTrigger");
                }
                else
                {
                    _ImgEnergy[i].GetComponent<Animator>().SetTrigger("WhiteTrigger");
                }
            }
        }
    }

    // エネルギー消費　Indexは0-19
    public void UseEnergy(int index)
    {
        _ImgEnergy[index].GetComponent<Animator>().SetTrigger("UseTrigger");
    }
}
