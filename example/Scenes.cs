// The host's part: builds each scene's GameObjects in code, as the scene files (engine data, not in the repo) would.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each Build method creates the scene's objects with the helpers at the end of this class and
/// stores their components in the controllers' fields, so the scripts get the references a scene
/// file would give them. Object names matter: Game finds texts, panels and buttons by name, so
/// renaming one here changes what it reports or can press.
/// </summary>
public static class Scenes
{
    // Registered as Host.SceneBuilder: builds the named scene.
    public static void Build(string name)
    {
        // This runs before every scene, but it returns at once when an object named ADRenkeiCR is
        // found. After the first build, a scene change adds no second copy.
        BuildADRenkei();
        switch (name)
        {
            case "MainScene": BuildMain(); break;
            case "EndingScene": BuildEnding(); break;
            case "ColorChangeScene": BuildColorChange(); break;
            case "EndingListScene": BuildEndingList(); break;
            case "RankingScene": BuildRanking(); break;
            // An unknown name logs the error and builds nothing for that scene. The
            // cross-promotion objects are still in place from the call above.
            default: Debug.LogError("No scene named " + name); break;
        }
    }

    /// <summary>
    /// The main scene has one GameController object that also holds its DataManager, Admob and two
    /// AudioSources. Game.Report reads money, HP, EN and EXP through that sibling DataManager.
    /// </summary>
    static void BuildMain()
    {
        var controller = Obj("GameController");
        var gc = controller.AddComponent<GameController>();
        var data = controller.AddComponent<DataManager>();
        controller.AddComponent<Admob>();
        controller.AddComponent<AudioSource>();
        controller.AddComponent<AudioSource>();
        // Each of the seven sound fields gets a new AudioClip, so none of them is left null.
        SetClips(gc);

        var cover = Obj("SpriteCoverAll");
        cover.AddComponent<SpriteRenderer>();
        cover.AddComponent<Animator>();
        gc._SpriteCoverAll = cover.AddComponent<SpriteCoverAllController>();
        gc._SisonHead = Sprite("HelpMe_Head", null);
        gc._SisonBody = Sprite("HelpMe_Body", null);
        Sprite("BG_Machine", null);
        gc._ChangeColor = MakeChangeColor();

        gc._spriteSendItem = Sprite("SpriteSendItem", null).gameObject;
        // The send and receive controllers get a reference back to the same GameController.
        gc._spriteSendItem.AddComponent<SendItemController>()._GameController = gc;
        gc._spriteReceiveItem = Sprite("SpriteReceiveItem", null).gameObject;
        gc._spriteReceiveItem.AddComponent<ReceiveItemController>()._GameController = gc;

        // The UI canvas (faded out while an item is sent)
        var canvas = Obj("Canvas");
        // The same canvas transform is gc.Panel and the parent of all main UI below. CanvasTalk is
        // the only other canvas in this scene.
        gc._canvas = canvas.AddComponent<Canvas>();
        canvas.AddComponent<CanvasGroup>();
        var ui = canvas.transform;
        gc.Panel = ui;
        // This starts inactive. Game lists it as a title only while it is active in the hierarchy.
        gc._TapToStart = Text("TextTapToStart", ui, "Tap to start", false);
        gc._TextLoops = Text("TextLoops", ui, "");
        gc._GuageHP = Img("GuageHP", ui);
        gc._GuageHP.gameObject.AddComponent<GuageAController>();
        gc._GuageExpParent = Obj("GuageExpParent", ui);
        gc._GuageEXP_BG = Img("GuageEXP_BG", gc._GuageExpParent.transform);
        gc._GuageEXP = Img("GuageEXP", gc._GuageExpParent.transform);
        gc._GuageEXP.gameObject.AddComponent<GuageAController>();
        gc._TextEndless = Text("TextEndless", ui, "Endless", false);
        gc._GuageEN = Img("GuageEN", ui);
        gc._GuageEN.gameObject.AddComponent<GuageBController>();
        gc._ImgEN = Img("ImgEN", ui);
        gc._TextMoney = Text("TextMoney", ui, "");
        gc._TextMoney.gameObject.AddComponent<TextMoneyController>()._TextMoney = gc._TextMoney;

        var energy = Obj("OtherEnergy", ui);
        gc._OtherEnergy = energy.AddComponent<OtherEnergyController>();
        // The array holds 20 slots and the loop fills each one, giving every energy image its own
        // Animator.
        gc._OtherEnergy._ImgEnergy = new Image[20];
        for (int i = 0; i < 20; i++)
        {
            gc._OtherEnergy._ImgEnergy[i] = Img("Energy_" + i, energy.transform);
            gc._OtherEnergy._ImgEnergy[i].gameObject.AddComponent<Animator>();
        }

        // This Animator is required. Game.Buttons offers ButtonRewardAD only when the last of its
        // AppearTrigger/DisappearTrigger triggers is AppearTrigger, and it reads that from this
        // component.
        gc._ButtonRewordAD = Btn("ButtonRewardAD", ui, gc.ShowPanelRewardAD);
        gc._ButtonRewordAD.gameObject.AddComponent<Animator>();
        gc._PanelRewardAD = Obj("PanelRewardAD", ui, false);
        Btn("ButtonWatchRewardAD", gc._PanelRewardAD.transform, gc.ShowRewardedAd);
        Btn("ButtonCloseRewardAD", gc._PanelRewardAD.transform, gc.HidePanelRewardAD);

        gc._TextTransport = Text("TextTransport", ui, "");
        gc._TextTransport.gameObject.AddComponent<Animator>();
        // Game.Report compares this Animator's trigger count with the count at the previous
        // report. The time-away text then shows in a report only after a new trigger.
        gc._TextTimePassed = Text("TextTimePassed", ui, "");
        gc._TextTimePassed.gameObject.AddComponent<Animator>();
        gc._TextError = Text("TextError", ui, "");
        gc._TextError.gameObject.AddComponent<Animator>();

        // The item list and the item's detail
        var scroll = Obj("ScrollView", ui);
        // Item buttons sit under Content, which sits under ScrollView. Game.Buttons reads the
        // "Show" bool from the item's parent's parent, which is this Animator.
        scroll.AddComponent<Animator>();
        var svc = scroll.AddComponent<ScrollViewController>();
        svc._GameController = gc;
        gc._ScrollView = scroll;
        var content = Obj("Content", scroll.transform).transform;
        svc._ButtonItems = new Button[(int)ItemType.I_Count];
        for (int i = 0; i < (int)ItemType.I_Count; i++)
        {
            // The copy is needed because a lambda that captured i would read it after the loop
            // ends. Every button would then pass I_Count instead of its own index.
            int index = i;
            // Button names are "Item_" plus the enum name. The item command of Game lowercases and
            // strips a leading "i_" to match a name, then presses "Item_" plus that value.
            svc._ButtonItems[i] = Btn("Item_" + (ItemType)i, content, () => svc.ItemButtonPushed(index));
        }
        // The detail panel and its texts start hidden. Only the GameController and scroll-view
        // scripts hold them.
        gc._ItemDetail = Img("PanelItemDetail", ui, false);
        var detail = gc._ItemDetail.transform;
        svc._TextItemName = Text("TextItemName", detail, "");
        svc._TextItemDetail = Text("TextItemDetail", detail, "");
        svc._TextItemPrice = Text("TextItemPrice", detail, "");
        Btn("ButtonSend", detail, svc.SendButtonPushed);

        // The menu
        gc._ButtonMenuOpen = Btn("ButtonMenuOpen", ui, gc.ButtonMenuOpenPushed);
        gc._ButtonMenuOpen.gameObject.AddComponent<Animator>();
        gc._SettingButton = Btn("ButtonSetting", ui, gc.ButtonSettingPushed);
        gc._SettingButton.gameObject.AddComponent<Animator>();
        gc._PanelMenu = Obj("PanelMenu", ui, false);
        gc._PanelMenu.AddComponent<Animator>();
        var menu = gc._PanelMenu.transform;
        Btn("ButtonMenuClose", menu, gc.ButtonMenuClosePushed);
        Btn("ButtonRanking", menu, gc.ButtonRankingPushed);
        var otherGame = Obj("ButtonOtherGameCR", menu);
        // The ButtonOtherGameCR object wraps its own button, and its private field ButtonOtherGame
        // is set by reflection to that inner button.
        Set(otherGame.AddComponent<ButtonOtherGameCR>(), "ButtonOtherGame", Btn("ButtonOtherGame", otherGame.transform, gc.ButtonOtherGamePushed));
        Btn("ButtonShare", menu, gc.ButtonSharePushed);
        Btn("ButtonEndingList", menu, gc.ButtonMenuPushed);
        Btn("ButtonPrivacy", menu, gc.ButtonPrivacyPolicyPushed);

        // The settings panel
        var settingPanel = Obj("PanelSetting", ui, false);
        var setting = settingPanel.transform;
        var sc = settingPanel.AddComponent<SettingController>();
        sc._GameController = gc;
        gc._SettingController = sc;
        // Btn returns the Button, so each label becomes a child of its button. Game.Panel then
        // shows it among PanelSetting's texts.
        sc._TextAD = Text("TextAD", Btn("ButtonAD", setting, gc.SettingButtonPushed_AD).transform, "");
        sc._TextInfinity = Text("TextInfinity", Btn("ButtonInfinity", setting, gc.SettingButtonPushed_InfinityEnergy).transform, "");
        Btn("ButtonEnergyCell", setting, gc.SettingButtonPushed_EnergyCell);
        Btn("ButtonChangeColor", setting, gc.SettingButtonPushed_ChangeColor);
        sc._TextMovie = Text("TextMovie", Btn("ButtonMovie", setting, gc.SettingButtonPushed_Movie).transform, "");
        gc._RestoreButton = Btn("ButtonRestore", setting, gc.RestoreButtonPushed);
        gc._ButtonLoadFromInternet = Btn("ButtonLoadFromInternet", setting, gc.LoadFromInternet);
        Btn("ButtonResetGrobalData", setting, gc.ResetGrobalData);
        Btn("ButtonSettingClose", setting, sc.Disappear);

        // The store's detail panels, their texts filled by Welletec8Pricemm
        var prices = settingPanel.AddComponent<Welletec8Pricemm>();
        // The four IAPPanel calls below each append one title, one description and one price text.
        // Index 0 of every list is the AD panel, 1 InfinityEnergy, 2 EnergyCell and 3 ChangeColor,
        // so the lists stay aligned.
        prices.listtitle = new List<Text>();
        prices.listdes = new List<Text>();
        prices.listprice = new List<Text>();
        gc._PanelIAPDetail_AD = IAPPanel("AD", ui, gc.PurchaseButtonPushed_AD, gc, prices);
        gc._PanelIAPDetail_InfinityEnergy = IAPPanel("InfinityEnergy", ui, gc.PurchaseButtonPushed_Infinity, gc, prices);
        gc._PanelIAPDetail_EnergyCell = IAPPanel("EnergyCell", ui, gc.PurchaseButtonPushed_EnergyCell, gc, prices);
        gc._PanelIAPDetail_ChangeColor = IAPPanel("ChangeColor", ui, gc.PurchaseButtonPushed_ChangeColor, gc, prices);

        // These three start inactive. Game reports TextProcessing's text only while that object is
        // active.
        gc._PanelProccesing = Obj("PanelProccesing", ui, false);
        gc._ImgTextProcessingGB = Img("ImgTextProcessingGB", ui, false);
        gc._TextProcessing = Text("TextProcessing", ui, "", false);

        // The speech bubble, on its own canvas (not faded with the UI)
        var talk = Obj("CanvasTalk");
        talk.AddComponent<Canvas>();
        var bubble = Img("ImageFukidashi", talk.transform, false);
        gc._TextFukidashi = Text("TextFukidashi", talk.transform, "", false);
        // TextFukidashi starts inactive. That is why Game.Talk looks up TextController with
        // inactive objects included, then uses its text only once it is active and not empty.
        var tc = gc._TextFukidashi.gameObject.AddComponent<TextController>();
        tc.uiText = gc._TextFukidashi;
        tc.ImageFukisashi = bubble;

        var result = Obj("ResultTextCR");
        // The template has its Text on the same object and no Canvas above it. It is handed to
        // Host.MakePrefab and stored in GameController's private PrefabResultTextCR field.
        var rtc = result.AddComponent<ResultTextCR>();
        rtc._TextResult = result.AddComponent<Text>();
        Set(gc, "PrefabResultTextCR", Host.MakePrefab(rtc));
    }

