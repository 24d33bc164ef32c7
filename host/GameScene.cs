// The engine's part: builds the Loading and Game scenes, the prefabs and the blank placeholder art
// in code, as Unity would from the project's scene and prefab assets.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Start registers one builder per scene name and opens Loading; Game is built only when a load
/// asks for it. Each builder makes its roots inactive, adds children and components under them and
/// points component fields at those children. It activates the roots only once every field is set.
/// Templates that the game copies go under a Prefabs root, which BuildGame creates first and never
/// activates, so every later builder relies on the static prefabs field. Some builders also find
/// objects made by earlier ones by path, so the call order in BuildGame and BuildCanvas matters.
/// Sprites, audio clips and animation clips are empty objects that carry only a name and, for
/// clips, a length.
/// </summary>
public static class GameScene
{
    // Prefab templates live under this root, which stays inactive.
    private static Transform prefabs;

    /// <summary>
    /// Registers both scenes and opens the first, Loading.
    /// </summary>
    public static void Start()
    {
        SceneManager.RegisterScene("Loading", BuildLoading);
        SceneManager.RegisterScene("Game", BuildGame);
        SceneManager.LoadScene("Loading");
    }

    private static void BuildLoading()
    {
        GameObject canvas = Root("Canvas");
        canvas.AddComponent<Canvas>();
        Loading loading = Add<Loading>("Loading", canvas.transform);
        loading.loadingSlider = Img("Bar", loading.transform, "LoadingBar");
        // The bar starts empty to match the 0% text.
        loading.loadingSlider.fillAmount = 0;
        loading.loadingText = Txt("Text", loading.transform, "0%");
        // The root is activated last, after the Loading component's bar and text fields are set.
        canvas.SetActive(true);
    }

    private static void BuildGame()
    {
        GameObject prefabRoot = Root("Prefabs");
        // This must come first: BuildAssets, Body, RoadNode and the dialog builders all parent
        // their templates under prefabs.
        prefabs = prefabRoot.transform;

        GameObject launchGo = Root("Launch");
        Launch launch = launchGo.AddComponent<Launch>();
        ScriptableObjectAssetsCtr assets = launchGo.AddComponent<ScriptableObjectAssetsCtr>();
        // SkinSys later reaches these configs through Launch.Instance.ScriptableObjectAssetsCtr.
        launch.ScriptableObjectAssetsCtr = assets;
        BuildAssets(assets);

        GameObject systems = Root("Systems");
        // BuildSystems reads the gun count from the loaded config and creates Systems/UICamera,
        // which BuildCanvas looks up, so this order must hold.
        BuildSystems(systems.transform, assets);

        GameObject environment = Root("Environment");
        BuildEnvironment(environment.transform);

        GameObject canvas = Root("Canvas");
        BuildCanvas(canvas, assets);

        // Prefabs is never activated, so its templates stay inactive in the hierarchy and print
        // shows nothing for that root.
        launchGo.SetActive(true);
        systems.SetActive(true);
        environment.SetActive(true);
        canvas.SetActive(true);
    }

