/*
 * Checks the main scene's rules through the Play helpers. Each test starts the game on a save and
 * sends commands such as taps, waits, item choices, button presses, pause and resume. It then
 * reads the talk text, UI components, Animator triggers and DataManager values. Ready and Away
 * prepare the state: Ready restarts a fresh save with the tutorial and the update message marked
 * done plus the test's own changes, and Away backdates the HP and EN timestamps. Several tests
 * quit and start again on the same save folder to check that values were written.
 */
using UnityEngine;
using Xunit;
using Random = UnityEngine.Random;

public class MainSceneTests
{
    [Fact]
    public void FirstLaunchShowsTapToStartThenTheOpeningWithItsTitleThenOnlyWater()
    {
        Play.Start();
        Assert.True(Play.GC._TapToStart.gameObject.activeSelf);
        Assert.True(Play.Data.IsFirstLaunch);
        Play.Do("tap", "wait 4");
        Assert.False(Play.GC._TapToStart.gameObject.activeSelf);
        var pages = Play.TalkToEnd();
        Assert.StartsWith("喂喂喂？", pages[0]);
        Assert.Contains(pages, p => p.Contains("时间机器"));
        // The Animator stub keeps a set trigger until ResetTrigger, so true here means it was set
        // and not reset since.
        Assert.True(Play.Get<Animator>("SpriteCoverAll").GetTrigger("VisibleTrigger"));
        Assert.Equal(new[] { "Item_I_Water" }, Play.Pickable());
    }

    [Fact]
    public void SendingAnItemPaysPlaysItsTalkAndKeepsTheResultAfterARestart()
    {
        var save = Play.PastTutorial();
        // Taken before the send, so the checks after the restart compare EXP and points by
        // difference.
        int exp = Play.Data.GetEXP(), points = Play.Data.Ranking_Point;
        Play.Do("item curry");
        var list = Play.GC._ScrollView.GetComponent<ScrollViewController>();
        Assert.True(Play.GC._ItemDetail.gameObject.activeSelf);
        Assert.Equal(new[] { "咖喱饭", "好吃的咖喱。中辣。", "￥300" }, new[] { list._TextItemName.text, list._TextItemDetail.text, list._TextItemPrice.text });
        Play.Do("press ButtonSend", "wait 8");
        Assert.Equal("唔、唔噢噢噢噢……！", Play.TalkToEnd()[0]);
        Assert.Equal("HP +1420\nEXP +780\nPrice ￥300\nEarn ￥100\nPoint +3", Play.Get<ResultTextCR>("ResultTextCR(Clone)")._TextResult.text);
        Play.Start(save);
        var d = Play.Data;
        // The expected money and HP agree with a start of ￥500 and HP 5500: 500 − 300 + 100 = 300
        // and 5500 + 1420 = 6920.
        Assert.Equal(new[] { 300, 8000, 6920, exp + 780, 1, points + 3 },
            new[] { d.GetMoney(), d.GetEN(), d.GetHP(), d.GetEXP(), d.GetItemCount(ItemType.I_Curry), d.Ranking_Point });
    }

    [Fact]
    public void NotEnoughMoneyOrEnergySendsNothingAndAnEnergyCellStandsInForEnergy()
    {
        // Money 100 and EN 500 are too little for the fish and the letter set, so both sends are
        // refused with a talk line.
        var save = Ready(d => { d.SetMoney(100); d.SetEN(500); });
        Play.TalkToEnd();
        Play.Do("wait 2", "item fish", "press ButtonSend");
        Assert.Equal("嗯……钱不够吧？", Play.Talk);
        Play.TalkToEnd();
        Play.Do("wait 2", "item letterset", "press ButtonSend");
        Assert.StartsWith("能量不够吧？", Play.Talk);
        Play.TalkToEnd();
        // The refused sends changed nothing: money and EN are as set and no letter set was added.
        Assert.Equal(new[] { 100, 500, 0 }, new[] { Play.Data.GetMoney(), Play.Data.GetEN(), Play.Data.GetItemCount(ItemType.I_LetterSet) });

        // Set before quit so the cell count is written with the save and shown at the next start.
        Play.Data.ENERGYCELL = 20;
        Play.Do("quit");
        Play.Start(save);
        var cells = Play.GC._OtherEnergy;
        Assert.True(cells.gameObject.activeSelf);
        Assert.All(cells._ImgEnergy, i => Assert.Contains("GreenTrigger", i.GetComponent<Animator>().Triggers));
        Play.TalkToEnd();
        Play.Do("wait 2");
        Play.Send(ItemType.I_LetterSet);
        // EN stays at 500 while the cell count drops from 20 to 19, so the energy came from a
        // cell.
        Assert.Equal(new[] { 19, 500, 300, 1 }, new[] { Play.Data.ENERGYCELL, Play.Data.GetEN(), Play.Data.GetMoney(), Play.Data.GetItemCount(ItemType.I_LetterSet) });
        // The cell used is index 19, equal to the count left after use.
        Assert.Contains("UseTrigger", cells._ImgEnergy[19].GetComponent<Animator>().Triggers);
    }

