/// <summary>
/// 猫の色
/// </summary>
public enum SisonColorType
{
    Blue = 0,   //青
    Yellow,     //黄
    Red,        //赤
    Black,      //黒
    White,      //白
    Gray,       //灰色
    Brawn,      //茶
    DarkGreen,  //深緑
    Green,      //緑
    Orange,     //オレンジ
    Pink,       //ピンク
    Purple,     //紫
    /// <summary>
    /// Add colors above Count so it stays equal to the number of colors.
    /// </summary>
    Count
};
