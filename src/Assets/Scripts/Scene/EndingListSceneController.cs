/*
 * The ending list screen: Start initializes the save, labels each slot "Ending No.N" with its
 * title or "???", and enables only the buttons of unlocked endings. Pressing a button stores that
 * ending and a flag to return here, then loads EndingScene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

//エンディング一覧画面
public class EndingListSceneController : MonoBehaviour
{
    private DataManager _dataManager;

    //エンディング名（9個）
    public Text[] _TextEndings;
    //エンディングのボタン（9個）
    public Button[] _ButtonEndings;

    private void Start()
    {
        _dataManager = GetComponent<DataManager>();
        _dataManager.Initialize();
        // _TextEndings and _ButtonEndings need at least ED_Count entries, indexed by EndingType
        // value; slot 0 is shown as No.1.
        for (int i = 0; i < (int)EndingType.ED_Count; ++i)
        {
            EndingType type = (EndingType)i;
            bool unlocked = _dataManager.GetEndingIsUnLocked(type);
            //未解放のエンディングは題名を隠して押せなくする
            _TextEndings[i].text = "Ending No." + (i + 1) + " " + (unlocked ? _dataManager.GetEndingTitle(type) : "???");
            _ButtonEndings[i].interactable = unlocked;
        }
    }

    //解放済みのエンディングを再生する（終わったらこの画面に戻る）
    public void EndingButtonPushed(int index)
    {
        _dataManager.FromEndingLisetScene = true;
        _dataManager.SetNowEndingType((EndingType)index);
        SceneManager.LoadScene("EndingScene");
    }

    //メイン画面に戻る
    public void BackButtonPushed()
    {
        SceneManager.LoadScene("MainScene");
    }
}