    [Fact]
    public void VaseThenFlowersSetsTheFlowerBaseFlag()
    {
        Ready(d => d.SetMoney(9999));
        Play.TalkToEnd();
        Play.Do("wait 2");
        Play.Send(ItemType.I_Base);
        // The vase alone leaves the flag clear; the flower sent after it sets the flag and its
        // talk shows the change line.
        Assert.False(Play.Data.GetEventFrag(EventFragType.F_FlowerBase));
        Assert.Contains("（未来发生了某种变化）", Play.Send(ItemType.I_Flower));
        Assert.True(Play.Data.GetEventFrag(EventFragType.F_FlowerBase));
    }

    [Fact]
    public void TimeAwayLowersHpAndRaisesEnAtLaunchAndOnResume()
    {
        Ready(d => { d.SetEN(5000); Away(10); });
        // Ten minutes away: HP 5000 − 20 = 4980 and EN 5000 + 330 = 5330.
        Assert.Equal(new[] { 4980, 5330 }, new[] { Play.Data.GetHP(), Play.Data.GetEN() });
        var text = Play.GC._TextTimePassed;
        Assert.StartsWith("- From Last Meeting -", text.text);
        Assert.EndsWith("HP -20\nEN +330", text.text);
        Play.TalkToEnd();
        Assert.Contains("AppearTrigger", text.GetComponent<Animator>().Triggers);

        // air cleaner halves the HP loss, infinity mode speeds EN and turns its gauge red
        Play.Do("pause");
        Away(10);
        Play.Data.IncreaseItemCount(ItemType.I_AirCleaner);
        Play.Data.INFINITY_Setting = true;
        Play.Do("resume");
        // Another ten minutes with the air cleaner and infinity mode: HP 4980 − 10 = 4970 and EN
        // 5330 + 1670 = 7000.
        Assert.Equal(new[] { 4970, 7000 }, new[] { Play.Data.GetHP(), Play.Data.GetEN() });
        Assert.EndsWith("HP -10\nEN +1670", text.text);
        Assert.Equal(Color.red, Play.GC._GuageEN.color);
    }

    [Fact]
    public void RandomTalksDoNotRepeatAndWaitWhileTheSettingsAreOpen()
    {
        // A fixed seed makes the choice between talks 3 and 4 the same on every run.
        Random.InitState(2);
        Ready(d => d.ListTalkIDStock_Local = new List<int> { 3, 4 });
        var first = Play.TalkToEnd();
        // Each random talk takes its ID out of the stock: one of the two is left after the first
        // talk and none after the second.
        Assert.Single(Play.Data.ListTalkIDStock_Local);
        Play.Do("pause", "resume");
        Assert.NotEqual(first, Play.TalkToEnd());
        Assert.Empty(Play.Data.ListTalkIDStock_Local);

        Play.Do("wait 2", "press ButtonSetting");
        Assert.True(Play.GC._SettingIsShow);
        Play.Do("pause", "resume");
        // With the settings open, resuming starts no talk.
        Assert.Equal("", Play.Talk);
        Play.Do("press ButtonSettingClose");
        Assert.False(Play.GC._SettingIsShow);
        Play.Do("pause", "resume");
        Assert.NotEmpty(Play.TalkToEnd());
        // The stock, empty before, now holds all but one of the local talk IDs.
        Assert.Equal(Constants.LocalTalkDataCount - 1, Play.Data.ListTalkIDStock_Local.Count);
    }

    [Fact]
    public void TheUpdate30MessagePlaysOnce()
    {
        var save = Ready(d => d.IsUpdate30MessageIsDone = false);
        Assert.Contains("“看过网上排名了吗？从右上角的菜单可以查看。”", Play.TalkToEnd());
        Play.Do("quit");
        Play.Start(save);
        // On the second start the talk no longer opens with the update message's first line.
        Assert.NotEqual("哦，对了。", Play.TalkToEnd()[0]);
    }