    private static void BuildAssets(ScriptableObjectAssetsCtr assets)
    {
        // Five configs come from Resources, and everything below reads their infoList, so each one
        // must load.
        assets.stageConfig = Resources.Load<StageConfig>("StageConfig");
        assets.gunConfig = Resources.Load<GunConfig>("GunConfig");
        assets.playerModeConfig = Resources.Load<PlayerModeConfig>("PlayerModeConfig");
        assets.trailConfig = Resources.Load<TrailConfig>("TrailConfig");
        assets.signInConfig = Resources.Load<SignInConfig>("SignInConfig");

        assets._playerModeListConfig = ScriptableObject.CreateInstance<PlayerModeListConfig>();
        // There is one body per player mode, named after its modeName and kept in config order, so
        // a mode can be found by that name.
        assets._playerModeListConfig.modeList = assets.playerModeConfig.infoList.Select(info => Body(info.modeName)).ToList();
        assets._gunListConfig = ScriptableObject.CreateInstance<GunListConfig>();
        // Gun objects and gun icons come from the same infoList. For guns A and B there are
        // objects A and B and sprites A and B, so GunIconListConfig.GetObject finds an icon by
        // gunName.
        assets._gunListConfig.modeList_Gun = assets.gunConfig.infoList.Select(info => Go(info.gunName, prefabs)).ToList();
        assets._trailListConfig = ScriptableObject.CreateInstance<TrailListConfig>();
        // Trail objects and trail icons likewise share trailName.
        assets._trailListConfig.modeList = assets.trailConfig.infoList.Select(info => Go(info.trailName, prefabs)).ToList();
        assets._gunIconListConfig = ScriptableObject.CreateInstance<GunIconListConfig>();
        assets._gunIconListConfig.spriteList = assets.gunConfig.infoList.Select(info => Blank(info.gunName)).ToList();
        assets._trailIconListConfig = ScriptableObject.CreateInstance<TrailIconListConfig>();
        assets._trailIconListConfig.spriteList = assets.trailConfig.infoList.Select(info => Blank(info.trailName)).ToList();
    }

    // A body model: its palms, its clips and a mesh to tint.
    private static GameObject Body(string name)
    {
        GameObject go = Go(name, prefabs);
        AvatarControl avatar = go.AddComponent<AvatarControl>();
        // SkinSys parents the trail to palmLNode and the gun to palmRNode.
        avatar.palmLNode = Go("PalmL", go.transform).transform;
        avatar.palmRNode = Go("PalmR", go.transform).transform;
        // Lengths are in seconds. SkinSys.ChangeModeAni asks for the ChangingRole clip by name.
        avatar.anim = Anim(go, ("ChangingRole", 1f), ("Show_01", 1f), ("Show_02", 2f), ("Win", 1f), ("Lose", 1f));
        Renderer mesh = Add<Renderer>("Mesh", go.transform);
        // Each body gets its own Material instance rather than a shared one.
        mesh.material = new Material();
        avatar.renderers = new[] { mesh };
        return go;
    }

    private static void BuildSystems(Transform systems, ScriptableObjectAssetsCtr assets)
    {
        SDKControl sdk = Add<SDKControl>("SDKControl", systems);
        sdk.examplex = sdk.gameObject.AddComponent<Example>();

        SoundSys sound = Add<SoundSys>("SoundSys", systems);
        sound.bgMusicSource = Add<AudioSource>("BgMusic", sound.transform);
        sound.soundEffectSource = Add<AudioSource>("SoundEffect", sound.transform);
        sound.bgMusic = Clip("BgMusic");
        // There is one clip per SoundType name, named after it and ordered as Enum.GetNames
        // returns them, by the enum's values.
        sound.clipArray = System.Enum.GetNames(typeof(SoundType)).Select(Clip).ToArray();

        PlayerController player = Add<PlayerController>("Player", systems);
        player.gameObject.AddComponent<SkinSys>();
        // This is an inactive template. CreateUpGradeEffect copies it under the player, activates
        // the copy and destroys it after one second.
        player.upGradeEffect = Go("UpGradeEffect", prefabs, false);
        // Unlike the template above, this is a live child of Player, so DestroyCrossLine removes
        // the one in the scene.
        player.crossLine = Go("CrossLine", player.transform);

        UIShowModeSys show = Add<UIShowModeSys>("ShowMode", systems);
        show.parentTrans = Go("Stand", show.transform).transform;
        // There is one slot per gun, two units apart along x: with four guns the slots sit at x 0,
        // 2, 4 and 6.
        show.transformArray = Enumerable.Range(0, assets.gunConfig.infoList.Count).Select(i => At(Go("Slot" + i, show.transform), new Vector3(i * 2, 0, 0)).transform).ToArray();
        show.mainModeTras = Go("Main", show.transform).transform;

        Add<Screenshot>("Screenshot", systems);
        Add<Camera>("UICamera", systems);

        SceneGen gen = Add<SceneGen>("SceneGen", systems);
        // There is one prop template per PropType name, each called Prop_ followed by the name.
        gen.propPrefabs = System.Enum.GetNames(typeof(PropType)).Select(name => Go("Prop_" + name, prefabs)).ToArray();
        RoadClip road = Add<RoadClip>("Road", gen.transform);
        gen.roadClip = road;
        road.num = 3;
        road.roadNodeRoot = Go("RoadNodes", road.transform).transform;
        road.environmentPrefab = Go("Scenery", prefabs);
        // Two node templates are made, 30 and 40 units long.
        road.roadNodes = new List<GameObject> { RoadNode("RoadNode_01", 30), RoadNode("RoadNode_02", 40) };
    }

