// The online talk data and the other games (ADRenkei), each against its own server stand-in.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OnlineTests
{
    /// <summary>
    /// The talk files next to the test binaries. The server serves them, and the test reads them to
    /// know every line they contain.
    /// </summary>
    static readonly string ShippedTalk = Path.Combine(AppContext.BaseDirectory, "talk");

    /// <summary>
    /// Each call starts a new server on a free port, so a test can stop it without touching the
    /// shared one in Play.
    /// </summary>
    static StandInServer NewServer()
    {
        var server = new StandInServer(Play.FreePort(), ShippedTalk);
        server.Start();
        return server;
    }

    /// <summary>
    /// Reads the processing text, or "" while it is inactive, the same way Play.Talk reads the
    /// speech bubble.
    /// </summary>
    static string Processing => Play.GC._TextProcessing.IsActive() ? Play.GC._TextProcessing.text : "";

    // The talk on coming back to the game.
    static string ResumeTalk()
    {
        // Pausing and resuming plays a talk, and its first page is returned.
        Play.Do("pause", "resume");
        return Play.TalkToEnd()[0];
    }

    [Fact]
    public void TalkDataLoadsKeepsAfterRestartSaysNothingNewFailsWithoutServerAndResets()
    {
        // The second comma-separated field of each line in every shipped file is a talk text; this
        // set separates shipped lines from built-in ones.
        var fromFiles = Directory.GetFiles(ShippedTalk).SelectMany(File.ReadAllLines).Select(l => l.Split(',')[1]).ToHashSet();
        var server = NewServer();
        string save = Play.PastTutorial();
        Play.Start(save, server.Address);   // the update-3.0 message plays: no talk data is built in this session
        Play.TalkToEnd();

        // Resetting first makes the following load count as new data.
        Play.Do("press ButtonSetting", "press ButtonResetGrobalData");
        Assert.Equal("对话数据重置了", Processing);
        Play.Do("wait 5");
        // The button's click is invoked directly and one frame is run, so the checking message can
        // be read before the load finishes a second later.
        GameObject.Find("ButtonLoadFromInternet").GetComponent<Button>().onClick.Invoke();
        Host.Frame();
        Assert.Equal("正在检测对话数据更新……", Processing);
        Play.Do("wait 1");
        Assert.Equal("对话数据更新了", Processing);
        // Five talk IDs are stocked from the server's files.
        Assert.Equal(5, Play.Data.ListTalkIDStock_Grobal.Count);
        Play.Do("press ButtonSettingClose");
        // Seeding Random makes the choice of resume talks repeatable.
        UnityEngine.Random.InitState(1);
        Assert.Contains(ResumeTalk(), fromFiles);
        Assert.Contains(ResumeTalk(), fromFiles);

        // On a restart with the same save, the loaded talk data is kept, and a second load reports
        // that nothing is new.
        Play.Start(save, server.Address);
        Assert.Contains(Play.TalkToEnd()[0], fromFiles);
        Play.Do("press ButtonSetting", "press ButtonLoadFromInternet", "wait 1");
        Assert.Equal("没有新的对话数据", Processing);

        // Once the server is stopped, a load ends with the error message.
        server.Stop();
        Play.Do("wait 5", "press ButtonLoadFromInternet", "wait 1");
        Assert.Equal("发生错误", Processing);

        // The reset empties the stored file list. From then on, talks come only from lines not in
        // the shipped files, also after a restart.
        Play.Do("press ButtonResetGrobalData");
        Assert.Equal("对话数据重置了", Processing);
        Assert.Empty(Play.Data.TalkDataFileNameList);
        Play.Do("press ButtonSettingClose");
        Assert.DoesNotContain(ResumeTalk(), fromFiles);
        Play.Start(save, server.Address);
        Assert.DoesNotContain(Play.TalkToEnd()[0], fromFiles);
    }

    [Fact]
    public void NewTalkFileBeforeAnyTalkKeepsTheStoredFiles()
    {
        string save = Play.PastTutorial();
        // This first load, from the shared server, stores the shipped files.
        Play.Do("press ButtonSetting", "press ButtonLoadFromInternet", "wait 1", "press ButtonSettingClose");
        var folder = Directory.CreateTempSubdirectory("talk").FullName;
        // The new folder holds a single file dated an hour ahead, so it counts as newer than the
        // stored files.
        File.WriteAllText(Path.Combine(folder, "talk04.csv"), "g100,新的对话。,0\n");
        File.SetLastWriteTimeUtc(Path.Combine(folder, "talk04.csv"), DateTime.UtcNow.AddHours(1));
        var server = new StandInServer(Play.FreePort(), folder);
        server.Start();
        Play.Start(save, server.Address);   // the update-3.0 message: no talk is asked for before the sync
        Play.TalkToEnd();
        Play.Do("press ButtonSetting", "press ButtonLoadFromInternet", "wait 1", "press ButtonSettingClose");
        server.Stop();
        // 6 is the five stored IDs plus one from the new file: the new file was added, and the
        // stored files were not replaced.
        Assert.Equal(6, Play.Data.ListTalkIDStock_Grobal.Count);
        UnityEngine.Random.InitState(1);
        // Up to 20 resumes draw down the stock, and none of them may give the default line. The
        // loop ends once the stock is empty, and the next assert requires that to happen within
        // the 20.
        for (int i = 0; i < 20 && Play.Data.ListTalkIDStock_Grobal.Count > 0; i++)
            Assert.NotEqual("呼啊啊啊啊……", ResumeTalk());
        Assert.Empty(Play.Data.ListTalkIDStock_Grobal);
    }

    [Fact]
    public void OtherGamesPanelListsTheAppsOpensTheirStoreAndCachesIcons()
    {
        var server = NewServer();
        try
        {
            string save = Play.PastTutorial();
            Play.Start(save, server.Address);
            Play.TalkToEnd();
            Play.Do("press ButtonMenuOpen", "press ButtonOtherGame", "wait 1");
            var panel = Host.Objects.Single(o => o.name == "PanelADRenkeiCR(Clone)");
            Assert.True(panel.activeInHierarchy);
            // The panel is created as a child of GameController.Panel.
            Assert.Same(Play.GC.Panel, panel.transform.parent);
            var apps = panel.transform.GetComponentsInChildren<ButtonADRenkeiCR>();
            // The four apps appear in the server's order, each with its description texts and icon
            // filled in.
            Assert.Equal(new[] { "DropPoint", "MyLove.", "ポストアポカリプスベーカリー", "TimeMachine" }, apps.Select(a => a.TextAppName.text));
            Assert.All(apps, a => Assert.True(a.TextDescription.text != "" && a.TextDescription_Long.text != "" && a.ImageIcon.sprite != null));
            Assert.Equal("和她的恋爱故事", apps[1].TextDescription.text);
            // closed and shown again, its apps can still be pressed
            Play.Do("press ButtonADRenkeiCR 2", "press ButtonCloseADRenkei", "press ButtonOtherGame", "wait 1", "press ButtonADRenkeiCR 1");
            Assert.Equal(new[] { "https://play.google.com/store/apps/details?id=com.zalrotor.MyLove", "https://play.google.com/store/apps/details?id=com.zalrotor.DropPoint" },
                Application.OpenedURLs);

            // a second start reads the icons from the cache: a cached icon of its own size shows
            string cached = Path.Combine(save, "cache", "ADRenkei_mylove.png");
            Assert.True(File.Exists(cached));
            // The cached icon is overwritten with a 3×5 image. A width of 3 on the next start
            // shows the icon was read from the cache.
            File.WriteAllBytes(cached, new Texture2D(3, 5).EncodeToPNG());
            Play.Start(save, server.Address);
            Play.TalkToEnd();
            Play.Do("press ButtonMenuOpen", "press ButtonOtherGame", "wait 1");
            var icon = Host.Objects.Single(o => o.name == "PanelADRenkeiCR(Clone)").transform.GetComponentsInChildren<ButtonADRenkeiCR>()[1].ImageIcon.sprite;
            Assert.Equal(3, icon.texture.width);

            // the small panel: one app, not this one
            ADRenkeiCR.instance.Parent = Play.GC.Panel;
            ADRenkeiCR.PanelSmall_Active = true;
            Play.Do("wait 1");
            var small = Host.Objects.Single(o => o.name == "PanelADRenkei_SmallCR(Clone)");
            Assert.True(small.activeInHierarchy);
            Assert.NotNull(small.GetComponent<PanelADRenkei_SmallCR>().ImageIcon.sprite);
            small.GetComponent<Button>().onClick.Invoke();
            // The small panel's single app opens one of the other three store pages, never this
            // game's own.
            Assert.Matches("^https://play.google.com/store/apps/details\\?id=com.zalrotor.(DropPoint|MyLove|PostApocalypseBakery)$", Application.OpenedURLs.Single());
        }
        finally
        {
            // The server is stopped even if an assert fails, which frees its port.
            server.Stop();
        }
    }
}
