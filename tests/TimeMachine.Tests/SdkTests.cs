/*
 * Checks the SDK layer as the game uses it. This covers the price table that fills the store
 * panels, the calls sent to the Android side at start-up, the save-server client, and the
 * singleton base. Calls are read from UnityPlayerActivity.Current.Asked. Private members are
 * reached by reflection, both to reset static SDK state so a start behaves as a first launch, and
 * to call the server client's private methods. Each server call is followed by a short wait so its
 * callback runs before the assert.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Welletec.Singleton;
using Xunit;

public class SdkTests
{
    /// <summary>
    /// Asked holds the calls of the current start only: after a restart it no longer contains the
    /// first start's calls, which the later DoesNotContain checks depend on.
    /// </summary>
    static List<string> Asked => UnityPlayerActivity.Current.Asked;

    [Fact]
    public void PriceTableFillsTheStorePanelsTitlesDescriptionsAndPrices()
    {
        Play.PastTutorial();
        Play.Do("press ButtonSetting");
        Assert.Contains("getPriceTable(com.pujiadev.TimeMachine)", Asked);
        var prices = Play.Get<Welletec8Pricemm>("PanelSetting");
        // Product(i) collects the title, description and price of entry i. Index 0 is not checked
        // here; the remove-ads texts are checked on their own detail panel.
        string[] Product(int i) => new[] { prices.listtitle[i].text, prices.listdes[i].text, prices.listprice[i].text };
        Assert.Equal(new[] { "能量加速", "能量恢复速度加快", "￥12.00" }, Product(1));
        Assert.Equal(new[] { "能量", "补充能量", "￥6.00" }, Product(2));
        Assert.Equal(new[] { "颜色", "改变颜色", "￥6.00" }, Product(3));
        Play.Do("press ButtonAD");
        Assert.Equal(new[] { "去除广告", "删除所有广告", "￥6.00" },
            Play.GC._PanelIAPDetail_AD.transform.GetComponentsInChildren<Text>().Select(t => t.text));
    }

    [Fact]
    public void SdkShowsPrivacyFirstThenPrAdsCachesLanguageAndUserAndPlaysAds()
    {
        // Clearing the cached SDK data makes this start act as a first launch: privacy is shown
        // and prads(True) is not called.
        typeof(Welletec8CoreModel).GetField("mData", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        var save = Play.Start();
        Assert.Contains("showPrivacy", Asked);
        Assert.DoesNotContain("prads(True)", Asked);
        Assert.Contains("bannerReady2", Asked);
        Assert.Contains("readyVideoAdReady", Asked);
        Assert.Equal(("standin-tapdb", "com.pujiadev.TimeMachine"), (Welletec8CoreModel.data.tapdbid, Welletec8CoreModel.data.pack));
        Assert.Contains("getWelletec8Info", Asked);
        string uid;
        try
        {
            // English is set inside the try, and the finally puts Chinese back even if an assert
            // fails, so other tests see the usual language. English gives language 1.
            Application.systemLanguage = SystemLanguage.English;
            Assert.Equal(1, Welletec8CoreModel.getLanguage());
            uid = Welletec8CoreModel.getUserId();
            Assert.Contains("getUID", Asked);
            // The purchase flag is saved on quit, so on the restart the SDK gets prads(True) and
            // asks for no banner.
            Play.Data.AD_Purchased = true;
            Play.Do("quit");
            Application.systemLanguage = SystemLanguage.ChineseSimplified;
            Play.Start(save);
        }
        finally { Application.systemLanguage = SystemLanguage.ChineseSimplified; }

        Assert.Contains("prads(True)", Asked);
        Assert.DoesNotContain("showPrivacy", Asked);
        Assert.DoesNotContain("bannerReady2", Asked);
        // Language and user id now come from the cached data. Language stays 1 although the system
        // is Chinese again, and neither getUID nor getLanguage is called.
        Assert.Equal(1, Welletec8CoreModel.getLanguage());
        Assert.Equal(uid, Welletec8CoreModel.getUserId());
        Assert.DoesNotContain("getUID", Asked);
        Assert.DoesNotContain("getLanguage", Asked);

        string inters = null, reward = null;
        // Both show calls return true; their callbacks get the dismiss and reward messages after
        // the 0.1 s wait.
        Assert.True(Welletec8ADS.Instance.IntersAdShow(true, m => inters = m));
        Assert.True(Welletec8ADS.Instance.ReadyVideoAdShow(true, m => reward = m));
        Play.Do("wait 0.1");
        Assert.Equal((Welletec8ADS.InterstitialDismissScreen, Welletec8ADS.VideoAdCanSendReward), (inters, reward));
    }

    /// <summary>
    /// Call looks up a private instance method of Welletec8Sever by name and invokes it on the
    /// singleton, adding one null after the given arguments.
    /// </summary>
    static void Call(string method, params object[] args) =>
        typeof(Welletec8Sever).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Welletec8Sever.Instance, args.Append(null).ToArray());

    [Fact]
    public void SeverSavesLoadsAndDeletesAUsersDataAndFailsWithTheServerStopped()
    {
        // The server gets a new empty folder, so no user data exists before the save.
        var server = new StandInServer(Play.FreePort(), Play.NewSave());
        server.Start();
        Play.Start();
        // Points the client at the local server's path, which the save, load and delete calls then
        // use.
        Welletec8Sever.url = server.Address + "/game/sharehouse";
        string saved = null, state = null, json = null, deleted = null;
        // The load callback keeps both its state and its JSON, so the test can check success and
        // content together.
        Action<string, string> load = (s, j) => (state, json) = (s, j);
        try
        {
            Call("SaveData", "u1", "{\"money\":5}", (Action<string>)(r => saved = r));
            Play.Do("wait 0.1");
            Assert.NotEqual("fail", saved);
            Call("LoadData", "u1", load);
            Play.Do("wait 0.1");
            Assert.Equal(("success", "{\"money\":5}"), (state, json));
            Call("DelData", "u1", null, (Action<string>)(r => deleted = r));
            Play.Do("wait 0.1");
            Assert.NotEqual("fail", deleted);
            Call("LoadData", "u1", load);
            Play.Do("wait 0.1");
            // After the delete, a load still succeeds but brings back an empty JSON string.
            Assert.Equal(("success", ""), (state, json));
        }
        finally { server.Stop(); }

        // With the server stopped, save and load are both fired before one wait, and each reports
        // "fail".
        Call("SaveData", "u1", "{}", (Action<string>)(r => saved = r));
        Call("LoadData", "u1", load);
        Play.Do("wait 0.1");
        Assert.Equal(("fail", "fail"), (saved, state));
    }

    /// <summary>
    /// Plain has only a private constructor, yet Instance returns one shared object on every
    /// access.
    /// </summary>
    class Plain : Singleton<Plain> { Plain() { } }

    [Fact]
    public void SingletonsAreOneInstanceFoundInTheSceneOrCreated()
    {
        Play.Start();
        Welletec8ADS[] All() => Host.Objects.SelectMany(o => o.GetComponents<Welletec8ADS>()).ToArray();
        var made = Assert.Single(All());
        Assert.Same(made, Welletec8ADS.Instance);
        Assert.Equal("welletec8androidtounityads", made.name);
        Assert.NotNull(made.bannerInstall);   // created: its OnSingletonInit ran
        // The change to RankingScene keeps that same single instance.
        Play.Do("press ButtonMenuOpen", "press ButtonRanking");
        Assert.Equal("RankingScene", Host.ActiveScene);
        Assert.Same(made, Assert.Single(All()));
        Assert.Same(made, Welletec8ADS.Instance);

        // After a reset, a component added by hand is found and returned by Instance instead of a
        // new one being made. Because it was found and not created, bannerInstall stays null.
        Host.Reset(Play.NewSave());
        var own = new GameObject("ads").AddComponent<Welletec8ADS>();
        Assert.Same(own, Welletec8ADS.Instance);
        Assert.Same(own, Assert.Single(All()));
        Assert.Null(own.bannerInstall);

        Assert.Same(Plain.Instance, Plain.Instance);
    }
}
