using UnityEngine;
using Xunit;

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
        Assert.True(Play.Get<Animator>("SpriteCoverAll").GetTrigger("VisibleTrigger"));
        Assert.Equal(new[] { "Item_I_Water" }, Play.Pickable());
    }

    [Fact]
    public void TutorialEndsWithSettingsMoneyAndHp()
    {
        Play.PastTutorial();
        Assert.True(Play.Data.GetTutrialIsDone());
        Assert.True(Play.GC._SettingButton.gameObject.activeSelf);
        Assert.Equal(500, Play.Data.GetMoney());
        Assert.Equal(5500, Play.Data.GetHP());
        Assert.Equal(9000, Play.Data.GetEN());
        Assert.True(Play.Pickable().Length > 1);
    }
}