    // A road node: a formation of three points, its obstacles, a spring spawner and a prop spawner.
    private static GameObject RoadNode(string name, float length)
    {
        GameObject go = Go(name, prefabs);
        RoadClipNode node = go.AddComponent<RoadClipNode>();
        node.nodeLength = length;
        node.obstacleRoot = Go("Obstacles", go.transform).transform;
        node.obstacleList = new List<GameObject> { Go("Obstacle_01", prefabs), Go("Obstacle_02", prefabs) };
        RootList formation = Add<RootList>("Formation", go.transform);
        // The three points sit at x -3, 0 and 3, halfway along the node: z 15 for a 30-unit node
        // and z 20 for a 40-unit one.
        formation.listPos = Enumerable.Range(0, 3).Select(i => At(Go("Point" + i, formation.transform), new Vector3(i * 3 - 3, 0, length / 2)).transform).ToList();
        node.listRootPoss = new List<RootList> { formation };
        // The spring spawner sits 5 units before the node's end, for example z 25 on a 30-unit
        // node.
        Spawner spring = At(Go("SpringSpawner", go.transform), new Vector3(0, 0, length - 5)).AddComponent<Spawner>();
        spring.prefab = Go("SpringUp", prefabs);
        // The trigger goes on the template, so any copy of the template carries one.
        spring.prefab.AddComponent<SpringUpTrigger>();
        spring.isSpringUp = true;
        // A gold prop spawner sits at a fixed spot near the node's start.
        At(Go("PropsSpawner", go.transform), new Vector3(2, 0, 5)).AddComponent<PropsSpawner>().type = PropType.Gold;
        return go;
    }

    private static void BuildEnvironment(Transform environment)
    {
        TestEnvironment env = environment.gameObject.AddComponent<TestEnvironment>();
        env.loopEnvironment = Go("Loop", environment);
        for (int i = 0; i < 2; i++)
        {
            // Two boxes are made: Box_01 at x -5 and Box_02 at x 5, both 20 up and 100 ahead.
            At(Go("Box_0" + (i + 1), environment), new Vector3(i * 10 - 5, 20, 100)).AddComponent<SceneBoxMove>();
        }
        ScrollForwardTrigger trigger = At(Go("ScrollForward", environment), new Vector3(0, 0, 60)).AddComponent<ScrollForwardTrigger>();
        // isTrigger makes the collider a trigger volume, and the host's enter command can send
        // OnTriggerEnter to this object.
        trigger.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        trigger.Obstacle = Go("Obstacle", trigger.transform).transform;
        trigger.FObstacle = Go("FObstacle", trigger.transform).transform;
    }