    [Fact]
    public void EndingsComeByHpAndExpAndTheNextGameKeepsTheUnlockAndTheLoop()
    {
        Ready(d => { d.SetHP(0); d.SetMoney(999); d.IncreaseItemCount(ItemType.I_Curry); d.SetEventFragUnlock(EventFragType.F_FlowerBase, true); });
        // With HP 0 the restart goes straight to the ending scene, and the ending chosen is
        // ED_GameOver.
        Assert.Equal("EndingScene", Host.ActiveScene);
        Assert.Equal(EndingType.ED_GameOver, Play.Get<DataManager>("EndingSceneController").GetNowEnding());
        // the game's own fault, left as it is: TalkDataController.Start looks for GameController after the ending scene replaced it
        Assert.All(Host.Exceptions, e => Assert.Equal(typeof(TalkDataController), e.TargetSite.DeclaringType));
        Host.Exceptions.Clear();
        // Taps until the title's VisibleTrigger has been set; the cap of 100 keeps the loop finite
        // if it never is.
        for (int i = 0; i < 100 && !Play.Get<Animator>("TextTitle").Triggers.Contains("VisibleTrigger"); i++) Play.Do("tap");
        Play.Do("wait 6");
        Assert.Equal("MainScene", Host.ActiveScene);
        var d = Play.Data;
        Assert.True(d.GetEndingIsUnLocked(EndingType.ED_GameOver));
        Assert.Equal("Loops:1", Play.GC._TextLoops.text);
        // The next game starts over at HP 5000 with no money and no items, while the ending unlock
        // and the loop count carry over.
        Assert.Equal(new[] { 5000, 0, 0 }, new[] { d.GetHP(), d.GetMoney(), d.GetItemCount(ItemType.I_Curry) });
        Assert.False(d.GetEventFrag(EventFragType.F_FlowerBase) || d.GetTutrialIsDone());

        // EXP 10000: the first locked ending whose conditions hold
        foreach (var (knives, ending) in new[] { (0, EndingType.ED_Eaten), (6, EndingType.ED_Dispair) })
        {
            // With EXP 10000, no knives gives ED_Eaten and six knives gives ED_Dispair.
            Ready(d => { d.SetEXP(10000); for (int i = 0; i < knives; i++) d.IncreaseItemCount(ItemType.I_Knife); });
            Assert.Equal("EndingScene", Host.ActiveScene);
            Assert.Equal(ending, Play.Get<DataManager>("EndingSceneController").GetNowEnding());
        }
    }

    [Fact]
    public void MoneyTextCountsTowardItsNewValue()
    {
        Play.Start();
        var money = Play.Get<TextMoneyController>("TextMoney");
        var text = Play.GC._TextMoney;
        money.UpdateTextNow(0);
        money.UpdateText(1000);
        // Right after UpdateText(1000) the text shows ￥100, not the old ￥0 or the new value.
        Assert.Equal("￥100", text.text);
        Play.Do("wait 0.5");
        // Half a second in, the count is strictly between its start and its target.
        Assert.InRange(int.Parse(text.text.Substring(1)), 101, 999);
        Play.Do("wait 3");
        Assert.Equal("￥1000", text.text);
        money.UpdateText(0);
        Play.Do("wait 4");
        // The count also runs downward, reaching ￥0 within four seconds.
        Assert.Equal("￥0", text.text);
    }

    // A save past the tutorial and the update message, with changes, started again; returns the save's folder.
    static string Ready(System.Action<DataManager> change)
    {
        // Start with no argument begins on a new save and returns its folder, which is used for
        // the restart below.
        var save = Play.Start();
        var d = Play.Data;
        d.TutrialIsDone(true);
        d.IsUpdate30MessageIsDone = true;
        change(d);
        // Quitting writes the changes (PlayerPrefs included) before the same save is started
        // again.
        Play.Do("quit");
        return Play.Start(save);
    }

    // HP and EN last counted that many minutes ago.
    static void Away(int minutes)
    {
        // The timestamps are stored as DateTime tick counts in string form under the TimeHP and
        // TimeEN keys.
        var ticks = System.DateTime.Now.AddMinutes(-minutes).Ticks.ToString();
        PlayerPrefs.SetString("TimeHP", ticks);
        PlayerPrefs.SetString("TimeEN", ticks);
    }
}