    /// <summary>
    /// Builds one inactive PanelIAPDetail_&lt;name&gt; holding its three texts, a Buy button with
    /// the given action and a Cancel button that all four panels share. The controller component is
    /// added after the children exist.
    /// </summary>
    static PanelIAPDetailController IAPPanel(string name, Transform parent, UnityEngine.Events.UnityAction buy, GameController gc, Welletec8Pricemm prices)
    {
        var panel = Obj("PanelIAPDetail_" + name, parent, false);
        prices.listtitle.Add(Text("TextIAPTitle", panel.transform, ""));
        prices.listdes.Add(Text("TextIAPDesc", panel.transform, ""));
        prices.listprice.Add(Text("TextIAPPrice", panel.transform, ""));
        Btn("ButtonBuy_" + name, panel.transform, buy);
        Btn("ButtonCancel_" + name, panel.transform, gc.IAPDetailCancelButtonPushed);
        return panel.AddComponent<PanelIAPDetailController>();
    }

    static void BuildEnding()
    {
        var controller = Obj("EndingSceneController");
        var ec = controller.AddComponent<EndingSceneController>();
        controller.AddComponent<DataManager>();
        // The array keeps the two AudioSources in the order they were added.
        ec._audios = new[] { controller.AddComponent<AudioSource>(), controller.AddComponent<AudioSource>() };
        ec.AC_Text = new AudioClip();
        ec._BG_Img = Sprite("BG_Img", null).gameObject;
        var ui = Obj("Canvas").transform;
        ui.gameObject.AddComponent<Canvas>();
        ec._TextBG = Img("TextBG", ui).gameObject;
        ec._TextBG.AddComponent<Animator>();
        ec._TextMain = Text("TextMain", ui, "");
        ec._TextMain.gameObject.AddComponent<Animator>();
        ec._TextTitle = Text("TextTitle", ui, "");
        // This Animator is read by Game.IsTitle, which lists TextTitle only once its triggers
        // include VisibleTrigger.
        ec._TextTitle.gameObject.AddComponent<Animator>();
    }