    private static void BuildCanvas(GameObject canvasGo, ScriptableObjectAssetsCtr assets)
    {
        Transform canvas = canvasGo.transform;
        // This needs Systems/UICamera from BuildSystems; without it, GetComponent is called on
        // null.
        canvasGo.AddComponent<Canvas>().worldCamera = Engine.Find("Systems/UICamera").GetComponent<Camera>();
        UIMgr ui = canvasGo.AddComponent<UIMgr>();

        MainWindow main = Add<MainWindow>("MainWindow", canvas);
        main.fadeAni = Anim(main.gameObject, ("MainWindow_FadeIn", 0.3f));
        // There is one upgrade row per PropertiesType value, named after the value, each with
        // percent, price, mask and two animated parts.
        foreach (PropertiesType type in System.Enum.GetValues(typeof(PropertiesType)))
        {
            PropertiesItem item = Add<PropertiesItem>(type.ToString(), main.transform);
            item.type = type;
            item.propertiesNum = Txt("Percent", item.transform);
            item.coinNum = Txt("Price", item.transform);
            item.coinMaskGo = Go("CoinMask", item.transform);
            item.iconAni = Anim(Go("Icon", item.transform), ("Upgrade_Animation_Fire", 1f));
            item.upGradeAni = Anim(Go("UpGrade", item.transform), ("up_grade_icon_ani", 0.5f));
        }

        // BuildSkinDlg must run before BuildGunDlg, which reuses the PageDot template that
        // BuildSkinDlg creates.
        BuildSkinDlg(canvas);
        BuildGunDlg(canvas);
        BuildSettingDlg(canvas);
        BuildSignInDlg(canvas);
        GameObject result = BuildResultDlg(canvas);
        BuildNewUIDlg(canvas);
        GameObject box = BuildBoxDlg(canvas);
        BossAwardDlg boss = Add<BossAwardDlg>("BossAwardDlg", canvas, false);
        boss.modeParent = Go("ModeParent", boss.transform).transform;
        // UnLockGunDlg and VictoryVedioDlg are bare inactive objects with no components, while the
        // box and result dialogs are returned by their builders.
        ui.dlgArray = new[] { box, Go("UnLockGunDlg", canvas, false), Go("VictoryVedioDlg", canvas, false), result };
        ui.tipArray = new[] { Go("ForceGuideTip", canvas, false) };

        ShowDynamicTextMgr hint = canvasGo.AddComponent<ShowDynamicTextMgr>();
        hint.hintText = Txt("HintText", canvas);
        // The hint starts hidden; ShowHintText shows it, and its timer hides it again.
        hint.hintText.gameObject.SetActive(false);
        MaskDynamicMgr mask = canvasGo.AddComponent<MaskDynamicMgr>();
        mask.eventMask = Go("EventMask", canvas, false);
        mask.maskAni = Anim(Go("MaskEffect", canvas, false), ("Mask_Effect", 0.5f));
        UIAnimPool pool = canvasGo.AddComponent<UIAnimPool>();
        pool.powNumEffect = Go("PowNumEffect", prefabs, false);
        pool.goldEffect = Go("GoldEffect", prefabs, false);
        // UIAnimaPool_2 shares the very GoldEffect template object that UIAnimPool holds.
        canvasGo.AddComponent<UIAnimaPool_2>().goldEffect = pool.goldEffect;
    }

