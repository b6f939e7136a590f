/*
 * The ranking screen: Start initializes the save and shows the stored ranking points as "Point:N".
 * The back button loads MainScene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

//ランキング画面
public class RankingSceneController : MonoBehaviour
{
    private DataManager _dataManager;

    //ポイント表示
    public Text _TextPoint;

    private void Start()
    {
        _dataManager = GetComponent<DataManager>();
        _dataManager.Initialize();
        _TextPoint.text = "Point:" + _dataManager.Ranking_Point;
    }

    //メイン画面に戻る
    public void BackButtonPushed()
    {
        SceneManager.LoadScene("MainScene");
    }
}
