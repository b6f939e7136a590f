/// <summary>
/// ゲームの状態
/// </summary>
enum GameMode
{
    /// <summary>
    /// Being zero, this is the value of any unassigned GameMode field.
    /// </summary>
    G_OpeningWait = 0,  //オープニングが終わるまでは操作できない
    G_Event,           //文章を見る
    G_ItemSend,        //品物を見る
    G_Control          //一覧から選択する
};