    static void BuildColorChange()
    {
        var controller = Obj("ColorChangeSceneCOntroller");
        var cc = controller.AddComponent<ColorChangeSceneCOntroller>();
        controller.AddComponent<DataManager>();
        controller.AddComponent<AudioSource>();
        controller.AddComponent<AudioSource>();
        cc._AC_Button = new AudioClip();
        cc._AC_Noize = new AudioClip();
        cc._AC_Text = new AudioClip();
        cc._SisonHead = Sprite("HelpMe_Head", null);
        cc._SisonBody = Sprite("HelpMe_Body", null);
        cc._ChangeColor = MakeChangeColor();
        var ui = Obj("Canvas").transform;
        ui.gameObject.AddComponent<Canvas>();
        cc._ColorText = Text("TextColor", ui, "");
        Btn("ButtonLeft", ui, cc.LeftButtonPushed);
        Btn("ButtonRight", ui, cc.RightButtonPushed);
        cc._BackButton = Btn("ButtonBack", ui, cc.BackButtonPushed);
        // The bubble image and text start inactive. Game.Talk skips an inactive text, so the
        // colour scene's talk appears in reports only once the scripts activate it.
        cc._ImageFukidashi = Img("ImageFukidashi", ui, false);
        cc._TextFukidashi = Text("TextFukidashi", ui, "", false);
    }

