/*
 * Keeps all the save data in PlayerPrefs under fixed string keys. Every getter reads its key with
 * a default, and every setter writes the key straight back, so the class holds no copy of the data
 * apart from IsFirstLaunch. Booleans are stored as ints 1/0, times as DateTime tick counts in a
 * string, and lists as comma-joined strings that are split again on every read. Scene controllers
 * call Initialize before anything else. ResetDataForNextTime clears only the state of one run, and
 * DataSave calls PlayerPrefs.Save.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 全シーン共通のセーブデータ（PlayerPrefsに保存する）
/// </summary>
public class DataManager : MonoBehaviour
{
    //この起動で初めてセーブデータを作ったか
    public bool IsFirstLaunch { get; private set; }

    //セーブデータが無ければニューゲームの状態を保存する
    public void Initialize()
    {
        // The "SaveData" key is written only at the end of the new-game branch, so an existing
        // save is never overwritten and IsFirstLaunch stays false.
        if (PlayerPrefs.HasKey("SaveData"))
        {
            return;
        }
        ResetDataForNextTime();
        // The local talk stock starts as every index from 0 to LocalTalkDataCount-1; a count of 3
        // stores "0,1,2", and a count of 0 stores "".
        List<int> list = new List<int>();
        for (int i = 0; i < Constants.LocalTalkDataCount; ++i)
        {
            list.Add(i);
        }
        ListTalkIDStock_Local = list;
        // Movie defaults to on for a new save; the other settings read as false until they are
        // set.
        Movie_Setting = true;
        // The marker is set after the new-game values, so a later Initialize leaves them alone.
        PlayerPrefs.SetInt("SaveData", 1);
        IsFirstLaunch = true;
    }

    //1周分のデータをゲーム開始時の状態に戻す（エンディング・周回数・購入・設定などは残す）
    public void ResetDataForNextTime()
    {
        // HP 5000, EN 10000, money and EXP 0, and both regeneration times set to now. Loops,
        // unlocked endings, purchases and settings are left as they are.
        SetHP(5000);
        SetEN(10000);
        SetMoney(0);
        SetEXP(0);
        SetTimeHP();
        SetTimeEN();
        // One "Item_<name>" key for each ItemType below I_Count, the same key that GetItemCount
        // reads.
        for (int i = 0; i < (int)ItemType.I_Count; ++i)
        {
            PlayerPrefs.SetInt("Item_" + (ItemType)i, 0);
        }
        for (int i = 0; i < (int)EventFragType.F_Count; ++i)
        {
            SetEventFragUnlock((EventFragType)i, false);
        }
        TutrialIsDone(false);
    }

    //ディスクに書き込む
    public void DataSave() { PlayerPrefs.Save(); }

    //ステータス
    public int GetHP() { return PlayerPrefs.GetInt("HP", 0); }
    /// <summary>
    /// The setters store the value with no range check, and the getters return 0 for a key that was
    /// never set.
    /// </summary>
    public void SetHP(int value) { PlayerPrefs.SetInt("HP", value); }
    public int GetEN() { return PlayerPrefs.GetInt("EN", 0); }
    public void SetEN(int value) { PlayerPrefs.SetInt("EN", value); }
    public int GetEXP() { return PlayerPrefs.GetInt("EXP", 0); }
    public void SetEXP(int value) { PlayerPrefs.SetInt("EXP", value); }
    public int GetMoney() { return PlayerPrefs.GetInt("Money", 0); }
    public void SetMoney(int value) { PlayerPrefs.SetInt("Money", value); }

    //HP・ENを最後に計算した時刻（セッターは現在時刻を保存）
    public DateTime GetTimeHP() { return GetTime("TimeHP"); }
    /// <summary>
    /// DateTime.Now is local time, stored as its tick count.
    /// </summary>
    public void SetTimeHP() { SetTime("TimeHP", DateTime.Now); }
    public DateTime GetTimeEN() { return GetTime("TimeEN"); }
    public void SetTimeEN() { SetTime("TimeEN", DateTime.Now); }

    //アイテムを送った数
    public int GetItemCount(ItemType type) { return PlayerPrefs.GetInt("Item_" + type, 0); }
    /// <summary>
    /// Reads the stored count and writes it back plus one; a missing key counts as 0, so the first
    /// call stores 1.
    /// </summary>
    public void IncreaseItemCount(ItemType type) { PlayerPrefs.SetInt("Item_" + type, GetItemCount(type) + 1); }

    //イベントのフラグ
    public bool GetEventFrag(EventFragType type) { return GetBool("EventFrag_" + type); }
    public void SetEventFragUnlock(EventFragType type, bool unlock) { SetBool("EventFrag_" + type, unlock); }

    //チュートリアル・更新メッセージ
    public bool GetTutrialIsDone() { return GetBool("TutrialIsDone"); }
    public void TutrialIsDone(bool done) { SetBool("TutrialIsDone", done); }
    public bool IsUpdate30MessageIsDone { get { return GetBool("IsUpdate30MessageIsDone"); } set { SetBool("IsUpdate30MessageIsDone", value); } }

    //エンディング
    public bool GetEndingIsUnLocked(EndingType type) { return GetBool("Ending_" + type); }
    public void SetEnding(EndingType type, bool unlock) { SetBool("Ending_" + type, unlock); }
    /// <summary>
    /// With no stored value this gives EndingType 0.
    /// </summary>
    public EndingType GetNowEnding() { return (EndingType)PlayerPrefs.GetInt("NowEnding", 0); }
    public void SetNowEndingType(EndingType type) { PlayerPrefs.SetInt("NowEnding", (int)type); }
    //エンディングリスト画面から再生したか
    public bool FromEndingLisetScene { get { return GetBool("FromEndingLisetScene"); } set { SetBool("FromEndingLisetScene", value); } }
    public int GetLoops() { return PlayerPrefs.GetInt("Loops", 0); }
    public void IncreaseLoops() { PlayerPrefs.SetInt("Loops", GetLoops() + 1); }

    //エンディングの題名
    public string GetEndingTitle(EndingType type)
    {
        // Any EndingType not listed here, including ED_Count or a value outside the enum, gets the
        // last title.
        switch (type)
        {
            case EndingType.ED_GameOver:
                return "游戏结束";
            case EndingType.ED_Change:
                return "擦肩而过";
            case EndingType.ED_Eaten:
                return "被吃掉";
            case EndingType.ED_Dispair:
                return "绝望";
            case EndingType.ED_FindPeople:
                return "寻找文明";
            case EndingType.ED_Living:
                return "生存";
            case EndingType.ED_ComeWithMe:
                return "一起来吧";
            case EndingType.ED_GoToFuture:
                return "回到故乡";
            default:
                return "来自另一个世界";
        }
    }

    //購入・設定
    public bool AD_Purchased { get { return GetBool("AD_Purchased"); } set { SetBool("AD_Purchased", value); } }
    public bool AD_Setting { get { return GetBool("AD_Setting"); } set { SetBool("AD_Setting", value); } }
    public bool INFINITY_Purchased { get { return GetBool("INFINITY_Purchased"); } set { SetBool("INFINITY_Purchased", value); } }
    public bool INFINITY_Setting { get { return GetBool("INFINITY_Setting"); } set { SetBool("INFINITY_Setting", value); } }
    public bool ChangeColor_Purchased { get { return GetBool("ChangeColor_Purchased"); } set { SetBool("ChangeColor_Purchased", value); } }
    public bool Movie_Setting { get { return GetBool("Movie_Setting"); } set { SetBool("Movie_Setting", value); } }
    public int ENERGYCELL { get { return PlayerPrefs.GetInt("ENERGYCELL", 0); } set { PlayerPrefs.SetInt("ENERGYCELL", value); } }
    /// <summary>
    /// This count has no setter; it only goes up through IncreaseEnergyCellPurchaseCount.
    /// </summary>
    public int ENERGYCELL_PURCHASECOUNT { get { return PlayerPrefs.GetInt("ENERGYCELL_PURCHASECOUNT", 0); } }
    public void IncreaseEnergyCellPurchaseCount() { PlayerPrefs.SetInt("ENERGYCELL_PURCHASECOUNT", ENERGYCELL_PURCHASECOUNT + 1); }
    public SisonColorType SisonColor { get { return (SisonColorType)PlayerPrefs.GetInt("SisonColor", 0); } set { PlayerPrefs.SetInt("SisonColor", (int)value); } }

    //ランキングのポイント・リワード広告の回数
    public int Ranking_Point { get { return PlayerPrefs.GetInt("Ranking_Point", 0); } }
    /// <summary>
    /// Adds to the stored total, so a negative point lowers it.
    /// </summary>
    public void AddRankingPoint(int point) { PlayerPrefs.SetInt("Ranking_Point", Ranking_Point + point); }
    public int RewardAD_Count { get { return PlayerPrefs.GetInt("RewardAD_Count", 0); } }
    public void IncreaseRewardADCount() { PlayerPrefs.SetInt("RewardAD_Count", RewardAD_Count + 1); }

    //会話データ（リストはカンマ区切りで保存し、取得のたびに新しいリストを返す）
    public List<string> ListTalkIDStock_Grobal { get { return GetList("ListTalkIDStock_Grobal"); } set { SetList("ListTalkIDStock_Grobal", value); } }
    /// <summary>
    /// Every stored entry goes through int.Parse, so an entry that is not numeric throws. Each get
    /// builds a new list, and changing that list has no effect until it is assigned back.
    /// </summary>
    public List<int> ListTalkIDStock_Local { get { return GetList("ListTalkIDStock_Local").ConvertAll(int.Parse); } set { SetList("ListTalkIDStock_Local", value); } }
    public List<string> TalkDataFileNameList { get { return GetList("TalkDataFileNameList"); } set { SetList("TalkDataFileNameList", value); } }
    //ダウンロードした会話ファイルの中身（無ければ空文字）
    public string GetTalkDataOriginal(string fileName) { return PlayerPrefs.GetString("TalkData_" + fileName, ""); }
    public void SetTalkDataOriginal(string fileName, string data) { PlayerPrefs.SetString("TalkData_" + fileName, data); }
    //最後に更新を確認した時刻（新しいセーブでは DateTime.MinValue）
    public DateTime LastCheckedTime { get { return GetTime("LastCheckedTime"); } }
    public void UpdateLastCheckedTime() { SetTime("LastCheckedTime", DateTime.Now); }

    //ダウンロードした会話ファイル・そのストック・最後の確認時刻を忘れる
    public void ResetGrobalData()
    {
        // The file contents are blanked before the name list is cleared, because the names come
        // from that list; in the opposite order the contents would stay behind.
        foreach (string fileName in TalkDataFileNameList)
        {
            PlayerPrefs.SetString("TalkData_" + fileName, "");
        }
        PlayerPrefs.SetString("TalkDataFileNameList", "");
        PlayerPrefs.SetString("ListTalkIDStock_Grobal", "");
        // "0" ticks reads back as DateTime.MinValue, the same value as a save that was never
        // checked.
        PlayerPrefs.SetString("LastCheckedTime", "0");
    }

    private bool GetBool(string key) { return PlayerPrefs.GetInt(key, 0) == 1; }
    private void SetBool(string key, bool value) { PlayerPrefs.SetInt(key, value ? 1 : 0); }
    /// <summary>
    /// The key defaults to "0"; long.Parse throws if the stored text is not a number.
    /// </summary>
    private DateTime GetTime(string key) { return new DateTime(long.Parse(PlayerPrefs.GetString(key, "0"))); }
    private void SetTime(string key, DateTime value) { PlayerPrefs.SetString(key, value.Ticks.ToString()); }
    /// <summary>
    /// Empty entries are dropped, so "" gives an empty list and "a,,b" gives two items.
    /// </summary>
    private List<string> GetList(string key) { return new List<string>(PlayerPrefs.GetString(key, "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)); }
    /// <summary>
    /// Each element is joined by its ToString, so an element that contains a comma comes back as
    /// two entries on the next read.
    /// </summary>
    private void SetList<T>(string key, List<T> list) { PlayerPrefs.SetString(key, string.Join(",", list)); }
}
