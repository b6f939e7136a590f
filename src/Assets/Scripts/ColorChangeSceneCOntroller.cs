/*
 * Runs a color-select scene in which the left and right buttons cycle a SisonColorType value and
 * pass it to ChangeColor to recolor the head and body sprites and the color label. The back button
 * stores the chosen color in DataManager, shows a speech bubble and builds a color-specific
 * dialogue as a list of pages. Update then types each page out one character at a time with a
 * sound per step. A click during typing jumps to the full text, a later click turns the page, and
 * a click after the last page loads MainScene. Update does nothing until the back button sets
 * _touchEnable.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The audio code assumes at least two AudioSource components on this GameObject: index 0 loops the
/// scanline noise and index 1 plays the one-shot button and text sounds.
/// </summary>
public class ColorChangeSceneCOntroller : MonoBehaviour {

    //妈妈のメッセージ(仮)
    public Text _ColorText;

    //SisonHead
    public SpriteRenderer _SisonHead;
    //SisonBody
    public SpriteRenderer _SisonBody;

    //戻るボタン
    public Button _BackButton;

    //吹き出し画像
    public Image _ImageFukidashi;
    //吹き出しテキスト
    public Text _TextFukidashi;

    //シソンの色変えクラスのインスタンス
    public ChangeColor _ChangeColor;

    //Audiosource
    AudioSource[] _Audios;
    //ボタン用
    public AudioClip _AC_Button;
    //走査線用
    public AudioClip _AC_Noize;
    //文字出力用
    public AudioClip _AC_Text;

    //現在の色番号
    SisonColorType _nowColor = SisonColorType.Red;


    /// <summary>
    /// Taken from this GameObject in Start. BackButtonPushed and the Yellow dialogue branch fetch
    /// and initialize it again if it is still null.
    /// </summary>
    DataManager _dataManager;

    //文章のリスト
    List<page> _textList;
    //そのページが何番目か
    int currentPage = 0;

    //---------------------お喋りテキスト用---------------------
    //UIに予定時間より早く文字を表示しきるために使用
    float timeUntilDisplay = 0f;
    //テキストが表示され始めた時間を表す
    float timeElapsed = 1f;
    //前回の文字数
    int lastUpdateCharacter = -1;
    //---------------------------------------------------------

    //メッセージ表示が始まっているのか判別
    bool _touchEnable;

    //χ秒に1文字出すよ
    float intervalForCharacterDisplay = 0.05f;

    /// <summary>
    /// Full text of the current page. Update shows a growing prefix of it, so it must be set by
    /// SetNextLine before any characters are drawn.
    /// </summary>
    string currentText = string.Empty;


    /// <summary>
    /// Initialization order matters here: DataManager must be initialized before SisonColor is
    /// read, and the sprites and label are then set to the stored color rather than the Red
    /// default.
    /// </summary>
    void Start() {
        //色の初期化
        _Audios = GetComponents<AudioSource>();
        // The noise clip loops on the first AudioSource at half volume for the whole scene. The
        // second source is kept free for overlapping one-shots.
        _Audios[0].loop = true;
        _Audios[0].clip = _AC_Noize;
        _Audios[0].volume = 0.5f;
        _Audios[0].Play();

        // Both sprites need an Animator with a "VisibleTrigger" trigger, since GetComponent is
        // used without a null check.
        _SisonHead.GetComponent<Animator>().SetTrigger("VisibleTrigger");
        _SisonBody.GetComponent<Animator>().SetTrigger("VisibleTrigger");


        _dataManager = GetComponent<DataManager>();
        _dataManager.Initialize();
        _nowColor = _dataManager.SisonColor;
        Debug.Log("key = " + _nowColor);
        // Sprites, text color and label text are always updated together in the same order, here
        // and in both arrow handlers.
        _ChangeColor.ChangeSison(ref _SisonHead,ref _SisonBody,_nowColor);

        //フォントの色を変更
        _ChangeColor.ChangeTextColor(ref _ColorText, _nowColor);

        _ChangeColor.SetText(ref _ColorText, _nowColor);
    }


    /// <summary>
    /// Steps forward through the color enum with wrap-around. For example, if Count is 12, a key of
    /// 11 becomes 12, equals maxType and wraps to 0.
    /// </summary>
    public void RightButtonPushed() {
        _Audios[1].PlayOneShot(_AC_Button);

        int key = (int)_nowColor;
        int maxType = (int)SisonColorType.Count;
        key++;
        if (key == maxType) {
            key = 0;
        }
        _nowColor = (SisonColorType)key;

        _ChangeColor.ChangeSison(ref _SisonHead, ref _SisonBody, _nowColor);

        //フォントの色を変更
        _ChangeColor.ChangeTextColor(ref _ColorText, _nowColor);

        _ChangeColor.SetText(ref _ColorText, _nowColor);
    }

    /// <summary>
    /// Steps backward with wrap-around. From key 0 the decrement gives -1, so the key becomes Count
    /// - 1, for example 11 when Count is 12.
    /// </summary>
    public void LeftButtonPushed() {
        _Audios[1].PlayOneShot(_AC_Button);

        int key = (int)_nowColor;
        key--;
        if (key < 0) {
            int maxType = (int)SisonColorType.Count;
            key = maxType - 1;
        }
        _nowColor = (SisonColorType)key;

        _ChangeColor.ChangeSison(ref _SisonHead, ref _SisonBody, _nowColor);

        //フォントの色を変更
        _ChangeColor.ChangeTextColor(ref _ColorText, _nowColor);

        _ChangeColor.SetText(ref _ColorText,_nowColor);
    }


    /// <summary>
    /// Saves the current color to DataManager and starts the farewell dialogue. The button is
    /// disabled first, so a second press cannot restart the dialogue while it plays.
    /// </summary>
    public void BackButtonPushed() {
        _BackButton.enabled = false;

        _Audios[1].PlayOneShot(_AC_Button);

        if(_dataManager == null) {
            _dataManager = GetComponent<DataManager>();
            _dataManager.Initialize();
        }
        // Only this handler writes the color back to DataManager. Changes made with the arrows
        // alone are not stored.
        _dataManager.SisonColor = _nowColor;


        //吹き出しを表示
        _ImageFukidashi.gameObject.SetActive(true);
        _TextFukidashi.gameObject.SetActive(true);
        // The page list is rebuilt from the final color, and SetNextLine immediately loads page 0
        // and starts its typing timer.
        _textList = GetTalkData(_nowColor);
        SetNextLine();

        // Set last so Update ignores clicks until the bubble and the first page are ready.
        _touchEnable = true;

        return;
    }


    /// <summary>
    /// Each frame while touch is enabled does two things. It handles a click: if the page is fully
    /// shown, the click turns the page or leaves the scene; otherwise it skips the typing. It then
    /// refreshes the visible prefix of currentText.
    /// </summary>
    void Update() {
        //タッチでページめくる
        if (false == _touchEnable) {
            return;
        }
        if (IsCompleteDisplayText) {
            // currentPage was already advanced by SetNextLine, so it counts the pages shown. With
            // 3 pages, it is 3 after the last one, the test fails, and the next click loads
            // MainScene.
            if (currentPage < _textList.Count && Input.GetMouseButtonDown(0)) {
                SetNextLine();
            } else if (Input.GetMouseButtonDown(0)) {
                //文章を消し、フィールドに戻す
                UnityEngine.SceneManagement.SceneManager.LoadScene("MainScene");
            }
        } else {
            //最後→早送り
            if (Input.GetMouseButtonDown(0)) {
                // Zeroing the duration makes the elapsed ratio in the count formula clamp to 1
                // from the next frame onward, so the whole string is shown at once and
                // IsCompleteDisplayText becomes true.
                timeUntilDisplay = 0;
            }
        }

        //文字列の表示を制御
        int displayCharacterCount = (int)(Mathf.Clamp01((Time.time - timeElapsed) / timeUntilDisplay) * currentText.Length);
        // Count is the clamped fraction of time elapsed, multiplied by the text length. With 20
        // characters, timeUntilDisplay is 20 × 0.05 = 1 s; after 0.5 s the ratio is 0.5 and 10
        // characters are shown. A count of 0 leaves the bubble unchanged.
        if (displayCharacterCount <= 0) return;

        //文字が更新されないなら処理スキップ
        if (displayCharacterCount != lastUpdateCharacter) {
            // The label and the text sound change only when the count changes. If several
            // characters become visible in one frame, they are drawn together with a single sound.
            TextUpdate(currentText.Substring(0, displayCharacterCount));
            lastUpdateCharacter = displayCharacterCount;
            _Audios[1].PlayOneShot(_AC_Text);
        }
    }

    /// <summary>
    /// Loads the page at currentPage and then advances the index. It also restarts the typing
    /// timer, so Update begins showing the new text from zero characters.
    /// </summary>
    void SetNextLine() {
        //今ページの取得と送り
        page p = _textList[currentPage];
        //UI表示用に文章を保存
        currentText = p.text;
        //次のページへ送る
        currentPage++;

        //現在時刻を取得する(文字送りのために)
        timeUntilDisplay = currentText.Length * intervalForCharacterDisplay;
        timeElapsed = Time.time;
        // Resetting to -1 ensures the first nonzero count on the new page always differs from the
        // stored value and triggers an update.
        lastUpdateCharacter = -1;
    }

    //待たずに文字が出切っているか
    public bool IsCompleteDisplayText {
        // True once the full typing duration has passed since the page started. After a skip sets
        // the duration to 0, it is true as soon as Time.time exceeds the start time.
        get { return Time.time > timeElapsed + timeUntilDisplay; }
    }

    //UITextの文章更新
    public void TextUpdate(string t) {
        _TextFukidashi.text = t;
    }



    #region 会話データ取得
    /// <summary>
    /// Builds the page list for a color. Most colors pick one of two scripts through
    /// Random.Range(0, 2), which returns 0 or 1 with equal odds. Yellow instead picks its script by
    /// whether the player owns curry. Every page uses EffectType.EV_Nothing.
    /// </summary>
    List<page> GetTalkData(SisonColorType cType) {
        List<page> t_TalkList = new List<page>();
        switch (cType) {
            case SisonColorType.Red: //赤
                if (Random.Range(0, 2) == 0) {
                    t_TalkList.Add(new page("嗯，红色也不错。", EffectType.EV_Nothing));
                    t_TalkList.Add(new page("很好看。就像是晴朗的天空。", EffectType.EV_Nothing));
                    t_TalkList.Add(new page("……哎，天空是蓝的？怎么可能，又不是异形的血……哎，真不是开玩笑？", EffectType.EV_Nothing));
                } else {
                    t_TalkList.Add(new page("红色是血的颜色。我好兴奋，甚至想去狩猎异形。", EffectType.EV_Nothing));
                    t_TalkList.Add(new page("不过猎了也不能吃，其实没有任何好处。还是和平最好。", EffectType.EV_Nothing));
                }
                break;

            case SisonColorType.Blue: //青
                if (Random.Range(0, 2) == 0) {
                    t_TalkList.Add(new page("嗯，还是这个颜色最让人平静。", EffectType.EV_Nothing));
                    t_TalkList.Add(new page("妈妈说蓝色能静心凝神，大概是真的。", EffectType.EV_Nothing));
                    t_TalkList.Add(new page("我的时代天空是蓝的，地面是茶色的，建筑物是灰色的，沼泽是彩虹色或者荧光色，所以很少见到蓝色就是了……", EffectType.EV_Nothing));
                } else {
                    t_TalkList.Add(new page("哦，这衣服不错。感觉很适合我了。", EffectType.EV_Nothing));
                    t_TalkList.Add(new page("哎，你问我穿了多少年？呃……多少年来着……？", EffectType.EV_Nothing));
                    t_TalkList.Add(new page("刚开始穿的时候，富士山还没长出手脚……大概5年吧。", EffectType.EV_Nothing));
                    t_TalkList.Add(new page("哎？富士山？别提这个了吧。下次再和你说。", EffectType.EV_Nothing));
                }
                break;

            case SisonColorType.Black: //黒
                if (Random.Range(0, 2) == 0) {
                    t_TalkList.Add(new page("哦哦……黑衣服也不错。", EffectType.EV_Nothing));
                    t_TalkList.Add(new page("这是那啥吧？呃……在正式场合……穿的战斗服，对吧？", EffectType.EV_Nothing));
                    t_TalkList.Add(new page("……哎？不是战斗服……？", EffectType.EV_Nothing));
                    t_TalkList.Add(new page("我不太懂，原来不是吗……", EffectType.EV_Nothing));
                } else {
                    t_TalkList.Add(new page("我很喜欢黑西装。感觉自己变强了。", EffectType.EV_Nothing));
                    t_TalkList.Add(new page("感觉……全身缠绕着黑暗的能量……我就是黑暗的一部分……", EffectType.EV_Nothing));
                    t_TalkList.Add(new page("哎？中二病？中二病是什么？", EffectType.EV_Nothing));
                }
                break;

            case SisonColorType.Brawn: //茶
                if (Random.Range(0, 2) == 0) {
                    t_TalkList.Add(new page("茶色西装……感觉不错。", EffectType.EV_Nothing));
                    t_TalkList.Add(new page("祖宗你可能不知道，在我的时代，地面都是开裂的茶色地面。", EffectType.EV_Nothing));
                    t_TalkList.Add(new page("这衣服应该能与地面融为一体。", EffectType.EV_Nothing));
                } else {
                    t_TalkList.Add(new page("茶色西装真好。不过感觉不怎么受欢迎……", EffectType.EV_Nothing));
                    t_TalkList.Add(new page("怎么说呢，感觉只有高手会喜欢。我也不知道什么是防护污染的高手啦……", EffectType.EV_Nothing));
                }
                break;

            case SisonColorType.DarkGreen: //深緑
                if (Random.Range(0, 2) == 0) {
                    t_TalkList.Add(new page("唔，深绿色。怎么说呢……感觉这颜色很护眼。", EffectType.EV_Nothing));
                    t_TalkList.Add(new page("嗯，祖宗你给我送水之前，我经常喝这个颜色的水。", EffectType.EV_Nothing));
                    t_TalkList.Add(new page("反正也找不到透明的水。我以为绿色的还能喝。", EffectType.EV_Nothing));
                    t_TalkList.Add(new page("……好几次差点就死了。", EffectType.EV_Nothing));
                } else {
                    t_TalkList.Add(new page("穿上这个西装，感觉很健康的样子。", EffectType.EV_Nothing));
                    t_TalkList.Add(new page("虽然在这个世界就没什么健康可言……感觉光是保持人形就很健康了。", EffectType.EV_Nothing));
                    t_TalkList.Add(new page("这么说来，祖宗可是相当健康呢。", EffectType.EV_Nothing));
                }
                break;

            case SisonColorType.Gray: //灰
                if (Random.Range(0, 2) == 0) {
                    t_TalkList.Add(new page("……真朴素。", EffectType.EV_Nothing));
                    t_TalkList.Add(new page("感觉……特别像杂兵。", EffectType.EV_Nothing));
                    t_TalkList.Add(new page("不过偶尔这样也挺好……", EffectType.EV_Nothing));
                } else {
                    t_TalkList.Add(new page("灰色啊。", EffectType.EV_Nothing));
                    t_TalkList.Add(new page("想来我的人生也是一片灰暗。刚出生，集落就没有了，大家一起出门寻找新天地，慢慢都死了……", EffectType.EV_Nothing));
                    t_TalkList.Add(new page("嗯，不过现在还是蛮幸福的。多亏了你，祖宗。", EffectType.EV_Nothing));
                }
                break;

            case SisonColorType.Green: //緑
                if (Random.Range(0, 2) == 0) {
                    t_TalkList.Add(new page("好明亮的绿色。感觉有毒。", EffectType.EV_Nothing));
                    t_TalkList.Add(new page("……不过我的时代，很少有东西没毒。", EffectType.EV_Nothing));
                    t_TalkList.Add(new page("怎么说呢，祖宗。我这么说可能会改变未来，不过……要珍惜绿色啊。", EffectType.EV_Nothing));
                } else {
                    t_TalkList.Add(new page("明亮的绿色也不错呢。", EffectType.EV_Nothing));
                    t_TalkList.Add(new page("常有异形喷出这种颜色的毒雾啦酸雾啦……感觉好像“对我无效！”有这种感觉。", EffectType.EV_Nothing));
                    t_TalkList.Add(new page("当然，只是颜色不同，其实没有提高防御力。心情很重要嘛。", EffectType.EV_Nothing));
                }
                break;

            case SisonColorType.Orange: //橙
                if (Random.Range(0, 2) == 0) {
                    t_TalkList.Add(new page("这颜色真惹眼。", EffectType.EV_Nothing));
                    t_TalkList.Add(new page("感觉1公里开外的敌人也能看见……还是不要穿着出门的好。", EffectType.EV_Nothing));
                    t_TalkList.Add(new page("……不，等一等，说不定敌人也会这么想。", EffectType.EV_Nothing));
                    t_TalkList.Add(new page("“它的颜色真鲜艳……肯定是强大的生物！”这种感觉。……不会有这种事吗。", EffectType.EV_Nothing));
                } else {
                    t_TalkList.Add(new page("说起来，我看过有水龙头流出这种颜色的液体。", EffectType.EV_Nothing));
                    t_TalkList.Add(new page("那个是什么呢……闻起来香香的，我差点就喝了……", EffectType.EV_Nothing));
                    t_TalkList.Add(new page("果汁？那是什么……好喝的饮料？", EffectType.EV_Nothing));
                    t_TalkList.Add(new page("不不，那不可能。肯定是喝了就长出4只眼的可怕液体。大概吧。", EffectType.EV_Nothing));
                }
                break;

            case SisonColorType.Pink: //桃
                if (Random.Range(0, 2) == 0) {
                    t_TalkList.Add(new page("哈哈哈……这颜色……好惊人。", EffectType.EV_Nothing));
                    t_TalkList.Add(new page("呃……怎么样，祖宗？可爱吗？", EffectType.EV_Nothing));
                    t_TalkList.Add(new page("哈哈哈……开玩笑的啦。这颜色也太刺眼了。", EffectType.EV_Nothing));
                } else {
                    t_TalkList.Add(new page("好厉害的颜色……我好像见过。", EffectType.EV_Nothing));
                    t_TalkList.Add(new page("哦，就是那个啥。寄生在其他生物体内的外星生物的颜色。", EffectType.EV_Nothing));
                    t_TalkList.Add(new page("这种颜色的外星生物会撕破肚子跳出来。太吓人了。", EffectType.EV_Nothing));
                }
                break;

            case SisonColorType.Purple: //紫
                if (Random.Range(0, 2) == 0) {
                    t_TalkList.Add(new page("哦……紫色啊。我喜欢。", EffectType.EV_Nothing));
                    t_TalkList.Add(new page("过去老奶奶们会把头发染成这个颜色，对吧？", EffectType.EV_Nothing));
                    t_TalkList.Add(new page("哎，不是吗？奇怪……我听说以前的老奶奶都把头发染成紫色，穿着虎纹上衣呢……", EffectType.EV_Nothing));
                } else {
                    t_TalkList.Add(new page("这颜色看起来好怀念啊……哦，对了。", EffectType.EV_Nothing));
                    t_TalkList.Add(new page("几年前我被3米长的蝎子刺中时，全身都变成这个颜色。", EffectType.EV_Nothing));
                    t_TalkList.Add(new page("当时我以为自己要死了……人还真没那么容易死。", EffectType.EV_Nothing));
                }
                break;

            case SisonColorType.White: //白
                if (Random.Range(0, 2) == 0) {
                    t_TalkList.Add(new page("哦哦……这衣服真好看。得当心不要弄脏。", EffectType.EV_Nothing));
                    t_TalkList.Add(new page("我得小心不踩毒沼泽。也不能接近会吐酸的生物。", EffectType.EV_Nothing));
                    t_TalkList.Add(new page("也得避开有尘埃的地方。去废墟也会弄脏，就不能去了。", EffectType.EV_Nothing));
                    t_TalkList.Add(new page("……结果哪里都不能去啊。这衣服是室内专用的了。", EffectType.EV_Nothing));
                } else {
                    t_TalkList.Add(new page("呵呵……", EffectType.EV_Nothing));
                    t_TalkList.Add(new page("呵呵呵……", EffectType.EV_Nothing));
                    t_TalkList.Add(new page("我说，祖宗。就是，那啥？过去人们结婚时，就穿这种白衣服吧？", EffectType.EV_Nothing));
                    t_TalkList.Add(new page("呵呵……", EffectType.EV_Nothing));
                    t_TalkList.Add(new page("呵呵呵……嗯，不是吗？", EffectType.EV_Nothing));
                    t_TalkList.Add(new page("……算啦，无所谓啦。", EffectType.EV_Nothing));
                }
                break;

            case SisonColorType.Yellow: //黄
                // This branch can run before Start has set the manager, so it initializes one
                // itself before reading item counts.
                if (_dataManager == null) {
                    _dataManager = GetComponent<DataManager>();
                    _dataManager.Initialize();
                }
                // Any nonzero count of I_Curry selects the curry script; otherwise the plain
                // Yellow script is used.
                if (_dataManager.GetItemCount(ItemType.I_Curry) > 0) {
                    t_TalkList.Add(new page("这颜色……我想起了什么……感觉要流口水了……", EffectType.EV_Nothing));
                    t_TalkList.Add(new page("唔……对了……是咖喱色！", EffectType.EV_Nothing));
                    t_TalkList.Add(new page("Namaste……Namaste……", EffectType.EV_Nothing));
                } else {
                    t_TalkList.Add(new page("唔……太惹眼了。", EffectType.EV_Nothing));
                    t_TalkList.Add(new page("穿着这个出去走，就很难把自己藏起来了。太引人注目了。", EffectType.EV_Nothing));
                    t_TalkList.Add(new page("可我很喜欢……嗯，这个就在室内穿吧。就这么办。", EffectType.EV_Nothing));
                }
                break;
        }


        // A value that matches no case returns an empty list.
        return t_TalkList;
    }
    #endregion
}