    static void BuildEndingList()
    {
        var controller = Obj("EndingListSceneController");
        var lc = controller.AddComponent<EndingListSceneController>();
        controller.AddComponent<DataManager>();
        var ui = Obj("Canvas").transform;
        ui.gameObject.AddComponent<Canvas>();
        lc._TextEndings = new Text[9];
        lc._ButtonEndings = new Button[9];
        // Names count from 1 while the pushed index counts from 0. For example, ButtonEnding_3
        // calls EndingButtonPushed(2). Each TextEnding_ label sits inside its button, and Game
        // treats it as a title by its prefix.
        for (int i = 0; i < 9; i++)
        {
            int index = i;
            lc._ButtonEndings[i] = Btn("ButtonEnding_" + (i + 1), ui, () => lc.EndingButtonPushed(index));
            lc._TextEndings[i] = Text("TextEnding_" + (i + 1), lc._ButtonEndings[i].transform, "");
        }
        Btn("ButtonBack", ui, lc.BackButtonPushed);
    }

    static void BuildRanking()
    {
        var controller = Obj("RankingSceneController");
        var rc = controller.AddComponent<RankingSceneController>();
        controller.AddComponent<DataManager>();
        var ui = Obj("Canvas").transform;
        ui.gameObject.AddComponent<Canvas>();
        // TextPoint is one of Game's title names, so the score shows on the report's title line.
        rc._TextPoint = Text("TextPoint", ui, "");
        Btn("ButtonBack", ui, rc.BackButtonPushed);
    }

