//イベントのトリガーの種類
public enum EventFragType
{
    F_FlowerBase = 0,   //花壇建築イベント
    F_LetterPen,        //ペンINHサを渡してくれる
    F_MarutaSaw,        //木々を切る
    F_Communication,    //日記を読んで次へ進む
    F_FoodComplete,     //料理提出

    /// <summary>
    /// New flags go above F_Count so it stays equal to the number of flags.
    /// </summary>
    F_Count
};
