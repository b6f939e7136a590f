/// <summary>
/// アイテムの名称定義
/// </summary>
public enum ItemType
{
    /// <summary>
    /// Values start at zero and rise by one, so each item doubles as an index.
    /// </summary>
    I_Water = 0,
    I_AirCleaner, 
    I_Battery, 
    I_Book, 
    I_Cake, 
    I_Dog, 
    I_Driver, 
    I_Game,
    I_Gas, 
    I_Key, 
    I_Knife,
    I_LetterSet, 
    I_Maruta, 
    I_Pen, 
    I_Saw, 
    I_Tidy, 
    I_varl, 
    I_Base, 
    I_Curry, 
    I_Fish, 
    I_Flower, 
    I_Green, 
    I_Steak, 
    I_ToothBlush, 
    I_Banpura, 
    I_Comics,   //漫画
    I_Danboru,  //段ボール
    I_Zippo,    //ジッポ

    /// <summary>
    /// I_Count equals the number of items above, 28, usable as an array size.
    /// </summary>
    I_Count
};