    private static void BuildSkinDlg(Transform canvas)
    {
        SkinDlg dlg = Add<SkinDlg>("SkinDlg", canvas, false);
        dlg.goldText = Txt("GoldText", dlg.transform);
        dlg.iconColor = new[] { Color.white, Color.gray, new Color(1, 0.6f, 0) };
        // Three tab buttons are made, each an Image with an Icon child.
        dlg.skinBtns = new[] { "BodyBtn", "GunBtn", "TrailBtn" }.Select(name => TabButton(name, dlg.transform)).ToArray();

        ScrollGroup scroll = PagedScroll(dlg.transform);
        SkinTotalGroup total = Add<SkinTotalGroup>("Content", scroll.transform);
        dlg._skinTotalGroup = total;
        total.scrollGroup = scroll;
        total.selectGrounp = Go("PageDots", dlg.transform).transform;
        // This is the shared PageDot template: it is made here under Prefabs and then set
        // inactive, and BuildGunDlg finds it at Prefabs/PageDot.
        total.selectPrefab = Img("PageDot", prefabs, "PageDot").gameObject;
        total.selectPrefab.SetActive(false);
        total.selectColors = new[] { Color.gray, Color.white };

        // The item and group templates stay inactive under Prefabs. The group holds the item
        // template, and the total group holds the group template.
        SkinItem item = Add<SkinItem>("SkinItem", prefabs, false);
        item.iconGo = Img("Icon", item.transform).gameObject;
        item.bgImage = Img("Bg", item.transform);
        // These are three background sprites, in the order locked, owned, worn.
        item.bgSprite = Sprites("SkinBg_Locked", "SkinBg_Owned", "SkinBg_Worn");
        item.selectGo = Go("Select", item.transform);
        item.randomGo = Go("Random", item.transform);
        item.maskGo = Go("Mask", item.transform);
        item.modeGo = Go("Mode", item.transform);
        item.bossSignGo = Go("BossSign", item.transform);
        item.mesText = Txt("Text", item.bossSignGo.transform);
        SkinItemGroup group = Add<SkinItemGroup>("SkinItemGroup", prefabs, false);
        group.itemGo = item.gameObject;
        total.itemGroupGo = group.gameObject;

        // This is the section header template, with two pairs of title sprites and three colors.
        SegmentationMessage header = Add<SegmentationMessage>("Segmentation", prefabs, false);
        header.leftBoundaryImage = Img("Left", header.transform);
        header.vedioIconImage = Img("Icon", header.transform);
        header.descText = Txt("Desc", header.transform);
        header.getCount = Txt("Count", header.transform);
        header.bodyIcon = Img("BodyIcon", header.transform);
        header.rightBoundaryImage = Img("Right", header.transform);
        header.colorArray = new[] { new Color(1, 0.8f, 0), Color.green, Color.red };
        header.title_1_sprites = Sprites("Title_Gold", "Title_Boss");
        header.title_2_sprites = Sprites("Title_Body", "Title_Trail");
        total.segmentationGo = header.gameObject;

        UnlockBtn unlock = Add<UnlockBtn>("UnlockBtn", dlg.transform);
        total.unLockBtn = unlock;
        // UnlockBtn keeps a reference back to its dialog.
        unlock._skinDlg = dlg;
        unlock.randomBtn = Img("RandomBtn", unlock.transform).gameObject;
        unlock.payText = Txt("Price", unlock.randomBtn.transform);
        unlock.btnSprites = Sprites("RandomBtn_Short", "RandomBtn_Enough");
        unlock.vedioGo = Go("VedioBtn", unlock.transform);
        unlock.boxGo = Go("BoxHint", unlock.transform);
        unlock.bossGo = Go("BossHint", unlock.transform);
        unlock.bossText = Txt("Text", unlock.bossGo.transform);
        unlock.fullGo = Go("Full", unlock.transform);

        SkinRenderTextureCamera render = Add<SkinRenderTextureCamera>("RenderCamera", dlg.transform);
        // The render camera is handed the same ScrollRect that the paged view created.
        render.scrollRect = scroll.GetComponent<ScrollRect>();
        render.camera = Add<Camera>("Camera", render.transform);
    }

    private static GameObject TabButton(string name, Transform parent)
    {
        Image btn = Img(name, parent);
        Img("Icon", btn.transform);
        return btn.gameObject;
    }

    // The horizontal pages: a ScrollRect with its ScrollGroup.
    private static ScrollGroup PagedScroll(Transform dlg)
    {
        GameObject go = Go("ScrollView", dlg);
        go.AddComponent<ScrollRect>();
        // ScrollRect and ScrollGroup share one object, which is where the host's drag command
        // finds both.
        return go.AddComponent<ScrollGroup>();
    }