    // The cross-promotion object: kept across scenes (DontDestroyOnLoad in its Awake), built once.
    static void BuildADRenkei()
    {
        // The object found here is the one added last in this method. Any scene built after it
        // returns here and skips every line below.
        if (GameObject.Find("ADRenkeiCR") != null) return;

        var panel = Obj("PanelADRenkeiCR");
        panel.AddComponent<Animator>();
        var pc = panel.AddComponent<PanelADRenkeiCR>();
        // Content is a private field of the panel, set by reflection just as a scene file would
        // fill it.
        Set(pc, "Content", Obj("Content", panel.transform).transform);
        // its close button: the panel's close, then the end of its hide animation (an animation event)
        Btn("ButtonCloseADRenkei", panel.transform, pc.ButtonClosePushed).onClick.AddListener(pc.SetActiveFalse_Self);
        // and the end of its show animation, each time it shows (an animation event too)
        panel.AddComponent<ShowAnimationEnd>();
        // This is the template for each app's button. Its Image is on the root and is its icon,
        // and its three texts are children. It is handed to Host.MakePrefab and stored in the
        // panel's PrefabADRenKeiButton field.
        var button = Obj("ButtonADRenkeiCR");
        var bc = button.AddComponent<ButtonADRenkeiCR>();
        bc.ImageIcon = button.AddComponent<Image>();
        bc.TextAppName = Text("TextAppName", button.transform, "");
        bc.TextDescription = Text("TextDescription", button.transform, "");
        bc.TextDescription_Long = Text("TextDescription_Long", button.transform, "");
        button.AddComponent<Button>();
        Set(pc, "PrefabADRenKeiButton", Host.MakePrefab(bc));

        var small = Obj("PanelADRenkei_SmallCR");
        small.AddComponent<Animator>();
        small.AddComponent<Button>();
        var sc = small.AddComponent<PanelADRenkei_SmallCR>();
        sc.ImageIcon = Img("ImageIcon", small.transform);

        // The ADRenkeiCR object gets both panel templates and MySelf through its private fields.
        var ad = Obj("ADRenkeiCR").AddComponent<ADRenkeiCR>();
        Set(ad, "PrefabPanelADRenkeiCR", Host.MakePrefab(pc));
        Set(ad, "PrefabPanelADRenkeiCR_Small", Host.MakePrefab(sc));
        Set(ad, "MySelf", ADRenkeiCR.Apps.TimeMachine);
    }

