// The menu, share, settings, purchases, restore and the reward video, pressed as a player does.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// The store page address the share action must pass as its URL.
    /// </summary>
    const string PlayStore = "https://play.google.com/store/apps/details?id=com.zalrotor.TimeMachine";

    /// <summary>
    /// Matches on the exact object name and needs activeInHierarchy, so an inactive parent also
    /// hides it; if no object has the name, it counts as not shown.
    /// </summary>
    static bool Shown(string name) => Host.Objects.Any(o => o.name == name && o.activeInHierarchy);

    // The reward button shows by its animation: its last trigger of the two.
    static int RewardAppears => Play.GC._ButtonRewordAD.GetComponent<Animator>().Triggers.Count(t => t == "AppearTrigger");

    /// <summary>
    /// If neither trigger has fired, LastOrDefault gives null, and the button counts as not shown.
    /// </summary>
    static bool RewardShown =>
        Play.GC._ButtonRewordAD.GetComponent<Animator>().Triggers.LastOrDefault(t => t == "AppearTrigger" || t == "DisappearTrigger") == "AppearTrigger";

    [Fact]
    public void MenuOpensClosesAndLeadsToSettingsPrivacyEndingListAndRanking()
    {
        Play.PastTutorial();
        Play.Do("press ButtonMenuOpen");
        Assert.True(Shown("PanelMenu"));
        Play.Do("press ButtonMenuClose");
        Assert.False(Shown("PanelMenu"));

        // Privacy opens its page and leaves the menu open, so Setting can be pressed next. The
        // page must be the only URL opened.
        Play.Do("press ButtonMenuOpen", "press ButtonPrivacy");
        Assert.Equal(new[] { "http://timemachine-app.example/privacypolicy/" }, Application.OpenedURLs);
        Play.Do("press ButtonSetting");
        Assert.False(Shown("PanelMenu"));
        Assert.True(Shown("PanelSetting"));
        Play.Do("press ButtonSettingClose");
        Assert.False(Shown("PanelSetting"));

        Play.Do("press ButtonMenuOpen", "press ButtonEndingList");
        Assert.Equal("EndingListScene", Host.ActiveScene);
        // Straight after the tutorial no ending is unlocked, so the first slot shows ??? in place
        // of a title.
        Assert.Equal("Ending No.1 ???", GameObject.Find("TextEnding_1").GetComponent<Text>().text);
        Play.Do("press ButtonBack", "press ButtonMenuOpen", "press ButtonRanking");
        Assert.Equal("RankingScene", Host.ActiveScene);
    }

    [Fact]
    public void ShareSendsTextStoreUrlAndScreenshot()
    {
        Play.PastTutorial();
        Play.Do("press ButtonMenuOpen", "press ButtonShare");
        Assert.False(Shown("PanelMenu"));
        var android = UnityPlayerActivity.Current;
        // The shared text is empty; the content travels in the URL and the screenshot.
        Assert.Equal("", android.SharedText);
        Assert.Equal(PlayStore, android.SharedUrl);
        byte[] png = Convert.FromBase64String(android.SharedPng);
        // SharedPng is base64. A PNG file starts with one byte followed by the ASCII letters PNG.
        Assert.Equal("PNG", System.Text.Encoding.ASCII.GetString(png, 1, 3));
        // Bytes 16 to 19 hold the big-endian IHDR width; for example 00 00 02 D0 gives 720, the
        // screenshot's width.
        Assert.Equal(720, (png[16] << 24) | (png[17] << 16) | (png[18] << 8) | png[19]);
    }

    [Fact]
    public void SettingsSwitchAdsInfinityAndMovie()
    {
        // The purchases are saved and the game restarted, so the settings panel reads them at
        // start. Both settings then begin OFF and Movie begins ON.
        string save = Play.PastTutorial();
        Play.Data.AD_Purchased = true;
        Play.Data.INFINITY_Purchased = true;
        Play.Data.DataSave();
        Play.Start(save);
        Play.TalkToEnd();
        Play.Do("press ButtonSetting");
        Assert.Equal(("OFF", "OFF", "ON"), (Play.Get<Text>("TextAD").text, Play.Get<Text>("TextInfinity").text, Play.Get<Text>("TextMovie").text));

        Play.Do("press ButtonAD");
        Assert.Equal("ON", Play.Get<Text>("TextAD").text);
        // With the purchase already made, ButtonAD toggles the setting instead of opening the
        // purchase panel.
        Assert.True(Play.Data.AD_Setting);

        // infinity on: red gauge, 167 EN a minute away; off: blue, 33
        int EnAfterTenMinutes()
        {
            // EN is set to 0 and the saved EN time is moved 10 min 5 s into the past; pause and
            // resume make the game count that time. The extra five seconds keep the tenth minute
            // from falling just short.
            Play.Data.SetEN(0);
            PlayerPrefs.SetString("TimeEN", DateTime.Now.AddMinutes(-10).AddSeconds(-5).Ticks.ToString());
            Play.Do("pause", "resume");
            return Play.Data.GetEN();
        }
        Play.Do("press ButtonInfinity");
        Assert.Equal("ON", Play.Get<Text>("TextInfinity").text);
        Assert.Equal(Color.red, Play.GC._GuageEN.color);
        // With infinity on, 10 minutes × 167 gives 1670.
        Assert.Equal(1670, EnAfterTenMinutes());
        Play.Do("press ButtonInfinity");
        Assert.Equal("OFF", Play.Get<Text>("TextInfinity").text);
        Assert.Equal(Color.blue, Play.GC._GuageEN.color);
        // With infinity off, 10 minutes × 33 gives 330.
        Assert.Equal(330, EnAfterTenMinutes());

        Play.Do("press ButtonMovie");
        Assert.Equal("OFF", Play.Get<Text>("TextMovie").text);
        Assert.False(Play.Data.Movie_Setting);
        // Turning Movie off makes the reward button's last trigger DisappearTrigger.
        Assert.Equal("DisappearTrigger", Play.GC._ButtonRewordAD.GetComponent<Animator>().Triggers.Last());
    }

    [Fact]
    public void UnpaidPurchaseClosesTheProcessingPanelAndNoNetworkGivesTheNetworkTalk()
    {
        Play.PastTutorial();
        Play.Do("press ButtonSetting", "press ButtonAD");
        Assert.True(Shown("PanelIAPDetail_AD"));
        // Without a paid answer, a purchase request naming the product is sent and answered FAIL.
        // The processing panel closes and nothing is unlocked.
        Play.Do("press ButtonBuy_AD");
        Assert.Contains(UnityPlayerActivity.Current.Asked, a => a.StartsWith("doPurchase(") && a.Contains("com.norrevo.TimeMachine.banner"));
        Assert.Contains("FAIL", UnityPlayerActivity.Current.LastPurchaseAnswer);
        Assert.False(Play.GC._PanelProccesing.activeSelf);
        Assert.False(Play.Data.AD_Purchased);
        Play.Do("press ButtonCancel_AD");
        Assert.False(Shown("PanelIAPDetail_AD"));
        // the purchase is over: coming back to the game plays a talk again
        Play.Do("press ButtonSettingClose", "pause", "resume");
        Assert.NotEmpty(Play.TalkToEnd());

        // With no network, Infinity closes the settings and opens no purchase panel; a talk about
        // the connection plays instead.
        Application.internetReachability = NetworkReachability.NotReachable;
        Play.Do("press ButtonSetting", "press ButtonInfinity");
        Assert.False(Shown("PanelSetting"));
        Assert.False(Shown("PanelIAPDetail_InfinityEnergy"));
        Assert.Equal("请查看网络连接，确认是否开了飞行模式。", Play.TalkToEnd()[0]);
    }

    [Fact]
    public void PaidPurchasesUnlockWithTheirTalks()
    {
        Play.PastTutorial();
        // From here on, every purchase the game asks for is answered as paid.
        UnityPlayerActivity.Current.AnswerPaid = true;
        // Buy presses Setting, then the product's button, then its buy button. It checks that the
        // processing panel is closed and returns the talk that plays on unlocking.
        List<string> Buy(string name, string panel)
        {
            Play.Do("press ButtonSetting", "press Button" + name, "press ButtonBuy_" + panel);
            Assert.False(Play.GC._PanelProccesing.activeSelf);
            return Play.TalkToEnd();
        }
        Assert.StartsWith("唔……感觉", Buy("AD", "AD")[0]);
        Assert.True(Play.Data.AD_Purchased && Play.Data.AD_Setting);
        // The resume talk is tapped away so that the next Buy's first page is the purchase talk.
        Play.Do("pause", "resume");
        Assert.NotEmpty(Play.TalkToEnd());
        Assert.StartsWith("哈……时空间", Buy("Infinity", "InfinityEnergy")[0]);
        Assert.True(Play.Data.INFINITY_Purchased && Play.Data.INFINITY_Setting);
        Assert.Equal(Color.red, Play.GC._GuageEN.color);
        Assert.StartsWith("祖宗……那是……！？", Buy("EnergyCell", "EnergyCell")[0]);
        // The energy-cell purchase sets ENERGYCELL to 20 and shows the other energy display.
        Assert.Equal(20, Play.Data.ENERGYCELL);
        Assert.True(Play.GC._OtherEnergy.gameObject.activeSelf);
        // Buying the colour change switches straight to ColorChangeScene, where the DataManager is
        // on ColorChangeSceneCOntroller.
        Play.Do("press ButtonSetting", "press ButtonChangeColor", "press ButtonBuy_ChangeColor");
        Assert.Equal("ColorChangeScene", Host.ActiveScene);
        Assert.True(Play.Get<DataManager>("ColorChangeSceneCOntroller").ChangeColor_Purchased);
    }

    [Fact]
    public void RestoreWithNothingToRestoreGivesTheFailedTalk()
    {
        Play.PastTutorial();
        Play.Do("press ButtonSetting");
        Play.GC._RestoreButton.gameObject.SetActive(true);   // hidden on Android by Start; shown as on iOS
        Play.Do("press ButtonRestore");
        // Restore asks for the restore table by package name. With nothing to restore, the failed
        // talk plays and the processing panel closes.
        Assert.Contains("getRestoreTable(com.pujiadev.TimeMachine)", UnityPlayerActivity.Current.Asked);
        Assert.Contains("恢复失败！", Play.TalkToEnd());
        Assert.False(Play.GC._PanelProccesing.activeSelf);
    }

    [Fact]
    public void RewardVideoShowsUnderTwoThousandEnAddsEnAndWaitsThreeMinutes()
    {
        string save = Play.PastTutorial();
        // 1500 EN is below 2000, so the reward button appears once the start talk is over.
        Play.Data.SetEN(1500);
        Play.Data.DataSave();
        Play.Start(save);
        Play.TalkToEnd();
        Assert.True(RewardShown);
        Play.Do("press ButtonRewardAD");
        Assert.True(Shown("PanelRewardAD"));
        Play.Do("press ButtonWatchRewardAD");
        // Watching the video adds 2200: 1500 + 2200 = 3700.
        Assert.Equal(3700, Play.Data.GetEN());
        Assert.Equal("哦……能量回复了……？", Play.TalkToEnd()[0]);
        Assert.False(RewardShown);

        // EN too low for water: the button would show, but not within 3 minutes of the last video
        int appears = RewardAppears;
        void TryWater()
        {
            Play.Data.SetEN(0);
            Play.Do("item water", "press ButtonSend");
            Play.TalkToEnd();
        }
        TryWater();
        Assert.Equal(appears, RewardAppears);
        // 181 seconds passes the three-minute wait of 180 s after the last video.
        Play.Do("wait 181");
        TryWater();
        Assert.True(RewardShown);

        Play.Do("press ButtonRewardAD");
        Play.Data.SetEN(9000);
        Play.Do("press ButtonWatchRewardAD");
        // 9000 + 2200 would be 11200, but EN is held at 10000.
        Assert.Equal(10000, Play.Data.GetEN());
    }
}
