/*
 * The settings panel. Appear activates it, sets GameController's _SettingIsShow flag and refreshes
 * the three ON/OFF labels from the save; Disappear deactivates it and clears the flag. The
 * ChangeButtonStatus methods change only the label text and never the saved setting.
 */
using UnityEngine;
using UnityEngine.UI;

//設定パネル
public class SettingController : MonoBehaviour
{
    public GameController _GameController;
    //各設定のON/OFF表示
    public Text _TextAD;
    public Text _TextInfinity;
    public Text _TextMovie;

    //パネルを表示する
    public void Appear()
    {
        gameObject.SetActive(true);
        _GameController._SettingIsShow = true;
        Refresh();
    }

    //パネルを閉じる
    public void Disappear()
    {
        gameObject.SetActive(false);
        _GameController._SettingIsShow = false;
    }

    //セーブデータの設定をボタンに反映する
    public void Refresh()
    {
        // The DataManager is taken from the same GameObject as GameController.
        DataManager dataManager = _GameController.GetComponent<DataManager>();
        ChangeButtonStatus_AD(dataManager.AD_Setting);
        ChangeButtonStatus_Infinity(dataManager.INFINITY_Setting);
        ChangeButtonStatus_Movie(dataManager.Movie_Setting);
    }

    public void ChangeButtonStatus_AD(bool on)
    {
        _TextAD.text = on ? "ON" : "OFF";
    }

    public void ChangeButtonStatus_Infinity(bool on)
    {
        _TextInfinity.text = on ? "ON" : "OFF";
    }

    public void ChangeButtonStatus_Movie(bool on)
    {
        _TextMovie.text = on ? "ON" : "OFF";
    }
}