    private static void BuildGunDlg(Transform canvas)
    {
        // The gun dialog is a plain inactive object, and its components live on its children.
        GameObject dlg = Go("GunDlg", canvas, false);
        ScrollGroup scroll = PagedScroll(dlg.transform);
        GunTotalGroup total = Add<GunTotalGroup>("Content", scroll.transform);
        total.scrollGroup = scroll;
        total.selectGrounp = Go("PageDots", dlg.transform).transform;
        // The template is found by path, so this is null if BuildSkinDlg has not run.
        total.selectPrefab = Engine.Find("Prefabs/PageDot");
        total.selectColors = new[] { Color.gray, Color.white };

        GunItem item = Add<GunItem>("GunItem", prefabs, false);
        item.selectGo = Go("Select", item.transform);
        item.loadImage = Img("Load", item.transform);
        // There are four grade sprites, from white to orange.
        item.loadLevelSprite = Sprites("Grade_White", "Grade_Blue", "Grade_Violet", "Grade_Orange");
        item.icon = Img("Icon", item.transform);
        item.fireGo = Go("Fire", item.transform);
        item.fireText = Txt("FireText", item.transform);
        item.vedioGo = Go("Vedio", item.transform);
        item.vedioText = Txt("Text", item.vedioGo.transform);
        item.conditionsGo = Go("Conditions", item.transform);
        item.maskGo = Go("Mask", item.transform);
        item.unLockGo = Go("Lock", item.transform);
        item.newImage = Go("New", item.transform);
        GunGroup group = Add<GunGroup>("GunGroup", prefabs, false);
        group.itemGo = item.gameObject;
        total.itemGroupGo = group.gameObject;

        GunPanel panel = Add<GunPanel>("GunPanel", dlg.transform);
        panel.fireText = Txt("Fire", panel.transform);
        panel.shootText = Txt("ShootSpeed", panel.transform);
        panel.coinNumberText = Txt("Gold", panel.transform);
        panel.buyBtn = Img("BuyBtn", panel.transform).gameObject;
        panel.payText = Txt("Price", panel.buyBtn.transform);
        panel.levelBtn = Img("LevelBtn", panel.transform).gameObject;
        panel.goldText = Txt("Price", panel.levelBtn.transform);
        panel.fullBtn = Go("FullBtn", panel.transform);
        panel.unLockTitle = Txt("UnLockTitle", panel.transform).gameObject;
        panel.upHintEffect = Go("UpHint", panel.transform);
        // The three button sprites come in the order short, buy, level up.
        panel.btnSprite = Sprites("Btn_Short", "Btn_Buy", "Btn_LevelUp");
        panel.gunTransParent = Go("Effects", panel.transform).transform;
        panel.upLevelEffect = Go("UpLevelEffect", prefabs, false);
        panel.buyEffect = Go("BuyEffect", prefabs, false);
    }

    private static void BuildSettingDlg(Transform canvas)
    {
        SettingDlg dlg = Add<SettingDlg>("SettingDlg", canvas, false);
        dlg.voiceSwitch = Switch("VoiceSwitch", dlg.transform);
        dlg.vibrateSwitch = Switch("VibrateSwitch", dlg.transform);
    }

    private static SwitchUI Switch(string name, Transform parent)
    {
        SwitchUI sw = Add<SwitchUI>(name, parent);
        // Each switch is an On image and an Off image with named sprites.
        sw.onGo = Img("On", sw.transform, "Switch_On").gameObject;
        sw.offGo = Img("Off", sw.transform, "Switch_Off").gameObject;
        return sw;
    }

    private static void BuildSignInDlg(Transform canvas)
    {
        SignInDlg dlg = Add<SignInDlg>("SignInDlg", canvas, false);
        Transform panel = Go("Panel", dlg.transform).transform;
        // DlgAction targets the inner panel, not the dialog object.
        dlg.gameObject.AddComponent<DlgAction>().target = panel;
        dlg.itemList = new List<SignInItem>();
        // Seven day items, Day1 to Day7, are placed under the panel in order.
        for (int i = 1; i <= 7; i++)
        {
            SignInItem item = Add<SignInItem>("Day" + i, panel);
            item.dayText = Txt("Day", item.transform);
            item.goldIcon = Img("GoldIcon", item.transform, "Icon_Gold").gameObject;
            item.powIcon = Img("PowIcon", item.transform, "Icon_Pow").gameObject;
            item.trailImage = Img("TrailImage", item.transform);
            item.gunImage = Img("GunImage", item.transform);
            item.modeParent = Go("ModeParent", item.transform);
            item.mesText = Txt("Message", item.transform);
            item.loadImage = Img("Load", item.transform);
            // Every day item gets its own array holding all seven sprites, SignIn_Day1 to
            // SignIn_Day7.
            item.loadSprites = Sprites(Enumerable.Range(1, 7).Select(day => "SignIn_Day" + day).ToArray());
            item.maskGo = Go("Mask", item.transform);
            item.selectGo = Go("Select", item.transform);
            item.gouGo = Go("Tick", item.transform);
            dlg.itemList.Add(item);
        }
        dlg.normalGo = Go("GetBtn", panel);
        dlg.doubleGo = Go("DoubleBtn", panel);
        dlg.doubleGo.AddComponent<VedioButtonAnimation>();
        dlg.exitGo = Go("ExitBtn", panel);
        dlg.overGo = Go("Over", panel);
    }

