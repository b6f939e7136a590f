/// <summary>
/// エンディングの種類
/// </summary>
public enum EndingType
{
    ED_GameOver,        //ゲームオーバー
    ED_Change,          //すれ違い
    ED_Eaten,           //食われる
    ED_Dispair,         //絶望
    ED_FindPeople,      //文明探し
    ED_Living,          //生存
    ED_ComeWithMe,      //惑星一緒に来る
    ED_GoToFuture,      //故郷に帰る
    ED_ChangeTheWorld,  //違う世界から

    /// <summary>
    /// New endings go above ED_Count so it stays equal to the number of endings.
    /// </summary>
    ED_Count
}
