/*
 * Drives the ending, ending-list, ranking and colour-change scenes the way a player reaches them,
 * using the Play helpers. Each test starts past the tutorial, changes saved data and restarts or
 * presses through the menus, then checks which scene is active and what the data holds afterwards.
 * PlayEnding and Background are shared by both ending tests. PlayEnding taps through whatever
 * ending is playing and waits for the scene switch, so its callers read the following scene's
 * state right after it returns.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OtherSceneTests
{
    // The ending now playing: taps through its pages until its title shows, then waits for the scene it goes to.
    static List<string> PlayEnding()
    {
        // The controller and the title's animator are fetched once, because the loop below keeps
        // reading the same objects while the pages change.
        var ec = Play.Get<EndingSceneController>("EndingSceneController");
        var title = ec._TextTitle.GetComponent<Animator>();
        var pages = new List<string>();
        Play.Do("wait 4");
        // Taps at most 40 times and stops once the title's animator has received VisibleTrigger. A
        // page is recorded only when its text differs from the last one recorded, so a page that
        // stays up over several taps counts once.
        for (int i = 0; i < 40 && !title.Triggers.Contains("VisibleTrigger"); i++)
        {
            if (pages.LastOrDefault() != ec._TextMain.text) pages.Add(ec._TextMain.text);
            Play.Do("tap");
        }
        // Six seconds give the ending time to move on to its next scene, so callers can check
        // Host.ActiveScene straight away.
        Play.Do("wait 6");
        return pages;
    }

    static string Background() => Play.Get<SpriteRenderer>("BG_Img").sprite.texture.name;

    [Fact]
    public void GameOverEndingPlaysThenUnlocksCountsALoopAndStartsANewGameInEndlessMode()
    {
        var save = Play.PastTutorial();
        // Endings 1 to 8 are unlocked by casting the loop index to EndingType. Putting the HP
        // timestamp 30 days back makes the restart land in the game-over ending instead of the
        // main game.
        for (int i = 1; i < 9; i++) Play.Data.SetEnding((EndingType)i, true);
        PlayerPrefs.SetString("TimeHP", DateTime.Now.AddDays(-30).Ticks.ToString());
        Play.Data.DataSave();
        Play.Start(save);
        // MainScene's first Update made the TalkDataController (kept on load); its Start then runs in EndingScene,
        // where GameController is not: the game's own NRE, harmless (GetRandomTalkData fetches what it lacks).
        Assert.Contains("TalkDataController.Start", Assert.Single(Host.Exceptions).StackTrace);
        // The exception list is cleared here because every later Play.Do asserts that it is empty.
        Host.Exceptions.Clear();

        Assert.Equal("EndingScene", Host.ActiveScene);
        Assert.Equal("ED_01", Background());
        Assert.Equal("Ending No.1 游戏结束", Play.Get<Text>("TextTitle").text);
        var pages = PlayEnding();
        // The count is six only because PlayEnding merges repeated texts, so each page appears
        // once.
        Assert.Equal(6, pages.Count);
        Assert.Equal("那一天，你像往常一样站在时间机器前。", pages[0]);
        Assert.StartsWith("之后，过了很多年。", pages[5]);

        Assert.Equal("MainScene", Host.ActiveScene);
        Assert.True(Play.Data.GetEndingIsUnLocked(EndingType.ED_GameOver));
        // After the ending, the loop count goes from 0 to 1 and a new game begins. The tutorial is
        // pending again, HP is 5000, money and water are 0, and the endless label replaces the
        // experience gauge.
        Assert.Equal(1, Play.Data.GetLoops());
        Assert.Equal("Loops:1", Play.GC._TextLoops.text);
        Assert.True(Play.GC._TapToStart.gameObject.activeSelf);
        Assert.False(Play.Data.GetTutrialIsDone());
        Assert.Equal((5000, 0, 0), (Play.Data.GetHP(), Play.Data.GetMoney(), Play.Data.GetItemCount(ItemType.I_Water)));
        Assert.True(Play.GC._TextEndless.gameObject.activeSelf);
        Assert.False(Play.GC._GuageExpParent.activeSelf);
    }

    [Fact]
    public void EndingListShowsUnlockedEndingsAndReplaysOneBackToTheListWithoutLoopOrReset()
    {
        var save = Play.PastTutorial();
        Play.Data.SetEnding(EndingType.ED_GameOver, true);
        Play.Data.SetEnding(EndingType.ED_Eaten, true);
        Play.Data.DataSave();
        Play.Start(save);
        Play.TalkToEnd();
        Play.Do("press ButtonMenuOpen", "press ButtonEndingList");

        Assert.Equal("EndingListScene", Host.ActiveScene);
        // Reads all nine slots. Only the two unlocked endings show their titles; the other seven
        // end in " ???".
        var titles = Enumerable.Range(1, 9).Select(n => Play.Get<Text>("TextEnding_" + n).text).ToArray();
        Assert.Equal("Ending No.1 游戏结束", titles[0]);
        Assert.Equal("Ending No.3 被吃掉", titles[2]);
        Assert.Equal(7, titles.Count(t => t.EndsWith(" ???")));
        Assert.Equal("Ending No.9 ???", titles[8]);
        // Pressing a locked ending is not possible: Game.Run returns a non-null result, which
        // Play.Do would turn into a failed assert, so it is called directly here.
        Assert.NotNull(Game.Run("press ButtonEnding_2"));

        Play.Do("press ButtonEnding_3");
        Assert.Equal("EndingScene", Host.ActiveScene);
        Assert.Equal("ED_03", Background());
        Assert.Equal("Ending No.3 被吃掉", Play.Get<Text>("TextTitle").text);
        var pages = PlayEnding();
        Assert.Equal("剩下的只有坏掉的时间机器和漆黑的屏幕……", pages.Last());

        Assert.Equal("EndingListScene", Host.ActiveScene);
        // Replaying from the list leaves the save as it was. Loops stay at 0, the tutorial stays
        // done, and money and HP keep their values of 500 and 5500.
        var data = Play.Get<DataManager>("EndingListSceneController");
        Assert.Equal(0, data.GetLoops());
        Assert.True(data.GetTutrialIsDone());
        Assert.Equal((500, 5500), (data.GetMoney(), data.GetHP()));
        Play.Do("press ButtonBack");
        Assert.Equal("MainScene", Host.ActiveScene);
        Assert.True(Play.GC._GuageExpParent.activeSelf);
        Assert.False(Play.GC._TextEndless.gameObject.activeSelf);
    }

    [Fact]
    public void RankingShowsThePointsOfTheItemsSent()
    {
        Play.PastTutorial();
        Play.Send(ItemType.I_Curry);
        Assert.Equal(4, Play.Data.Ranking_Point);   // water 1, curry 3
        Play.Do("press ButtonMenuOpen", "press ButtonRanking");
        Assert.Equal("RankingScene", Host.ActiveScene);
        Assert.Equal("Point:4", Play.Get<Text>("TextPoint").text);
        Play.Do("press ButtonBack");
        Assert.Equal("MainScene", Host.ActiveScene);
    }

    [Fact]
    public void ColourSceneCyclesTheTwelveColoursAndTheDescendantWearsTheOneChosen()
    {
        Play.PastTutorial();
        Play.Data.ChangeColor_Purchased = true;
        Play.Do("press ButtonSetting", "press ButtonChangeColor");
        Assert.Equal("ColorChangeScene", Host.ActiveScene);
        var cc = Play.Get<ColorChangeSceneCOntroller>("ColorChangeSceneCOntroller");
        // Shows checks the colour's name and text colour, plus the Head_ and Body_ sprite index
        // worn by the descendant.
        void Shows(string name, Color color, int sprite)
        {
            Assert.Equal((name, color), (cc._ColorText.text, cc._ColorText.color));
            Assert.Equal(("Head_" + sprite, "Body_" + sprite), (cc._SisonHead.sprite.name, cc._SisonBody.sprite.name));
        }
        Shows("平时的蓝色", Color.blue, 0);
        Play.Do("press ButtonRight");
        Shows("黄色", Color.yellow, 11);
        Play.Do("press ButtonLeft", "press ButtonLeft");
        Shows("紫色", new Color(204 / 255f, 0, 204 / 255f), 8);
        // Twelve presses of Right bring back the same colour, so the cycle holds exactly twelve
        // entries.
        for (int i = 0; i < 12; i++) Play.Do("press ButtonRight");
        Shows("紫色", new Color(204 / 255f, 0, 204 / 255f), 8);

        Play.Do("press ButtonBack");
        // Back stores the chosen colour before the scene's closing talk plays.
        Assert.Equal(SisonColorType.Purple, Play.Get<DataManager>("ColorChangeSceneCOntroller").SisonColor);
        var pages = new List<string>();
        // Taps at most 20 times while the colour scene is still active, recording each change of
        // the bubble text. That talk must have three pages, and its first page is one of two
        // possible lines.
        for (int i = 0; i < 20 && Host.ActiveScene == "ColorChangeScene"; i++)
        {
            if (pages.LastOrDefault() != cc._TextFukidashi.text) pages.Add(cc._TextFukidashi.text);
            Play.Do("tap");
        }
        Assert.Contains(pages[0], new[] { "哦……紫色啊。我喜欢。", "这颜色看起来好怀念啊……哦，对了。" });
        Assert.Equal(3, pages.Count);

        Assert.Equal("MainScene", Host.ActiveScene);
        // Back in MainScene, the descendant wears sprite set 8, the one chosen.
        Assert.Equal(("Head_8", "Body_8"), (Play.GC._SisonHead.sprite.name, Play.GC._SisonBody.sprite.name));
    }
}