    private static GameObject BuildResultDlg(Transform canvas)
    {
        ResultDlg dlg = Add<ResultDlg>("ResultDlg", canvas, false);
        dlg.SecondPanel = Go("SecondPanel", dlg.transform);
        ResultFirstPanel first = Add<ResultFirstPanel>("FirstPanel", dlg.transform);
        first.resultDlg = dlg;
        dlg.FristPanel = first.gameObject;
        AnimationClip clip = new AnimationClip { name = "FirstPanel_Animation", length = 0.5f };
        // An event at the clip's last moment, 0.5 seconds, names OnFunction.
        clip.AddEvent(new AnimationEvent { time = 0.5f, functionName = "OnFunction" });
        // Anim is called with no clips only to add the Animation; then this clip, with its event,
        // is added by hand.
        Anim(first.gameObject).AddClip(clip, clip.name);
        Transform panel = first.transform;
        // The title, big, small and gold background images are set here, and the victory and
        // failure sprite triples follow the same title, big, small order.
        dlg.resulImage = new ResultImage { titleImage = Img("Title", panel), bigImage = Img("Big", panel), smallImage = Img("Small", panel), goldImage = Img("GoldBg", panel) };
        dlg.victorySprite = Sprites("Victory_Title", "Victory_Big", "Victory_Small");
        dlg.failtureSprite = Sprites("Failure_Title", "Failure_Big", "Failure_Small");
        dlg.shallowColor = new Color(1, 0.9f, 0.5f);
        dlg.deepColor = new Color(0.4f, 0.4f, 0.5f);
        dlg.awardItem = new[] { Go("KillAward", panel), Go("LevelAward", panel) };
        dlg.awardGoldText = Txt("AwardGold", panel);
        // The award gold text also carries a TweenScale, which goldTween refers to.
        dlg.goldTween = dlg.awardGoldText.gameObject.AddComponent<TweenScale>();
        dlg.enemyGoldText = Txt("Text", Go("EnemyGold", panel).transform);
        dlg.doubleRewardBtn = Go("DoubleBtn", panel);
        dlg.doubleRewardBtn.AddComponent<VedioButtonAnimation>();
        dlg.openBoxBtn = Go("OpenBoxBtn", panel);
        dlg.passEffect = Go("PassEffect", dlg.transform);
        return dlg.gameObject;
    }

