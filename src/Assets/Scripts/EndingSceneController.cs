/*
 * Plays the ending sequence for a finished run. Start asks DataManager for the current ending,
 * picks a background sprite and a title, and after timed delays fades in the text panel and
 * installs the first story page. GetEndingText supplies that ending's pages, each a string plus an
 * effect, which SetNextLine applies as it makes the page current and resets the shared typing
 * fields. Update is gated by _touchEnable and grows the visible substring every frame from those
 * fields. A click either finishes a page early or advances to the next one, and after the last
 * page it leaves for another scene five seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

// 简单文本类
public struct page
{
    /// <summary>
    /// One story page: the text to type out and the effect SetNextLine applies when the page
    /// becomes current; being a struct, it is copied when read out of the list.
    /// </summary>
    public string text;
    public EffectType effect;

    // 构造函数
    public page(string t, EffectType e)
    {
        text = t;
        effect = e;
    }
}

/// <summary>
/// Runs one pass through an ending; it needs a DataManager on the same GameObject, since Start
/// fetches it with GetComponent and calls Initialize before making any other DataManager call in
/// this class.
/// </summary>
public class EndingSceneController
    : MonoBehaviour
{
    /// <summary>
    /// Provides the current ending and its title, the flag for arriving from the ending list, and
    /// the save operations used when the sequence finishes.
    /// </summary>
    private DataManager _dataManager;

    /// <summary>
    /// Must carry a SpriteRenderer; its sprite is the ending background, and page effects replace
    /// it.
    /// </summary>
    public GameObject _BG_Img;

    /// <summary>
    /// Receives the typed-out prefix through TextUpdate; its Animator gets VisibleTrigger two
    /// seconds after Start.
    /// </summary>
    public UnityEngine.UI.Text _TextMain;
    public GameObject _TextBG;
    /// <summary>
    /// Shows "Ending No." with number and title; its Animator gets VisibleTrigger when the player
    /// clicks past the last page.
    /// </summary>
    public UnityEngine.UI.Text _TextTitle;

    /// <summary>
    /// Update plays the per-character sound through index 1, so the array needs at least two
    /// entries.
    /// </summary>
    public AudioSource[] _audios;

    //是否可以进行点击
    private bool _touchEnable = false;

    /// <summary>
    /// A 20-character page takes 20 × 0.05 = 1 second to type, and each newline character counts
    /// toward that length.
    /// </summary>
    private float intervalForCharacterDisplay = 0.05f; //立刻显示下一文字的时间间隔，此变量不变。

    /// <summary>
    /// Update always shows a prefix of this string, never more than its full length.
    /// </summary>
    private string currentText = string.Empty; //当前的文字

    /// <summary>
    /// Seconds for the whole current page to type out; a click mid-page sets it to 0 so the page
    /// completes at once.
    /// </summary>
    private float timeUntilDisplay = 0; //需要在canvas上显示文字的时间

    /// <summary>
    /// Time.time when the current page started; the initial 1 is never read, because _touchEnable
    /// becomes true in the same callback that first calls SetNextLine.
    /// </summary>
    private float timeElapsed = 1f; //文字开始显示的时刻（自设置currentText开始）

    /// <summary>
    /// A computed count is never negative, so -1 forces the first frame of a new page to redraw,
    /// clearing the previous page's text even when zero characters are due.
    /// </summary>
    private int lastUpdateCharacter = -1; //上一帧已经显示出来的文字数目

    private static System.Action bm;

    /// <summary>
    /// Played once in each frame where the visible character count changes.
    /// </summary>
    public AudioClip AC_Text;

    //故事线内容
    private List<page> _textList;
    /// <summary>
    /// Index of the next page to show; SetNextLine reads this entry and then increments it, so
    /// after the last page it equals the list count.
    /// </summary>
    private int currentPage = 0;

    private void Start()
    {
        _dataManager = GetComponent<DataManager>();
        _dataManager.Initialize();
        // Read once and reused for the background, the title and, through the closures below, the
        // page list.
        EndingType type = _dataManager.GetNowEnding();
        //エンディング背景
        string backData;
        // Maps each ending to a background resource name; ED_FindPeople shares ED_02 with
        // ED_Change, and any unlisted value falls back to ED_01.
        switch (type)
        {
            case EndingType.ED_GameOver:
                backData = "ED_01";
                break;

            case EndingType.ED_Change:
                backData = "ED_02";
                break;

            case EndingType.ED_Eaten:
                backData = "ED_03";
                break;

            case EndingType.ED_Dispair:
                backData = "ED_04";
                break;

            case EndingType.ED_FindPeople:
                backData = "ED_02";
                break;

            case EndingType.ED_Living:
                backData = "ED_06";
                break;

            case EndingType.ED_ComeWithMe:
                backData = "ED_07";
                break;

            case EndingType.ED_GoToFuture:
                backData = "ED_08";
                break;

            case EndingType.ED_ChangeTheWorld:
                backData = "ED_09";
                break;

            default:
                backData = "ED_01";
                break;

        }

        // Resources.Load paths are relative to a Resources folder and omit the file extension,
        // e.g. Images/Ending/ED_03 for ED_Eaten.
        backData = "Images/Ending/" + backData;

        // The as-cast yields null instead of throwing when the loaded asset is not a Sprite.
        Sprite image = Resources.Load(backData, (typeof(Sprite))) as Sprite;

        _BG_Img.GetComponent<SpriteRenderer>().sprite = image;

        // Enum arithmetic followed by a cast: the ending's underlying value plus one, so a value
        // of 0 shows as No.1 and 4 as No.5.
        int num = (int)(type + 1);
        _TextTitle.text = "Ending No." + num + " " + _dataManager.GetEndingTitle(type);


        // Nested delays: the panel and text fade in 2 seconds after Start, and input opens 1
        // second after that, about 3 seconds in total.
        StartCoroutine(DelayMethod(2f, () =>
        {
            _TextBG.GetComponent<Animator>().SetTrigger("VisibleTrigger");
            _TextMain.GetComponent<Animator>().SetTrigger("VisibleTrigger");

            StartCoroutine(DelayMethod(1f, () =>
            {
                //タッチを有効化
                _touchEnable = true;

                // The flag is raised and the first page installed in the same callback, so no
                // Update frame sees _touchEnable true while _textList is still unset.
                _textList = GetEndingText(type);
                Debug.Log("_textList.count = " + _textList.Count);
                // Shows page 0 and starts its typing clock; this needs the list to hold at least
                // one page.
                SetNextLine();

            }));

        }));
    }
    /// <summary>
    /// Per-frame typewriter and input handling. The click checks run before the character count is
    /// computed, so a skip or an advance shows in the same frame.
    /// </summary>
    private void Update()
    {
        // Blocks both input and drawing until Start's delayed callback has loaded the pages.
        if (!_touchEnable)
        {
            return;
        }

        // A page counts as done only once its full typing time has passed; clicks before that
        // finish the page instead of advancing.
        if (IsCompleteDisplayText) // 文本内容显示完全
        {
            if (currentPage < _textList.Count // 文本页尚未显示完全
                && Input.GetMouseButtonDown(0) //鼠标左键被按下
                )
            {
                // Reached only when the current page is fully shown, so a single click never both
                // finishes a page and skips past it.
                SetNextLine();
            }
            else if (Input.GetMouseButtonDown(0))
            {
                // Reached by a click once the last page is fully shown; the scene change then
                // waits five seconds, during which the title animation can play.
                _TextTitle.GetComponent<Animator>().SetTrigger("VisibleTrigger");

                //EDリスト画面から来た場合はそのまま通常画面に戻る
                if (_dataManager.FromEndingLisetScene)
                {
                    // A replay started from the ending list returns there and calls none of the
                    // DataManager save steps.
                    StartCoroutine(DelayMethod(5f, () =>
                    {
                        SceneManager.LoadScene("EndingListScene");
                    }));
                }
                //EDをクリアしていた場合、周回フラグを立ててDataをリセット
                else
                {
                    // The steps run in a fixed order: the ending is marked using GetNowEnding
                    // before ResetDataForNextTime runs, and DataSave comes after every change so
                    // all of them are included in the save.
                    StartCoroutine(DelayMethod(5f, () =>
                    {
                        //終了していたらフラグを立てる
                        _dataManager.SetEnding(_dataManager.GetNowEnding(), true);
                        //周回数を更新
                        _dataManager.IncreaseLoops();
                        //ゲーム開始時の状態にする
                        _dataManager.ResetDataForNextTime();
                        //データを保存
                        _dataManager.DataSave();
                        //メインシーンに移動
                        SceneManager.LoadScene("MainScene");
                    }));
                }
            }
        }
        else if (Input.GetMouseButtonDown(0)) // 文本内容显示不完全且鼠标左键被按下
        {
            // With zero duration the ratio below becomes a positive float divided by zero, i.e.
            // +Infinity. Clamp01 turns that into 1, so the whole page appears in this frame and
            // IsCompleteDisplayText is true from the next frame.
            timeUntilDisplay = 0;
        }

        // Visible count is the elapsed fraction times the length, truncated by the cast: 0.5 s
        // into a 1 s, 20-character page gives Clamp01(0.5) × 20 = 10 characters.
        int displayedCharacterCount =
            (int)(
                  Mathf.Clamp01( //将output压缩在[0,1]，当赋值时大于1则赋1，小于0赋0，否则赋原值
                      (Time.time - timeElapsed) / timeUntilDisplay
                      ) //当前文字序列指针：(当前时间 - 此序列开始时刻) / 整个序列所需显示的时间
                  * currentText.Length
                );

        // 上一帧已经显示出来的文字数目 与 当前帧应该显示的文字数目不一致时，更新显示文字序列并发出字符显示音效。
        if (displayedCharacterCount != lastUpdateCharacter)
        {
            // Substring(0, n) needs n no larger than Length, which the clamp ensures; n = 0 gives
            // an empty string.
            TextUpdate(currentText.Substring(0, displayedCharacterCount));
            lastUpdateCharacter = displayedCharacterCount;

            // The sound fires once per change, so a frame that jumps several characters, including
            // the full-page jump after a click, still plays it only once.
            _audios[1].PlayOneShot(AC_Text);
        }
    }

    /* private
    * Function:Set next line
    * Parameter: void
    * Return: void
    */
    private void SetNextLine()
    {
        // Precondition: currentPage < _textList.Count; Update checks this before calling, and
        // Start relies on the list being non-empty.
        page p = _textList[currentPage];
        //演出効果
        switch (p.effect)
        {
            // Effects swap the background before the page's typing starts, and the new sprite
            // stays until another effect replaces it.
            case EffectType.EV_ED_Change:
                //Effect背景に差し替え
                string image = "Images/Ending/ED_02_02";

                Sprite effect = Resources.Load(image, (typeof(Sprite))) as Sprite;

                _BG_Img.GetComponent<SpriteRenderer>().sprite = effect;

                break;

            case EffectType.EV_ED_FindPeople:
                //Effect背景に差し替え
                string image2 = "Images/Ending/ED_05";

                Sprite effect2 = Resources.Load(image2, (typeof(Sprite))) as Sprite;

                _BG_Img.GetComponent<SpriteRenderer>().sprite = effect2;
                break;

            case EffectType.EV_ED_ChangeTheWorld:
                //Effect背景に差し替え
                string image3 = "Images/Ending/ED_09_02";

                Sprite effect3 = Resources.Load(image3, (typeof(Sprite))) as Sprite;

                _BG_Img.GetComponent<SpriteRenderer>().sprite = effect3;
                break;

            // Pages with any other effect, such as EV_Nothing, keep whatever background is
            // current.
            default:

                break;

        }

        currentText = p.text;//更新为下一文本页
        ++currentPage;//文本页数增1

        // E.g. a 30-character page gets 30 × 0.05 = 1.5 seconds.
        timeUntilDisplay = currentText.Length * intervalForCharacterDisplay; //根据文本所含字符的数量和字符换行时间间隔，计算文字内容显示的时间
        // Starting the clock now and resetting lastUpdateCharacter makes the next Update redraw
        // from zero characters.
        timeElapsed = Time.time;
        lastUpdateCharacter = -1;
    }


    /* public
    * Function:判断整个文本序列是否已经显示完全
    * Parameter: void
    * Return: bool
    */
    public bool IsCompleteDisplayText
    {
        // 判断当前时间是不是已经大于timeUntilDisplay,true为完全显示了，false则不是
        get { return Time.time > timeElapsed + timeUntilDisplay; }
    }

    /* private
    * Function:获取结局的文本页
    * Parameter: type
    * Return: List<page>
    */
    private List<page> GetEndingText(EndingType type)
    {
        // A new list is built on each call, with pages added in display order; an ending with no
        // case here returns an empty list.
        List<page> list = new List<page>();

        switch (type)
        {
            case EndingType.ED_GameOver:
                // Each page takes one click. "\n\n" separates paragraphs within a page and is
                // typed like any other character, adding 0.05 s per newline.
                list.Add(new page("那一天，你像往常一样站在时间机器前。", EffectType.EV_Nothing));
                list.Add(new page("可是，无论怎么等，也没有看到熟悉的防毒面具。过了一小时，过了一天，过了一星期，也没有看到后代出现。", EffectType.EV_Nothing));
                list.Add(new page("你总算承认了。"
                                + "\n\n"
                                + "\n"
                                + "后代死了。", EffectType.EV_Nothing));
                list.Add(new page("他活在极其危险的环境中。你作为他最后的生命线，没有给他足够的帮助。", EffectType.EV_Nothing));
                list.Add(new page("但是你没必要为此难过。他总是要死的。最后的人类在人生最后体会到了时间机器这样的新奇经历……不就足够了吗。", EffectType.EV_Nothing));
                list.Add(new page("之后，过了很多年。时间机器还放在你的房间里。仿佛留恋，又仿佛忏悔……", EffectType.EV_Nothing));

                break;

            case EndingType.ED_Change:
                list.Add(new page("有一天，后代说。"
                                + "\n\n"
                                + "“祖宗，你可以把手放在时间机器上吗？”", EffectType.EV_Nothing));
                list.Add(new page("你毫不怀疑地将手放在放东西的地方。", EffectType.EV_Nothing));
                list.Add(new page("瞬间，你体验到了之前从未体验过的神秘感觉。"
                                + "\n\n"
                                + "视野变白，变黑，熟悉的景色和陌生的景色连接不断地出现又消失。", EffectType.EV_Nothing));
                list.Add(new page("……" + "\n", EffectType.EV_Nothing));
                list.Add(new page("回过神来，你身处一间满是霉味的房间中。空气好像很差，你立刻开始咳嗽。"
                                + "\n\n"
                                + "眼前是看惯了的时间机器。", EffectType.EV_Nothing));
                list.Add(new page("可是，有什么很奇怪。屏幕中的后代背后是你的房间。"
                                          + "\n\n"
                                          + "你身处平时后代所在的房间中。"
                                          + "\n\n"
                                          + "和平时立场相反……你很快明白了这一点。", EffectType.EV_Nothing));
                list.Add(new page("“看来很顺利。”"
                                + "\n\n"
                                + "后代声音平板地说道。"
                                + "\n\n"
                                + "“从你给我送来狗的那时，我就一直在想。”", EffectType.EV_Nothing));
                list.Add(new page("“你想想嘛。因为你们过去的人，我们未来人才会吃这么多苦。这太不讲理了。对吧？”"
                                + "\n\n"
                                + "“所以你一个人和我换，应该没问题吧？作为你们时代的代表。”", EffectType.EV_Nothing));
                list.Add(new page("“啊啊……空气真好。这里也不需要防毒面罩吧？……很遗憾，你很快就要死了。你那打扮，在那个时代是活不下去的。”", EffectType.EV_Nothing));
                list.Add(new page("“看到你不用戴面罩就嫩生活，我总是……不，还是算了。都过去了。”" + "\n", EffectType.EV_Nothing));
                list.Add(new page("“……再见，祖宗。”" + "\n", EffectType.EV_Nothing));
                list.Add(new page("他说完，好像关掉了对面的时间机器的电源。屏幕一片漆黑，按什么都没反应。"
                                + "\n\n"
                                + "你又激烈地咳嗽起来。", EffectType.EV_Nothing));
                // This page carries EV_ED_Change, so the background switches to ED_02_02 as it
                // appears and stays for the rest of this ending.
                list.Add(new page("你来到了外面。反正都要死了。"
                                + "\n\n"
                                + "一望无垠的茶红色地面和红色天空。废墟大厦崩塌的声音，和从未听过的生物的惨叫声随风传来。", EffectType.EV_ED_Change));
                list.Add(new page("你再次激烈地咳嗽起来。捂着嘴的手上粘着血迹。喘不过气。"
                                + "\n\n"
                                + "你抬头看到从未见过的丑恶怪物包围了你，牙齿暴露在外，流着口水。", EffectType.EV_Nothing));
                list.Add(new page("你理解了自己的命运。"
                                + "\n\n"
                                + "最后你想到的，是在这地狱中独自一人过了许多年的后代。", EffectType.EV_Nothing));

                break;

            case EndingType.ED_Eaten:
                list.Add(new page("你像往常一样站在时间机器前，看着屏幕。", EffectType.EV_Nothing));
                list.Add(new page("可是那里没有映出后代的身影。"
                                          + "\n\n"
                                          + "屏幕上的红色液体，让你得知情况不普通。", EffectType.EV_Nothing));
                list.Add(new page("你对着屏幕呼唤了许多次……可是没有得到回答。", EffectType.EV_Nothing));
                list.Add(new page("等待了一会儿，屏幕中传来了声音。"
                                + "\n\n"
                                + "你直盯着屏幕，看到那里出现了一只从未见过的奇怪生物。", EffectType.EV_Nothing));
                list.Add(new page("那可怕的生物的嘴边，手脚，都沾满了红色液体……"
                                          + "\n\n"
                                          + "生物发现了时间机器，看向了你。你出于恐惧，下意识地扔开了时间机器。", EffectType.EV_Nothing));
                list.Add(new page("时间机器轻易坏掉了。"
                                          + "\n\n"
                                          + "屏幕一片黑，再也不会映出可怕生物，或是别的东西。", EffectType.EV_Nothing));
                list.Add(new page("你很后悔。"
                                          + "\n\n"
                                          + "多给后代送一些有用的东西就好了……但是这份后悔也没有意义了。", EffectType.EV_Nothing));
                list.Add(new page("你的后代已经在遥远的未来，因为你而死去了。", EffectType.EV_Nothing));
                list.Add(new page("剩下的只有坏掉的时间机器和漆黑的屏幕……", EffectType.EV_Nothing));

                break;

            case EndingType.ED_Dispair:
                list.Add(new page("你不经意间看向时间机器，发现屏幕里映出了熟悉的东西。", EffectType.EV_Nothing));
                list.Add(new page("……是防毒面罩。", EffectType.EV_Nothing));
                list.Add(new page("后代从未将它摘下过。"
                                          + "\n\n"
                                          + "他说过，在空气被污染的未来，没有面罩是无法活下去的。", EffectType.EV_Nothing));
                list.Add(new page("想来，最近他的情况有些奇怪。", EffectType.EV_Nothing));
                list.Add(new page("食物是有的。"
                                            + "\n\n"
                                            + "武器也是有的。"
                                            + "\n\n"
                                            + "可他却没有精神。", EffectType.EV_Nothing));
                list.Add(new page("后代拥有活着需要的最低限的资源。"
                                            + "\n\n"
                                            + "但也仅此而已。"
                                            + "\n\n"
                                            + "他没有活着的希望。", EffectType.EV_Nothing));
                list.Add(new page("你想到这个，理解了防毒面具掉在那里的理由。", EffectType.EV_Nothing));
                list.Add(new page("后代自己断绝了生命……"
                                            + "\n\n"
                                            + "他对一味活着感到绝望，放弃了自己的生命。", EffectType.EV_Nothing));
                list.Add(new page("啊啊……你本来有更多事可以做的……", EffectType.EV_Nothing));
                list.Add(new page("要是你给他更多活着的希望……"
                                               + "\n\n"
                                               + "要是你给他活着的喜悦……", EffectType.EV_Nothing));
                list.Add(new page("后代离开了，给你的心中留下了混沌沉重的感情。", EffectType.EV_Nothing));
                list.Add(new page("屏幕上只是映出了被抛弃的防毒面具。", EffectType.EV_Nothing));

                break;

            case EndingType.ED_FindPeople:
                list.Add(new page("那一天，你也和后代开心地闲聊着。"
                                          + "\n\n"
                                          + "忽然，后代注意到了什么，看向房间的出口。"
                                          + "\n", EffectType.EV_Nothing));
                list.Add(new page("“……什么声音？”"
                                          + "\n\n"
                                          + "他好像听到了声音。"
                                          + "\n\n"
                                          + "静静地倾听了一会儿，我也听到了那声音。", EffectType.EV_Nothing));
                list.Add(new page("很像直升机的声音。"
                                          + "\n\n"
                                          + "但不是你的时代传来的。是从时间机器中传来的。", EffectType.EV_Nothing));
                list.Add(new page("“直升机？这种东西，我的时代怎么会有……到底是什么？”"
                                          + "\n\n"
                                          + "后代对你的话一笑置之，可声音却越来越大。他为了查明声音的真相，拿着趁手的武器离开了。", EffectType.EV_Nothing));
                // This page carries EV_ED_FindPeople, switching to the ED_05 background for the
                // remaining pages.
                list.Add(new page("……", EffectType.EV_ED_FindPeople));
                list.Add(new page("外面确实有一台直升机。", EffectType.EV_Nothing));
                list.Add(new page("那台通信机，本以为毫无意义。", EffectType.EV_Nothing));
                list.Add(new page("注意到通信的人类幸存者特地开着直升机，来救援后代。", EffectType.EV_Nothing));
                list.Add(new page("本以为活着的人类只剩下自己一个。"
                                          + "\n\n"
                                          + "可是，人类是很顽强的。他们偷偷聚集在一起，坚强地活着。", EffectType.EV_Nothing));
                list.Add(new page("就这样，后代得到了同伴。他不再孤独，也不再需要你帮助。", EffectType.EV_Nothing));
                list.Add(new page("他对你不断鞠躬，道了好几次谢。"
                                          + "\n\n"
                                          + "他告诉你，时间机器很危险，因此要破坏掉。", EffectType.EV_Nothing));
                list.Add(new page("“真是太感谢了，祖宗。多亏了你，我才……真的太感谢了……”"
                                          + "\n\n"
                                          + "后代最后的话语哽咽了，听不太清。", EffectType.EV_Nothing));
                list.Add(new page("你十分满足地破坏了时间机器。"
                                          + "\n\n"
                                          + "你和未来朋友的奇妙交流，就这样落下了帷幕。", EffectType.EV_Nothing));

                break;

            case EndingType.ED_Living:
                list.Add(new page("“啊哈哈哈……不不，鼻子里出现螺丝钉，绝对不可能啦……！”"
                                          + "\n\n"
                                          + "今天你和后代也说着一些无所谓的话，放声大笑。", EffectType.EV_Nothing));
                list.Add(new page("后代和你的相遇已经过了十年。", EffectType.EV_Nothing));
                list.Add(new page("发生了许多事。", EffectType.EV_Nothing));
                list.Add(new page("难过的事。"
                                          + "\n\n"
                                          + "痛苦的事。"
                                          + "\n\n"
                                          + "艰辛的事。", EffectType.EV_Nothing));
                list.Add(new page("可是你们二人交谈的时间……一直没有变化。", EffectType.EV_Nothing));
                list.Add(new page("后代的情况没有任何好转。"
                                          + "\n\n"
                                          + "所以，对他来说，你仍然是必不可少的生命线。"
                                          + "\n\n"
                                          + "要是你一时兴起，不再送物资过去，他很快会走投无路。", EffectType.EV_Nothing));
                list.Add(new page("可这不重要。"
                                          + "\n\n"
                                          + "对你来说，和后代度过的时间必不可少。", EffectType.EV_Nothing));
                list.Add(new page("两个人一起说着蠢话，度过二人时间。"
                                          + "\n\n"
                                          + "这是你最大的期待，最让你安心的时间。", EffectType.EV_Nothing));
                list.Add(new page("奇妙的两个人超越遥远的时空，成为了无可替代的朋友。", EffectType.EV_Nothing));
                list.Add(new page("你在大笑。"
                                          + "\n\n"
                                          + "你和后代说话时，在思考“明天要说什么”。", EffectType.EV_Nothing));
                list.Add(new page("开心的时间一直持续着。", EffectType.EV_Nothing));

                break;

            case EndingType.ED_ComeWithMe:
                list.Add(new page("“……嘿！”", EffectType.EV_Nothing));
                list.Add(new page("你像往常一样打开时间机器，却有人和你说话。", EffectType.EV_Nothing));
                list.Add(new page("这里是你的房间。"
                                          + "\n\n"
                                          + "不可能有其他人在。", EffectType.EV_Nothing));
                list.Add(new page("那个人穿着蓝色的防护服，戴着防止毒气的面罩。"
                                          + "\n\n"
                                          + "……是后代。", EffectType.EV_Nothing));
                list.Add(new page("“怎么？你可以热烈欢迎我的嘛。是我啦。你的后代啊。”"
                                          + "\n\n"
                                          + "你吃惊得僵住了，后代羞涩地对你说道。", EffectType.EV_Nothing));
                list.Add(new page("“你给我送来活狗之后，我一直在思考……我发现也许能将我送到这个世界来。我试了试，就来了。”"
                                          + "\n\n"
                                          + "看来他真的来到了现代。"
                                          + "\n\n"
                                          + "你惊得动弹不得，可是理解了情况，心中自然而然地涌起了喜悦。", EffectType.EV_Nothing));
                list.Add(new page("“哈哈哈……怎么了，哭什么嘛……哇！”"
                                          + "\n\n"
                                          + "你下意识地抱紧了后代。后代好像很困惑，可也不讨厌。", EffectType.EV_Nothing));
                list.Add(new page("“好……已经不需要面罩了。不知道有多少年没摘过面罩了……！”"
                                          + "\n\n"
                                          + "后代下定决心将手放在面罩上，摘下面罩露出了面孔。", EffectType.EV_Nothing));
                list.Add(new page("面罩下的是长发飘飘，面目清秀的……女性。", EffectType.EV_Nothing));
                list.Add(new page("“怎么了，祖宗……？我脸上沾了什么吗？”", EffectType.EV_Nothing));

                break;

            case EndingType.ED_GoToFuture:
                list.Add(new page("你下定了决心。", EffectType.EV_Nothing));
                list.Add(new page("这一定是愚蠢的行为。"
                                          + "\n\n"
                                          + "但是你已经决定了。"
                                          + "\n\n"
                                          + "一旦决定，再也没有人能阻止你。", EffectType.EV_Nothing));
                list.Add(new page("你准备好了。"
                                          + "\n\n"
                                          + "防毒面具，防护服。"
                                          + "\n\n"
                                          + "大量食物，水的过滤装置。", EffectType.EV_Nothing));
                list.Add(new page("你还想带更多东西去，可是能送的资源有限。", EffectType.EV_Nothing));
                list.Add(new page("你启动了时间机器。", EffectType.EV_Nothing));
                list.Add(new page("“……哎？”"
                                          + "\n\n"
                                          + "回过神来，眼前就是蓝色的防毒面具。", EffectType.EV_Nothing));
                list.Add(new page("“祖宗？你怎么跑到我的时代来了？”"
                                          + "\n\n"
                                          + "后代很困惑，陷入了混乱。"
                                          + "\n\n"
                                          + "你下定决心去未来，和后代一起活下去。", EffectType.EV_Nothing));
                list.Add(new page("“……哦，所以才来这里？……真的假的。你真是笨蛋。”"
                                          + "\n\n"
                                          + "后代无奈地说，可是好像也不讨厌。你和后代关系已经很好了，他戴着面罩你也能看出。", EffectType.EV_Nothing));
                list.Add(new page("“再说你跑来这里，谁接着给我们送物资……？不如说，应该是我去你的时代才对嘛……嘀嘀咕咕……”"
                                          + "\n\n"
                                          + "后代一边嘀嘀咕咕，一边老实地坐在你旁边。", EffectType.EV_Nothing));
                list.Add(new page("“事到如今说什么都没用了……那，祖宗，我们一起加油求生吧。请多关照。”"
                                          + "\n\n"
                                          + "你和后代用力握了握手。", EffectType.EV_Nothing));
                list.Add(new page("你们的手紧紧握在一起，两个人一起一定能度过一切困难。", EffectType.EV_Nothing));
                list.Add(new page("你毫无根据地想到。", EffectType.EV_Nothing));

                break;

            case EndingType.ED_ChangeTheWorld:
                list.Add(new page("“祖宗……听到了吗啊……这就是最后的通信了……！”", EffectType.EV_Nothing));
                list.Add(new page("有一天，你转向时间机器，看到了惊人的光景。"
                                          + "\n\n"
                                          + "时间机器变得半透明……快要消失了。", EffectType.EV_Nothing));
                list.Add(new page("“听好了，你通过时间机器。对时空连续体造成了许多影响！这就是结果！”"
                                          + "\n\n"
                                          + "后代的声音时近时远……好像随时会消失的幻觉。你拼命倾听，生怕错过一字一句。", EffectType.EV_Nothing));
                list.Add(new page("“我的……我的时代要消灭了！难以置信，我这悲惨的未来要消灭了……！这是大事故，但是不是坏事！毕竟这垃圾一样的未来要消失了！”"
                                          + "\n\n"
                                          + "后代大声说着，笑着。", EffectType.EV_Nothing));
                list.Add(new page("“我担心的只有……你的时代可能也遭到了影响！听好了，你要仔细观察！应该发生了一些变化……除了你没有人注意到！如果是小变化还好……希望不会因此出什么大事……”"
                                          + "\n\n"
                                          + "后代的声音越来越遥远。"
                                          + "\n\n"
                                          + "你感到了，最后的时间近在眼前。", EffectType.EV_Nothing));
                // EV_ED_ChangeTheWorld switches to ED_09_02 when this page appears, and that
                // background remains for the following pages.
                list.Add(new page("“……还能听见吗！？我想在最后和你道谢……啊，到时间了……”"
                                          + "\n\n"
                                          + "后代的话语中断，时间机器消灭了。"
                                          + "\n\n"
                                          + "你的房间里留下了一片寂静。", EffectType.EV_ED_ChangeTheWorld));
                list.Add(new page("……", EffectType.EV_Nothing));
                list.Add(new page("几天后。"
                                + "\n\n"
                                + "周日。你在街上闲逛。"
                                + "\n\n"
                                + "最近你一直在看新闻，买了很多份报纸，仔细阅读。可是没找到后代说的那种世界变化。", EffectType.EV_Nothing));
                list.Add(new page("没有当然再好不过……"
                                          + "\n\n"
                                          + "你四处寻找自己身边有没有奇怪变化。"
                                          + "\n\n"
                                          + "当然，也没得到成果。", EffectType.EV_Nothing));
                list.Add(new page("“嘿！”"
                                          + "\n\n"
                                          + "突然背后有人对你打招呼。", EffectType.EV_Nothing));
                list.Add(new page("“好久不见。”"
                                          + "\n\n"
                                          + "声音是长发的美丽女性发出的，说话口气却像是男人。"
                                          + "\n\n"
                                          + "你不认识这个人……可是她的语气和动作，却让你感到熟悉。", EffectType.EV_Nothing));
                list.Add(new page("“怎么？你不认识我？……可我手上又没有防毒面罩……我说，好像时空连续体为了维持整合性，不知为啥将我变成祖宗时代的人了……哇！”"
                                          + "\n\n"
                                          + "你下意识地抱紧了后代。后代也很吃惊，可是没有推开你。", EffectType.EV_Nothing));
                list.Add(new page("“怎么说呢……今后也请多关注，祖宗！”"
                                          + "\n\n"
                                          + "世界发生了惊人的变化。"
                                          + "\n\n"
                                          + "对世界也许没什么影响，可对你来说却是无法计量的巨变。", EffectType.EV_Nothing));
                list.Add(new page("“总之……谢谢啦，祖宗。总算能向你道谢了。”"
                                          + "\n\n"
                                          + "就这样，你和时间机器发生的故事落下了帷幕。", EffectType.EV_Nothing));
                list.Add(new page("和她一起去吃蛋糕吧。后代喜欢蛋糕。"
                                          + "\n\n"
                                          + "你这样想。", EffectType.EV_Nothing));
                break;
        }
        return list;
    }

    /* public
    * Function:call canvas to display text
    * Parameter: t
    * Return: void
    */
    public void TextUpdate(string t)
    {
        // Replaces the whole visible string instead of appending to it, so passing an empty string
        // clears the panel.
        _TextMain.text = t;
    }

    private IEnumerator DelayMethod(float waitTime, System.Action action)
    {
        // WaitForSeconds counts scaled game time. The action runs once after the wait, and not at
        // all if the coroutine stops first, as it does when a scene load destroys this object.
        yield return new WaitForSeconds(waitTime);
        action();
    }
}