    static ChangeColor MakeChangeColor()
    {
        var cc = Obj("ChangeColor").AddComponent<ChangeColor>();
        // There are 12 head and 12 body sprites, Head_0 to Head_11 and Body_0 to Body_11, built
        // the same way for the main scene and the colour scene.
        cc._ImagesHead = new Sprite[12];
        cc._ImagesBody = new Sprite[12];
        for (int i = 0; i < 12; i++)
        {
            cc._ImagesHead[i] = Placeholder("Head_" + i);
            cc._ImagesBody[i] = Placeholder("Body_" + i);
        }
        return cc;
    }

    static void SetClips(GameController gc)
    {
        gc.AC_BGM1 = new AudioClip();
        gc.AC_Opening = new AudioClip();
        gc.AC_Text = new AudioClip();
        gc.AC_Noize = new AudioClip();
        gc.AC_Put = new AudioClip();
        gc.AC_Button = new AudioClip();
        gc.AC_Result = new AudioClip();
    }

    // ---- small helpers ----

    static Sprite Placeholder(string name)
    {
        // Covers the whole 4 by 4 texture, with its pivot at the bottom-left corner
        // (Vector2.zero).
        var sprite = UnityEngine.Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), Vector2.zero);
        sprite.name = name;
        return sprite;
    }

    static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name);
        // The active flag is set before parenting, and SetParent with false keeps the local
        // transform rather than the world one. With no parent the object stays at the scene's
        // root.
        go.SetActive(active);
        if (parent != null) go.transform.SetParent(parent, false);
        return go;
    }

    // A sprite object with an Animator (the scripts trigger their animations)
    static SpriteRenderer Sprite(string name, Transform parent)
    {
        var go = Obj(name, parent);
        go.AddComponent<Animator>();
        return go.AddComponent<SpriteRenderer>();
    }

    static Text Text(string name, Transform parent, string text, bool active = true)
    {
        // The active flag applies to the text's own object. Its parent's state is left as it is.
        var t = Obj(name, parent, active).AddComponent<Text>();
        t.text = text;
        return t;
    }

    static Image Img(string name, Transform parent, bool active = true) => Obj(name, parent, active).AddComponent<Image>();

    static Button Btn(string name, Transform parent, UnityEngine.Events.UnityAction onClick)
    {
        // Buttons are always created active. Each gets an Image and then the Button, and the given
        // action becomes its first click listener.
        var go = Obj(name, parent);
        go.AddComponent<Image>();
        var b = go.AddComponent<Button>();
        b.onClick.AddListener(onClick);
        return b;
    }

    // Sets a private [SerializeField] field, as the scene file does.
    static void Set(object target, string field, object value)
    {
        // The walk climbs through base types because GetField with NonPublic does not return
        // private fields declared on a base class. If no type in the chain has the field, it
        // throws MissingFieldException.
        for (var t = target.GetType(); t != null; t = t.BaseType)
        {
            var f = t.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (f != null) { f.SetValue(target, value); return; }
        }
        throw new MissingFieldException(target.GetType().Name, field);
    }
}

// The other-games panel's show animation, played when the panel is shown: its animation event calls ButtonAllActive.
class ShowAnimationEnd : MonoBehaviour
{
    /// <summary>
    /// This needs a PanelADRenkeiCR on the same object. BuildADRenkei adds both components to
    /// PanelADRenkeiCR, with that panel added first.
    /// </summary>
    void OnEnable() => GetComponent<PanelADRenkeiCR>().ButtonAllActive();
}