    private static void BuildNewUIDlg(Transform canvas)
    {
        NewUIDlg dlg = Add<NewUIDlg>("NewUIDlg", canvas, false);
        SecendPanel panel = Add<SecendPanel>("SecendPanel", dlg.transform);
        panel._dlg = dlg;
        dlg.secendPanel = panel;
        panel.keySprite = Sprites("Key_On", "Key_Off");
        panel.keyGoArray = new Image[3];
        panel.pointGoArray = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            panel.keyGoArray[i] = Img("Key" + i, panel.transform);
            // Each key gets a disabled TweenScale and each point a disabled TweenAlpha, so none of
            // them plays until it is turned on.
            panel.keyGoArray[i].gameObject.AddComponent<TweenScale>().enabled = false;
            panel.pointGoArray[i] = Img("Point" + i, panel.transform, "Key_Point").gameObject;
            panel.pointGoArray[i].AddComponent<TweenAlpha>().enabled = false;
        }
        panel.continueBtn = Go("ContinueBtn", panel.transform);
        panel.vedioBtn = Go("VedioBtn", panel.transform);
        panel.goLootBtn = Go("GoLootBtn", panel.transform);
    }

    private static GameObject BuildBoxDlg(Transform canvas)
    {
        BoxDlg dlg = Add<BoxDlg>("BoxDlg", canvas, false);
        dlg.goldText = Txt("GoldText", dlg.transform);
        dlg.keyControlGo = Go("Keys", dlg.transform);
        // Three key images, Key0 to Key2, all use the Key_On sprite.
        dlg.keyGo = Enumerable.Range(0, 3).Select(i => Img("Key" + i, dlg.keyControlGo.transform, "Key_On").gameObject).ToArray();
        dlg.vedioButtonGo = Go("VedioBtn", dlg.transform);
        dlg.homeButtonGo = Go("HomeBtn", dlg.transform);
        Transform top = Go("TopAward", dlg.transform).transform;
        dlg.goldAwardGo = Go("Gold", top);
        dlg.awardGoldText = Txt("Text", dlg.goldAwardGo.transform);
        dlg.skinGo = Go("Skin", top);
        dlg.trailGo = Img("Trail", top).gameObject;

        BoxGroup group = Add<BoxGroup>("BoxGroup", dlg.transform);
        group._boxDlg = dlg;
        BoxItem item = Add<BoxItem>("BoxItem", prefabs, false);
        item.boxGo = Go("Box", item.transform);
        // The Idel clip lasts one second and Open half a second.
        Anim(item.boxGo, ("Idel", 1f), ("Open", 0.5f));
        item.modeParent = Go("ModeParent", item.transform);
        item.goldGo = Go("Gold", item.transform);
        item.goldText = Txt("Text", item.goldGo.transform);
        item.trailingIconGo = Img("TrailIcon", item.transform).gameObject;
        // This template is active itself but still sits under the inactive Prefabs root.
        item.openBoxEfffect = Go("OpenBoxEffect", prefabs);
        group.itemGo = item.gameObject;
        return dlg.gameObject;
    }

    // A scene root, kept inactive while it is built.
    private static GameObject Root(string name)
    {
        GameObject go = new GameObject(name);
        // The root is inactive from the start, so nothing under it is active while fields are
        // still unset.
        go.SetActive(false);
        return go;
    }

    private static GameObject Go(string name, Transform parent, bool active = true)
    {
        GameObject go = new GameObject(name);
        // The active flag is set before parenting; callers pass false for templates and hidden
        // dialogs.
        go.SetActive(active);
        // worldPositionStays false keeps the new object's local position at zero under its parent.
        go.transform.SetParent(parent, false);
        return go;
    }

    private static T Add<T>(string name, Transform parent, bool active = true) where T : Component
    {
        return Go(name, parent, active).AddComponent<T>();
    }

    private static GameObject At(GameObject go, Vector3 localPosition)
    {
        go.transform.localPosition = localPosition;
        // Returns the same object so that a call can be chained straight into AddComponent.
        return go;
    }

    private static Text Txt(string name, Transform parent, string text = "")
    {
        Text t = Add<Text>(name, parent);
        t.text = text;
        return t;
    }

    private static Image Img(string name, Transform parent, string sprite = null)
    {
        Image image = Add<Image>(name, parent);
        // With no sprite name, the sprite stays null, which print shows as none. Every call makes
        // a new Sprite, even for a repeated name.
        image.sprite = sprite == null ? null : Blank(sprite);
        return image;
    }

    // Blank placeholder art, named after what names it.
    private static Sprite Blank(string name)
    {
        return new Sprite { name = name };
    }

    private static Sprite[] Sprites(params string[] names)
    {
        // The sprites come back in the order of the names given.
        return names.Select(Blank).ToArray();
    }

    private static AudioClipStruct Clip(string name)
    {
        // Each sound is a struct that wraps one new, named AudioClip.
        return new AudioClipStruct { clip = new AudioClip { name = name } };
    }

    private static Animation Anim(GameObject go, params (string name, float length)[] clips)
    {
        Animation anim = go.AddComponent<Animation>();
        foreach ((string name, float length) in clips)
        {
            // Each clip is registered under its own name; with no tuples, the Animation is left
            // empty.
            anim.AddClip(new AnimationClip { name = name, length = length }, name);
        }
        return anim;
    }
}
