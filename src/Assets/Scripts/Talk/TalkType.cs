/// <summary>
/// どのタイミングで話させるかを決める
/// </summary>
public enum TalkType
{
    /// <summary>
    /// Values are implicit; inserting an entry shifts every later value.
    /// </summary>
    T_Opening = 0,      //オープニング
    T_Opening2,         //オープニング確認
    T_Money_Not_Enough, //お金足りな〜い
    T_EN_Not_Enough,    //エネルギーたりないっぽい？
    T_AdOff,            //広告を削除しました
    T_Infinity,         //永遠に動かして含めるっぽい(エネルギー３０購入時のみ)
    T_EnergyCell,       //詳細見る。きた！
    T_RestoreSuccess,   //リストア成功
    T_RestoreFailed,    //リストア失敗
    T_CAUTION_NET,      //ネットが繋がっていません
    T_RewardAD_Success,     //リワード広告が成功したよ、リワード付与
    T_RewardAD_Skipped,     //リワード広告が中断されたよ。リワードない。
    T_RewoarAD_Fail,        //リワード広告が失敗したよ。リワードない。
    T_UPDATE30,             //機能更新再度お読み下さい
    T_Random,   //ランダム

};
