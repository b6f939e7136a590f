/*
 * Runs the main game screen: it loads saved progress from DataManager, then either waits for a tap
 * to play the tutorial opening or resumes with background music and a greeting talk. Update is a
 * small state machine on _gameMode. It polls the online talk download, types dialog pages out
 * letter by letter, and when the last page is tapped it either restores the controls or commits an
 * item send. eventStart(ItemType) only holds the new money and EN in _nowMoney and _nowEN while a
 * timed coroutine chain animates the transfer; the Update branch for G_ItemSend later writes
 * money, EN, HP, EXP, points and item counts, then saves. TimeGoesCheck turns elapsed wall-clock
 * time since the saved timestamps into lost HP and gained EN, and GameOverCheck may then leave for
 * the ending scene. Purchases and restores come back through payment callbacks into
 * PurchaseCompleted, where _NowPurchasing and _NowRestoring decide whether a reaction talk plays.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using System;
using Welletec.Singleton;

public class GameController : MonoBehaviour
{
    /// <summary>
    /// Its CanvasGroup alpha is stepped down by FadeOutUI and up by FadeInUI, so the canvas object
    /// must carry a CanvasGroup component.
    /// </summary>
    public Canvas _canvas;

    /// <summary>
    /// Shown only on a launch where the tutorial is unfinished; the first tap in G_OpeningWait
    /// hides it and starts the opening talk.
    /// </summary>
    public Text _TapToStart;

    /// <summary>
    /// Filled in Start from this object's AudioSource components in the order they sit on it. Index
    /// 0 plays the looping background music and index 1 plays one-shot effects, so at least two
    /// sources are required.
    /// </summary>
    private AudioSource[] _audios;

    /// <summary>
    /// Looping background track, started at half volume on source 0 both by the opening talk and by
    /// a normal launch.
    /// </summary>
    public AudioClip AC_BGM1;

    /// <summary>
    /// Jingle played when the EV_ViewTitle page is reached during the opening talk.
    /// </summary>
    public AudioClip AC_Opening;

    /// <summary>
    /// Doubles as the typewriter tick in Update and as the cancel sound in PlayCancelSound.
    /// </summary>
    public AudioClip AC_Text;

    /// <summary>
    /// Static-like effect played on the item transfer, on effect events and after the opening
    /// delay; source 1 is stopped explicitly afterwards because the clip may still be playing.
    /// </summary>
    public AudioClip AC_Noize;

    /// <summary>
    /// Played on source 1 the moment an item is placed for sending.
    /// </summary>
    public AudioClip AC_Put;

    /// <summary>
    /// Button click effect shared by the menu, settings and purchase buttons.
    /// </summary>
    public AudioClip AC_Button;

    /// <summary>
    /// Played when an item send is committed and the result popup appears.
    /// </summary>
    public AudioClip AC_Result;

    /// <summary>
    /// Passed by ref together with _SisonBody to ChangeSison in Start when a saved colour option
    /// other than 0 is set.
    /// </summary>
    public SpriteRenderer _SisonHead;

    public SpriteRenderer _SisonBody;

    /// <summary>
    /// Used only in Start to recolour the character, then set to null, so the recolour runs once
    /// per scene load.
    /// </summary>
    public ChangeColor _ChangeColor;

    /// <summary>
    /// Its GuageAController._nowValue mirrors the saved HP; TimeGoesCheck and the send commit write
    /// it.
    /// </summary>
    public Image _GuageHP;

    /// <summary>
    /// Its GuageAController._nowValue mirrors saved EXP while endings remain locked.
    /// </summary>
    public Image _GuageEXP;

    public Image _GuageEXP_BG;

    /// <summary>
    /// Shown in place of the EXP gauge group once every ending is unlocked.
    /// </summary>
    public Text _TextEndless;

    /// <summary>
    /// Carries a GuageBController whose _nowValue is the current EN and whose colour EnergyRedMode
    /// switches between red and blue.
    /// </summary>
    public Image _GuageEN;

    /// <summary>
    /// Its TextMoneyController gets UpdateTextNow on load and resume, and UpdateText during sends
    /// and commits.
    /// </summary>
    public Text _TextMoney;

    /// <summary>
    /// Deactivated in Start when all endings are unlocked; TimeGoesCheck checks activeSelf before
    /// pushing EXP into the gauge.
    /// </summary>
    public GameObject _GuageExpParent;

    /// <summary>
    /// Parent transform for each result popup built after a send and for the other-games panel.
    /// </summary>
    public Transform Panel;

    /// <summary>
    /// EN icon whose sprite EnergyRedMode reloads from Resources when the infinity option changes.
    /// </summary>
    public Image _ImgEN;

    /// <summary>
    /// Display for purchased energy cells; active only while ENERGYCELL is above 0, and hidden
    /// again when the last cell is spent.
    /// </summary>
    public OtherEnergyController _OtherEnergy;

    public GameObject _PanelRewardAD;

    /// <summary>
    /// Reward-video button driven only through its Animator: a Show bool plus AppearTrigger and
    /// DisappearTrigger, each of which clears the opposite trigger before firing.
    /// </summary>
    public Button _ButtonRewordAD;

    /// <summary>
    /// Kept invisible until Start finds a loop count above 0, then its alpha is set to 1.
    /// </summary>
    public Text _TextLoops;

    /// <summary>
    /// Its EffectTrigger animation plays at the moment the item leaves, 3.5 s into a send.
    /// </summary>
    public Text _TextTransport;

    /// <summary>
    /// Filled by TimeGoesCheck after an absence of 300 s or more and animated in only when the next
    /// G_Event dialog closes.
    /// </summary>
    public Text _TextTimePassed;

    /// <summary>
    /// Its Animator Show bool is set true when an effect event starts and false on the
    /// EV_StopEffect page.
    /// </summary>
    public Text _TextError;

    /// <summary>
    /// Instantiated once per committed item send to show HP, EXP, price, earnings and ranking
    /// points.
    /// </summary>
    [SerializeField] private ResultTextCR PrefabResultTextCR;
    
    //ItemのSprite
    public GameObject _spriteSendItem;
    /// <summary>
    /// The item's receiving side; its image is set when the send starts, it animates at 3.5 s, and
    /// DeleteItem runs when the send dialog closes.
    /// </summary>
    public GameObject _spriteReceiveItem;

    /// <summary>
    /// Item detail popup, hidden when a send starts, on EV_InvisibleDetailView pages and when a
    /// reward video is requested.
    /// </summary>
    public Image _ItemDetail;

    //スクロールビュー
    public GameObject _ScrollView;

    //文章リスト（1テキスト＝1ページ）
    private List<page> _textList;
    /// <summary>
    /// Index of the next page SetNextLine will show; Update compares it with _textList.Count to
    /// tell whether a tap turns the page or closes the dialog.
    /// </summary>
    private int currentPage;

    /// <summary>
    /// Speech bubble object; its activeSelf gates the typewriter update in Update, and its
    /// TextController receives the partial strings.
    /// </summary>
    public Text _TextFukidashi;

    //秒間表示文字数
    float intervalForCharacterDisplay = 0.05f;

    //現在更新中の文字
    string currentText = string.Empty;

    //表示にかかる時間
    float timeUntilDisplay = 0;

    //表示を開始したのか
    float timeElapsed = 1;

    //現在何文字目か
    int lastUpdateCharacter = -1;

    /// <summary>
    /// Settings panel controller; it is hidden before purchases, restores and the network warning,
    /// and refreshed after them.
    /// </summary>
    public SettingController _SettingController;

    /// <summary>
    /// Public flag set outside the code shown. While true, eventStart(TalkType) drops every talk
    /// except the three purchase reactions, and PurchaseCompleted plays the ad-off and infinity
    /// reactions only when it is true.
    /// </summary>
    public bool _SettingIsShow;

    /// <summary>
    /// Hidden at the start of every launch; nothing shown here turns it back on.
    /// </summary>
    public Button _RestoreButton;

    /// <summary>
    /// Hidden until EV_TutrialDone; also gets an ApealTrigger animation when a send fails for lack
    /// of EN.
    /// </summary>
    public Button _SettingButton;

    public PanelIAPDetailController _PanelIAPDetail_AD;

    public PanelIAPDetailController _PanelIAPDetail_InfinityEnergy;

    public PanelIAPDetailController _PanelIAPDetail_EnergyCell;

    public PanelIAPDetailController _PanelIAPDetail_ChangeColor;

    /// <summary>
    /// The purchase panel currently open, so cancel and purchase completion can call Disappear on
    /// it; IAPDetailCancelButtonPushed needs it to be non-null.
    /// </summary>
    private PanelIAPDetailController _NowPanelIAP;

    public Button _ButtonMenuOpen;

    public GameObject _PanelMenu;
    /// <summary>
    /// Drives Update: G_OpeningWait waits for the title tap, G_Event and G_Control end dialogs by
    /// restoring the controls, and G_ItemSend ends them by committing the send and pauses
    /// TimeGoesCheck.
    /// </summary>
    private GameMode _gameMode;

    /// <summary>
    /// Blocking popup shown while a purchase or restore is pending; PurchaseCompleted,
    /// PurchaseFailed and OnTransactionsRestored hide it.
    /// </summary>
    public GameObject _PanelProccesing;

    /// <summary>
    /// Saved-game store on the same object; Initialize must run before its getters are used, which
    /// is why the lazy fallbacks below call it.
    /// </summary>
    private DataManager _dataManager;

    /// <summary>
    /// Reloaded from the saved HP timestamp on each TimeGoesCheck, so the saved value, not this
    /// field, carries progress between frames and launches.
    /// </summary>
    private DateTime _lastUpdateTimeHP;

    private DateTime _lastUpdateTimeEN;

    /// <summary>
    /// Length in seconds of one HP drain step; elapsed time is cut into whole spans of this size.
    /// </summary>
    private int _SpanForHP = 60;

    /// <summary>
    /// Length in seconds of one EN refill step.
    /// </summary>
    private int _SpanForEN = 60;

    /// <summary>
    /// HP lost per 60 s span. It drops to 1 the first time TimeGoesCheck sees an air cleaner owned
    /// and stays 1 for the rest of the scene.
    /// </summary>
    private int _valuePerSpanHP = 2;

    /// <summary>
    /// EN gained per 60 s span; 33 gives 1980 an hour, so one 1000 EN send needs about 31 minutes.
    /// EnergyRedMode raises it to 167, which is about 6 minutes per send.
    /// </summary>
    private int _valuePerSpanEN = 33;

    /// <summary>
    /// Replaced in Start by a lookup of the object named SpriteCoverAll, so the inspector value is
    /// not what gets used.
    /// </summary>
    public SpriteCoverAllController _SpriteCoverAll;

    /// <summary>
    /// While false, Update skips all input and the per-frame time check. Fades, the title effect
    /// and the final dialog tap clear it, and delayed callbacks set it again.
    /// </summary>
    private bool _touchEnable = true;

    //[セーブ時必要] エンディングが出揃ったか
    private bool _EndingAllUnlocked;

    //送るアイテム
    private ItemType _nowSendItem = ItemType.I_Count;

    //セーブ時必要
    private bool _soundTrigger = true;

    /// <summary>
    /// Set by TimeGoesCheck when the away summary is ready; the G_Event dialog close consumes it to
    /// animate _TextTimePassed once, and the title tap clears it.
    /// </summary>
    private bool _TextTimePassedWaiting;


    /// <summary>
    /// Fetched lazily from TalkDataController.instance, because Update, the download buttons and
    /// random talk all need it and no field assignment is shown.
    /// </summary>
    private TalkDataController _TDC;
    public Text _TextProcessing;

    public Image _ImgTextProcessingGB;

    /// <summary>
    /// Disabled while a talk-data download or reset is running and re-enabled by the status
    /// handling in Update or by the reset timer.
    /// </summary>
    public Button _ButtonLoadFromInternet;


    /// <summary>
    /// Money after the cost of the item being sent, held here until the send dialog closes; the
    /// commit writes it to DataManager and then zeroes it.
    /// </summary>
    private int _nowMoney;

    /// <summary>
    /// EN after the 1000 EN send cost, held until commit just like _nowMoney.
    /// </summary>
    private int _nowEN;


    /// <summary>
    /// Marks that the current send is paid with an energy cell instead of EN, so the commit removes
    /// one cell from the saved count.
    /// </summary>
    private bool _EnergyCellUsed;

    /// <summary>
    /// Share message and store link chosen by platform in Share; both stay null on platforms other
    /// than Android and iPhone.
    /// </summary>
    private string text;

    private string URL;

    /// <summary>
    /// -9999 means no reward video has been requested yet, and CheckButtonReward skips its 180 s
    /// cooldown while it still holds that value.
    /// </summary>
    private float _LastRewardTime = -9999;
    /// <summary>
    /// Caps rendering at 60 frames per second before any Start runs.
    /// </summary>
    void Awake()
    {
        Application.targetFrameRate = 60;
    }

    // Use this for initialization
    void Start()
    {
        // Start runs its launch steps in a fixed order: data is loaded first, then the option
        // displays are restored, then tutorial or resume flow begins, and ads are prepared last.
        _RestoreButton.gameObject.SetActive(false);

        // The order of GetComponents follows the component order on the object, so the music
        // source must sit above the effects source.
        _audios = GetComponents<AudioSource>();

        _dataManager = GetComponent<DataManager>();

        // Loads saved values; every _dataManager getter below depends on this having run.
        _dataManager.Initialize();

        // Looked up by object name; if no object has that name, GetComponent is called on null and
        // Start throws.
        _SpriteCoverAll = GameObject.Find("SpriteCoverAll").GetComponent<SpriteCoverAllController>();

        // Starts as true and becomes false at the first locked ending found, checking every index
        // from 0 up to ED_Count - 1.
        _EndingAllUnlocked = true;
        for (int i = 0; i < (int)EndingType.ED_Count; ++i)
        {
            EndingType type = (EndingType)i;
            if (!_dataManager.GetEndingIsUnLocked(type))
            {
                _EndingAllUnlocked = false;
                break;
            }
        }

        // With every ending unlocked, the EXP gauge is swapped for the endless label; the send
        // commit then stops adding EXP, and GameOverCheck only tests for HP reaching 0.
        if (_EndingAllUnlocked)
        {
            _GuageExpParent.gameObject.SetActive(false);
            _TextEndless.gameObject.SetActive(true);
        }

        GetComponent<DataManager>().Initialize();
        int loops = _dataManager.GetLoops();
        if (loops > 0)
        {
            _TextLoops.text = "Loops:" + loops;
            // Keeps the label's RGB colour and forces alpha to 1, which makes it visible only when
            // at least one loop is recorded.
            _TextLoops.color = new Color(_TextLoops.color.r, _TextLoops.color.g, _TextLoops.color.b, 1.0f);
        }

        
        // ENERGYCELLが0以上ならEnergyCell使用中
        if (_dataManager.ENERGYCELL > 0)
        {
            // A positive ENERGYCELL means cells remain, so the counter shows that many and sends
            // can still go ahead below 1000 EN.
            _OtherEnergy.Energy = _dataManager.ENERGYCELL;
            _OtherEnergy.gameObject.SetActive(true);
        }
        else
        {
            _OtherEnergy.gameObject.SetActive(false);
        }

        //インフィニティ使用中
        if (_dataManager.INFINITY_Setting)
        {
            Debug.Log("Start() Infinity ON");
            // Restores the red gauge, red icon and faster EN rate of the infinity option on every
            // launch where it is switched on.
            EnergyRedMode(true);
        }

        //シソオタク使用中
        if (_dataManager.SisonColor != 0 && _ChangeColor != null)
        {
            // Passed by ref so ChangeSison can apply the saved colour value to both character
            // renderers.
            _ChangeColor.ChangeSison(ref _SisonHead, ref _SisonBody, _dataManager.SisonColor);
        }
        // Clearing the reference makes the recolour above a one-time step for this scene.
        _ChangeColor = null;

        //セーブデータ
        //チュートリアルが済んでいるか
        if (_dataManager.GetTutrialIsDone())
        {
            //チュートリアル終了後の挙動
            GameObject.Find("HelpMe_Head").GetComponent<Animator>().SetTrigger("VisibleTrigger");
            // Animator triggers that set the character and machine visible right away, skipping
            // the appear animation used by the opening talk.
            GameObject.Find("HelpMe_Body").GetComponent<Animator>().SetTrigger("VisibleTrigger");
            GameObject.Find("BG_Machine").GetComponent<Animator>().SetTrigger("VisibleTrigger");
            // Same music setup as the opening talk, started here because a returning player never
            // sees that talk.
            _audios[0].loop = true;
            _audios[0].clip = AC_BGM1;
            _audios[0].volume = 0.50f;
            _audios[0].Play();

            //更新メッセージを見たか
            if (!_dataManager.IsFirstLaunch)
            {
                // A first launch gets no greeting. Otherwise the update notice plays until its
                // last page sets IsUpdate30MessageIsDone, and a random talk plays after that.
                if (_dataManager.IsUpdate30MessageIsDone)
                {
                    eventStart(TalkType.T_Random);
                }
                else
                {
                    eventStart(TalkType.T_UPDATE30);
                }
            }

            //ゲーム内時間の再計算
            TimeGoesCheck();
            //ゲームオーバー判定
            GameOverCheck();
            //リワードADボタン
            CheckButtonReward();
        }
        else
        {
            //初回起動時の挙動
            _TapToStart.gameObject.SetActive(true);

            // Settings stay hidden through the tutorial and return on the EV_TutrialDone page.
            _SettingButton.gameObject.SetActive(false);

            // Update now only waits for the title tap and skips all other handling.
            _gameMode = GameMode.G_OpeningWait;
        }

        //Welletec Init
        Welletec8CoreModel.Welletec8All();


        // The banner is prepared only while ad removal has not been bought; the rewarded video is
        // prepared on every launch.
        if (!_dataManager.AD_Purchased)
        {
            SingletonMono<Welletec8ADS>.Instance.Banner2Ready();
        }
        SingletonMono<Welletec8ADS>.Instance.ReadyVideoAdReady();
        Debug.LogError("welletec8all");
    }

    /// <summary>
    /// Switches the infinity look and rate together: red gauge, red icon and 167 EN per span when
    /// on, blue gauge, normal icon and 33 per span when off. Sprites come from Resources paths, so
    /// a missing asset leaves the icon null.
    /// </summary>
    private void EnergyRedMode(bool red)
    {
        if (red)
        {
            _GuageEN.GetComponent<GuageBController>().RedColor();

            _ImgEN.sprite = Resources.Load("Images/Icon_EN_Red", typeof(Sprite)) as Sprite;

            _valuePerSpanEN = 167;
        }
        else
        {
            _GuageEN.GetComponent<GuageBController>().BlueColor();

            _ImgEN.sprite = Resources.Load("Images/Icon_EN", typeof(Sprite)) as Sprite;

            _valuePerSpanEN = 33;
        }
    }

    /// <summary>
    /// Reuses the typewriter tick clip as the cancel sound on the effects source.
    /// </summary>
    public void PlayCancelSound()
    {
        _audios[1].PlayOneShot(AC_Text);
    }

    public void PlaySound_Button()
    {
        _audios[1].PlayOneShot(AC_Button);
    }

    //前回起動からの差分時間のHP/ENを計算
    private void TimeGoesCheck()
    {
        //アイテム送信中は送信完了まで計算しない（送信完了時に保存値を上書きするため）
        if (_dataManager == null || _gameMode == GameMode.G_ItemSend)
        {
            // Both saved timestamps are left untouched here, so time passed during a send is
            // counted on the first call after it is committed.
            return;
        }

        // Both timestamps are read back from storage on each call. Update calls this every frame,
        // so the elapsed time is always measured from the last saved step.
        _lastUpdateTimeHP = _dataManager.GetTimeHP();

        _lastUpdateTimeEN = _dataManager.GetTimeEN();

        // Owning any air cleaner halves HP loss from 2 to 1 per span.
        if (_dataManager.GetItemCount(ItemType.I_AirCleaner) > 0)
        {
            _valuePerSpanHP = 1;
        }

        int valueHP = 0;
        int valueEN = 0;

        // Uses local wall-clock time, so changing the device clock changes the result; a clock set
        // backwards yields a negative span that fails both checks below.
        DateTime nowTime = DateTime.Now;

        TimeSpan passTime_HP = nowTime - _lastUpdateTimeHP;
        if (passTime_HP.TotalSeconds >= _SpanForHP)
        {
            // Integer division keeps whole spans only. For example 150 s away at rate 2 gives 150
            // / 60 = 2 spans and HP -4.
            valueHP = _valuePerSpanHP * ((int)passTime_HP.TotalSeconds / _SpanForHP);

            int valueForSpan = _dataManager.GetHP();

            valueForSpan = valueForSpan - valueHP;

            // HP cannot go below 0. GameOverCheck right after this sends an HP of 0 to the
            // game-over ending immediately.
            valueForSpan = valueForSpan < 0 ? 0 : valueForSpan;

            // A new HP timestamp is stored and read back, so the next call measures from this
            // update instead of counting the same time twice.
            _dataManager.SetHP(valueForSpan);

            _dataManager.SetTimeHP();

            _lastUpdateTimeHP = _dataManager.GetTimeHP();

            Debug.Log("LastUpdateHP = " + _lastUpdateTimeHP);

            GameOverCheck();
        }

        TimeSpan passTime_EN = nowTime - _lastUpdateTimeEN;
        if (passTime_EN.TotalSeconds >= _SpanForEN)
        {
            Debug.Log("TimeGoeseCheck _valuePerSpanEN = " + _valuePerSpanEN);
            // Same whole-span rule as HP; 10 minutes away at 33 per span adds 330 EN, and 167 per
            // span would add 1670.
            valueEN = _valuePerSpanEN * ((int)passTime_EN.TotalSeconds / _SpanForEN);

            int valueForSpan = _dataManager.GetEN();

            valueForSpan = valueForSpan + valueEN;

            // EN is capped at 10000, the same ceiling the reward video uses.
            valueForSpan = valueForSpan > 10000 ? 10000 : valueForSpan;

            _dataManager.SetEN(valueForSpan);

            _dataManager.SetTimeEN();

            _lastUpdateTimeEN = _dataManager.GetTimeEN();

            Debug.Log("LastUpdateEN = " + _lastUpdateTimeEN);
        }

        // All gauges and the money text are refreshed on each call, even when no span has passed,
        // so they track values changed elsewhere.
        _GuageHP.GetComponent<GuageAController>()._nowValue = _dataManager.GetHP();
        if (_GuageExpParent.gameObject.activeSelf && _GuageEXP != null)
        {
            GuageAController gaCon = _GuageEXP.GetComponent<GuageAController>();
            if (gaCon != null)
            {
                gaCon._nowValue = _dataManager.GetEXP();
            }
        }
        _GuageEXP.GetComponent<GuageAController>()._nowValue = _dataManager.GetEXP();

        _GuageEN.GetComponent<GuageBController>()._nowValue = _dataManager.GetEN();

        _TextMoney.GetComponent<TextMoneyController>().UpdateTextNow(_dataManager.GetMoney());

        //5分以上離れていたらテキストを表示
        if (passTime_HP.TotalSeconds >= 300)
        {
            // The summary uses the span measured before the HP timestamp was renewed, so only the
            // first call after an absence of 300 s or more shows it. EN is reported as 0 when its
            // own span was still under 60 s.
            _TextTimePassed.text = "- From Last Meeting -\n" + (int)passTime_HP.TotalSeconds + "sec\nHP -" + valueHP + "\nEN +" + valueEN;
            // The summary is held back until the next G_Event dialog closes, where this flag
            // animates it in.
            _TextTimePassedWaiting = true;
        }
    }

    /// <summary>
    /// Starts a talk-data download through TalkDataController; the result arrives later as a status
    /// value that Update polls.
    /// </summary>
    public void LoadFromInternet()
    {
        // With no network, HasNetworkConnection has already hidden settings and started the
        // warning talk.
        if (!HasNetworkConnection()) return;

        //ボタン無効化
        if (_ButtonLoadFromInternet != null)
        {
            // Stays disabled until Update sees one of the three completion states and re-enables
            // it.
            _ButtonLoadFromInternet.enabled = false;
        }

        if(_TDC==null)
        {
            _TDC = TalkDataController.instance;
        }

        // Clears any leftover status, so Update only reacts to the result of this download.
        _TDC._Status = TalkDataController.Status.Stat_Nothing;

        //Text交換スクリプトのほうに投げて、jsonデータロード
        _TDC.LoadFromInternet();
    }

    /// <summary>
    /// Resets the downloaded talk data, then shows a notice for 5 s with the download button
    /// disabled; the delayed callback hides the notice and re-enables the button.
    /// </summary>
    public void ResetGrobalData()
    {
        if (_TDC == null)
        {
            _TDC = TalkDataController.instance;
        }
        _TDC.ResetGrobalData();
        _ButtonLoadFromInternet.enabled = false;

        _TextProcessing.gameObject.SetActive(true);
        _ImgTextProcessingGB.gameObject.SetActive(true);
        _TextProcessing.text = "对话数据重置了";
        //5秒後に消す
        StartCoroutine(DelayMethod(5f, () =>
        {
            _TextProcessing.gameObject.SetActive(false);
            _ImgTextProcessingGB.gameObject.SetActive(false);
            _ButtonLoadFromInternet.enabled = true;
            return;
        }));
    }

    // イベント発生させたい時に実行
    public void eventStart(TalkType type)
    {
        // The ad-off, infinity and energy-cell reactions pass even while settings show, because
        // purchases are made from there; every other talk is dropped in that state.
        if (type != TalkType.T_AdOff && type != TalkType.T_Infinity && type != TalkType.T_EnergyCell)
        {
            if (_SettingIsShow)
            {
                return;
            }
        }

        // A dialog started here ends through the G_Event branch of Update, which restores the
        // controls without committing anything.
        _gameMode = GameMode.G_Event;

        // Update returns early while _textList is null, so taps do nothing until the new page list
        // is in place.
        if (_textList != null)
        {
            _textList = null;
        }
        //textListの中に文章を入れる
        switch (type)
        {
            // The opening runs on timers: appear animations and music now, noise after 2 s, noise
            // stopped 2 s after that, and the first page 3 s after the call.
            case TalkType.T_Opening:
                GameObject.Find("HelpMe_Head").GetComponent<Animator>().SetTrigger("AppearTrigger");
                GameObject.Find("HelpMe_Body").GetComponent<Animator>().SetTrigger("AppearTrigger");
                GameObject.Find("BG_Machine").GetComponent<Animator>().SetTrigger("AppearTrigger");
                //audioに任意のサウンドを鳴らす
                _audios[0].loop = true;
                _audios[0].clip = AC_BGM1;
                _audios[0].volume = 0.50f;
                _audios[0].Play();
                StartCoroutine(DelayMethod(2f, () =>
                {
                    _audios[1].PlayOneShot(AC_Noize);
                    StartCoroutine(DelayMethod(2f, () =>
                    {
                        _audios[1].Stop();
                        return;
                    }));
                    StartCoroutine(DelayMethod(1f, () => {
                        // The talk list is built inside the delay, so during those 3 s there is no
                        // dialog for a tap to advance.
                        if (_textList != null)
                        {
                            _textList = null;
                        }

                        _textList = getTalkData(type);

                        eventStartCommon();

                        return;
                    }));
                    return;
                }));
                break;
            default:
                if (_textList != null)
                {
                    _textList = null;
                }

                // Every other talk type builds its pages at once and shows the first page in the
                // same call.
                _textList = getTalkData(type);

                eventStartCommon();
                break;
        }
    }

    // イベント発生させたい時に実行
    public void eventStart(ItemType type)
    {
        // Hides the reward button while a send runs; CheckButtonReward may show it again after the
        // commit.
        _ButtonRewordAD.GetComponent<Animator>().SetBool("Show", false);

        // Set before the checks below. If money or EN fall short, the refusal talk resets the mode
        // to G_Event, so nothing gets committed.
        _gameMode = GameMode.G_ItemSend;
        if (_textList != null)
        {
            _textList = null;
        }
        SendItemController sic = _spriteSendItem.GetComponent<SendItemController>();
        ReceiveItemController ric = _spriteReceiveItem.GetComponent<ReceiveItemController>();
        ScrollViewController svc = _ScrollView.GetComponent<ScrollViewController>();

        if (sic == null || ric == null || svc == null ||_dataManager==null)
        {
            return;
        }

        // Item choices stay disabled until the dialog ends and the close branch in Update
        // re-enables them.
        svc.EnableItems(false);

        //所持金から減算
        int nowPrice = getItemPrice(type);
        // The price is compared with saved money; water costs 0, so it always passes this check.
        _nowMoney = _dataManager.GetMoney();
        if (nowPrice > _nowMoney)
        {
            eventStart(TalkType.T_Money_Not_Enough);
            return;
        }

        //所持EN
        _nowEN = _dataManager.GetEN();
        // A send needs 1000 EN or at least one energy cell. EN 800 with 3 cells proceeds on a
        // cell, while EN 800 with 0 cells is refused here.
        if (_nowEN < 1000 && _dataManager.ENERGYCELL <= 0)
        {
            eventStart(TalkType.T_EN_Not_Enough);

            if (_SettingButton != null)
            {
                // The settings and menu buttons are animated to point the player at places to get
                // more energy.
                _SettingButton.GetComponent<Animator>().SetTrigger("ApealTrigger");
            }
            if (_ButtonMenuOpen != null)
            {
                _ButtonMenuOpen.GetComponent<Animator>().SetTrigger("ApealTrigger");
            }

            // A refused send is also a chance to offer the reward video, subject to its cooldown
            // and the EN < 2000 rule.
            CheckButtonReward();

            return;
        }
        

        // Remembered for the commit, which looks up HP, EXP, earnings and points for this type.
        _nowSendItem = type;
        //送る

        //お金減算
        int cost = getItemPrice(type);
        // Only the pending field and the on-screen text change now; saved money is written when
        // the dialog closes.
        _nowMoney = _nowMoney - cost;
        _nowMoney = _nowMoney < 0 ? 0 : _nowMoney;
        _TextMoney.GetComponent<TextMoneyController>().UpdateText(_nowMoney);
        //EN減算
        if (_nowEN >= 1000)
        {
            // EN is used before cells, and a cell is spent only when EN is under 1000.
            _nowEN = _nowEN - 1000;
            _nowEN = _nowEN < 0 ? 0 : _nowEN;
            _GuageEN.GetComponent<GuageBController>()._nowValue = _nowEN;
        }
        else
        {
            // The display shows one cell fewer right away, but the saved ENERGYCELL drops only at
            // commit, through _EnergyCellUsed.
            _OtherEnergy.UseEnergy(_dataManager.ENERGYCELL - 1);
            _EnergyCellUsed = true;
        }

        // Both the sending and receiving sprites get the image for this type before the put
        // animation starts.
        sic.SetItemImage(type);

        ric.SetItemImage(type);

        sic.PutItem();

        _audios[1].PlayOneShot(AC_Put);

        _ItemDetail.gameObject.SetActive(false);

        //Fadeout

        StartCoroutine(DelayMethod(1.5f, () => {

            // Send timeline: controls are disabled at 1.5 s, the UI fades from 2.5 s (ten 0.05 s
            // steps, about 0.5 s), the transfer plays at 3.5 s, and the dialog opens at 7.0 s.
            svc.DisableAction();

            StartCoroutine(DelayMethod(1.0f, () =>
            {
                FadeOutUI();
            }));
        }));

        // Runs alongside the fade chain and is timed from the call, not from the fade.
        StartCoroutine(DelayMethod(3.5f, () =>
        {
            //送る
            sic.SendItem();
            //受け取る
            ric.ReceiveItem();
            //メッセージ送る
            _TextTransport.GetComponent<Animator>().SetTrigger("EffectTrigger");
            _audios[1].PlayOneShot(AC_Noize);

            StartCoroutine(DelayMethod(3.5f, () =>
            {
                if (_textList != null)
                {
                    _textList = null;
                }

                // The item count has not been raised yet, so getTalkData sees a count of 0 for a
                // first gift of this type and picks the first-time lines.
                _textList = getTalkData(type);

                eventStartCommon();

                // Cuts the noise started at 3.5 s now that the dialog is open.
                _audios[1].Stop();
                return;
            }));
            return;
        }));
    }


    // イベント発生させたい時に実行
    private void eventStart(EffectType type)
    {
        // Starts the glitch animation and noise; the effect's final EV_StopEffect page switches
        // both off.
        _TextError.GetComponent<Animator>().SetBool("Show", true);

        _audios[1].PlayOneShot(AC_Noize);

        if (_textList != null)
        {
            _textList = null;
        }

        // _gameMode is left as it was, so an effect talk started from an item dialog still ends in
        // the G_ItemSend commit.
        _textList = getTalkData(type);

        eventStartCommon();
    }


    //イベント発生時共通処理
    private void eventStartCommon()
    {
        //セットアップ
        currentText = string.Empty;

        //今現在の時点での表示時間をリセット
        timeUntilDisplay = 0;
        // Setting the start time to 1 makes the display-complete test pass as soon as the game
        // clock passes 1 s; SetNextLine below replaces both timing values anyway.
        timeElapsed = 1;
        lastUpdateCharacter = -1;

        // SetNextLine below shows page 0 at once, leaving currentPage at 1. The list must hold at
        // least one page, because SetNextLine indexes it without checking.
        currentPage = 0;

        if (!_TextFukidashi.gameObject.activeSelf)
        {
            _TextFukidashi.gameObject.SetActive(true);
        }

        // The first page appears in the same frame the talk starts; later pages wait for taps in
        // Update.
        SetNextLine();
    }

    /// <summary>
    /// Each frame it first reports download progress, then handles input according to _gameMode,
    /// and finally advances the typewriter text of the speech bubble.
    /// </summary>
    void Update()
    {
        // Fetched each frame until set, because this can run before anything else has stored the
        // instance.
        if(_TDC==null)
        {
            _TDC = TalkDataController.instance;
        }

        //オンラインデータトークの処理状況を確認
        if(_TextProcessing!=null && _ImgTextProcessingGB!=null)
        {
            // The completion states are reset to Stat_Nothing as soon as they are seen, so each
            // result is handled in one frame only and its 5 s timer starts once.
            switch (_TDC._Status)
            {
                case TalkDataController.Status.Stat_Nothing:
                    break;
                case TalkDataController.Status.Checking:
                    //更新データチェック中
                    _TextProcessing.gameObject.SetActive(true);
                    _ImgTextProcessingGB.gameObject.SetActive(true);
                    _TextProcessing.text = "正在检测对话数据更新……";
                    break;
                case TalkDataController.Status.Performing:
                    //データ更新中
                    _TextProcessing.gameObject.SetActive(true);
                    _ImgTextProcessingGB.gameObject.SetActive(true);
                    _TextProcessing.text = "正在处理对话数据更新……";
                    break;
                case TalkDataController.Status.Complete_Nothing:
                    // Resetting first keeps the next frame from starting another 5 s hide timer.
                    _TDC._Status = TalkDataController.Status.Stat_Nothing;
                    //データ更新終了、追加データ無し
                    _TextProcessing.gameObject.SetActive(true);
                    _ImgTextProcessingGB.gameObject.SetActive(true);
                    _TextProcessing.text = "没有新的对话数据";
                    if(_dataManager == null)
                    {
                        _dataManager = GetComponent<DataManager>();
                    }
                    // Records the check time even when no new data arrived.
                    _dataManager.UpdateLastCheckedTime();

                    // The notice stays for 5 s, and the download button comes back only when it
                    // disappears.
                    StartCoroutine(DelayMethod(5f, () =>
                    {
                        _TextProcessing.gameObject.SetActive(false);
                        _ImgTextProcessingGB.gameObject.SetActive(false);

                        //ボタン有効化
                        if (_ButtonLoadFromInternet != null)
                        {
                            _ButtonLoadFromInternet.enabled = true;
                        }

                        return;
                    }));
                    break;
                case TalkDataController.Status.Complete_Updated:
                    _TDC._Status= TalkDataController.Status.Stat_Nothing;
                    //データ更新完了
                    _TextProcessing.gameObject.SetActive(true);
                    // This message leaves the background image as it is; the 5 s timer hides both.
                    _TextProcessing.text = "对话数据更新了";

                    if (_dataManager == null)
                    {
                        _dataManager = GetComponent<DataManager>();
                    }
                    _dataManager.UpdateLastCheckedTime();

                    //5秒後に消す
                    StartCoroutine(DelayMethod(5f, () =>
                    {
                        _TextProcessing.gameObject.SetActive(false);
                        _ImgTextProcessingGB.gameObject.SetActive(false);
                        return;
                    }));

                    //ボタン有効化
                    if (_ButtonLoadFromInternet != null)
                    {
                        // Here the button is re-enabled at once rather than after the 5 s notice.
                        _ButtonLoadFromInternet.enabled = true;
                    }

                    break;
                case TalkDataController.Status.Complete_Error:
                    _TDC._Status = TalkDataController.Status.Stat_Nothing;
                    //データ更新エラー
                    _TextProcessing.gameObject.SetActive(true);
                    // An error also re-enables the button right away so the player can retry.
                    _TextProcessing.text = "发生错误";
                    StartCoroutine(DelayMethod(5f, () =>
                    {
                        _TextProcessing.gameObject.SetActive(false);
                        _ImgTextProcessingGB.gameObject.SetActive(false);
                        return;
                    }));

                    //ボタン有効化
                    if (_ButtonLoadFromInternet != null)
                    {
                        _ButtonLoadFromInternet.enabled = true;
                    }

                    break;
                default:
                    break;
            }
        }
        

        //Touch許可が出ていないのならなにもしない（特殊なアニメーション中）
        if(!_touchEnable)
        {
            // Pushing the page start time forward by the frame time keeps Time.time - timeElapsed
            // constant, so the text freezes where it is until touch is allowed again.
            timeElapsed += Time.deltaTime;
            return;
        }



        // On the title screen a tap starts the opening, and nothing else in Update runs in this
        // mode.
        if(_gameMode==GameMode.G_OpeningWait)
        {

            //タイトル画面で画面をタップされたら、開始処理
            if (Input.GetMouseButtonDown(0))
            {
                //タイトル非表示
                _TapToStart.gameObject.SetActive(false);

                eventStart(TalkType.T_Opening);

                // Drops any away summary, so it is not shown after the tutorial opening.
                _TextTimePassedWaiting = false;
            }
            return;
        }

        //現在起動中原因不明のバグ修正
        TimeGoesCheck();

        // A page counts as fully shown once the game clock passes its start time plus its typing
        // time; a 20-character page at 0.05 s per character takes 1.0 s.
        bool isCompleteDisplayText = Time.time > timeElapsed + timeUntilDisplay;
        if (isCompleteDisplayText)
        {
            // With no active dialog, the rest of Update, including the typewriter step, is
            // skipped.
            if (_textList == null)
            {
                return;
            }
            //ページが残っている場合
            if (currentPage < _textList.Count && Input.GetMouseButtonDown(0))
            {
                // A tap on a finished page with pages left shows the next one.
                SetNextLine();
            }
            else if (Input.GetMouseButtonDown(0))
            {
                // The final tap blocks further input and drops the list at once, so later frames
                // cannot close the dialog twice while fades and timers run.
                _touchEnable = false;
                _textList = null;

                // G_Event and any mode other than G_ItemSend share the same close path.
                switch (_gameMode)
                {
                    case GameMode.G_Event:
                    default:
                        _TextFukidashi.GetComponent<TextController>().disableFukidashi();

                        ScrollViewController svc = _ScrollView.GetComponent<ScrollViewController>();

                        // The controls come back, but items stay disabled until 1 s after the
                        // fade-in starts.
                        svc.EnableAction();

                        //オンするのはFadeIn完了後
                        FadeInUI();
                        // Before the tutorial ends only water can be chosen; after it, every item
                        // can be.
                        StartCoroutine(DelayMethod(1.0f, () =>
                        {
                            if (!_dataManager.GetTutrialIsDone())
                            {
                                Debug.Log("810");
                                svc.EnableWaterOnly();
                            }
                            else
                            {
                                svc.EnableItems(true);
                            }
                            _touchEnable = true;
                            return;
                        }));
                        // G_Control lets TimeGoesCheck run again and marks the dialog as closed.
                        _gameMode = GameMode.G_Control;
                        // Shows the away summary once, on the first dialog that closes after a
                        // launch or resume.
                        if (_TextTimePassedWaiting)
                        {
                            _TextTimePassedWaiting = false;
                            _TextTimePassed.GetComponent<Animator>().SetTrigger("AppearTrigger");
                        }
                        break;

                    // Commits the send whose money and EN were only held in memory until now.
                    case GameMode.G_ItemSend:
                        ReceiveItemController ric = _spriteReceiveItem.GetComponent<ReceiveItemController>();
                        if (ric != null)
                        {
                            ric.DeleteItem();
                        }

                        if (_dataManager == null)
                        {
                            _dataManager = GetComponent<DataManager>();
                        }
                        // Writes the held values, including the EN or money taken at the start of
                        // the send.
                        _dataManager.SetMoney(_nowMoney);
                        _dataManager.SetEN(_nowEN);

                        //MustReset
                        _nowMoney = 0;
                        // Both are zeroed, so a later commit cannot reuse stale values.
                        _nowEN = 0;

                        if (_EnergyCellUsed)
                        {
                            // The energy cell taken at send time is removed from storage here, and
                            // the counter hides when none remain.
                            _dataManager.ENERGYCELL = _dataManager.ENERGYCELL - 1;
                            _EnergyCellUsed = false;
                            if (_dataManager.ENERGYCELL <= 0)
                            {
                                _OtherEnergy.gameObject.SetActive(false);
                            }
                        }

                        //HP増減
                        int addHP = getItemAddHP(_nowSendItem);

                        //EXP増減
                        int addEXP = (int)(getItemAddEXP(_nowSendItem) * 1.3f);//EXP増加を1.3倍
                        // EXP is 1.3 times the table value, cut to an int: water 300 gives 390 and
                        // a key 150 gives 195. It is saved only while endings remain locked, but
                        // the popup shows it either way.
                        if (!_EndingAllUnlocked)
                        {
                            int valueEXP = _dataManager.GetEXP();
                            valueEXP = valueEXP + addEXP;
                            // Keeps stored EXP from going below 0.
                            valueEXP = valueEXP < 0 ? 0 : valueEXP;
                            _dataManager.SetEXP(valueEXP);

                            GuageAController gaCon = _GuageEXP.GetComponent<GuageAController>();
                            if (gaCon != null)
                            {
                                gaCon._nowValue = valueEXP;
                            }
                        }

                        //お金加算
                        int addMoney = getItemEarn(_nowSendItem);

                        //HPとお金はデータ保存
                        int valueHP = _dataManager.GetHP();
                        // HP has a lower bound of 0 only; sending cake at 3000 HP stores 8800.
                        valueHP = valueHP + addHP;
                        valueHP = valueHP < 0 ? 0 : valueHP;
                        _dataManager.SetHP(valueHP);
                        GuageAController hpCon = _GuageHP.GetComponent<GuageAController>();
                        if (hpCon != null)
                        {
                            hpCon._nowValue = valueHP;
                        }

                        int valueMoney = _dataManager.GetMoney();
                        // Earnings are added after the price was paid at send time, so the net
                        // change is earn minus price: water gives +500, an air cleaner 5100 - 5000
                        // = +100, and cake 100 - 3000 = -2900.
                        valueMoney = valueMoney + addMoney;
                        valueMoney = valueMoney < 0 ? 0 : valueMoney;
                        _dataManager.SetMoney(valueMoney);
                        TextMoneyController tmCon = _TextMoney.GetComponent<TextMoneyController>();
                        if (tmCon != null)
                        {
                            tmCon.UpdateText(valueMoney);
                        }


                        //今渡したアイテムの相場
                        int cost = getItemPrice(_nowSendItem);
                        
                        //ランキング用　ポイント記録
                        Debug.Log("OldPoint =" + _dataManager.Ranking_Point);
                        // Ranking points come from GetItemPoint, with cake worth 10 and most items
                        // 1.
                        int point = GetItemPoint(_nowSendItem);
                        _dataManager.AddRankingPoint(point);
                        Debug.Log("NowPoint =" + _dataManager.Ranking_Point);

                        //とりあえずアイテムカウント増やしとく
                        _dataManager.IncreaseItemCount(_nowSendItem);



                        //音
                        _audios[1].PlayOneShot(AC_Result);

                        // The popup gets every value of this send; SetParent with false keeps its
                        // prefab layout under Panel.
                        ResultTextCR Rtc = Instantiate(PrefabResultTextCR);
                        Rtc.HP = addHP;
                        Rtc.EXP = addEXP;
                        Rtc.Price = cost;
                        Rtc.Earn = addMoney;
                        Rtc.Point = point;

                        Rtc.transform.SetParent(Panel, false);
                        

                        //吹き出し消す
                        TextController tCon = _TextFukidashi.GetComponent<TextController>();
                        // The speech bubble is hidden before the UI fades back in.
                        tCon.disableFukidashi();

                        ScrollViewController svc2 = _ScrollView.GetComponent<ScrollViewController>();

                        FadeInUI();
                        svc2.EnableAction();
                        //演出が終わったらスクロールビュー起動
                        StartCoroutine(DelayMethod(1.0f, () => {
                            // Items are re-enabled 1 s after the fade-in starts, at about the time
                            // it finishes.
                            svc2.EnableItems(true);
                            _touchEnable = true;
                            return;
                        }));

                        //MustReset
                        _nowSendItem = ItemType.I_Count;
                        // After the commit the pending item is cleared and the mode becomes
                        // G_Control, so the next dialog close takes the non-commit path.
                        _gameMode = GameMode.G_Control;

                        // Everything changed in this commit is saved together, and then the
                        // game-over and ending checks run on the saved values.
                        _dataManager.DataSave();

                        //ゲームオーバー判定
                        GameOverCheck();

                        // Low EN after a send may bring the reward button back.
                        CheckButtonReward();

                        break;
                }
                return;

            }
        }
        else if (Input.GetMouseButtonDown(0))
        {
            //タップした時点で文字をすべて表示する
            timeUntilDisplay = 0;
        }

        //文字更新処理
        if (_TextFukidashi.gameObject.activeSelf)
        {
            //現在の文字数を計算し表示する文字を更新する
            int displayCharacterCount = (int)(Mathf.Clamp01((Time.time - timeElapsed) / timeUntilDisplay) * currentText.Length);
            // The shown count is the elapsed fraction, clamped to 0..1, times the text length.
            // With 20 characters at 0.35 s of a 1.0 s page, 7 are shown. A skip tap sets the
            // typing time to 0, the fraction clamps to 1, and the whole page appears.
            if (displayCharacterCount > 0)
            {
                //文字数が違うなら更新する
                if (displayCharacterCount != lastUpdateCharacter)
                {
                    // The bubble gets the first displayCharacterCount characters; the count can
                    // jump several characters in one frame.
                    TextController tCon = _TextFukidashi.GetComponent<TextController>();
                    tCon.TextUpdate(currentText.Substring(0, displayCharacterCount));
                    lastUpdateCharacter = displayCharacterCount;

                    // _soundTrigger flips on each change of the shown count, so the tick plays on
                    // every second change.
                    if(_soundTrigger)
                    {
                        _audios[1].PlayOneShot(AC_Text);
                        _soundTrigger = !_soundTrigger;
                    }
                    else
                    {
                        _soundTrigger = !_soundTrigger;
                    }
                }
            }

        }
    }

    //ゲームオーバー判定とENDING移行処理
    private void GameOverCheck()
    {
        // Also runs on resume and from TimeGoesCheck, so it sets up its own DataManager when none
        // is stored yet.
        if (_dataManager == null)
        {
            _dataManager = GetComponent<DataManager>();
            _dataManager.Initialize();
        }

        //チュートリアル終了前は入らない
        if (!_dataManager.GetTutrialIsDone())
        {
            // Neither game over nor an ending can happen during the tutorial.
            return;
        }

        //まずゲームオーバー判定
        if (_dataManager.GetHP() <= 0)
        {
            //現在のEndingを判定

            _dataManager.FromEndingLisetScene = false;

            // HP at 0 or below always picks the game-over ending, before any EXP rule.
            _dataManager.SetNowEndingType(EndingType.ED_GameOver);

            SceneManager.LoadScene("EndingScene");
        }
        else if (!_EndingAllUnlocked)
        {
            //EXPを見てエンディング判定
            if (_dataManager.GetEXP() >= 10000)
            {
                // Reaching 10000 EXP picks an ending in this order: the first locked ending whose
                // conditions hold, then Living if neither it nor ChangeTheWorld is unlocked, then
                // an unlocked ending whose conditions hold, then Change with a dog or Living
                // without.
                _dataManager.FromEndingLisetScene = false;

                //未解放のエンディングを判定
                for (int i = 1; i < (int)EndingType.ED_Count; ++i)
                {
                    // Starts at index 1, so the ending at index 0 is never picked by this loop.
                    EndingType type = (EndingType)i;
                    if (!_dataManager.GetEndingIsUnLocked(type) && EndingFragCheck(type))
                    {
                        _dataManager.SetNowEndingType(type);

                        SceneManager.LoadScene("EndingScene");

                        return;
                    }
                }
                
                // Living becomes the fallback ending when neither it nor ChangeTheWorld has been
                // seen.
                if(!_dataManager.GetEndingIsUnLocked(EndingType.ED_ChangeTheWorld) && !_dataManager.GetEndingIsUnLocked(EndingType.ED_Living))
                {
                    _dataManager.SetNowEndingType(EndingType.ED_Living);

                    SceneManager.LoadScene("EndingScene");

                    return;
                }
                //解放済みのエンディングを判定
                for (int i = 2; i < (int)EndingType.ED_Count; ++i)
                {
                    // Starts at index 2, so an ending already seen can be replayed here when its
                    // conditions hold.
                    EndingType type = (EndingType)i;
                    if (_dataManager.GetEndingIsUnLocked(type) && EndingFragCheck(type))
                    {
                        _dataManager.SetNowEndingType(type);

                        SceneManager.LoadScene("EndingScene");

                        return;
                    }
                }

                //犬を所持なら犬エンド
                if (_dataManager.GetItemCount(ItemType.I_Dog) > 0)
                {
                    // At this point owning a dog leads to Change and anything else to Living.
                    _dataManager.SetNowEndingType(EndingType.ED_Change);

                    SceneManager.LoadScene("EndingScene");
                }
                else
                {
                    _dataManager.SetNowEndingType(EndingType.ED_Living);

                    SceneManager.LoadScene("EndingScene");
                }
            }
        }
    }


    /// <summary>
    /// Checks one ending's conditions against item counts and event flags. Several endings share
    /// the same weighted scores, so more than one can pass, and the loop order in GameOverCheck
    /// decides which is chosen.
    /// </summary>
    private bool EndingFragCheck(EndingType type)
    {
        switch (type)
        {
            case EndingType.ED_Eaten:
                //逃亡アイテム火炎爆弾、麺包丁、丸太、修正液の数
                int itemNum00;
                int itemNum01;
                int itemNum02;
                int itemNum03;
                int totalNum00;

                itemNum00 = _dataManager.GetItemCount(ItemType.I_Gas); //火炎爆弾;
                itemNum01 = _dataManager.GetItemCount(ItemType.I_Knife); //麺包丁
                itemNum02 = _dataManager.GetItemCount(ItemType.I_Maruta); //丸太
                itemNum03 = _dataManager.GetItemCount(ItemType.I_varl); //修正液

                // The ending passes with at most 5 of these four items in total; 2 gas and 3
                // knives make exactly 5 and pass.
                totalNum00 = (itemNum00 + itemNum01 + itemNum02 + itemNum03);

                if (totalNum00 <= 5)
                {
                    return true;
                }
                break;
            case EndingType.ED_Dispair:
                //いたい放題
                int totalNum10 = 0;

                itemNum00 = _dataManager.GetItemCount(ItemType.I_Game); //ゲーム
                itemNum01 = _dataManager.GetItemCount(ItemType.I_Green); //観賞用植物

                // Score is games plus plants, plus 10 for the log-and-saw flag and 5 for the
                // letter-and-pen flag; having both flags gives 15, which fails whatever the item
                // counts are.
                totalNum10 =totalNum10 + itemNum00 + itemNum01;

                if (_dataManager.GetEventFrag(EventFragType.F_MarutaSaw))
                {
                    totalNum10 = totalNum10 + 10;
                }
                if (_dataManager.GetEventFrag(EventFragType.F_LetterPen))
                {
                    totalNum10 = totalNum10 + 5;
                }

                if (totalNum10 < 15)
                {
                    return true;
                }
                break;

            case EndingType.ED_FindPeople:
                //だれかを探して
                if (_dataManager.GetEventFrag(EventFragType.F_Communication))
                {
                    // Passes only once the radio event flag has been set by collecting battery,
                    // screwdriver, key and bar.
                    return true;
                }
                break;
            case EndingType.ED_Living:
                //さよなら
                int totalNum20 = 0;

                int totalNum22_1 = 0;

                itemNum00 = _dataManager.GetItemCount(ItemType.I_Gas); //火炎爆弾
                itemNum01 = _dataManager.GetItemCount(ItemType.I_Knife); //麺包丁
                itemNum02 = _dataManager.GetItemCount(ItemType.I_Maruta); //丸太
                itemNum03 = _dataManager.GetItemCount(ItemType.I_varl); //修正液

                totalNum20 = totalNum20 + itemNum00 + itemNum01 + itemNum02 + itemNum03;

                itemNum00 = _dataManager.GetItemCount(ItemType.I_Game); //ゲーム
                itemNum01 = _dataManager.GetItemCount(ItemType.I_Green); //観賞用植物

                totalNum22_1 = totalNum22_1 + itemNum00 + itemNum01;

                if (_dataManager.GetEventFrag(EventFragType.F_MarutaSaw))
                {
                    totalNum22_1 = totalNum22_1 + 10;
                }
                if (_dataManager.GetEventFrag(EventFragType.F_LetterPen))
                {
                    totalNum22_1 = totalNum22_1 + 5;
                }

                // Needs at least 5 of the four items from the first ending and a comfort score
                // above 15; 5 of those items, both flags and one game give 5 and 16, which passes.
                if (totalNum20 >= 5 && totalNum22_1 > 15)
                {
                    return true;
                }
                break;

            case EndingType.ED_ComeWithMe:
                //いっしょに
                //クッキー、花束、花瓶、副官、しおり
                int totalNum30 = 0;

                itemNum00 = _dataManager.GetItemCount(ItemType.I_Cake); //クッキー
                itemNum01 = _dataManager.GetItemCount(ItemType.I_Flower); //花束
                itemNum02 = _dataManager.GetItemCount(ItemType.I_Base); //花瓶
                itemNum03 = _dataManager.GetItemCount(ItemType.I_Tidy); //副官

                // Score is cakes, flowers, vases and bears, minus one per book, plus 10, 5 and 5
                // for the vase, letter and food flags.
                totalNum30 = totalNum30 + itemNum00 + itemNum01 + itemNum02 + itemNum03;

                itemNum00 = _dataManager.GetItemCount(ItemType.I_Book); //しおり

                totalNum30 = totalNum30 - itemNum00;

                if (_dataManager.GetEventFrag(EventFragType.F_FlowerBase))
                {
                    totalNum30 = totalNum30 + 10;
                }
                if (_dataManager.GetEventFrag(EventFragType.F_LetterPen))
                {
                    totalNum30 = totalNum30 + 5;
                }
                if (_dataManager.GetEventFrag(EventFragType.F_FoodComplete))
                {
                    totalNum30 = totalNum30 + 5;
                }

                // Needs a dog and a score of at least 23; all three flags give 20, so 3 items
                // without books pass.
                if (_dataManager.GetItemCount(ItemType.I_Dog) > 0 && totalNum30 >= 23)
                {
                    return true;
                }
                break;

                case EndingType.ED_Change:
                    //かわせ

                    //クッキー、花束、花瓶、副官、しおり
                    int totalNum40 = 0;

                    itemNum00 = _dataManager.GetItemCount(ItemType.I_Cake); //クッキー
                    itemNum01 = _dataManager.GetItemCount(ItemType.I_Flower); //花束
                    itemNum02 = _dataManager.GetItemCount(ItemType.I_Base); //花瓶
                    itemNum03 = _dataManager.GetItemCount(ItemType.I_Tidy); //副官

                    totalNum40 = totalNum40 + itemNum00 + itemNum01 + itemNum02 + itemNum03;

                    itemNum00 = _dataManager.GetItemCount(ItemType.I_Book); //しおり

                    totalNum40 = totalNum40 - itemNum00;

                    if (_dataManager.GetEventFrag(EventFragType.F_FlowerBase))
                    {
                        totalNum40 = totalNum40 + 10;
                    }
                    if (_dataManager.GetEventFrag(EventFragType.F_LetterPen))
                    {
                        totalNum40 = totalNum40 + 5;
                    }
                    if (_dataManager.GetEventFrag(EventFragType.F_FoodComplete))
                    {
                        totalNum40 = totalNum40 + 5;
                    }

                    // The same score as the previous ending, but it passes below 23, so with a dog
                    // exactly one of the two passes.
                    if (_dataManager.GetItemCount(ItemType.I_Dog) > 0 && totalNum40 < 23)
                    {
                        return true;
                    }
                break;

            case EndingType.ED_GoToFuture:
                //きてみれば

                    //クッキー、花束、花瓶、副官、しおり
                    int totalNum50 = 0;

                    itemNum00 = _dataManager.GetItemCount(ItemType.I_Cake); //クッキー
                    itemNum01 = _dataManager.GetItemCount(ItemType.I_Flower); //花束
                    itemNum02 = _dataManager.GetItemCount(ItemType.I_Base); //花瓶
                    itemNum03 = _dataManager.GetItemCount(ItemType.I_Tidy); //副官

                    totalNum50 = totalNum50 + itemNum00 + itemNum01 + itemNum02 + itemNum03;

                    itemNum00 = _dataManager.GetItemCount(ItemType.I_Book); //しおり

                    totalNum50 = totalNum50 - itemNum00;

                    if (_dataManager.GetEventFrag(EventFragType.F_FlowerBase))
                    {
                        totalNum50 = totalNum50 + 10;
                    }
                    if (_dataManager.GetEventFrag(EventFragType.F_LetterPen))
                    {
                        totalNum50 = totalNum50 + 5;
                    }
                    if (_dataManager.GetEventFrag(EventFragType.F_FoodComplete))
                    {
                        totalNum50 = totalNum50 + 5;
                    }

                    // Any score of 30 or more also meets the previous 23 test, so the enum order
                    // and unlock state decide which of the two is picked.
                    if (_dataManager.GetItemCount(ItemType.I_Dog) > 0 && totalNum50 >= 30)
                    {
                        return true;
                    }
                    break;

                // Passes only when every ending with a lower enum index, index 0 included, is
                // unlocked.
                case EndingType.ED_ChangeTheWorld:
                    //そして世界へ
                    for (int i = 0; i < (int)EndingType.ED_ChangeTheWorld; ++i)
                    {
                        EndingType endingType = (EndingType)i;
                        if(!_dataManager.GetEndingIsUnLocked(endingType))
                        {
                            return false;
                        }
                    }
                    return true;

            default:
                break;
        }
        // Types not listed, and listed ones whose tests fail, return false.
        return false;
    }

    //文章更新中かそうでないかを返却
    public bool IsCompleteDisplayText
    {
        // The same test Update uses for a finished page, made available to other components.
        get { return Time.time > timeElapsed + timeUntilDisplay; }
    }

    //テキストを１ページずつセットしていく
    private void SetNextLine()
    {
        // Shows the page at currentPage and runs its effect first; callers must keep currentPage
        // below _textList.Count.
        page p = _textList[currentPage];
        switch (p.effect)
        {
            case EffectType.EV_Nothing:

                break;
            // During the title effect input is blocked, and the typing of this page is held by
            // Update until touch returns 5 s later, after 2.5 s of cover and 2.5 s of fade.
            case EffectType.EV_ViewTitle:
                //特殊挙動が終わるまで操作不能
                _touchEnable = false;
                _audios[1].PlayOneShot(AC_Opening);
                _SpriteCoverAll.VisibleAction();

                StartCoroutine(DelayMethod(2.5f, () =>
                {
                    _SpriteCoverAll.FadeOutAction();

                    StartCoroutine(DelayMethod(2.5f, () =>
                    {
                        _touchEnable = true;
                        return;
                    }));
                    return;
                }));

                break;

            case EffectType.EV_InvisibleDetailView:
                // Hides the item detail when a refusal or purchase talk opens.
                _ItemDetail.gameObject.SetActive(false);
                break;
            case EffectType.EV_Opening2:
                // Starts the next tutorial talk, which replaces the list and pages; the return
                // skips this page's own empty text.
                eventStart(TalkType.T_Opening2);
                return;
            case EffectType.EV_TutrialDone:
                //ゲームモードを変更
                _SettingButton.gameObject.SetActive(true);
                // Marks the tutorial done and saves. The mode goes back to G_ItemSend with water
                // because the tutorial talk had replaced the mode of the first water send; the
                // final tap then commits that send's held money and EN along with water's results.
                _dataManager.TutrialIsDone(true);
                _dataManager.DataSave();
                _gameMode = GameMode.G_ItemSend;
                _nowSendItem = ItemType.I_Water;
                break;
            case EffectType.EV_UPDATE30END:
                if (_dataManager == null)
                {
                    _dataManager = GetComponent<DataManager>();
                    _dataManager.Initialize();
                }
                // Once set, launches after this one greet with a random talk instead of the update
                // notice.
                _dataManager.IsUpdate30MessageIsDone = true;
                break;

            case EffectType.EV_FloweBase:
            case EffectType.EV_MarutaSaw:
            case EffectType.EV_LetterPen:
            case EffectType.EV_Communitcation:
            case EffectType.EV_FoodComplete:

                // Maps each flag effect to its stored flag; the default stays unused for the five
                // labels above.
                EventFragType type = EventFragType.F_Count;
                switch (p.effect)
                {
                    case EffectType.EV_FloweBase:
                        type = EventFragType.F_FlowerBase;
                        break;
                    case EffectType.EV_MarutaSaw:
                        type = EventFragType.F_MarutaSaw;
                        break;
                    case EffectType.EV_LetterPen:
                        type = EventFragType.F_LetterPen;
                        break;
                    case EffectType.EV_Communitcation:
                        type = EventFragType.F_Communication;
                        break;
                    case EffectType.EV_FoodComplete:
                        type = EventFragType.F_FoodComplete;
                        break;
                    default:
                        break;
                }

                // The flag is saved before its effect talk begins, so quitting during the talk
                // keeps it.
                _dataManager.SetEventFragUnlock(type, true);
                _dataManager.DataSave();

                // The effect talk replaces the current list, and the return skips the empty text
                // of this page.
                eventStart(p.effect);

                return;

            case EffectType.EV_StopEffect:
                _TextError.GetComponent<Animator>().SetBool("Show", false);
                _audios[1].Stop();

                // currentPage moves here and again below, two places in all; in the shown effect
                // lists this is the final page, so the next tap closes the dialog.
                currentPage++;

                break;
            case EffectType.EV_PurchaseEnd:
                // The end of a purchase talk clears the purchasing flag, so random talks on resume
                // can play again.
                _NowPurchasing = false;
                break;
        }

        currentText = p.text;
        // Every page type that reaches this point moves the counter past itself.
        currentPage++;

        //今現在の時点での表示時間をリセット
        timeUntilDisplay = currentText.Length * intervalForCharacterDisplay;
        timeElapsed = Time.time;
        lastUpdateCharacter = -1;
    }

    /// <summary>
    /// Builds the Resources path of an item sprite; types without a case fall back to the water
    /// image.
    /// </summary>
    public string GetItemFileName(ItemType type)
    {
        string fileName;
        switch (type)
        {
            case ItemType.I_AirCleaner:
                fileName = "AirCleaner";
                break;
            case ItemType.I_Battery:
                fileName = "Battery";
                break;
            case ItemType.I_Book:
                fileName = "Book";
                break;
            case ItemType.I_Cake:
                fileName = "Cake";
                break;
            case ItemType.I_Dog:
                fileName = "Dog";
                break;
            case ItemType.I_Driver:
                fileName = "Driver";
                break;
            case ItemType.I_Game:
                fileName = "Game";
                break;
            case ItemType.I_Gas:
                fileName = "Gas";
                break;
            case ItemType.I_Key:
                fileName = "Key";
                break;
            case ItemType.I_Knife:
                fileName = "Knife";
                break;
            case ItemType.I_LetterSet:
                fileName = "LetterSet";
                break;
            case ItemType.I_Maruta:
                fileName = "Maruta";
                break;
            case ItemType.I_Pen:
                fileName = "Pen";
                break;
            case ItemType.I_Saw:
                fileName = "Saw";
                break;
            case ItemType.I_Tidy:
                fileName = "Tidy";
                break;
            case ItemType.I_varl:
                fileName = "Varl";
                break;
            case ItemType.I_Water:
                fileName = "Water";
                break;
            case ItemType.I_Base:
                fileName = "Base";
                break;
            case ItemType.I_Curry:
                fileName = "Curry";
                break;
            case ItemType.I_Fish:
                fileName = "Fish";
                break;
            case ItemType.I_Flower:
                fileName = "Flower";
                break;
            case ItemType.I_Green:
                fileName = "Green";
                break;
            case ItemType.I_Steak:
                fileName = "Steak";
                break;
            case ItemType.I_ToothBlush:
                fileName = "ToothBlush";
                break;
            case ItemType.I_Banpura:
                fileName = "Banpura";
                break;
            case ItemType.I_Comics:
                fileName = "Comics";
                break;
            case ItemType.I_Danboru:
                fileName = "Danboru";
                break;
            case ItemType.I_Zippo:
                fileName = "Zippo";
                break;
            default:
                fileName = "Water";
                break;
        }

        return "Images/Items/" + fileName;
    }



    // アイテムを送った時の収入
    private int getItemEarn(ItemType type)
    {
        // Money paid back after a send, added at commit time on top of the price already taken.
        // Types without a case return 100.
        switch (type)
        {
            case ItemType.I_AirCleaner:
                return 5100;
            case ItemType.I_Battery:
                return 800;
            case ItemType.I_Book:
                return 2000;
            case ItemType.I_Cake:
                return 100;
            case ItemType.I_Dog:
                return 5500; //犬
            case ItemType.I_Driver:
                return 700;
            case ItemType.I_Game:
                return 3200;
            case ItemType.I_Gas:
                return 3300;
            case ItemType.I_Key:
                return 3200;
            case ItemType.I_Knife:
                return 1600;
            case ItemType.I_LetterSet:
                return 300;
            case ItemType.I_Maruta:
                return 4500; //丸太
            case ItemType.I_Pen:
                return 400;
            case ItemType.I_Saw:
                return 2100;
            case ItemType.I_Tidy:
                return 3600;
            case ItemType.I_varl:
                return 1500;
            case ItemType.I_Water:
                return 500;
            case ItemType.I_Curry:
                return 100;
            case ItemType.I_Fish:
                return 400;
            case ItemType.I_Base:
                return 2000;
            case ItemType.I_Flower:
                return 2500;
            case ItemType.I_Green:
                return 2100; //観葉植物
            case ItemType.I_Steak:
                return 500;
            case ItemType.I_ToothBlush:
                return 1000;
            case ItemType.I_Banpura:
                return 1200;
            case ItemType.I_Comics:
                return 8500;
            case ItemType.I_Danboru:
                return 1000;
            case ItemType.I_Zippo:
                return 2500;
            default:
                return 100;
        }
    }

    /// <summary>
    /// HP restored by a send. Only cake, steak, curry, water and fish restore any; every other
    /// listed type and the default give 0.
    /// </summary>
    private int getItemAddHP(ItemType type)
    {
        switch (type)
        {
            case ItemType.I_AirCleaner:
                return 0;
            case ItemType.I_Battery:
                return 0;
            case ItemType.I_Book:
                return 0;
            case ItemType.I_Cake:
                return 5800;
            case ItemType.I_Dog:
                return 0; //犬
            case ItemType.I_Driver:
                return 0;
            case ItemType.I_Game:
                return 0;
            case ItemType.I_Gas:
                return 0;
            case ItemType.I_Key:
                return 0;
            case ItemType.I_Knife:
                return 0;
            case ItemType.I_LetterSet:
                return 0;
            case ItemType.I_Maruta:
                return 0; //丸太
            case ItemType.I_Pen:
                return 0;
            case ItemType.I_Saw:
                return 0;
            case ItemType.I_Tidy:
                return 0;
            case ItemType.I_varl:
                return 0;
            case ItemType.I_Water:
                return 500;
            case ItemType.I_Curry:
                return 1420;
            case ItemType.I_Fish:
                return 480;
            case ItemType.I_Base:
                return 0;
            case ItemType.I_Flower:
                return 0;
            case ItemType.I_Green:
                return 0; //観葉植物
            case ItemType.I_Steak:
                return 2840;
            case ItemType.I_ToothBlush:
                return 0;
            case ItemType.I_Banpura:
                return 0;
            case ItemType.I_Comics:
                return 0;
            case ItemType.I_Danboru:
                return 0;
            case ItemType.I_Zippo:
                return 0;
            default:
                return 0;
        }
    }
    /// <summary>
    /// Base EXP before the 1.3 multiplier applied at commit; types without a case return 150.
    /// </summary>
    private int getItemAddEXP(ItemType type)
    {
        switch (type)
        {
            case ItemType.I_AirCleaner:
                return 1200;
            case ItemType.I_Battery:
                return 280;
            case ItemType.I_Book:
                return 160;
            case ItemType.I_Cake:
                return 280;
            case ItemType.I_Dog:
                return 600; //犬
            case ItemType.I_Driver:
                return 200;
            case ItemType.I_Game:
                return 280;
            case ItemType.I_Gas:
                return 300;
            case ItemType.I_Key:
                return 150;
            case ItemType.I_Knife:
                return 300;
            case ItemType.I_LetterSet:
                return 300;
            case ItemType.I_Maruta:
                return 280; //丸太
            case ItemType.I_Pen:
                return 300;
            case ItemType.I_Saw:
                return 280;
            case ItemType.I_Tidy:
                return 280;
            case ItemType.I_varl:
                return 280;
            case ItemType.I_Water:
                return 300;
            case ItemType.I_Curry:
                return 600;
            case ItemType.I_Fish:
                return 300;
            case ItemType.I_Base:
                return 360;
            case ItemType.I_Flower:
                return 360;
            case ItemType.I_Green:
                return 1000; //観葉植物
            case ItemType.I_Steak:
                return 100;
            case ItemType.I_ToothBlush:
                return 300;
            case ItemType.I_Banpura:
                return 300;
            case ItemType.I_Comics:
                return 300;
            case ItemType.I_Danboru:
                return 300;
            case ItemType.I_Zippo:
                return 300;
            default:
                return 150;
        }
    }

    /// <summary>
    /// Name shown to the player for each item; types without a case get a fallback label.
    /// </summary>
    public string getItemName(ItemType type)
    {
        switch (type)
        {
            case ItemType.I_AirCleaner:
                return "空气净化器";
            case ItemType.I_Battery:
                return "电池";
            case ItemType.I_Book:
                return "色色的书";
            case ItemType.I_Cake:
                return "蛋糕";
            case ItemType.I_Dog:
                return "狗";
            case ItemType.I_Driver:
                return "螺丝刀";
            case ItemType.I_Game:
                return "游戏";
            case ItemType.I_Gas:
                return "汽油";
            case ItemType.I_Key:
                return "钥匙";
            case ItemType.I_Knife:
                return "菜刀";
            case ItemType.I_LetterSet:
                return "信纸套装";
            case ItemType.I_Maruta:
                return "圆木";
            case ItemType.I_Pen:
                return "钢笔";
            case ItemType.I_Saw:
                return "锯子";
            case ItemType.I_Tidy:
                return "布偶";
            case ItemType.I_varl:
                return "撬棍似的东西";
            case ItemType.I_Water:
                return "自来水";
            case ItemType.I_Curry:
                return "咖喱饭";
            case ItemType.I_Fish:
                return "烤鱼";
            case ItemType.I_Base:
                return "花瓶";
            case ItemType.I_Flower:
                return "花束";
            case ItemType.I_Green:
                return "观赏植物";
            case ItemType.I_Steak:
                return "牛排";
            case ItemType.I_ToothBlush:
                return "牙刷";
            case ItemType.I_Banpura:
                return "邦模";
            case ItemType.I_Comics:
                return "漫画";
            case ItemType.I_Danboru:
                return "纸箱";
            case ItemType.I_Zippo:
                return "打火机";
            default:
                return "错误";
        }
    }
    /// <summary>
    /// Description shown in the item detail; types without a case get the same fallback label as
    /// the name.
    /// </summary>
    public string getItemDetail(ItemType type)
    {
        switch (type)
        {
            case ItemType.I_AirCleaner:
                return "净化房间空气的机器。\n不知道对未来强力污染的空气是否有效。";
            case ItemType.I_Battery:
                return "普通的电池。质量比较好，应该能用很久。";
            case ItemType.I_Book:
                return "刊载了许多性感女郎的杂志。不可以放在小孩子能看到的地方。";
            case ItemType.I_Cake:
                return "适合过生日的整个蛋糕。非常有营养，还能提高心情。";
            case ItemType.I_Dog:
                return "活着的狗。\n不知道能不能送到未来去……？";
            case ItemType.I_Driver:
                return "十字螺丝刀。可以转螺丝钉，不过不知道未来有没有可以转的螺丝钉。";
            case ItemType.I_Game:
                return "旧型游戏机。有两只手柄还有游戏，可以两个人玩。";
            case ItemType.I_Gas:
                return "汽车和发电机可以使用的燃料。还可以用作武器。";
            case ItemType.I_Key:
                return "某种钥匙。不知道是什么钥匙。";
            case ItemType.I_Knife:
                return "较大的菜刀。可以用来做饭，还可以用作武器。";
            case ItemType.I_LetterSet:
                return "信纸和信封。有了这个，谁都能写信。";
            case ItemType.I_Maruta:
                return "普通的圆木。在日本的某个地区，据说人们将它当成最强武器。";
            case ItemType.I_Pen:
                return "可以写字。";
            case ItemType.I_Saw:
                return "用于切断木材的道具。作为武器不太好用。";
            case ItemType.I_Tidy:
                return "可爱的小熊布偶。软乎乎的，抱着很舒服。";
            case ItemType.I_varl:
                return "所谓的撬棍。可以用来撬开东西。据说有的物理学家会拿来当武器。";
            case ItemType.I_Water:
                return "普通的水。\n没有经过净水器，所以有点漂白粉味，大概是错觉。";
            case ItemType.I_Curry:
                return "好吃的咖喱。中辣。";
            case ItemType.I_Fish:
                return "普通的烤鱼。想陪着热乎乎的米饭吃。";
            case ItemType.I_Base:
                return "装花的道具。没有花。";
            case ItemType.I_Flower:
                return "花。可以治愈心灵。";
            case ItemType.I_Green:
                return "不只是疲惫的现代人，未来人也喜欢绿色植物。";
            case ItemType.I_Steak:
                return "吱吱吱。小心飞溅的酱汁。";
            case ItemType.I_ToothBlush:
                return "珍惜牙齿。";
            case ItemType.I_Banpura:
                return "自动战士邦达的塑料模型。不需要胶水，初学者也能做。";
            case ItemType.I_Comics:
                return "知名漫画《YOYO的微妙冒险》全卷。比较挑人。";
            case ItemType.I_Danboru:
                return "适合隐藏自己不被敌人发现的纸箱。一股桔子味。里面没东西。";
            case ItemType.I_Zippo:
                return "强风下也能点火的打火机。很帅气。";
            default:
                return "错误";
        }
    }
    /// <summary>
    /// Cost taken at send time. Water is free, which lets the tutorial send happen with no money;
    /// types without a case cost 150.
    /// </summary>
    public int getItemPrice(ItemType type)
    {
        switch (type)
        {
            case ItemType.I_AirCleaner:
                return 5000;
            case ItemType.I_Battery:
                return 500;
            case ItemType.I_Book:
                return 1000;
            case ItemType.I_Cake:
                return 3000;
            case ItemType.I_Dog:
                return 5000; //犬
            case ItemType.I_Driver:
                return 500;
            case ItemType.I_Game:
                return 3000;
            case ItemType.I_Gas:
                return 3000;
            case ItemType.I_Key:
                return 3000;
            case ItemType.I_Knife:
                return 1000;
            case ItemType.I_LetterSet:
                return 100;
            case ItemType.I_Maruta:
                return 4000; //丸太
            case ItemType.I_Pen:
                return 200;
            case ItemType.I_Saw:
                return 2000;
            case ItemType.I_Tidy:
                return 3500;
            case ItemType.I_varl:
                return 1500;
            case ItemType.I_Water:
                return 0;
            case ItemType.I_Curry:
                return 300;
            case ItemType.I_Fish:
                return 500;
            case ItemType.I_Base:
                return 1500;
            case ItemType.I_Flower:
                return 2000;
            case ItemType.I_Green:
                return 2000; //観葉植物
            case ItemType.I_Steak:
                return 1500;
            case ItemType.I_ToothBlush:
                return 300;
            case ItemType.I_Banpura:
                return 1000;
            case ItemType.I_Comics:
                return 8000;
            case ItemType.I_Danboru:
                return 500;
            case ItemType.I_Zippo:
                return 2000;
            default:
                return 150;
        }
    }

    /// <summary>
    /// Ranking points added per send: cake 10, steak 8, curry and fish 3, everything else 1.
    /// </summary>
    private int GetItemPoint(ItemType type)
    {
        switch (type)
        {
            case ItemType.I_Cake:
                return 10;
            case ItemType.I_Steak:
                return 8;
            case ItemType.I_Curry:
            case ItemType.I_Fish:
                return 3;
            default:
                return 1;
        }
    }

    /// <summary>
    /// Builds the dialog pages for a talk type. Each page pairs text with an effect that
    /// SetNextLine runs when the page is shown. Random talks pick among branches by chance and
    /// saved state before falling back to the external talk data.
    /// </summary>
    private List<page> getTalkData(TalkType type)
    {
        Debug.Log("getTalkData " + type);
        List<page> values = new List<page>();
        switch (type)
        {
            case TalkType.T_Opening:
                values.Add(new page("喂喂喂？\n\n听见了吗？", EffectType.EV_Nothing));
                values.Add(new page("我从……年后发起这次通信。", EffectType.EV_Nothing));
                values.Add(new page("抱歉这么冒昧……\n\n麻烦你救救我。祖宗。", EffectType.EV_Nothing));
                // Reaching the fourth page plays the title effect, which blocks input for 5 s.
                values.Add(new page("我们正在通过“时空间物质交换装置”交谈。\n\n简单来说就是“时间机器”。", EffectType.EV_ViewTitle));
                values.Add(new page("不过它送不了太大的东西，并且需要同质量的东西作为交换。", EffectType.EV_Nothing));
                values.Add(new page("好了，不说这些细节。", EffectType.EV_Nothing));
                values.Add(new page("现在更重要的是我快要死了。", EffectType.EV_Nothing));
                values.Add(new page("我这里没有吃的也没有喝的。\n\n已经三天不吃不喝了。", EffectType.EV_Nothing));
                values.Add(new page("人类已经灭绝了。\n只剩我一个。", EffectType.EV_Nothing));
                values.Add(new page("外面都是怪物，水和空气都被彻底污染了，我也不能脱掉防护服。", EffectType.EV_Nothing));
                values.Add(new page("所以，祖宗。", EffectType.EV_Nothing));
                values.Add(new page("麻烦你救救我。\n\n什么都行。给我一些你身边的有用的东西。", EffectType.EV_Nothing));
                break;

            case TalkType.T_Opening2:
                values.Add(new page("呼……作为水的交换，我给你送了你们时代的货币。", EffectType.EV_Nothing));
                values.Add(new page("因为有必要交换与水同质量的物质。我收集了一些古老货币。", EffectType.EV_Nothing));
                values.Add(new page("反正我又不需要钱。\n希望你能拿那些钱再给我送点什么。", EffectType.EV_Nothing));
                values.Add(new page("顺便送物品需要能量。能量每小时自动回复一次的份。", EffectType.EV_Nothing));
                values.Add(new page("（※结束应用时，能量也会继续积累。）", EffectType.EV_Nothing));
                values.Add(new page("（※随着时间经过，后代的体力会减少，到0就会死亡。请定期发给他食物和水。）", EffectType.EV_Nothing));
                // The last page finishes the tutorial when it is shown, before the player taps it
                // away.
                values.Add(new page("那今后多多关照吧。\n我能依靠的只有你了，真的拜托你了，祖宗。", EffectType.EV_TutrialDone));
                break;
            case TalkType.T_Money_Not_Enough:
                // The first page closes the item detail that was open when the send was refused.
                values.Add(new page("嗯……钱不够吧？", EffectType.EV_InvisibleDetailView));
                break;

            case TalkType.T_EN_Not_Enough:
                values.Add(new page("能量不够吧？\n\n送东西需要一个蓝球的能量。", EffectType.EV_InvisibleDetailView));
                values.Add(new page("（※时间经过可回复能量。应用结束时，能量也会继续积累。）", EffectType.EV_Nothing));
                values.Add(new page("（※另，设定菜单中可以购买有用的道具。）", EffectType.EV_Nothing));
                break;
            case TalkType.T_AdOff:
                values.Add(new page("唔……感觉……感觉不太明白，不过好像有什么消失了……", EffectType.EV_InvisibleDetailView));
                values.Add(new page("我不是很理解，但是心中涌起了一股感谢之情。不，我当然一直很感谢祖宗……", EffectType.EV_Nothing));
                values.Add(new page("我实在太高兴了，就用心电感应传送一些感谢过去吧。", EffectType.EV_Nothing));
                values.Add(new page("……", EffectType.EV_Nothing));
                values.Add(new page("（祖宗祖宗祖宗祖宗祖宗……谢谢谢谢谢谢谢谢……）", EffectType.EV_Nothing));
                values.Add(new page("……", EffectType.EV_Nothing));
                values.Add(new page("传递到了吗？不管怎么说，谢谢你一的照顾，祖宗！", EffectType.EV_Nothing));
                values.Add(new page("……啊，就直接用嘴说了。", EffectType.EV_PurchaseEnd));
                break;
            case TalkType.T_Infinity:
                values.Add(new page("哈……时空间不同宇宙型能量传送积蓄系统被强化了……！？", EffectType.EV_InvisibleDetailView));
                values.Add(new page("祖宗，你做了什么吗？不知道为什么，能量现在积累得好快！？", EffectType.EV_Nothing));
                values.Add(new page("课……课金是什么……？祖宗的时代还有没传到我的时代的未知技术啊……这就是所谓的失落技术吧……！？", EffectType.EV_Nothing));
                values.Add(new page("总之好厉害啊。这个大发现一定能获得“脑贝尔奖”。", EffectType.EV_Nothing));
                values.Add(new page("哎，你问什么是“脑贝尔奖”？说什么呢，祖宗你的时代也有的吧……就是颁发给完成了厉害的科学发明的人的奖吧。", EffectType.EV_Nothing));
                values.Add(new page("哎？你说是“诺贝尔奖”……？不是发给脑袋特别厉害的人的奖吗……？", EffectType.EV_Nothing));
                values.Add(new page("……算了，无所谓。总之，我很开心。给我多送点东西吧，祖宗。", EffectType.EV_PurchaseEnd));
                break;
            case TalkType.T_EnergyCell:
                // PurchaseCompleted starts this talk before it raises the purchase count, so the
                // first purchase sees 0 and gets the first-time lines.
                if (_dataManager.ENERGYCELL_PURCHASECOUNT <= 0)
                {
                    values.Add(new page("祖宗……那是……！？那是盒型核聚合电池！？", EffectType.EV_InvisibleDetailView));
                    values.Add(new page("这个确实可以用来当时空间传送需要的能量……这东西太厉害了！", EffectType.EV_Nothing));
                    values.Add(new page("祖宗，你怎么会有这么厉害的东西？这可不是100日元就能买到的玩意儿！！", EffectType.EV_Nothing));
                    values.Add(new page("哎呀呀，祖宗总是让我吃惊。在我的时代都是一些传说里才有的东西，你却能像魔法一样挨个变出来。", EffectType.EV_Nothing));
                    values.Add(new page("有这样的祖宗，我真幸福。", EffectType.EV_PurchaseEnd));
                }
                else
                {
                    values.Add(new page("啊……又来了！？你又用盒型核聚合电池充能了！？", EffectType.EV_InvisibleDetailView));
                    values.Add(new page("祖宗，你到底从哪里搞来了这些？你其实是伟人或者恐怖分子？", EffectType.EV_Nothing));
                    values.Add(new page("祖宗真是个厉害的人。不过仔细一想，我是你的后代，那我也很厉害了。", EffectType.EV_Nothing));
                    values.Add(new page("毕竟我是人类最后的幸存者嘛。我多厉害。", EffectType.EV_Nothing));
                    values.Add(new page("今后也多多关照啦，伟大祖宗。", EffectType.EV_PurchaseEnd));
                }
                break;
            case TalkType.T_RestoreSuccess:
                values.Add(new page("恢……", EffectType.EV_InvisibleDetailView));
                values.Add(new page("恢……", EffectType.EV_Nothing));
                values.Add(new page("恢复成功啦！", EffectType.EV_Nothing));
                values.Add(new page("吸吸……揉揉……打了个奇怪的喷嚏。", EffectType.EV_Nothing));
                break;
            case TalkType.T_RestoreFailed:
                values.Add(new page("恢……", EffectType.EV_InvisibleDetailView));
                values.Add(new page("恢……", EffectType.EV_Nothing));
                values.Add(new page("恢复失败！", EffectType.EV_Nothing));
                values.Add(new page("吸吸……揉揉……刚刚的是什么……喷嚏……？", EffectType.EV_Nothing));
                break;
            case TalkType.T_CAUTION_NET:
                values.Add(new page("请查看网络连接，确认是否开了飞行模式。", EffectType.EV_InvisibleDetailView));
                values.Add(new page("……嗯？我刚刚说了什么？", EffectType.EV_Nothing));
                break;
            case TalkType.T_RewardAD_Success:
                // The reward count is raised after this talk starts, so the first reward sees 0;
                // later ones pick one of two variants with Range(0, 2), which returns 0 or 1.
                if (_dataManager.RewardAD_Count <= 0)
                {
                    values.Add(new page("哦……能量回复了……？", EffectType.EV_Nothing));
                    values.Add(new page("祖宗，你做了什么吗？", EffectType.EV_Nothing));
                    values.Add(new page("哎？视频光国？那是什么国……我都没听过，和能量的回复有什么关系吗……？", EffectType.EV_Nothing));
                    values.Add(new page("总之，这下就又能给我发道具了。祖宗好厉害！", EffectType.EV_Nothing));
                }
                else if(UnityEngine.Random.Range(0,2)==0)
                {
                    values.Add(new page("能量又恢复了……就是那个视频光国吧？", EffectType.EV_Nothing));
                    values.Add(new page("到底是怎样积蓄能量的呢？祖宗时代的技术好厉害……", EffectType.EV_Nothing));
                }
                else
                {
                    values.Add(new page("哦哦……能量回复了……", EffectType.EV_Nothing));
                    values.Add(new page("跨时空传送需要的能量应该没那么容易积蓄起来。祖宗，你到底是什么人？", EffectType.EV_Nothing));
                    values.Add(new page("不过只要能给我送东西，我倒是无所谓啦。", EffectType.EV_Nothing));
                }
                break;
            case TalkType.T_RewardAD_Skipped:
                values.Add(new page("嗯？感觉时空能量好像要继续起来，又没有。", EffectType.EV_Nothing));
                values.Add(new page("怎么……脑袋里出现了奇妙的话语……唔唔……", EffectType.EV_Nothing));
                values.Add(new page("“不要在中途跳过视频”", EffectType.EV_Nothing));
                values.Add(new page("……什么？我刚刚说了什么？", EffectType.EV_Nothing));
                break;
            case TalkType.T_RewoarAD_Fail:
                values.Add(new page("感觉……跨时空能源发生了动摇，可是却什么都没发生。", EffectType.EV_Nothing));
                values.Add(new page("唔……脑袋……", EffectType.EV_Nothing));
                values.Add(new page("“广告显示失败”", EffectType.EV_Nothing));
                values.Add(new page("……嗯……我的嘴自己张开了……我刚刚说了什么？", EffectType.EV_Nothing));
                break;
            case TalkType.T_UPDATE30:
                values.Add(new page("哦，对了。", EffectType.EV_Nothing));
                values.Add(new page("父母曾经告诉我这样一句话。", EffectType.EV_Nothing));
                values.Add(new page("好象是我们家代代相传的话……就是这句话。", EffectType.EV_Nothing));
                values.Add(new page("“看过网上排名了吗？从右上角的菜单可以查看。”", EffectType.EV_Nothing));
                values.Add(new page("……就这样。", EffectType.EV_Nothing));
                values.Add(new page("我是听不懂，祖宗你会懂吗？", EffectType.EV_UPDATE30END));
                break;

            case TalkType.T_Random:
                // Below 1000 HP one of two hungry talks replaces all other random talk.
                if (_dataManager != null && _dataManager.GetHP() < 1000)
                {
                    if (UnityEngine.Random.Range(0, 2) == 0)
                    {
                        values.Add(new page("啊啊……啊啊……？", EffectType.EV_Nothing));
                        values.Add(new page("嗯……祖宗……抱歉，能给我发点吃的来吗……", EffectType.EV_Nothing));
                        values.Add(new page("脑中一片茫然……", EffectType.EV_Nothing));
                    }
                    else
                    {
                        values.Add(new page("啊啊……", EffectType.EV_Nothing));
                        values.Add(new page("有人吗……？啊啊……", EffectType.EV_Nothing));
                        values.Add(new page("啊啊……？", EffectType.EV_Nothing));
                    }
                    return values;
                }

                // Range(0, 8) gives 0 to 7, a 1 in 8 chance to react to the time since the last
                // saved HP step. Start and resume call this before TimeGoesCheck renews that
                // timestamp, so it still measures the real absence.
                if (UnityEngine.Random.Range(0,8)==0)
                {
                    //前回からの経過時間を計算
                    DateTime nowTime = DateTime.Now;

                    _lastUpdateTimeHP = _dataManager.GetTimeHP();

                    TimeSpan passTime_HP = nowTime - _lastUpdateTimeHP;
                    // An absence of 300 s or less picks one of three short-return talks; 172800 s,
                    // which is 48 hours, or more picks the long-absence talk; anything between
                    // falls through.
                    if (passTime_HP.TotalSeconds <= 300f )
                    {
                        switch (UnityEngine.Random.Range(0, 3))
                        {
                            case 0:
                                values.Add(new page("嗨，祖宗。你来了。", EffectType.EV_Nothing));
                                values.Add(new page("不不，我当然高兴。我又没有别人可以说话。", EffectType.EV_Nothing));
                                values.Add(new page("你问我在做什么？", EffectType.EV_Nothing));
                                values.Add(new page("没什么大不了的。就赶走了几只杀人麻雀。不管它们，我要被啄的。", EffectType.EV_Nothing));
                                break;
                            case 1:
                                values.Add(new page("哦，一小会儿不见了，祖宗。", EffectType.EV_Nothing));
                                values.Add(new page("我这边没什么问题。外面传来警笛的声音，估计是野生的警车吧。", EffectType.EV_Nothing));
                                values.Add(new page("哎？你没听过野生警车？祖宗你那里没有？", EffectType.EV_Nothing));
                                values.Add(new page("嗯……就是会高速行驶，偶尔撞上野生电线杆，被吃掉。野生电线杆虽然不会动，可是狩猎水平很强嘛……", EffectType.EV_Nothing));
                                values.Add(new page("哎，祖宗的时代也经常有人撞电线杆而死？是吗，这里一直没区别啊……", EffectType.EV_Nothing));
                                break;
                            case 2:
                                values.Add(new page("嗯，5分钟都没过你就又来了，祖宗？", EffectType.EV_Nothing));
                                values.Add(new page("你来这么频繁我是很高兴的啦……祖宗，你没别的朋友吗？", EffectType.EV_Nothing));
                                values.Add(new page("不，那个，对不起。别生气啊。我不但没朋友，连个熟人都没有。", EffectType.EV_Nothing));
                                values.Add(new page("不对，朋友是有一个……\n\n就是你啊，祖宗。", EffectType.EV_Nothing));
                                break;
                        }
                        return values;
                    }
                    else if(passTime_HP.TotalSeconds >= 172800f)
                    {
                        values.Add(new page("祖宗，好久不见。\n\n我以为你把我忘了呢。", EffectType.EV_Nothing));
                        values.Add(new page("不不，无所谓。你出于好意才帮我的。", EffectType.EV_Nothing));
                        values.Add(new page("就算我死了也没什么好在意的。……真的哦。", EffectType.EV_Nothing));
                        return values;
                    }
                }
                // The remaining branches are tested in order, each with its own chance, so an
                // earlier branch that hits stops the later ones: 1 in 2 above 9000 EXP, then 1 in
                // 10 each for the flag or item owned.
                if (_dataManager.GetEXP() > 9000 && UnityEngine.Random.Range(0, 2) == 0)
                {
                    values.Add(new page("……嗯～", EffectType.EV_Nothing));
                    values.Add(new page("嗯，嗨，祖宗。哎？没什么，就有点私事。", EffectType.EV_Nothing));
                    values.Add(new page("我有感觉，很快就要发生什么了。虽然只是我的直觉。", EffectType.EV_Nothing));
                    values.Add(new page("哎？蓝色槽积累起来了？什么槽？我这里看不见。", EffectType.EV_Nothing));
                    return values;
                }
                else if (_dataManager.GetEventFrag(EventFragType.F_FlowerBase) && UnityEngine.Random.Range(0, 10) == 0)
                {
                    values.Add(new page("有花的生活真好。", EffectType.EV_Nothing));
                    values.Add(new page("嗯……美妙的花香。哎？你问我戴着防毒面具也能闻得出？", EffectType.EV_Nothing));
                    values.Add(new page("哈哈哈……", EffectType.EV_Nothing));
                    return values;
                }
                else if (_dataManager.GetItemCount(ItemType.I_Curry) > 0 && UnityEngine.Random.Range(0, 10) == 0)
                {
                    values.Add(new page("Namaste。……嗯，啊，祖宗啊。", EffectType.EV_Nothing));
                    values.Add(new page("哎，我刚刚说什么了？我自己都不知道。", EffectType.EV_Nothing));
                    values.Add(new page("……", EffectType.EV_Nothing));
                    values.Add(new page("……Namaste。", EffectType.EV_Nothing));
                    values.Add(new page("哎？Namaste？我说过这种话……？", EffectType.EV_Nothing));
                    values.Add(new page("想吃咖喱。", EffectType.EV_Nothing));
                    return values;
                }
                else if (_dataManager.GetItemCount(ItemType.I_Cake) > 0 && UnityEngine.Random.Range(0, 10) == 0)
                {
                    values.Add(new page("……嘿，祖宗。别来无恙糕？", EffectType.EV_Nothing));
                    values.Add(new page("哎？我的句尾很奇怪？有吗糕？是你的错觉吧糕？", EffectType.EV_Nothing));
                    values.Add(new page("哎，问我想不想吃蛋糕？当然想吃了。不过那不是高级品吗？", EffectType.EV_Nothing));
                    values.Add(new page("不用勉强啦。我也没有那么想吃糕。", EffectType.EV_Nothing));
                    values.Add(new page("哎？不不不，是你的错觉糕。", EffectType.EV_Nothing));
                    values.Add(new page("蛋糕。", EffectType.EV_Nothing));
                    return values;
                }
                else if (_dataManager.GetItemCount(ItemType.I_Green) > 0 && UnityEngine.Random.Range(0, 10) == 0)
                {
                    values.Add(new page("有绿意的生活就更像人类了。", EffectType.EV_Nothing));
                    values.Add(new page("这么朴素的房间，光是有个绿色植物，心情都变了。", EffectType.EV_Nothing));
                    values.Add(new page("啊啊……负离子治愈了我……", EffectType.EV_Nothing));
                    values.Add(new page("哎？和负离子没有关系？", EffectType.EV_Nothing));
                    values.Add(new page("哈哈哈……", EffectType.EV_Nothing));
                    return values;
                }
                else if (_dataManager.GetItemCount(ItemType.I_Dog) > 0 && UnityEngine.Random.Range(0, 10) == 0)
                {
                    values.Add(new page("据说把狗扔到远处，它也会自己回家。", EffectType.EV_Nothing));
                    values.Add(new page("祖宗你给我送的狗也会回来吗……最后一次看到它时，它的身体都变异成魔物了……", EffectType.EV_Nothing));
                    values.Add(new page("等它回来就要打架了。", EffectType.EV_Nothing));
                    return values;
                }
                else if (_dataManager.GetItemCount(ItemType.I_Comics) > 0 && UnityEngine.Random.Range(0, 10) == 0)
                {
                    values.Add(new page("咣咣咣咣咣咣咣……", EffectType.EV_Nothing));
                    values.Add(new page("嗨，祖宗。我看了你给我的漫画。", EffectType.EV_Nothing));
                    values.Add(new page("我也想学会站着就释放出咣咣咣咣咣咣咣咣咣咣咣……的音效。", EffectType.EV_Nothing));
                    return values;
                }


                // When no branch hits, the talk comes from TalkDataController, which may include
                // downloaded data.
                _TDC = TalkDataController.instance;
                values = _TDC.GetRandomTalkData();
                break;
        }
        return values;
    }

    //アイテム別会話データ
    private List<page> getTalkData(ItemType type)
    {
        // Picks the reaction to a sent item. Counts are read before the commit raises them, so a
        // count of 0 means a first gift. Some items also append an empty flag page once the other
        // items of a set are already owned.
        List<page> values = new List<page>();
        switch (type)
        {
            case ItemType.I_AirCleaner:
                if (_dataManager.GetItemCount(type) <= 0)
                {
                    values.Add(new page("这就是……空气净化器！", EffectType.EV_Nothing));
                    values.Add(new page("只要有了这个，外面的5分钟就会腐蚀肺部的空气也能被净化成干净空气了！", EffectType.EV_Nothing));
                    values.Add(new page("……哎，没有这样的性能？\n\n……是吗，也是。", EffectType.EV_Nothing));
                    values.Add(new page("能降低这个房间的空气的致死性也够厉害了。谢谢你，祖宗。", EffectType.EV_Nothing));
                    values.Add(new page("（后代变得不容易死了。）", EffectType.EV_Nothing));
                }
                else
                {
                    // The count plus 1 is the number of this gift; with 2 already owned the lines
                    // say 3.
                    int count = _dataManager.GetItemCount(type) + 1;
                    switch (UnityEngine.Random.Range(0, 4))
                    {
                        case 0:
                            values.Add(new page("居然有了第" + count + "台！？\n", EffectType.EV_Nothing));
                            values.Add(new page("厉害……" + count + "台空气净化器，感觉在这个房间里都能随便摘掉面罩了。\n\n……不行啊。", EffectType.EV_Nothing));
                            values.Add(new page("但是，我很高兴。谢谢你，祖宗。", EffectType.EV_Nothing));
                            break;
                        case 1:
                            values.Add(new page("哦哦……空气净化器啊。", EffectType.EV_Nothing));
                            values.Add(new page("之前给我的那台也还运作着呢。效果我不是很明白，感觉房间的空气变得好了些。", EffectType.EV_Nothing));
                            values.Add(new page("话说，有了" + count + "台了，效果好像也没什么变化。", EffectType.EV_Nothing));
                            break;
                        case 2:
                            values.Add(new page("空气净化器好帅气啊。不，不是设计……是名字。", EffectType.EV_Nothing));
                            values.Add(new page("空 气 净 化 器。", EffectType.EV_Nothing));
                            values.Add(new page("Cookie-Say-Joykey!", EffectType.EV_Nothing));
                            values.Add(new page("……就说说看。不要在意。", EffectType.EV_Nothing));
                            break;
                        case 3:
                            values.Add(new page("祖宗不在时，我都和空气净化器说话。", EffectType.EV_Nothing));
                            values.Add(new page("……不，我没病。只是看着它一言不发地工作的样子，就想给它加油……", EffectType.EV_Nothing));
                            values.Add(new page("……怎么，我真的没病。", EffectType.EV_Nothing));
                            break;
                    }
                }
                break;
            case ItemType.I_Battery:
                if (_dataManager.GetItemCount(type) <= 0)
                {
                    values.Add(new page("……什么意思？电池？", EffectType.EV_Nothing));
                    values.Add(new page("电池……电池啊……我不清楚有没有用途……", EffectType.EV_Nothing));
                    values.Add(new page("啊，不，一定能派上点用处。大概吧。", EffectType.EV_Nothing));
                }
                else
                {
                    switch (UnityEngine.Random.Range(0, 3))
                    {
                        case 0:
                            values.Add(new page("哎，又来？", EffectType.EV_Nothing));
                            values.Add(new page("祖宗……是不是……电池多得用不完？\n", EffectType.EV_Nothing));
                            values.Add(new page("不过估计能派上什么用处吧。……有什么用我就不知道了。", EffectType.EV_Nothing));
                            break;
                        case 1:
                            values.Add(new page("好好好，电池。", EffectType.EV_Nothing));
                            values.Add(new page("不过我身边没什么是靠电池动的。", EffectType.EV_Nothing));
                            values.Add(new page("……不过你都给我送来了，我会留着的。", EffectType.EV_Nothing));
                            break;
                        case 2:
                            values.Add(new page("把用过的电池塞进袜子里，可以当武器……？", EffectType.EV_Nothing));
                            values.Add(new page("哎……这倒是不错。", EffectType.EV_Nothing));
                            values.Add(new page("不过也不用非得是电池吧，路边的小石头也行吧？", EffectType.EV_Nothing));
                            values.Add(new page("……喂～！祖宗，你在听吗？喂……", EffectType.EV_Nothing));
                            break;
                    }
                }
                // The radio event needs battery, screwdriver, key and bar; each of those four
                // cases checks the other three, so whichever arrives last completes the set.
                if ( !_dataManager.GetEventFrag(EventFragType.F_Communication) && _dataManager.GetItemCount(ItemType.I_Driver)>0 && _dataManager.GetItemCount(ItemType.I_Key) > 0 && _dataManager.GetItemCount(ItemType.I_varl) > 0)
                {
                    values.Add(new page("", EffectType.EV_Communitcation));
                }
                break;

            case ItemType.I_Book:
                if (_dataManager.GetItemCount(type) <= 0)
                {
                    values.Add(new page("……？", EffectType.EV_Nothing));
                    values.Add(new page("这……这是……啊，是哦，说来是的。", EffectType.EV_Nothing));
                    values.Add(new page("那个，祖宗……虽然很难启齿，我……", EffectType.EV_Nothing));
                    values.Add(new page("没事，没什么。因为很有趣，我就不说了。", EffectType.EV_Nothing));
                }
                else
                {
                    switch (UnityEngine.Random.Range(0, 3))
                    {
                        case 0:
                            values.Add(new page("我说，祖宗。", EffectType.EV_Nothing));
                            values.Add(new page("你一直在帮我，我这么说可能不太好吧……\n\n可是能量也不是无限的。", EffectType.EV_Nothing));
                            values.Add(new page("希望你给我一些更有用的东西。", EffectType.EV_Nothing));
                            values.Add(new page("纸是可以用来点火啦……唉。", EffectType.EV_Nothing));
                            break;
                        case 1:
                            values.Add(new page("……我说，祖宗。", EffectType.EV_Nothing));
                            values.Add(new page("这个……色色的杂志……说实话，我不需要。", EffectType.EV_Nothing));
                            values.Add(new page("不过你想发给我倒是无所谓啦。", EffectType.EV_Nothing));
                            break;
                        case 2:
                            values.Add(new page("……又是这个？", EffectType.EV_Nothing));
                            values.Add(new page("为什么要给我这么多个这玩意儿……？不，嗯～……", EffectType.EV_Nothing));
                            values.Add(new page("希望你给我送点别的来。", EffectType.EV_Nothing));
                            break;
                    }
                }
                break;

            case ItemType.I_Cake:
                if (_dataManager.GetItemCount(type) <= 0)
                {
                    values.Add(new page("噢噢噢噢噢！？", EffectType.EV_Nothing));
                    values.Add(new page("我还是第一次见到！这就是传说中的“蛋糕”吧！？", EffectType.EV_Nothing));
                    values.Add(new page("厉害……没想到我有生之年能见到这么厉害的东西……", EffectType.EV_Nothing));
                    values.Add(new page("谢谢你，祖宗。有什么我能帮忙的，就告诉我啊。我会为你和异形战斗。", EffectType.EV_Nothing));
                }
                else
                {
                    switch (UnityEngine.Random.Range(0, 2))
                    {
                        case 0:
                            values.Add(new page("蛋！糕！啊啊啊啊啊啊！", EffectType.EV_Nothing));
                            values.Add(new page("呀呵！甜甜的蛋糕！甜食多少都吃不够！我是贪吃鬼！呀呵！", EffectType.EV_Nothing));
                            values.Add(new page("蛋！糕！啊啊啊啊啊啊！", EffectType.EV_Nothing));
                            values.Add(new page("蛋！", EffectType.EV_Nothing));
                            values.Add(new page("糕！", EffectType.EV_Nothing));
                            values.Add(new page("啊！", EffectType.EV_Nothing));
                            values.Add(new page("耶——————————！！！", EffectType.EV_Nothing));
                            values.Add(new page("……", EffectType.EV_Nothing));
                            values.Add(new page("……抱歉，我太高兴能再见到蛋糕，有点混乱了。", EffectType.EV_Nothing));
                            values.Add(new page("我真的很开心你给我蛋糕。我会珍惜地吃掉。", EffectType.EV_Nothing));
                            values.Add(new page("谢谢你，祖宗。", EffectType.EV_Nothing));
                            break;

                        case 1:
                            values.Add(new page("蛋糕！呀呵！", EffectType.EV_Nothing));
                            values.Add(new page("蛋糕……为什么会这么……蛋糕呢……", EffectType.EV_Nothing));
                            values.Add(new page("……对不起，我太高兴了，不禁思考起了哲学。毕竟是蛋糕嘛。我可无法保持平静。", EffectType.EV_Nothing));
                            values.Add(new page("呀呵！", EffectType.EV_Nothing));
                            break;
                    }
                }
                // The food event needs cake, curry, steak and fish; each food case checks the
                // other three.
                if (!_dataManager.GetEventFrag(EventFragType.F_FoodComplete) &&  _dataManager.GetItemCount(ItemType.I_Curry) > 0 && _dataManager.GetItemCount(ItemType.I_Steak) > 0 && _dataManager.GetItemCount(ItemType.I_Fish) > 0)
                {
                    values.Add(new page("", EffectType.EV_FoodComplete));
                }
                break;
            case ItemType.I_Dog:
                if (_dataManager.GetItemCount(type) <= 0)
                {
                    values.Add(new page("祖宗，你……太疯狂了。", EffectType.EV_Nothing));
                    values.Add(new page("没想到你会送活着的狗来……不如说，我都没想过能送得来。", EffectType.EV_Nothing));
                    values.Add(new page("这个结果让人很感兴趣。嗯～", EffectType.EV_Nothing));
                    values.Add(new page("……可是这只狗该怎么办？吃了它？", EffectType.EV_Nothing));
                    values.Add(new page("嗯……", EffectType.EV_Nothing));
                }
                else
                {
                    switch (UnityEngine.Random.Range(0, 3))
                    {
                        case 0:
                            values.Add(new page("祖宗……你实在是太疯狂了。", EffectType.EV_Nothing));
                            values.Add(new page("你竟然又送活着的狗来……", EffectType.EV_Nothing));
                            values.Add(new page("顺便之前那只狗，接触外面空气的一瞬间毛就掉光了，变成全身紫色的怪物跑走了……幸好没袭击我。", EffectType.EV_Nothing));
                            values.Add(new page("唉……我该拿这家伙怎么办……", EffectType.EV_Nothing));
                            break;
                        case 1:
                            values.Add(new page("狗……", EffectType.EV_Nothing));
                            values.Add(new page("祖宗，你老是送活着的狗过来，这样真的不好。它们要么立刻死了，要么就是变异形……", EffectType.EV_Nothing));
                            values.Add(new page("……你不是让我吃了狗吧……？", EffectType.EV_Nothing));
                            break;
                        case 2:
                            values.Add(new page("刚刚我看到一只3米高的没见过的异形……估计是之前的狗吧。", EffectType.EV_Nothing));
                            values.Add(new page("它看起来真厉害啊。被它发现我就要死了！", EffectType.EV_Nothing));
                            values.Add(new page("别再送活着的动物来了，它们太可怜了，祖宗。", EffectType.EV_Nothing));
                            break;
                    }
                }
                break;
            case ItemType.I_Driver:
                if (_dataManager.GetItemCount(type) <= 0)
                {
                    values.Add(new page("螺丝刀？", EffectType.EV_Nothing));
                    values.Add(new page("……十字螺丝刀啊。嗯。", EffectType.EV_Nothing));
                    values.Add(new page("为什么要特地送这种东西来……？\n\n不，嗯，应该能派上点用场……大概……", EffectType.EV_Nothing));
                    values.Add(new page("我不知道祖宗的想法，但我先收着了。谢谢。", EffectType.EV_Nothing));
                }
                else
                {
                    switch (UnityEngine.Random.Range(0, 3))
                    {
                        case 0:
                            values.Add(new page("哎……又是螺丝刀？", EffectType.EV_Nothing));
                            values.Add(new page("之前的螺丝钉我都没用到，一直放着呢……", EffectType.EV_Nothing));
                            values.Add(new page("祖宗，你是专门做螺丝刀的工匠吗？", EffectType.EV_Nothing));
                            values.Add(new page("当然，应该还是会有点用的……谢谢你，祖宗。", EffectType.EV_Nothing));
                            break;
                        case 1:
                            values.Add(new page("哦、哦……螺丝刀。", EffectType.EV_Nothing));
                            values.Add(new page("我们这边没有太多螺丝钉可以转啊……不过总能有什么用途。大概？", EffectType.EV_Nothing));
                            break;
                        case 2:
                            values.Add(new page("祖宗，你对螺丝刀有什么特别的回忆吗？", EffectType.EV_Nothing));
                            values.Add(new page("拿到好几把也没那么多事情可以做啦。不过早晚会用到的。", EffectType.EV_Nothing));
                            values.Add(new page("……要用吗？", EffectType.EV_Nothing));
                            break;
                    }
                }
                if (!_dataManager.GetEventFrag(EventFragType.F_Communication) &&_dataManager.GetItemCount(ItemType.I_Battery) > 0 && _dataManager.GetItemCount(ItemType.I_Key) > 0 && _dataManager.GetItemCount(ItemType.I_varl) > 0)
                {
                    values.Add(new page("", EffectType.EV_Communitcation));
                }
                break;
            case ItemType.I_Game:
                if (_dataManager.GetItemCount(type) <= 0)
                {
                    values.Add(new page("哦哦，这是游戏机？", EffectType.EV_Nothing));
                    values.Add(new page("我在快要坍塌的遗迹中看到过好几次……不过还是头一次看到能用的。", EffectType.EV_Nothing));
                    values.Add(new page("可是，这个……呵呵呵……你给我送了两个手柄，可这边只有我一个人类啊。", EffectType.EV_Nothing));
                    values.Add(new page("呵呵呵……祖宗你这人真是怪怪的。呵呵呵……", EffectType.EV_Nothing));
                    values.Add(new page("希望未来有一天能和你一起玩。", EffectType.EV_Nothing));
                }
                else
                {
                    switch (UnityEngine.Random.Range(0, 3))
                    {
                        case 0:
                            values.Add(new page("哈哈哈哈哈……又是游戏机？\n\n祖宗你喜欢游戏啊。", EffectType.EV_Nothing));
                            values.Add(new page("这下人再多都能一起玩了……虽然这个时代只有我一个人。", EffectType.EV_Nothing));
                            values.Add(new page("啊，我好想和你对战。我说真的。", EffectType.EV_Nothing));
                            break;
                        case 1:
                            values.Add(new page("祖宗你喜欢游戏吗？", EffectType.EV_Nothing));
                            values.Add(new page("不，我也不讨厌啦……或者说我都没怎么玩过。", EffectType.EV_Nothing));
                            values.Add(new page("要是沉迷游戏，被神不知鬼不觉入侵的异形干掉了，可就不好玩了。", EffectType.EV_Nothing));
                            values.Add(new page("有的异形能变透明，真是大意不得……想打倒也看不见，搞得像打地鼠似的。", EffectType.EV_Nothing));
                            values.Add(new page("啊，这是游戏啊。好真实的游戏。", EffectType.EV_Nothing));
                            break;
                        case 2:
                            values.Add(new page("要是能和祖宗一起玩游戏就好了。", EffectType.EV_Nothing));
                            values.Add(new page("跨时空通信本身就很费力了……总是没办法通信游戏信号的……", EffectType.EV_Nothing));
                            values.Add(new page("希望这些能慢慢升级。", EffectType.EV_Nothing));
                            break;
                    }
                }
                break;
            case ItemType.I_Gas:
                if (_dataManager.GetItemCount(type) <= 0)
                {
                    values.Add(new page("哇哦！新鲜的汽油！", EffectType.EV_Nothing));
                    values.Add(new page("可以做燃料做武器，有了机械还可以用来发电，当交通工具的燃料，多方便的液体！", EffectType.EV_Nothing));
                    values.Add(new page("不愧是祖宗，太懂我的需求了！", EffectType.EV_Nothing));
                    values.Add(new page("让你给我送这么贵重的东西来，真不好意思。希望我能回报你。", EffectType.EV_Nothing));
                }
                else
                {
                    switch (UnityEngine.Random.Range(0, 3))
                    {
                        case 0:
                            values.Add(new page("哦！新鲜的汽油！", EffectType.EV_Nothing));
                            values.Add(new page("不愧是我的祖宗。不用我告诉你就知道，汽油再多也不嫌多。厉害。", EffectType.EV_Nothing));
                            values.Add(new page("这下又可以发电，做燃烧瓶……再坚持活一阵子了。", EffectType.EV_Nothing));
                            values.Add(new page("谢谢你，祖宗。", EffectType.EV_Nothing));
                            break;
                        case 1:
                            values.Add(new page("汽油真香啊。", EffectType.EV_Nothing));
                            values.Add(new page("一直嗅着感觉就很幸福。", EffectType.EV_Nothing));
                            values.Add(new page("这就叫芳香剂吧？", EffectType.EV_Nothing));
                            break;
                        case 2:
                            values.Add(new page("之前有一次，我渴得受不了，就喝了一口汽油。", EffectType.EV_Nothing));
                            values.Add(new page("难喝，还导致呕吐，我差点就死了，前往别喝。", EffectType.EV_Nothing));
                            values.Add(new page("汽油闻起来这么香，我还以为能喝呢……", EffectType.EV_Nothing));
                            break;
                    }
                }
                break;

            case ItemType.I_Key:
                if (_dataManager.GetItemCount(type) <= 0)
                {
                    values.Add(new page("……？", EffectType.EV_Nothing));
                    values.Add(new page("这是什么钥匙？哎？你也不知道？", EffectType.EV_Nothing));
                    values.Add(new page("……？", EffectType.EV_Nothing));
                    values.Add(new page("这个我拿来干嘛？哎，你也不知道？", EffectType.EV_Nothing));
                    values.Add(new page("……好吧。谢谢，祖宗。", EffectType.EV_Nothing));
                }
                else
                {
                    switch (UnityEngine.Random.Range(0, 3))
                    {
                        case 0:
                            values.Add(new page("……哎，又是钥匙？", EffectType.EV_Nothing));
                            values.Add(new page("不，所以说，到底是哪里的钥匙啊……你不知道对吧？……唉。", EffectType.EV_Nothing));
                            values.Add(new page("这个你给我我又能怎么样……算了，也好。", EffectType.EV_Nothing));
                            values.Add(new page("……唉。", EffectType.EV_Nothing));
                            break;
                        case 1:
                            values.Add(new page("不，所以……这到底是什么钥匙？", EffectType.EV_Nothing));
                            values.Add(new page("你不知道……？哦、哦……那你为什么要给我这个……？", EffectType.EV_Nothing));
                            values.Add(new page("我说，祖宗……这个……嗯？", EffectType.EV_Nothing));
                            break;
                        case 2:
                            values.Add(new page("钥匙……嗯，我知道是钥匙……", EffectType.EV_Nothing));
                            values.Add(new page("这个……我能怎么办？", EffectType.EV_Nothing));
                            break;
                    }
                }
                if (!_dataManager.GetEventFrag(EventFragType.F_Communication) && _dataManager.GetItemCount(ItemType.I_Battery) > 0 && _dataManager.GetItemCount(ItemType.I_Driver) > 0 && _dataManager.GetItemCount(ItemType.I_varl) > 0)
                {
                    values.Add(new page("", EffectType.EV_Communitcation));
                }
                break;
            case ItemType.I_Knife:
                if (_dataManager.GetItemCount(type) <= 0)
                {
                    values.Add(new page("哦，这小刀不错。", EffectType.EV_Nothing));
                    values.Add(new page("应该能打倒硅素灶马虫。鬼蟑螂应该是不行的……", EffectType.EV_Nothing));
                    values.Add(new page("……哎，这不是小刀，是菜刀？什么是菜刀？用来做菜？什么是做菜？", EffectType.EV_Nothing));
                    values.Add(new page("祖宗的时代有好多陌生词汇啊。下次多跟我说说吧。", EffectType.EV_Nothing));
                }
                else
                {
                    switch (UnityEngine.Random.Range(0, 3))
                    {
                        case 0:
                            values.Add(new page("耶～！又是刀……不，菜刀！", EffectType.EV_Nothing));
                            values.Add(new page("没生锈的刀在这个时代是很宝贵的。之前我还砍过巨大蚯蚓似的怪物呢！", EffectType.EV_Nothing));
                            values.Add(new page("好菜刀有几把都不嫌多。\n\n……哎，做菜？做菜……是什么来着？", EffectType.EV_Nothing));
                            values.Add(new page("总之，谢谢祖宗！", EffectType.EV_Nothing));
                            break;
                        case 1:
                            values.Add(new page("这个菜刀很好用。", EffectType.EV_Nothing));
                            values.Add(new page("不只是可以用来和怪物战斗，认真起来连金属门也是能砍开的。", EffectType.EV_Nothing));
                            values.Add(new page("……哎，没这么锋利？不不，只是你的斗志不够。", EffectType.EV_Nothing));
                            values.Add(new page("人只要拼命去做，什么都能做到。大概吧。", EffectType.EV_Nothing));
                            break;
                        case 2:
                            values.Add(new page("菜刀多少都不嫌多。", EffectType.EV_Nothing));
                            values.Add(new page("两只手各拿一把，嘴里再叼一把，就是三刀流了。哼哼，我肯定是第一个这么用的人类。", EffectType.EV_Nothing));
                            values.Add(new page("……哎，三刀流的剑士很常见？", EffectType.EV_Nothing));
                            values.Add(new page("真的假的……我以为我肯定是人类史上第一个呢……", EffectType.EV_Nothing));
                            break;
                    }
                }
                break;
            case ItemType.I_LetterSet:
                if (_dataManager.GetItemCount(type) <= 0)
                {
                    values.Add(new page("这是纸吗？信纸套装？", EffectType.EV_Nothing));
                    values.Add(new page("……哦～可是，祖宗。……我又没有写信的对象。", EffectType.EV_Nothing));
                    values.Add(new page("和祖宗直接说话比较方便，还节约能量。", EffectType.EV_Nothing));
                    values.Add(new page("不过我还是第一次看到这么干净的纸。说不定能有什么用途。", EffectType.EV_Nothing));
                }
                else
                {
                    switch (UnityEngine.Random.Range(0, 3))
                    {
                        case 0:
                            values.Add(new page("信纸套装啊。", EffectType.EV_Nothing));
                            values.Add(new page("嗯，可以写好多信了……虽然没有收信的对象……", EffectType.EV_Nothing));
                            values.Add(new page("不过总是能派上用场的。……大概能？嗯嗯……", EffectType.EV_Nothing));
                            break;
                        case 1:
                            values.Add(new page("哇～信纸套装。", EffectType.EV_Nothing));
                            values.Add(new page("活着不需要它，可是文明生活却没它不行。", EffectType.EV_Nothing));
                            values.Add(new page("我也想交笔友。", EffectType.EV_Nothing));
                            break;
                        case 2:
                            values.Add(new page("有了这个好像和谁都能交流。", EffectType.EV_Nothing));
                            values.Add(new page("要不我试试给附近袭击我的混血河马人怪物寄信吧。", EffectType.EV_Nothing));
                            break;

                    }
                }
                // The letter event needs a letter set and a pen, checked from whichever is sent
                // second.
                if ( !_dataManager.GetEventFrag(EventFragType.F_LetterPen) && _dataManager.GetItemCount(ItemType.I_Pen) > 0)
                {
                    values.Add(new page("", EffectType.EV_LetterPen));
                }
                break;
            case ItemType.I_Maruta:
                if (_dataManager.GetItemCount(type) <= 0)
                {
                    values.Add(new page("这是树木？\n\n我还是头一次看到。据我所知，地上已经没有树木了。", EffectType.EV_Nothing));
                    values.Add(new page("这个可以拿来烧呢。哎？用来做武器？", EffectType.EV_Nothing));
                    values.Add(new page("……不不，做不到啦。这个太沉了。应该有更加好用的武器吧。", EffectType.EV_Nothing));
                    values.Add(new page("哎，有人用这个战斗？……过去的人力气真大。", EffectType.EV_Nothing));
                }
                else
                {
                    switch (UnityEngine.Random.Range(0, 3))
                    {
                        case 0:
                            values.Add(new page("是圆木！究极兵器圆木！", EffectType.EV_Nothing));
                            values.Add(new page("对了，抱歉，之前不该怀疑你的。这个圆木当武器真的不错。", EffectType.EV_Nothing));
                            values.Add(new page("之前我被3米长的团子虫袭击，用这个圆木就赢了。吓到我了。", EffectType.EV_Nothing));
                            values.Add(new page("这么好用的武器，几把都不嫌多……谢谢，祖宗。", EffectType.EV_Nothing));
                            break;
                        case 1:
                            values.Add(new page("之前我被30米长的蛇袭击了。多亏了圆木才能活下来。", EffectType.EV_Nothing));
                            values.Add(new page("被1000多只巨大蚂蚁包围时，也靠圆木杀出了活路，陨石落下时也靠圆木活下来了。", EffectType.EV_Nothing));
                            values.Add(new page("圆木真是万能啊……", EffectType.EV_Nothing));
                            break;
                        case 2:
                            values.Add(new page("我下辈子想当圆木……", EffectType.EV_Nothing));
                            values.Add(new page("圆木是万能的。现在我还活着，所以会努力成为像圆木一样可靠的人。", EffectType.EV_Nothing));
                            break;
                    }
                }
                // The log-and-saw event is raised from whichever of the two is sent second.
                if (!_dataManager.GetEventFrag(EventFragType.F_MarutaSaw) &&_dataManager.GetItemCount(ItemType.I_Saw) > 0)
                {
                    values.Add(new page("", EffectType.EV_MarutaSaw));
                }
                break;
            case ItemType.I_Pen:
                if (_dataManager.GetItemCount(type) <= 0)
                {
                    values.Add(new page("钢笔啊。头一次看到有墨的。", EffectType.EV_Nothing));
                    values.Add(new page("我认字，可是几乎没写过字。因为纸和笔都很贵重。电脑倒是四处都有，所以我会打字。", EffectType.EV_Nothing));
                    values.Add(new page("这东西总是能派上用场的。谢谢啦，祖宗。", EffectType.EV_Nothing));

                }
                else
                {
                    switch (UnityEngine.Random.Range(0, 2))
                    {
                        case 0:
                            values.Add(new page("钢笔啊。", EffectType.EV_Nothing));
                            values.Add(new page("之前你给我的钢笔，我最后也没用上……", EffectType.EV_Nothing));
                            values.Add(new page("不过我会练练字，万一还有其他人类活着呢。", EffectType.EV_Nothing));
                            values.Add(new page("谢谢你，祖宗。", EffectType.EV_Nothing));
                            break;
                        case 1:
                            values.Add(new page("钢笔算是那啥？在祖宗的时代，人人必备的必需品？", EffectType.EV_Nothing));
                            values.Add(new page("太有文化了。我也想生在那样的时代。", EffectType.EV_Nothing));
                            break;
                    }
                }
                if ( !_dataManager.GetEventFrag(EventFragType.F_LetterPen) && _dataManager.GetItemCount(ItemType.I_LetterSet) > 0)
                {
                    values.Add(new page("", EffectType.EV_LetterPen));
                }
                break;
            case ItemType.I_Saw:
                if (_dataManager.GetItemCount(type) <= 0)
                {
                    values.Add(new page("这个不错。能切开很多东西。", EffectType.EV_Nothing));
                    values.Add(new page("附近有很多大蜘蛛怪的丝，我一直切不断，正头疼呢。用这个应该能切断？", EffectType.EV_Nothing));
                    values.Add(new page("在我切的时候可能会被吃掉……不过……", EffectType.EV_Nothing));
                    values.Add(new page("嗯，我有很多事情想试试看。谢谢你，祖宗。", EffectType.EV_Nothing));
                }
                else
                {
                    switch (UnityEngine.Random.Range(0, 3))
                    {
                        case 0:
                            values.Add(new page("锯子当武器不好用，当道具还挺方便的。", EffectType.EV_Nothing));
                            values.Add(new page("我正在用垃圾收集车的骨头做防护壁……有了锯子，干起来快多了。", EffectType.EV_Nothing));
                            values.Add(new page("哎，垃圾收集车没有骨头？", EffectType.EV_Nothing));
                            values.Add(new page("……不对不对，你说什么呢。垃圾收集车耶？就是那个个头很大，看到垃圾或其他生物，就要吃掉的玩意儿。", EffectType.EV_Nothing));
                            values.Add(new page("……哦。祖宗你的时代还没有吗？我们这里四处都是。", EffectType.EV_Nothing));
                            break;
                        case 1:
                            values.Add(new page("锯子真方便。多留几把备用也好，放心。", EffectType.EV_Nothing));
                            values.Add(new page("哎，可以做乐器？……为什么要拿锯子当乐器？", EffectType.EV_Nothing));
                            values.Add(new page("哦……不，我不会这么做的。发出这么大的声音，没准会吸引什么过来。", EffectType.EV_Nothing));
                            break;
                        case 2:
                            values.Add(new page("怎么，你是批发锯子的吗？", EffectType.EV_Nothing));
                            values.Add(new page("这东西很方便，所以也没什么不好。电动工具不知道什么时候就会没电源可用，让人不安。", EffectType.EV_Nothing));
                            values.Add(new page("最后能相信的还是只有人力。", EffectType.EV_Nothing));
                            break;
                    }
                }
                if (!_dataManager.GetEventFrag(EventFragType.F_MarutaSaw) &&_dataManager.GetItemCount(ItemType.I_Maruta) > 0)
                {
                    values.Add(new page("", EffectType.EV_MarutaSaw));
                }
                break;
            case ItemType.I_Tidy:
                if (_dataManager.GetItemCount(type) <= 0)
                {
                    values.Add(new page("好——可——爱——！", EffectType.EV_Nothing));
                    values.Add(new page("我还是头一次看到布偶！好——可——爱——！", EffectType.EV_Nothing));
                    values.Add(new page("这个好棒啊，软乎乎，毛茸茸……这个世界已经没有这么可爱的生物了。", EffectType.EV_Nothing));
                    values.Add(new page("哎？熊是有的。只不过它们全身长着钉子一样的刺，还会吐酸，一点也不可爱。", EffectType.EV_Nothing));
                    values.Add(new page("嗯，我很高兴。谢谢，祖宗！", EffectType.EV_Nothing));
                }
                else
                {
                    switch (UnityEngine.Random.Range(0, 3))
                    {
                        case 0:
                            values.Add(new page("好——可——爱——！", EffectType.EV_Nothing));
                            values.Add(new page("布偶多了就更可爱了！", EffectType.EV_Nothing));
                            values.Add(new page("好喜欢这个毛茸茸的感觉……！而且还不会吐酸，超棒！", EffectType.EV_Nothing));
                            values.Add(new page("再给我几个吧，祖宗！唉，好可爱。", EffectType.EV_Nothing));
                            break;
                        case 1:
                            values.Add(new page("啊哈～布娃娃呀，欢迎你～！", EffectType.EV_Nothing));
                            values.Add(new page("布偶真是太棒了。我的时代已经没有毛茸茸的生物了。所有的东西要么长着硬鳞片，要么黏糊糊的。", EffectType.EV_Nothing));
                            values.Add(new page("所以，我就算房间被布偶淹没而死也不在意。", EffectType.EV_Nothing));
                            break;
                        case 2:
                            values.Add(new page("毛茸茸……毛茸茸……", EffectType.EV_Nothing));
                            values.Add(new page("这东西真是毛茸茸的！无法抗拒！", EffectType.EV_Nothing));
                            values.Add(new page("祖宗你真理解我的萌点！", EffectType.EV_Nothing));
                            break;

                    }
                }
                break;
            case ItemType.I_varl:
                if (_dataManager.GetItemCount(type) <= 0)
                {
                    values.Add(new page("这是武器？\n\n……哎，不是？", EffectType.EV_Nothing));
                    values.Add(new page("用来拔钉子的道具……？不不，它的形状多适合打活着的生物啊。", EffectType.EV_Nothing));
                    values.Add(new page("有了这个，感觉大部分的怪物都不是我的对手。不，我不会去打的。", EffectType.EV_Nothing));
                    values.Add(new page("祖宗的时代轻松就能弄到这么厉害的武器，比我听说的要危险多了啊。", EffectType.EV_Nothing));
                    values.Add(new page("我们都要努力活下去，祖宗！", EffectType.EV_Nothing));
                }
                else
                {
                    switch (UnityEngine.Random.Range(0, 3))
                    {
                        case 0:
                            values.Add(new page("这武器……不，工具，真方便啊。", EffectType.EV_Nothing));
                            values.Add(new page("之前我被有30只眼睛的河马吃了，用这东西撬开才平安归来。太险了。", EffectType.EV_Nothing));
                            values.Add(new page("有了备用的就更放心了。谢谢你，祖宗。", EffectType.EV_Nothing));
                            break;
                        case 1:
                            values.Add(new page("哦，是“撬棍似的东西”。", EffectType.EV_Nothing));
                            values.Add(new page("可这不就是“撬棍”吗？不是？", EffectType.EV_Nothing));
                            values.Add(new page("新闻上一定会说“似的东西”……？哎，嗯，可这不就是撬棍……", EffectType.EV_Nothing));
                            values.Add(new page("好，好的啦。这个是“撬棍似的东西”。我知道了啦……", EffectType.EV_Nothing));
                            break;
                        case 2:
                            values.Add(new page("真是形状凶恶的武器。", EffectType.EV_Nothing));
                            values.Add(new page("啊，嗯，我知道它不是武器而是工具了……", EffectType.EV_Nothing));
                            values.Add(new page("不过这东西怎么看都是武器嘛。多靠谱啊。我要装备这个。", EffectType.EV_Nothing));
                            values.Add(new page("祖宗你装备上它，也会觉得自己变强了吧？", EffectType.EV_Nothing));
                            break;
                    }
                }
                if (!_dataManager.GetEventFrag(EventFragType.F_Communication) && _dataManager.GetItemCount(ItemType.I_Battery) > 0 && _dataManager.GetItemCount(ItemType.I_Driver) > 0 && _dataManager.GetItemCount(ItemType.I_Key) > 0)
                {
                    values.Add(new page("", EffectType.EV_Communitcation));
                }
                break;

            case ItemType.I_Water:
                if (_dataManager.GetItemCount(type) <= 0)
                {
                    values.Add(new page("哦哦……\n\n水……是水……", EffectType.EV_Nothing));
                    values.Add(new page("都不浑浊……是透明的。\n不用担心有糟糕的物质溶解在里面，是安全的水……！", EffectType.EV_Nothing));
                    values.Add(new page("好厉害……好久没见到喝了也不会从屁股长出手，皮肤变绿的水了。", EffectType.EV_Nothing));
                    values.Add(new page("突然给我送这么厉害的东西，这样好吗？", EffectType.EV_Nothing));
                    values.Add(new page("真是得救了。谢谢你。\n我差点看到三途河了。", EffectType.EV_Nothing));
                    // The first water ends with a page that starts the second tutorial talk.
                    values.Add(new page("", EffectType.EV_Opening2));
                }
                else
                {
                    // Range(0, 5) returns 0 to 4, so the default label is never reached.
                    switch (UnityEngine.Random.Range(0, 5))
                    {
                        case 0:
                            values.Add(new page("水啊啊啊啊啊！", EffectType.EV_Nothing));
                            values.Add(new page("祖宗的时代的水太美味了！我说真的！", EffectType.EV_Nothing));
                            values.Add(new page("要是随时都能喝这水，想喝多少喝多少，那简直是天国……哈哈哈，别这样看着我嘛。就只是一点妄想嘛。", EffectType.EV_Nothing));
                            values.Add(new page("水有多少都不嫌多。\n\n下次再给我送吧，祖宗！", EffectType.EV_Nothing));
                            break;
                        case 1:
                            values.Add(new page("水！水！", EffectType.EV_Nothing));
                            values.Add(new page("什么时候看见水都好兴奋啊！", EffectType.EV_Nothing));
                            values.Add(new page("喝水……怎么说呢……", EffectType.EV_Nothing));
                            values.Add(new page("让人兴奋啊！", EffectType.EV_Nothing));
                            values.Add(new page("……我说了两次。", EffectType.EV_Nothing));
                            break;
                        case 2:
                            values.Add(new page("我作了首歌，赞美水的伟大。听我唱啊！", EffectType.EV_Nothing));
                            values.Add(new page("水～水～Water啊～", EffectType.EV_Nothing));
                            values.Add(new page("你为什么这么透明～这·么·透·明～", EffectType.EV_Nothing));
                            values.Add(new page("水～水水水Wa～ter～～～～～～～～", EffectType.EV_Nothing));
                            values.Add(new page("好", EffectType.EV_Nothing));
                            values.Add(new page("想", EffectType.EV_Nothing));
                            values.Add(new page("喝", EffectType.EV_Nothing));
                            values.Add(new page("水", EffectType.EV_Nothing));
                            values.Add(new page("哦", EffectType.EV_Nothing));
                            values.Add(new page("～", EffectType.EV_Nothing));
                            values.Add(new page("水～", EffectType.EV_Nothing));
                            values.Add(new page("……你怎么一脸厌烦的样子……", EffectType.EV_Nothing));
                            break;
                        case 3:
                            values.Add(new page("我说，祖宗。我刚想到一件事。", EffectType.EV_Nothing));
                            values.Add(new page("这水……热了会变成开水？", EffectType.EV_Nothing));
                            values.Add(new page("太厉害了。世纪大发现。", EffectType.EV_Nothing));
                            values.Add(new page("可是特地去把水加热……太可怕了，我做不到。", EffectType.EV_Nothing));
                            break;
                        case 4:
                            values.Add(new page("我说，祖宗。我刚刚在想啊。", EffectType.EV_Nothing));
                            values.Add(new page("在这水里加入什么叶片成分……也许会变得更好喝？", EffectType.EV_Nothing));
                            values.Add(new page("……哎？就是茶？茶是什么？", EffectType.EV_Nothing));
                            break;
                        default:
                            break;
                    }
                }
                break;

            case ItemType.I_Curry:
                if (_dataManager.GetItemCount(type) <= 0)
                {
                    values.Add(new page("唔、唔噢噢噢噢……！", EffectType.EV_Nothing));
                    values.Add(new page("这隔着防毒面具也能闻到的芳香是……！？", EffectType.EV_Nothing));
                    values.Add(new page("是吗，这就是咖喱……传说中的食物“咖喱”……对吧？", EffectType.EV_Nothing));
                    values.Add(new page("能吃到这东西，活着真是太好了。", EffectType.EV_Nothing));
                    values.Add(new page("我发自内心这么想……真的……Namaste……Namaste……", EffectType.EV_Nothing));
                    values.Add(new page("……我自然而然就说了，可Namaste究竟是什么？算了，无所谓了。", EffectType.EV_Nothing));
                }
                else
                {
                    switch (UnityEngine.Random.Range(0, 4))
                    {
                        case 0:
                            values.Add(new page("Namaste……Namaste……", EffectType.EV_Nothing));
                            values.Add(new page("Nama……哈！我在说什么……？", EffectType.EV_Nothing));
                            values.Add(new page("这种食物应该没有成瘾性吧……？可是嗅到这芳香，我的意识就变得模糊……", EffectType.EV_Nothing));
                            values.Add(new page("Namaste……Namaste……", EffectType.EV_Nothing));
                            values.Add(new page("Nama……哈！我在说什么……？", EffectType.EV_Nothing));
                            break;
                        case 1:
                            values.Add(new page("哈啊哈啊……Na……Na……", EffectType.EV_Nothing));
                            values.Add(new page("……没、没什么……看起来好美味……咖喱为什么这么刺激食欲啊……", EffectType.EV_Nothing));
                            values.Add(new page("哈啊哈啊……Na……Nama……", EffectType.EV_Nothing));
                            values.Add(new page("不，不行，我忍不住了！我得快吃了它……！", EffectType.EV_Nothing));
                            values.Add(new page("哈啊哈啊……Na……Nama……", EffectType.EV_Nothing));
                            values.Add(new page("Namaste……！", EffectType.EV_Nothing));
                            break;
                        case 2:
                            values.Add(new page("最近我经常梦到咖喱。", EffectType.EV_Nothing));
                            values.Add(new page("我也成为里面的一份材料，被美味的调料芬芳包裹着，炖得软软的……", EffectType.EV_Nothing));
                            values.Add(new page("我柔和地躺在温暖的米饭上，心怀幸福地Namaste……", EffectType.EV_Nothing));
                            values.Add(new page("Namaste……", EffectType.EV_Nothing));
                            break;
                        case 3:
                            values.Add(new page("咖喱为什么会是茶色的呢……", EffectType.EV_Nothing));
                            values.Add(new page("看起来明明不好吃……可这味道……正是食物的顶点……！", EffectType.EV_Nothing));
                            values.Add(new page("你不觉得蓝色和绿色看起来更美味吗啊？哎？并没有？", EffectType.EV_Nothing));
                            values.Add(new page("……也是啊，我的防护服也是蓝色的，看起来也不好吃……", EffectType.EV_Nothing));
                            break;
                    }
                }
                if (!_dataManager.GetEventFrag(EventFragType.F_FoodComplete) && _dataManager.GetItemCount(ItemType.I_Cake) > 0 && _dataManager.GetItemCount(ItemType.I_Steak) > 0 && _dataManager.GetItemCount(ItemType.I_Fish) > 0)
                {
                    values.Add(new page("", EffectType.EV_FoodComplete));
                }
                break;
            case ItemType.I_Fish:
                if (_dataManager.GetItemCount(type) <= 0)
                {
                    values.Add(new page("这是什么……鱼？", EffectType.EV_Nothing));
                    values.Add(new page("鱼是那个沼泽里突然跳出来咬人，走在水边就会喷毒的东西吗？", EffectType.EV_Nothing));
                    values.Add(new page("哎，不是？不喷毒，但是是鱼？", EffectType.EV_Nothing));
                    values.Add(new page("……我不知道你在说什么。\n\n这个是用来干什么的？", EffectType.EV_Nothing));
                    values.Add(new page("哎，吃掉？……吃……？的确，隔着面具也能闻到一股香味。", EffectType.EV_Nothing));
                    values.Add(new page("我开动了……谢谢，祖宗。", EffectType.EV_Nothing));
                }
                else
                {
                    switch (UnityEngine.Random.Range(0, 3))
                    {
                        case 0:
                            values.Add(new page("鱼真好吃。我都不知道。", EffectType.EV_Nothing));
                            values.Add(new page("我想我的时代的鱼说不定也能吃，去水边看了看，它们对我发射刺针和毒液，我还差点被拉进水里，就放弃了。", EffectType.EV_Nothing));
                            values.Add(new page("不过那东西说是鱼却会说话……说不定就不是鱼。", EffectType.EV_Nothing));
                            values.Add(new page("总之，祖宗给我的鱼太棒了！谢谢！", EffectType.EV_Nothing));
                            break;
                        case 1:
                            values.Add(new page("鱼生活在哪里啊？毒沼？", EffectType.EV_Nothing));
                            values.Add(new page("海？……海是什么？那个超大的红水洼？", EffectType.EV_Nothing));
                            values.Add(new page("不是红的？是蓝的？……怎么，祖宗的时代天空和海都是蓝的啊……好可怕……", EffectType.EV_Nothing));
                            values.Add(new page("在我的时代，海是血的颜色。很令人安心吧？", EffectType.EV_Nothing));
                            break;
                        case 2:
                            values.Add(new page("我在附近的毒沼看到鱼了。", EffectType.EV_Nothing));
                            values.Add(new page("视线相对的瞬间就对我发射毒针……幸好没打中。", EffectType.EV_Nothing));
                            values.Add(new page("我本想抓来吃，可是……那东西和祖宗给我的鱼不一样，长得很像人类，看起来很难吃。", EffectType.EV_Nothing));
                            values.Add(new page("……咦，难道那不是鱼……？", EffectType.EV_Nothing));
                            break;
                    }
                }
                if (!_dataManager.GetEventFrag(EventFragType.F_FoodComplete) && _dataManager.GetItemCount(ItemType.I_Cake) > 0 && _dataManager.GetItemCount(ItemType.I_Curry) > 0 && _dataManager.GetItemCount(ItemType.I_Steak) > 0)
                {
                    values.Add(new page("", EffectType.EV_FoodComplete));
                }
                break;
            case ItemType.I_Base:
                if (_dataManager.GetItemCount(type) <= 0)
                {
                    values.Add(new page("这是……花瓶啊……", EffectType.EV_Nothing));
                    values.Add(new page("要是有花，我就放进去……可是这个时代没有花。", EffectType.EV_Nothing));
                    values.Add(new page("不，准确来说是有的……只是接近就会看到幻觉，或者被从头吃掉。", EffectType.EV_Nothing));
                    values.Add(new page("光是花瓶也很好看，我很开心啊。", EffectType.EV_Nothing));
                }
                else
                {
                    switch (UnityEngine.Random.Range(0, 2))
                    {
                        case 0:
                            values.Add(new page("花瓶。", EffectType.EV_Nothing));
                            values.Add(new page("花真好。当然不是指我的时代的花，是祖宗的时代的花……", EffectType.EV_Nothing));
                            values.Add(new page("哎，你想看看我的时代的花？嗯……我也想给你看看，可是走太近我会死的……", EffectType.EV_Nothing));
                            values.Add(new page("下次吧。我也想给祖宗回报。", EffectType.EV_Nothing));
                            break;
                        case 1:
                            values.Add(new page("花瓶还可以做武器。", EffectType.EV_Nothing));
                            values.Add(new page("这个大小，重量……只要打到人就会死吧。", EffectType.EV_Nothing));
                            values.Add(new page("……哎，确实有过这样的杀人事件？", EffectType.EV_Nothing));
                            values.Add(new page("是吗。就算不去杀，早晚人类也会只剩下我一个，竟然有人去杀人……太没意义了，让我想笑。", EffectType.EV_Nothing));
                            break;
                    }
                }
                break;
            case ItemType.I_Flower:
                // The vase event needs a flower sent while a vase is owned: a first flower with a
                // vase raises it, a repeat flower raises it if still unset, and sending a vase
                // after flowers does not.
                if (_dataManager.GetItemCount(ItemType.I_Base) <= 0)
                {
                    if (_dataManager.GetItemCount(type) <= 0)
                    {
                        values.Add(new page("哦哦……是花……好厉害……！好漂亮，而且好香。", EffectType.EV_Nothing));
                        values.Add(new page("我的时代的花太危险了。接近就会被吃掉，当场死亡，所以不适合观赏。", EffectType.EV_Nothing));
                        values.Add(new page("只是，这花可能很快就会枯萎。这里环境不好……要是有花瓶，可能还能撑得久一点。", EffectType.EV_Nothing));
                        values.Add(new page("不过，看着它，我的心情也变好了。谢谢你，祖宗。", EffectType.EV_Nothing));
                    }
                    else
                    {
                        switch (UnityEngine.Random.Range(0, 3))
                        {
                            case 0:
                                values.Add(new page("花收到多少次都好开心啊。", EffectType.EV_Nothing));
                                values.Add(new page("之前的立刻就枯萎了，我很高兴收到新的。", EffectType.EV_Nothing));
                                values.Add(new page("下次再给我送吧，祖宗？", EffectType.EV_Nothing));
                                break;
                            case 1:
                                values.Add(new page("花真漂亮。", EffectType.EV_Nothing));
                                values.Add(new page("花为什么会进化成人类喜欢的模样呢？真神奇。", EffectType.EV_Nothing));
                                values.Add(new page("肯定是它们觉得被人类喜欢更容易保留种族。", EffectType.EV_Nothing));
                                values.Add(new page("不过这样一想，花又遇到了什么呢？我的时代的花完全把我当成食物……这是什么进化？", EffectType.EV_Nothing));
                                break;
                            case 2:
                                values.Add(new page("花真好。光看着就治愈了。", EffectType.EV_Nothing));
                                values.Add(new page("我的时代都没有什么看到会开心的东西。让人不想多看一眼的怪物倒是满地都是。", EffectType.EV_Nothing));
                                values.Add(new page("花要是能吃就无可挑剔了。", EffectType.EV_Nothing));
                                break;
                        }
                    }
                }
                else if (_dataManager.GetItemCount(ItemType.I_Flower) <= 0)
                {
                    values.Add(new page("哦哦……是花……好厉害……！好漂亮，而且好香。", EffectType.EV_Nothing));
                    values.Add(new page("我的时代的花太危险了。接近就会被吃掉，当场死亡，所以不适合观赏。", EffectType.EV_Nothing));
                    values.Add(new page("这个房间里放上花，就看起来好多了。……谢谢，祖宗。", EffectType.EV_Nothing));
                    values.Add(new page("", EffectType.EV_FloweBase));
                }
                else
                {
                    Debug.Log("ここ");
                    values.Add(new page("花收到多少次都好开心啊。", EffectType.EV_Nothing));
                    values.Add(new page("因为有花瓶，之前给的花也活了很久，房间变得更好看了。\n", EffectType.EV_Nothing));
                    values.Add(new page("下次再给我送吧，祖宗？", EffectType.EV_Nothing));
                    if (!_dataManager.GetEventFrag(EventFragType.F_FlowerBase))
                    {
                        values.Add(new page("", EffectType.EV_FloweBase));
                    }
                }
                break;
            case ItemType.I_Green:
                if (_dataManager.GetItemCount(type) <= 0)
                {
                    values.Add(new page("这是观赏植物……吗？", EffectType.EV_Nothing));
                    values.Add(new page("哦……不袭击人的植物真稀有。这不会让我害怕，反而让我安心。", EffectType.EV_Nothing));
                    values.Add(new page("不用献上动物的血液也能活？真方便。", EffectType.EV_Nothing));
                    values.Add(new page("啊……感觉好像过上了文明生活。谢谢你，祖宗。", EffectType.EV_Nothing));
                }
                else
                {
                    switch (UnityEngine.Random.Range(0, 3))
                    {
                        case 0:
                            values.Add(new page("哦，我知道。这是观赏植物吧。", EffectType.EV_Nothing));
                            values.Add(new page("之前你给我的也还很精神呢。在这个环境下，居然也不会枯萎。", EffectType.EV_Nothing));
                            values.Add(new page("累的时候看看植物，心情都变得平静了。", EffectType.EV_Nothing));
                            values.Add(new page("下次再给我送吧，祖宗。", EffectType.EV_Nothing));
                            break;
                        case 1:
                            values.Add(new page("有很多植物，空气好像都变好了。", EffectType.EV_Nothing));
                            values.Add(new page("……虽然不知道是不是真的变好了。", EffectType.EV_Nothing));
                            values.Add(new page("要是我试着摘了面具，结果因此死了，就太好笑了。", EffectType.EV_Nothing));
                            break;
                        case 2:
                            values.Add(new page("绿色植物光是看着就很治愈。", EffectType.EV_Nothing));
                            values.Add(new page("真神奇……也许人类原本应该被植物包围着生活吧。", EffectType.EV_Nothing));
                            values.Add(new page("不过在我的时代，就需要小心别被植物包围了……一旦大意就会被变成肥料。", EffectType.EV_Nothing));
                            break;
                    }
                }
                break;
            case ItemType.I_Steak:
                if (_dataManager.GetItemCount(type) <= 0)
                {
                    values.Add(new page("唔哦……这是什么……我的食欲前所未有地被刺激了……！", EffectType.EV_Nothing));
                    values.Add(new page("它发出哧哧的声音……？这种东西真的可以放进嘴里吗？内脏不会熔化吗？", EffectType.EV_Nothing));
                    values.Add(new page("吹一吹再吃？是吗……还有这种操作……！", EffectType.EV_Nothing));
                    values.Add(new page("谢谢，祖宗！我会趁热吃的！", EffectType.EV_Nothing));
                }
                else
                {
                    switch (UnityEngine.Random.Range(0, 3))
                    {
                        case 0:
                            values.Add(new page("噢噢噢噢噢！是肉啊啊啊啊啊！", EffectType.EV_Nothing));
                            values.Add(new page("竟然给我送了两次牛排……祖宗一定是那啥，是神！", EffectType.EV_Nothing));
                            values.Add(new page("我以为这个世界没有神佛，没想到我的祖宗就是神……谢谢，神明。", EffectType.EV_Nothing));
                            break;
                        case 1:
                            values.Add(new page("太棒了啊啊啊啊是牛排啊啊啊啊啊！", EffectType.EV_Nothing));
                            values.Add(new page("……说起来，这是什么肉？牛肉？", EffectType.EV_Nothing));
                            values.Add(new page("牛就是那个会吐出光束的……不是？", EffectType.EV_Nothing));
                            values.Add(new page("那就是耳朵会喷毒气……不会喷？", EffectType.EV_Nothing));
                            values.Add(new page("……哎，乳房会流出白色液体？是哦，那果然还是危险生物。", EffectType.EV_Nothing));
                            break;
                        case 2:
                            values.Add(new page("是吱吱流油的肉啊啊啊啊啊啊！", EffectType.EV_Nothing));
                            values.Add(new page("……啊！？对不起，我混乱了。不不，这个叫牛排的东西实在太美味了……", EffectType.EV_Nothing));
                            values.Add(new page("实在太美味了……美味……唔……", EffectType.EV_Nothing));
                            values.Add(new page("……唔噢噢噢噢是肉啊啊啊啊啊啊！", EffectType.EV_Nothing));
                            values.Add(new page("……啊！？", EffectType.EV_Nothing));
                            break;
                    }
                }
                if (!_dataManager.GetEventFrag(EventFragType.F_FoodComplete) && _dataManager.GetItemCount(ItemType.I_Cake) > 0 && _dataManager.GetItemCount(ItemType.I_Curry) > 0 && _dataManager.GetItemCount(ItemType.I_Fish) > 0)
                {
                    values.Add(new page("", EffectType.EV_FoodComplete));
                }
                break;

            case ItemType.I_ToothBlush:
                if (_dataManager.GetItemCount(type) <= 0)
                {
                    values.Add(new page("……？", EffectType.EV_Nothing));
                    values.Add(new page("这是用来清扫的道具吗……？", EffectType.EV_Nothing));
                    values.Add(new page("哎，用这个刷牙？为什么？虫牙？虫牙是什么？", EffectType.EV_Nothing));
                    values.Add(new page("……哦，不刷牙就会长虫牙。我都不知道。我周围的人都在长虫牙之前就死了。", EffectType.EV_Nothing));
                    values.Add(new page("好，我会多加小心。谢谢你，祖宗。", EffectType.EV_Nothing));
                }
                else
                {
                    switch (UnityEngine.Random.Range(0, 3))
                    {
                        case 0:
                            values.Add(new page("……哎，又是这个？", EffectType.EV_Nothing));
                            values.Add(new page("不，嗯……我也不是不开心……能量也是有极限的，还是给我点其他的吧……", EffectType.EV_Nothing));
                            values.Add(new page("呃，嗯……谢谢啦，祖宗。", EffectType.EV_Nothing));
                            break;
                        case 1:
                            values.Add(new page("多亏了你，我的牙齿很健康。", EffectType.EV_Nothing));
                            values.Add(new page("话说，为什么要给我那么多牙刷……虫牙是那么恐怖的病吗？", EffectType.EV_Nothing));
                            break;
                        case 2:
                            values.Add(new page("祖宗，你真喜欢牙刷啊……", EffectType.EV_Nothing));
                            break;
                    }
                }
                break;
            case ItemType.I_Banpura:
                if (_dataManager.GetItemCount(type) <= 0)
                {
                    values.Add(new page("这是什么？机器人？", EffectType.EV_Nothing));
                    values.Add(new page("塑料模型……哦～还有这种东西……", EffectType.EV_Nothing));
                    values.Add(new page("这个组装起来会自己战斗吗？哎？只是装饰品？哦——", EffectType.EV_Nothing));
                    values.Add(new page("怎么说呢，过去的人真喜欢做东西……",EffectType.EV_Nothing));
                }
                else
                {
                    switch (UnityEngine.Random.Range(0, 2))
                    {
                        case 0:
                            values.Add(new page("塑料模型！", EffectType.EV_Nothing));
                            values.Add(new page("之前给我的那个我组装了。好开心啊。", EffectType.EV_Nothing));
                            values.Add(new page("我又不能脱防护服，组装真是太费力了……可我还是沉迷其中了。", EffectType.EV_Nothing));
                            values.Add(new page("这个我也会组装的。谢谢你，祖宗。", EffectType.EV_Nothing));
                            break;
                        case 1:
                            values.Add(new page("之前组装的那个，成色我不太满意……呵呵，再挑战一次！", EffectType.EV_Nothing));
                            values.Add(new page("只是太沉迷可能会被偷袭死亡，很危险的。我会注意分寸的。", EffectType.EV_Nothing));
                            break;
                    }
                }
                break;
            case ItemType.I_Comics:
                if (_dataManager.GetItemCount(type) <= 0)
                {
                    values.Add(new page("这是什么参考书？哎？漫画？", EffectType.EV_Nothing));
                    values.Add(new page("是吗……里面说到超能力，我以为是教人战斗的教科书或者纪录书呢。", EffectType.EV_Nothing));
                    values.Add(new page("这种战斗对我来说只是日常，在祖宗的时代还算是娱乐啊。", EffectType.EV_Nothing));
                    values.Add(new page("我看看哦。", EffectType.EV_Nothing));
                }
                else
                {
                    switch (UnityEngine.Random.Range(0, 2))
                    {
                        case 0:
                            values.Add(new page("我看了你给我的漫画，很好玩。我才只看到一半。", EffectType.EV_Nothing));
                            values.Add(new page("……这是……一样的漫画？我该拿这个怎么办？安利？安利给谁？异形吗？", EffectType.EV_Nothing));
                            values.Add(new page("不不，做不到啦……我先收下做收藏了。", EffectType.EV_Nothing));
                            break;
                        case 1:
                            values.Add(new page("漫画真好。是文化的极致。", EffectType.EV_Nothing));
                            values.Add(new page("要是我也生在你的时代，一定会想成为漫画家。", EffectType.EV_Nothing));
                            values.Add(new page("要画……就画恋爱题材。画人类和异形的禁忌之恋。", EffectType.EV_Nothing));
                            values.Add(new page("想要相拥……可是对方看起来像是食物……这样的悲情恋爱。感觉会火吧？", EffectType.EV_Nothing));
                            break;
                    }
                }
                break;
            case ItemType.I_Danboru:
                if (_dataManager.GetItemCount(type) <= 0)
                {
                    values.Add(new page("好大的盒子……里面的东西是……？", EffectType.EV_Nothing));
                    values.Add(new page("……祖宗，你忘了放东西了。哎？这个就是这样的。", EffectType.EV_Nothing));
                    values.Add(new page("啊，戴着这个箱子就不会被敌人发现？有这样的士兵？……怎么说呢……好厉害。", EffectType.EV_Nothing));
                    values.Add(new page("好吧，有机会我试试。", EffectType.EV_Nothing));
                }
                else
                {
                    switch (UnityEngine.Random.Range(0, 2))
                    {
                        case 0:
                            values.Add(new page("这盒子好厉害！", EffectType.EV_Nothing));
                            values.Add(new page("我从怪物群中穿过，没被任何人发现！", EffectType.EV_Nothing));
                            values.Add(new page("表面只是普通的盒子……不过一定用了什么超级技术。", EffectType.EV_Nothing));
                            break;
                        case 1:
                            values.Add(new page("纸箱很可靠，可我最近发现不能过于相信它。", EffectType.EV_Nothing));
                            values.Add(new page("之前我躲在纸箱里，想穿过异形多发地带……结果下雨了。", EffectType.EV_Nothing));
                            values.Add(new page("雨水的酸性没有很强，可是纸箱变得皱巴巴不能用了。", EffectType.EV_Nothing));
                            values.Add(new page("纸箱明明这么厉害的，技术盲点啊。", EffectType.EV_Nothing));
                            break;
                    }
                }
                break;
            case ItemType.I_Zippo:
                if (_dataManager.GetItemCount(type) <= 0)
                {
                    values.Add(new page("这个我认识！是打火机吧。", EffectType.EV_Nothing));
                    values.Add(new page("这个是用来点火的吧……问题是我们这里没什么要点火的东西。", EffectType.EV_Nothing));
                    values.Add(new page("祖宗给我的东西都很宝贵……我的时代的树木又会袭击人……", EffectType.EV_Nothing));
                    values.Add(new page("我想一定能派上用处的。谢谢你，祖宗。", EffectType.EV_Nothing));
                }
                else
                {
                    switch (UnityEngine.Random.Range(0, 2))
                    {
                        case 0:
                            values.Add(new page("打火机！唔哈哈哈哈——！", EffectType.EV_Nothing));
                            values.Add(new page("之前我被会产卵的异形拉进了巢穴。", EffectType.EV_Nothing));
                            values.Add(new page("我在千钧一发之际逃走了，顺便用打火机点了个火。", EffectType.EV_Nothing));
                            values.Add(new page("它们看起来可怕，烤熟了闻着还挺香……", EffectType.EV_Nothing));
                            break;
                        case 1:
                            values.Add(new page("打火机真方便。调查黑暗的道路时没有照明，我就用了打火机。", EffectType.EV_Nothing));
                            values.Add(new page("走到深处时突然爆炸了。大概是打火机点燃了什么气体吧。", EffectType.EV_Nothing));
                            values.Add(new page("地下的异形被一网打尽了。虽然我也差点烧起来。", EffectType.EV_Nothing));
                            values.Add(new page("打火机好厉害。", EffectType.EV_Nothing));
                            break;
                    }
                }
                break;
            default:
                break;

        }
        return values;
    }

    /// <summary>
    /// Lines for the five flag effects, each ending with an EV_StopEffect page that stops the
    /// glitch; any other type gives an empty list, which eventStartCommon cannot show.
    /// </summary>
    private List<page> getTalkData(EffectType type)
    {
        List<page> values = new List<page>();
        switch (type)
        {
            case EffectType.EV_FloweBase:
                values.Add(new page("啊……之前给我花瓶，是为了送我花束啊！", EffectType.EV_Nothing));
                values.Add(new page("是哦，这样在我的时代也能多撑一阵子了。", EffectType.EV_Nothing));
                values.Add(new page("不愧是我的祖宗，真有计划。", EffectType.EV_Nothing));
                values.Add(new page("谢谢，房间变得美好多了。", EffectType.EV_Nothing));
                values.Add(new page("（未来发生了某种变化）", EffectType.EV_StopEffect));
                break;

            case EffectType.EV_MarutaSaw:
                values.Add(new page("说起来，用圆木和锯子好像能做点东西。", EffectType.EV_Nothing));
                values.Add(new page("我做做看吧……比如说……椅子之类的。", EffectType.EV_Nothing));
                values.Add(new page("哎，业余木工？什么意思？什么是业余？", EffectType.EV_Nothing));
                values.Add(new page("……哦～我没太懂，总之是很有文明的活动吧。", EffectType.EV_Nothing));
                values.Add(new page("我也是文明人了。这也是多亏了你，祖宗。", EffectType.EV_Nothing));
                values.Add(new page("（未来发生了某种变化）", EffectType.EV_StopEffect));
                break;
            case EffectType.EV_LetterPen:
                values.Add(new page("纸笔都有了，能写信了。", EffectType.EV_Nothing));
                values.Add(new page("好，我写个试试。怎么拿笔来着……？", EffectType.EV_Nothing));
                values.Add(new page("……看来需要练习。你问我写给谁？", EffectType.EV_Nothing));
                values.Add(new page("呵呵呵……我只认识一个活人嘛。", EffectType.EV_Nothing));
                values.Add(new page("（未来发生了某种变化）", EffectType.EV_StopEffect));
                break;
            case EffectType.EV_Communitcation:
                values.Add(new page("听我说，祖宗。我住的建筑物里有一扇不开之门。", EffectType.EV_Nothing));
                values.Add(new page("我试着用了你之前给我的钥匙，居然给它……打开了。", EffectType.EV_Nothing));
                values.Add(new page("结果发现门生锈了，打不开。", EffectType.EV_Nothing));
                values.Add(new page("我又用了你之前给我撬棍似的的东西，撬开了它。", EffectType.EV_Nothing));
                values.Add(new page("你猜猜房间里有什么？", EffectType.EV_Nothing));
                values.Add(new page("是无线通信器！有一台旧的无线通信器！……但是它打不开。", EffectType.EV_Nothing));
                values.Add(new page("你给过我螺丝刀吧？我就用它拆开看了看。", EffectType.EV_Nothing));
                values.Add(new page("我发现它是没电了。我就放了你给我的电池。", EffectType.EV_Nothing));
                values.Add(new page("放了电池后……通信器启动了！厉害吧？", EffectType.EV_Nothing));
                values.Add(new page("……不过我也没找到能通信的对象。我随便呼唤了一下，就没再管了。", EffectType.EV_Nothing));
                values.Add(new page("哎，真是让人激动啊。虽然没发生什么。", EffectType.EV_Nothing));
                values.Add(new page("（未来发生了某种变化）", EffectType.EV_StopEffect));
                break;
            case EffectType.EV_FoodComplete:
                values.Add(new page("……", EffectType.EV_Nothing));
                values.Add(new page("祖宗给我送了各种各样的食物啊。", EffectType.EV_Nothing));
                values.Add(new page("为我准备食物肯定也不简单吧……", EffectType.EV_Nothing));
                values.Add(new page("我只能准备钱来回报……", EffectType.EV_Nothing));
                values.Add(new page("有什么我能做的，随时可以告诉我。", EffectType.EV_Nothing));
                values.Add(new page("（未来发生了某种变化）", EffectType.EV_StopEffect));
                break;
            default:
                Debug.Log("getTalkData no type.");
                break;
        }

        return values;
    }

    /// <summary>
    /// アプリケーション終了時の処理
    /// </summary>
    void OnApplicationQuit()
    {
        // Logs only; saving happens elsewhere.
        Debug.Log("OnApplicationQuit.");
    }

    /// <summary>
    /// アプリケーションが閉じる時に保存
    /// </summary>
    /// <param name="pauseStatus">閉じるときはtrue</param>
    void OnApplicationPause(bool pauseStatus)
    {
        // アプリケーションが閉じた時
        if (pauseStatus)
        {
            //  閉じたとき
            Debug.Log("applicationWillResignActive or onPause");

        }

        // アプリケーションが開かれた時
        else
        {

            // Resuming reloads saved data and repeats the launch checks, so time spent away counts
            // the same as after a restart.
            Debug.Log("applicationDidBecomeActive or onResume");

            //メニュー開いていたら閉じる
            if(_PanelMenu.gameObject.activeSelf)
            {
                // The menu is closed on resume with no fade-out.
                _PanelMenu.gameObject.SetActive(false);
            }

            if (_dataManager == null)
            {
                _dataManager = GetComponent<DataManager>();
            }
            _dataManager.Initialize();

            // A resume before the tutorial ends resets the data and reloads the scene, so the
            // player starts again from the title.
            if (!_dataManager.GetTutrialIsDone())
            {
                _dataManager.ResetDataForNextTime();
                SceneManager.LoadScene("MainScene");
                return;
            }

            // The greeting is skipped while a purchase flow is open or a send is waiting to be
            // committed.
            if (!_NowPurchasing && _gameMode != GameMode.G_ItemSend)
            {
                //ハートイベント
                eventStart(TalkType.T_Random);
            }

            //インフィニティのMODE判定
            if (_dataManager.INFINITY_Setting)
            {
                // Only turns red mode on; switching it off is left to the settings toggle.
                EnergyRedMode(true);
            }

            //アプリが残った間にHP等増減
            TimeGoesCheck();

            //ゲームオーバー判定
            GameOverCheck();

            // The money text is set directly, after TimeGoesCheck has already refreshed the
            // gauges.
            _TextMoney.GetComponent<TextMoneyController>().UpdateTextNow(_dataManager.GetMoney());
        }
    }

    /// <summary>
    /// Runs an action after waitTime seconds of scaled game time. It is a coroutine on this
    /// component, so pending actions are dropped when the object is disabled or the scene changes.
    /// </summary>
    private IEnumerator DelayMethod(float waitTime, Action action)
    {
        yield return new WaitForSeconds(waitTime);
        action();
    }
    // UI を消す
    private void FadeOutUI()
    {
        //フェードアウトが始まったらタッチできなくする
        _touchEnable = false;

        // 指定秒ずつ透明度を減らしていく
        float alpha = _canvas.GetComponent<CanvasGroup>().alpha;//1
        // Takes 0.1 off the alpha every 0.05 s by calling itself again; from 1 it needs about ten
        // steps, roughly 0.5 s. Touch stays blocked until alpha reaches 0.
        if (alpha > 0)
        {
            alpha = alpha - 0.1f;
            _canvas.GetComponent<CanvasGroup>().alpha = alpha;
            StartCoroutine(DelayMethod(0.05f, () => {
                FadeOutUI();
                return;
            }));
        }
        else
        {
            //透明度が0になればタッチできるようになる
            _touchEnable = true;
        }
    }

    // UI を出す
    private void FadeInUI()
    {
        //フェードインが始まったらタッチできなくする
        _touchEnable = false;

        // 指定秒ずつ透明度を増やしていく
        float alpha = _canvas.GetComponent<CanvasGroup>().alpha;//0
        // The mirror of FadeOutUI: 0.1 more alpha every 0.05 s until it reaches 1, with touch
        // blocked until then.
        if (alpha < 1)
        {
            alpha = alpha + 0.1f;
            _canvas.GetComponent<CanvasGroup>().alpha = alpha;
            StartCoroutine(DelayMethod(0.05f, () => {
                FadeInUI();
                return;
            }));
        }
        else
        {
            //透明度が1になればタッチできるようになる
            _touchEnable = true;
        }
    }

    /// <summary>
    /// Opens the menu at once; closing goes through an animation first.
    /// </summary>
    public void ButtonMenuOpenPushed()
    {
        _audios[1].PlayOneShot(AC_Button);

        _PanelMenu.gameObject.SetActive(true);
    }
    /// <summary>
    /// Plays the fade-out trigger and deactivates the menu after 0.15 s so the animation can play.
    /// </summary>
    public void ButtonMenuClosePushed()
    {
        _audios[1].PlayOneShot(AC_Button);
        _PanelMenu.GetComponent<Animator>().SetTrigger("FadeOutTrigger");
        StartCoroutine(DelayMethod(0.15f, () =>
        {
            _PanelMenu.gameObject.SetActive(false);
            return;
        }));
    }


    /// <summary>
    /// Closes the menu with the same 0.15 s fade while the settings panel appears at once.
    /// </summary>
    public void ButtonSettingPushed()
    {
        _audios[1].PlayOneShot(AC_Button);

        _PanelMenu.GetComponent<Animator>().SetTrigger("FadeOutTrigger");
        StartCoroutine(DelayMethod(0.15f, () =>
        {
            _PanelMenu.gameObject.SetActive(false);
            return;
        }));
        _SettingController.Appear();
    }

    /// <summary>
    /// The banner is destroyed before the scene change; the other scene-leaving buttons do the
    /// same.
    /// </summary>
    public void ButtonRankingPushed()
    {
        _audios[1].PlayOneShot(AC_Button);

        gameObject.GetComponent<Admob>().DestroyBannaer();
        SceneManager.LoadScene("RankingScene");
    }

    /// <summary>
    /// Hands this screen's panel to the other-games component as its parent and shows it.
    /// </summary>
    public void ButtonOtherGamePushed()
    {
        _audios[1].PlayOneShot(AC_Button);
        ADRenkeiCR.instance.Parent = Panel;
        ADRenkeiCR.Panel_Active = true;
    }

    /// <summary>
    /// The menu is hidden at once, before the capture starts in a coroutine.
    /// </summary>
    public void ButtonSharePushed()
    {
        _audios[1].PlayOneShot(AC_Button);

        _PanelMenu.gameObject.SetActive(false);

        _share();
    }

    /// <summary>
    /// Where Capture expects the screenshot; it deletes and then waits for a file at this path.
    /// </summary>
    string imagePath { get { return Application.persistentDataPath + "/" + "image.png"; } }

    /// <summary>
    /// Captures first and shares only in the callback, after the file exists or 2 s have passed.
    /// </summary>
    public void _share()
    {
        StartCoroutine(Capture(Share));
    }

    /// <summary>
    /// Chooses a store link by platform and passes the text, link and screenshot path to the share
    /// call of the core library.
    /// </summary>
    public void Share()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            text = "";
            URL = "https://play.google.com/store/apps/details?id=com.zalrotor.TimeMachine";
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            text = "";
            URL = "https://itunes.apple.com/jp/app/timemachine-taimutoraberu/id1203577748?l=ja&ls=1&mt=8";
        }
        StartCoroutine(Welletec8CoreModel.ShareApplication(text, URL, imagePath));
    }

    /// <summary>
    /// Deletes the old image so that File.Exists only sees the new capture, then checks each frame
    /// for up to 2 s of frame time. The callback runs even on timeout, so a share can go out
    /// without an image.
    /// </summary>
    public IEnumerator Capture(System.Action callback = null)
    {
        //前の画像を削除する
        System.IO.File.Delete(imagePath);

        //スクリーンショット機能を発動
        ScreenCapture.CaptureScreenshot("image.png");

        // iOS端末、Android端末ともに画像がちゃんと生成されているかどうかを判断します
        float latency = 0f;
        float latencyLimit = 2f;
        while (latency < latencyLimit)
        {
            if (System.IO.File.Exists(imagePath))
            {
                // 画像が生成されていたらループを抜ける
                break;
            }
            latency += Time.deltaTime;
            yield return null;
        }
        if (latency >= latencyLimit)
        {
            Debug.LogWarning("待機時間が上限に達しました！正常にスクリーンショットが保存できていません！");
        }

        //最後に呼び出し元へ制御を返却する
        if (callback != null)
        {
            // The caller continues whether or not the screenshot was found.
            callback.Invoke();
        }
    }

    /// <summary>
    /// Leaves for the ending list scene after removing the banner.
    /// </summary>
    public void ButtonMenuPushed()
    {
        gameObject.GetComponent<Admob>().DestroyBannaer();
        _audios[1].PlayOneShot(AC_Button);
        SceneManager.LoadScene("EndingListScene");
    }

    /// <summary>
    /// After ad removal is bought the button toggles AD_Setting, and true removes the banner.
    /// Before that, it opens the purchase panel and marks a purchase as underway.
    /// </summary>
    public void SettingButtonPushed_AD()
    {
        _audios[1].PlayOneShot(AC_Button);

        if (_dataManager.AD_Purchased)
        {
            _dataManager.AD_Setting = !_dataManager.AD_Setting;
            if (_dataManager.AD_Setting)
            {
                gameObject.GetComponent<Admob>().DestroyBannaer();
            }

            _SettingController.ChangeButtonStatus_AD(_dataManager.AD_Setting);
        }
        else
        {
            //ネット接続がないと購入できない
            if (!HasNetworkConnection()) return;

            _PanelIAPDetail_AD.Appear();
            _NowPanelIAP = _PanelIAPDetail_AD;

            _NowPurchasing = true;
        }
    }
    /// <summary>
    /// Once bought, the button toggles infinity mode and EnergyRedMode switches gauge, icon and
    /// rate together; before that it opens the purchase panel.
    /// </summary>
    public void SettingButtonPushed_InfinityEnergy()
    {
        _audios[1].PlayOneShot(AC_Button);

        if (_dataManager.INFINITY_Purchased)
        {
            _dataManager.INFINITY_Setting = !_dataManager.INFINITY_Setting;
            EnergyRedMode(_dataManager.INFINITY_Setting);
            _SettingController.ChangeButtonStatus_Infinity(_dataManager.INFINITY_Setting);
        }
        else
        {
            //ネット接続がないと購入できない
            if (!HasNetworkConnection()) return;

            _PanelIAPDetail_InfinityEnergy.Appear();
            _NowPanelIAP = _PanelIAPDetail_InfinityEnergy;

            //PANEL出した段階でIAP状態へ
            _NowPurchasing = true;
        }
    }

    /// <summary>
    /// With cells left the button does nothing, so a new pack can only be bought after the last
    /// cell is spent.
    /// </summary>
    public void SettingButtonPushed_EnergyCell()
    {
        _audios[1].PlayOneShot(AC_Button);
        if (_dataManager.ENERGYCELL > 0)
        {
            //nothing
        }
        else
        {
            //ネット接続がないと購入できない
            if (!HasNetworkConnection()) return;

            _PanelIAPDetail_EnergyCell.Appear();
            _NowPanelIAP = _PanelIAPDetail_EnergyCell;

            _NowPurchasing = true;
        }
    }
    /// <summary>
    /// Once bought, the button goes straight to the colour scene; before that it opens the purchase
    /// panel.
    /// </summary>
    public void SettingButtonPushed_ChangeColor()
    {
        _audios[1].PlayOneShot(AC_Button);

        if (_dataManager.ChangeColor_Purchased)
        {
            gameObject.GetComponent<Admob>().DestroyBannaer();
            SceneManager.LoadScene("ColorChangeScene");
        }
        else
        {
            //ネット接続がないと購入できない
            if (!HasNetworkConnection()) return;

            _PanelIAPDetail_ChangeColor.Appear();
            _NowPanelIAP = _PanelIAPDetail_ChangeColor;
           
            _NowPurchasing = true;
        }
    }

    /// <summary>
    /// Turning rewards off hides the reward button; turning them on waits for CheckButtonReward to
    /// show it again.
    /// </summary>
    public void SettingButtonPushed_Movie()
    {
        _audios[1].PlayOneShot(AC_Button);

        _dataManager.Movie_Setting = !_dataManager.Movie_Setting;
        _SettingController.ChangeButtonStatus_Movie(_dataManager.Movie_Setting);

        if(!_dataManager.Movie_Setting)
        {
            _ButtonRewordAD.GetComponent<Animator>().ResetTrigger("AppearTrigger");
            _ButtonRewordAD.GetComponent<Animator>().SetTrigger("DisappearTrigger");
        }

    }

    /// <summary>
    /// Closes the open purchase panel and ends the purchase flow; it relies on _NowPanelIAP having
    /// been set by a settings button.
    /// </summary>
    public void IAPDetailCancelButtonPushed()
    {
        _NowPanelIAP.Disappear();

        _NowPanelIAP = null;
        _NowPurchasing = false;
    }


    /// <summary>
    /// If already bought it only closes the panel. Otherwise it starts the payment, whose callback
    /// goes to PurchaseCompleted on a case-insensitive SUCCESS and to PurchaseFailed on anything
    /// else.
    /// </summary>
    public void PurchaseButtonPushed_AD()
    {
        _NowRestoring = false;
        if (_dataManager.AD_Purchased)
        {
            //すでに購入済みのため、ボタンを消すだけ
            if (_NowPanelIAP != null)
            {
                _NowPanelIAP.Disappear();
                _SettingController.Refresh();
            }
        }
        else
        {
            SingletonMono<Welletec8PayAndroidBridge>.Instance.DoPurchase(new Welletec8Product("com.norrevo.TimeMachine.banner", null, false), (obj)=>{
                // The product id that comes back, not the one requested, decides what
                // PurchaseCompleted unlocks.
                if (obj.success.Equals("SUCCESS", StringComparison.OrdinalIgnoreCase))
                {
                    PurchaseCompleted(obj.produceid);
                }
                else {
                    PurchaseFailed(obj.produceid);
                }
            });
            //最後にPOPUPを出して操作不能にしておく
            _PanelProccesing.SetActive(true);
        }
    }

    /// <summary>
    /// Same flow as the ad purchase, for the faster energy option.
    /// </summary>
    public void PurchaseButtonPushed_Infinity()
    {
        _audios[1].PlayOneShot(AC_Button);

        _NowRestoring = false;
        if (_dataManager.INFINITY_Purchased)
        {
            //すでに購入済みのため、ボタンを消すだけ
            if (_NowPanelIAP != null)
            {
                _NowPanelIAP.Disappear();
                _SettingController.Refresh();
            }
        }
        else
        {
            SingletonMono<Welletec8PayAndroidBridge>.Instance.DoPurchase(new Welletec8Product("com.norrevo.TimeMachine.energyspeed", null, false), (obj)=>{
                if (obj.success.Equals("SUCCESS", StringComparison.OrdinalIgnoreCase))
                {
                    PurchaseCompleted(obj.produceid);
                }
                else {
                    PurchaseFailed(obj.produceid);
                }
            });
            //最後にPOPUPを出して操作不能にしておく
            _PanelProccesing.SetActive(true);
        }
    }

    /// <summary>
    /// Same flow for an energy cell pack; when cells remain it only closes the panel.
    /// </summary>
    public void PurchaseButtonPushed_EnergyCell()
    {
        _audios[1].PlayOneShot(AC_Button);

        _NowRestoring = false;
        if (_dataManager.ENERGYCELL > 0)
        {
            //すでに購入済みのため、ボタンを消すだけ
            if (_NowPanelIAP != null)
            {
                _NowPanelIAP.Disappear();
                _SettingController.Refresh();
            }
        }
        else
        {
            SingletonMono<Welletec8PayAndroidBridge>.Instance.DoPurchase(new Welletec8Product("com.norrevo.TimeMachine.energy",null,true), (obj)=>{
                if (obj.success.Equals("SUCCESS", StringComparison.OrdinalIgnoreCase))
                {
                    PurchaseCompleted(obj.produceid);
                }
                else {
                    PurchaseFailed(obj.produceid);
                }
            });
            //最後にPOPUPを出して操作不能にしておく
            _PanelProccesing.SetActive(true);
        }
    }

    /// <summary>
    /// Same flow for the colour option.
    /// </summary>
    public void PurchaseButtonPushed_ChangeColor()
    {
        _audios[1].PlayOneShot(AC_Button);

        _NowRestoring = false;
        if (_dataManager.ChangeColor_Purchased)
        {
            //すでに購入済みのため、ボタンを消すだけ
            if (_NowPanelIAP != null)
            {
                _NowPanelIAP.Disappear();
                _SettingController.Refresh();
            }
        }
        else
        {
            SingletonMono<Welletec8PayAndroidBridge>.Instance.DoPurchase(new Welletec8Product("com.norrevo.TimeMachine.color",null,true), (obj)=>{
                if (obj.success.Equals("SUCCESS", StringComparison.OrdinalIgnoreCase))
                {
                    PurchaseCompleted(obj.produceid);
                }
                else {
                    PurchaseFailed(obj.produceid);
                }
            });
            //最後にPOPUPを出して操作不能にしておく
            _PanelProccesing.SetActive(true);
        }
    }

    /// <summary>
    /// True from opening a purchase panel until it is cancelled or a purchase talk reaches its
    /// EV_PurchaseEnd page. It decides whether reactions play in PurchaseCompleted and blocks the
    /// random talk on resume. A failed payment leaves it set.
    /// </summary>
    private bool _NowPurchasing;
    /// <summary>
    /// True while a restore runs; it suppresses the fresh-purchase reactions and leaves items
    /// enabled in PurchaseCompleted.
    /// </summary>
    private bool _NowRestoring;

    //復元ボタン押下
    public void RestoreButtonPushed()
    {
        // Asks the payment bridge for past purchases. A null answer counts as failure; otherwise
        // the ids are separated by '@' and each goes through PurchaseCompleted before the success
        // talk.
        if (!HasNetworkConnection()) return;
        _NowRestoring = true;
        _SettingController.Disappear();

        SingletonMono<Welletec8PayAndroidBridge>.Instance.GetRestoreTable(null, (restore_str)=>
        {
            if (restore_str == null)
            { 
                OnTransactionsRestored(false);
            }
            else
            {
                // An empty answer splits into one empty id, which matches no product and only
                // repeats the panel cleanup.
                string[] restore_produce = restore_str.Split('@');
                for(int i = 0; i < restore_produce.Length; i++)
                {
                    PurchaseCompleted(restore_produce[i]);
                }
                
                OnTransactionsRestored(true);
            }
        } );

        //最後にPOPUPを出して操作不能にしておく
        _PanelProccesing.SetActive(true);
    }

    /// <summary>
    /// Turns a product id into saved flags and display changes. Reaction talks depend on
    /// _NowPurchasing, _NowRestoring and _SettingIsShow, and it ends by closing the purchase panel,
    /// settings and processing popup.
    /// </summary>
    public void PurchaseCompleted(string product)
    {
        Debug.Log(string.Format("OnPurchaseCompleted: Product: '{0}' ", product));

        if (product == "com.norrevo.TimeMachine.banner")
        {
            // Buying ad removal also switches ads off at once.
            _dataManager.AD_Purchased = true;
            _dataManager.AD_Setting = true;
            //すでに読み込まれているバナー広告は消さなければならない
            gameObject.GetComponent<Admob>().DestroyBannaer();

            //ゲーム中だった場合のみセリフ発生
            if (_NowPurchasing && _SettingIsShow)
            {
                eventStart(TalkType.T_AdOff);
            }
        }
        else if (product == "com.norrevo.TimeMachine.energyspeed")
        {
            _dataManager.INFINITY_Purchased = true;
            _dataManager.INFINITY_Setting = true;
            // Buying the faster energy switches it on at once, with the red look and the 167 per
            // span rate.
            EnergyRedMode(true);

            //ゲーム中だった場合のみセリフ発生
            if (_NowPurchasing && _SettingIsShow)
            {
                eventStart(TalkType.T_Infinity);
            }
        }
        else if (product == "com.norrevo.TimeMachine.energy")
        {
            // Sets the count to 20 rather than adding to it, so a restore or purchase always
            // leaves 20 cells.
            _dataManager.ENERGYCELL = 20; //常に回復分20を入れる
            _OtherEnergy.gameObject.SetActive(true);
            _OtherEnergy.Energy = _dataManager.ENERGYCELL;
            _dataManager.DataSave();

            //購入直後だけイベント、復元中は発生させない
            if (!_NowRestoring && _NowPurchasing)
            {
                eventStart(TalkType.T_EnergyCell);
            }

            //購入回数をデータ保存（特殊ENDING用）
            _dataManager.IncreaseEnergyCellPurchaseCount();
        }
        else if (product == "com.norrevo.TimeMachine.color")
        {
            Debug.Log("dornerex color1");
            _dataManager.ChangeColor_Purchased = true;
            // The colour scene opens only after a fresh purchase, not on restore.
            if (!_NowRestoring)
            {
                Debug.Log("dornerex color2");
                if (_NowPurchasing)
                {
                    Debug.Log("dornerex color3");
                    SceneManager.LoadScene("ColorChangeScene");
                }
            }
        }

        if (_NowPanelIAP != null)
        {
            _NowPanelIAP.Disappear();
        }

        // Items are disabled after a purchase, and the purchase talk's close path enables them
        // again.
        if (!_NowRestoring)
        {
            _ScrollView.GetComponent<ScrollViewController>().EnableItems(false);
        }

        _SettingController.Disappear();

        _PanelProccesing.SetActive(false);
    }

    /// <summary>
    /// Only hides the processing popup; the purchase panel stays open and _NowPurchasing stays
    /// true.
    /// </summary>
    public void PurchaseFailed(string product)
    {
        _PanelProccesing.SetActive(false);
    }


    /// 復元
    public void RestoreTransactions()
    {
        Debug.Log("RestoreTransactions.");
    }
    


    /// <summary>
    /// Ends the restore, then plays a success or failure talk and refreshes the settings buttons.
    /// </summary>
    private void OnTransactionsRestored(bool success)
    {
        Debug.Log("Transactions restored " + success);

        _NowRestoring = false;

        if (success)
        {
            eventStart(TalkType.T_RestoreSuccess);
        }
        else
        {
            eventStart(TalkType.T_RestoreFailed);
        }
        _SettingController.Refresh();

        _PanelProccesing.SetActive(false);
    }

    /// <summary>
    /// Treats only NotReachable as offline. Calling it has side effects: it hides settings and
    /// starts the network warning talk.
    /// </summary>
    private bool HasNetworkConnection()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            _SettingController.Disappear();
            eventStart(TalkType.T_CAUTION_NET);
            return false;
        }

        return true;
    }
    /// <summary>
    /// リワードボタンの出現条件チェック
    /// </summary>
    private void CheckButtonReward()
    {
        //リワード設定はONですか？
        if(!_dataManager.Movie_Setting)
        {
            // With rewards switched off in settings the button is never offered.
            Debug.Log("Rewoard Setting is Off!");
            return;
        }

        //連続出現は避ける
        if (_LastRewardTime > -9999f)
        {
            // Keeps the button away for 180 s after a video was requested; requested at 100 s and
            // checked at 250 s gives 150 s, so nothing is shown.
            float subti = Time.time - _LastRewardTime;
            if(subti < 180f)
            {
                Debug.Log("Rewoard Time from Last = " + subti);
                return;
            }
        }


        //ENが少ないときに出現
        if (_dataManager.GetEN() < 2000)
        {
            // Appears only below 2000 EN; the pending disappear trigger is cleared first so the
            // two triggers do not fight.
            _ButtonRewordAD.GetComponent<Animator>().ResetTrigger("DisappearTrigger");
            _ButtonRewordAD.GetComponent<Animator>().SetTrigger("AppearTrigger");
        }
    }

    /// <summary>
    /// Opens the reward confirmation panel and plays the button's disappear animation.
    /// </summary>
    public void ShowPanelRewardAD()
    {
        _PanelRewardAD.gameObject.SetActive(true);
        _ButtonRewordAD.GetComponent<Animator>().ResetTrigger("AppearTrigger");
        _ButtonRewordAD.GetComponent<Animator>().SetTrigger("DisappearTrigger");
    }

    /// <summary>
    /// Closes the panel and hides the button the same way, so it returns only through
    /// CheckButtonReward.
    /// </summary>
    public void HidePanelRewardAD()
    {
        _PanelRewardAD.gameObject.SetActive(false);
        _ButtonRewordAD.GetComponent<Animator>().ResetTrigger("AppearTrigger");
        _ButtonRewordAD.GetComponent<Animator>().SetTrigger("DisappearTrigger");
    }

    /// <summary>
    /// Only the reward-granted result adds 2200 EN, capped at 10000, plays the thank-you talk and
    /// then raises the reward count; other results give nothing.
    /// </summary>
    public void ShowRewardedAd()
    {
        SingletonMono<Welletec8ADS>.Instance.ReadyVideoAdShow(true, (obj)=>{
            if(obj.Equals(Welletec8ADS.VideoAdCanSendReward)){
                Debug.Log("The ad was successfully shown.");

                int valueEN = _dataManager.GetEN();
                valueEN = valueEN + 2200;
                valueEN = Mathf.Min(valueEN,10000);
                _dataManager.SetEN(valueEN);
                _GuageEN.GetComponent<GuageBController>()._nowValue = valueEN;

                eventStart(TalkType.T_RewardAD_Success);

                _dataManager.IncreaseRewardADCount();

            }
        });

        // The cooldown starts when the video is requested, whatever its result.
        _LastRewardTime = Time.time;

        _ItemDetail.gameObject.SetActive(false);
        _PanelRewardAD.gameObject.SetActive(false);
    }

    /// <summary>
    /// Opens the privacy policy page in the system browser.
    /// </summary>
    public void ButtonPrivacyPolicyPushed()
    {
        Debug.Log("ButtonPrivacyPolicyPushed()");
        Application.OpenURL("http://timemachine-app.example/privacypolicy/");
    }
}
