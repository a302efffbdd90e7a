/*
 * Builds MainScene and GameOver in code and registers each builder with SceneManager by name. Each
 * builder first calls Begin, which makes an inactive scene root and a separate inactive holder for
 * templates. It then creates objects through Go, Add, Svc and Label, wires fields by hand and
 * registers templates with Resources. End runs last: by reflection it fills each still-null public
 * field of the components that Add or Track recorded, then activates the root. Root, holder and
 * made are shared by all helpers, so one build must finish before the next one begins.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Spine.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds the two scenes (there are no scene files): every component of src/ on a GameObject named
/// after its class, the fields the code reads wired to real objects, prefabs under an inactive holder.
/// Geometry: the canvas has scale 0.01 (100 px per world unit); the background m_bg rests at y 386 and
/// scrolls up by 100 px per metre; the scene fish sit under it at y -1060 + row*100, so the hook (at
/// canvas y 40 while the line hangs from the canvas) is at depth (m_bg.y - 1100) / 100.
/// </summary>
public static class Scenes
{
    /// <summary>The current scene's root (built inactive, activated once wired).</summary>
    public static GameObject Root;

    /// <summary>
    /// Parent of the current scene's templates. It is its own inactive root, so End's activation of
    /// Root never reaches it and the templates stay inactive.
    /// </summary>
    private static Transform holder;
    /// <summary>
    /// Components whose null public fields End fills. Add and Track append to it, and Begin and End
    /// clear it. Components added with a plain AddComponent are not in it, so End leaves their
    /// fields alone.
    /// </summary>
    private static readonly List<MonoBehaviour> made = new List<MonoBehaviour>();

    /// <summary>
    /// Text that End puts on the new child of a GameObject field whose name is a key. BuildMain
    /// also reads the m_MainPageTskPanel entry directly.
    /// </summary>
    private static readonly Dictionary<string, string> Labels = new Dictionary<string, string>
    {
        { "m_CD", "tap to cast" }, { "m_RedPic", "new fish in the aquarium" }, { "m_PerfactTx", "PERFECT!" },
        { "m_MaxObj", "MAX" }, { "m_AdObj", "free with an ad" }, { "m_UnpurchasedBtn", "Buy" },
        { "m_PurchasedNotUseBtn", "Use" }, { "m_EquipObj", "Use" }, { "m_NotHaveMoneyPic", "not enough coins" },
        { "m_BoxHuode", "from the Treasure Box" }, { "m_Tanhao", "!" }, { "m_New", "NEW" },
        { "m_LvGou", "[x] task done" }, { "m_LvQuan", "[ ] task running" }, { "jiantou", "<- drag the hook ->" },
        { "m_DoubleCoin", "x2 (ad)" }, { "m_ThreeCoin", "x3 (ad)" }, { "m_MainPageTskPanel", "check your task" },
        { "CloseBox", "closed chest" }, { "m_OpenBox", "opening..." }, { "m_ChiXuBox", "open chest" },
        { "m_LookAd", "watch an ad to open" }, { "m_Fangqi", "no thanks" }, { "GongXi", "Congratulations!" },
        { "m_ContnueBtn", "continue / share" }, { "BtnPanel", "next" }, { "jiantoushouzhi", "tap here" },
        { "m_BuyBtnObj", "remove ads" }, { "RightBtn", ">" }, { "LeftBtn", "<" },
        { "NewTimeLong", "NEW RECORD" }, { "ShareObject", "share" }, { "LoseObj", "task failed" },
        { "GetAwargObj", "get the award" }, { "GotAwardObj", "award collected" }, { "DoubleAwardObj", "double it (ad)" },
        { "TaoShengJiangliKuang", "escape award" }, { "AwardFishObj", "award: a fish" },
        { "AwardSpecailCoinObj", "award: special coins" }, { "LookAdAddCoinObj", "watch an ad: +coins" },
    };

    // Markers that the code only switches on later.
    private static readonly HashSet<string> Hidden = new HashSet<string>
    {
        "m_PerfactTx", "m_BoxHuode", "m_NotHaveMoneyPic", "NewFishCanGet", "AwardFishObj", "AwardSpecailCoinObj",
    };

    // Fields the code assigns before it reads them.
    private static readonly HashSet<string> Skip = new HashSet<string>
    {
        "currentCoinPrefab", "m_CurrentPlayerPrefab", "m_currentTx", "m_imagePrefab", "m_spr",
    };

    /// <summary>Registers the scene builders (again after a reset: a name is simply set again).</summary>
    public static void Register()
    {
        // Host.Start calls this and then loads a scene by name; LoadScene runs the builder
        // registered under that name.
        SceneManager.Register("MainScene", BuildMain);
        SceneManager.Register("GameOver", BuildGameOver);
    }

    /// <summary>
    /// Order matters: Begin sets holder before any template is made, hand wiring comes before End
    /// so End skips those fields, and End activates the scene last.
    /// </summary>
    private static void BuildMain()
    {
        Transform r = Begin("MainScene");

        // Prefabs: scene fish per fish id, the caught picture, coin popups, the rope point, effects.
        foreach (int id in Enumerable.Range(1, 47).Concat(Enumerable.Range(101, 44)).Concat(new[] { 201, 202, 203, 301 }))
        {
            // Range(1, 47) gives ids 1..47 and Range(101, 44) gives 101..144, so with the four
            // extra ids 95 templates of 200 px width are registered as Prefabs/SceneFish/<id>. Id
            // 301 among them gets no FishFreeMove.
            Resources.Register("Prefabs/SceneFish/" + id, Fish(holder, "Fish" + id, id, 200));
        }
        // The caught-fish picture template has FishPictureSet on its root and its Image on a child
        // named Image.
        GameObject picture = Go(holder, "FishPicture");
        picture.AddComponent<FishPictureSet>();
        Go(picture.transform, "Image").AddComponent<Image>();
        Resources.Register("Prefabs/FishPicture", picture);
        // Each popup template is made once, and the same object goes to both UI_GameController and
        // Gou below.
        GameObject coin = Popup("CoinPopup"), special = Popup("SpecialCoinPopup"), rare = Popup("RareCoinPopup");

        // Services (no panel holds them).
        Svc<VoiceContorller>(r);
        // Svc names each object after its class, so Host's tap can reach a service by its class
        // name, for example AdmobModeCeShi with Jone.
        Svc<UI_UnityAds>(r);
        Svc<FacebookAdsMessage>(r);
        Svc<RewardedVideoAdTest>(r);
        Svc<AdmobADSMessage>(r);
        Svc<UI_GoogleADShow>(r);
        Svc<InterstitialAdTest>(r);
        Svc<AdmobModeCeShi>(r);
        Svc<ModeCeShi>(r);
        Svc<LoadPlayerPrafabs>(r);
        Svc<DragShopBg>(r);
        Svc<UmengAnalytics>(r);
        Svc<LoginOut>(r);
        Svc<IapVerifyTest>(r);
        OffLine offLine = Svc<OffLine>(r);
        // The welcome panel starts inactive and holds the offline coin label as a child, so
        // showing the panel also shows the label.
        offLine.m_OffLinePanel = Label(offLine.transform, "m_OffLinePanel", "welcome back! offline earnings", false).gameObject;
        offLine.m_AddLineCoinText = Label(offLine.m_OffLinePanel.transform, "m_AddLineCoinText", "");

        // The camera and its trigger over the visible area (1080 x 1920 px = 10.8 x 19.2 units).
        GameObject cam = Go(r, "ControllerCameraCollider");
        // Camera.main looks for the MainCamera tag.
        cam.tag = "MainCamera";
        Camera camera = cam.AddComponent<Camera>();
        cam.AddComponent<BoxCollider2D>().size = new Vector2(10.8f, 19.2f);
        cam.AddComponent<ControllerCameraCollider>();

        Transform canvas = Canvas(r);
        UI_GameController ui = Add<UI_GameController>(canvas, "UI_GameController");
        ui.m_Canvas = ui.m_pansentCanvas = canvas;
        ui.m_CurrentCoinText = Label(ui.transform, "m_CurrentCoinText", "");
        ui.m_FishPictureObj = Go(ui.transform, "m_FishPictureObj");
        ui.m_FishPictureObj.AddComponent<Animator>();
        for (int i = 0; i < 4; i++)
        {
            ui.PowerResultSpriteList.Add(Resources.Load<Sprite>("Sprites/Power/" + i));
        }
        ui.m_CoinPrefab = coin;
        ui.m_SpecialFishCoinPrefab = special;
        ui.m_BestFishCoinPrefab = rare;

        // Background world: m_bg scrolls; fish, the chest and the line's anchor ride on it.
        ui.m_MainBgObj = Go(canvas, "MainBg");
        // m_bg is the Bg child placed at y 386. With the summary's formula, an m_bg.y of 2100
        // gives a depth of (2100 - 1100) / 100 = 10 m.
        BgMove bgMove = Add<BgMove>(ui.m_MainBgObj.transform, "BgMove");
        Transform bg = Pos(Go(bgMove.transform, "Bg").transform, 0, 386);
        bgMove.m_bg = bg.GetComponent<RectTransform>();
        bgMove.m_DepthTextObj = Go(bgMove.transform, "m_DepthTextObj");
        bgMove.m_DepthTest = Label(bgMove.m_DepthTextObj.transform, "m_DepthTest", "");
        // The line's anchor rides on Bg, 140 px above its origin, so scrolling Bg carries the line
        // with it.
        ui.m_pansentBg = Pos(Go(bg, "LinePoint").transform, 0, 140);
        ControllerCreatFish creat = Add<ControllerCreatFish>(bg, "ControllerCreatFish");
        creat.m_Panel = Go(bg, "SceneFish");
        // Fish are spawned relative to SceneFish, which sits 1060 px below Bg's origin.
        creat.m_SceneFishTransform = Pos(creat.m_Panel.transform, 0, -1060);
        // The three effect templates are empty objects under the holder. They carry no tracked
        // component, so End adds nothing to them.
        creat.m_TX_x = Go(holder, "TX_x");
        creat.m_TX_z = Go(holder, "TX_z");
        creat.m_TX_d = Go(holder, "TX_d");
        // The chest sits where the hook turns back (its y is -canDepth*100 - 500 in this holder).
        bgMove.m_Box = Fish(Pos(Go(bg, "BoxHolder").transform, 0, -560), "Box", 301, 600);
        bgMove.m_Box.SetActive(false);
        ControllerPlayerCreat players = Add<ControllerPlayerCreat>(ui.m_MainBgObj.transform, "ControllerPlayerCreat");
        players.UI_GameController = ui;
        // Both player templates live under the holder, and Player builds each of them with seven
        // rod children.
        players.m_NvPlayerPrefab = Player(holder, "Girl", "girl");
        players.m_NanPlayerPrefab = Player(holder, "Boy", "boy");

        // Main screen: the three upgrades.
        ui.m_UIObj = Go(canvas, "UI");
        // Upgrade returns the component and, through out, the same two Text objects it gives the
        // BuySetValue. UI_GameController and the upgrade therefore write into one label each.
        ui.Depth_buySetValue = Upgrade(ui.m_UIObj.transform, "Depth_buySetValue", "m_DepthNumText", "m_DepthNeedText", out ui.m_DepthNumText, out ui.m_DepthNeedText);
        ui.Net_buySetValue = Upgrade(ui.m_UIObj.transform, "Net_buySetValue", "m_NetNumText", "m_NetNeedText", out ui.m_NetNumText, out ui.m_NetNeedText);
        ui.Lost_buySetValue = Upgrade(ui.m_UIObj.transform, "Lost_buySetValue", "m_LosNumText", "m_LostNeedText", out ui.m_LosNumText, out ui.m_LostNeedText);
        Add<GameConTask>(canvas, "GameConTask");

        // Line and hook: Rope's child 0 is the end that sinks to -800 and is dragged, child 1 the top.
        ui.m_YuXianAndGou = Go(ui.m_pansentBg, "YuXianAndGou", false);
        // The line and hook start inactive, 840 px below the anchor.
        Pos(ui.m_YuXianAndGou.transform, 0, -840);
        Rope rope = Add<Rope>(ui.m_YuXianAndGou.transform, "Rope");
        rope.m_line = rope.gameObject.AddComponent<LineRenderer>();
        rope.m_line.positionCount = 2;
        // RopeEnd is created before RopeTop, so it is child 0 and RopeTop is child 1.
        GameObject end = Go(rope.transform, "RopeEnd");
        RopePointToBase endPoint = end.AddComponent<RopePointToBase>();
        RopePoint lastPoint = end.AddComponent<RopePoint>();
        // ControllerJianTou goes onto an existing object instead of through Add, so Track records
        // it for End. RopePointToBase and RopePoint are not recorded.
        Track(end.AddComponent<ControllerJianTou>());
        rope.rp = Go(rope.transform, "RopeTop").AddComponent<RopePointToBase>();
        rope.m_tra = end.transform;
        Gou gou = Add<Gou>(end.transform, "Gou");
        gou.gameObject.tag = "YuGou";
        // The hook gets a 100 x 100 px trigger and the YuGou tag.
        gou.m_GouBoxCollider = gou.gameObject.AddComponent<BoxCollider2D>();
        gou.m_GouBoxCollider.size = new Vector2(100, 100);
        gou.m_CoinPrefab = coin;
        gou.m_SpecialFishCoinPrefab = special;
        gou.m_BestFishCoinPrefab = rare;
        // The hook's m_Point is the rope's top point, while m_firstRp1 is the point on the end
        // that the hook hangs from.
        gou.m_Point = rope.rp.transform;
        gou.m_firstRp1 = endPoint;
        gou.pointPansent = gou.transform;
        gou.m_PointPrefab = Go(holder, "SpRopePoint").AddComponent<SpRopePoint>();
        for (int i = 0; i < 3; i++)
        {
            // (i - 1) * 40 gives x positions of -40, 0 and 40: three slots 40 px below the hook.
            gou.PicturePstList.Add(Pos(Go(gou.transform, "PicturePst" + i).transform, (i - 1) * 40, -40));
        }
        for (int i = 0; i < 8; i++)
        {
            gou.TX_TuoWeiList.Add(Go(gou.transform, "TuoWei" + i, false));
        }
        SimplePlayerCtrl ctrl = Add<SimplePlayerCtrl>(ui.m_YuXianAndGou.transform, "SimplePlayerCtrl");
        // The controller gets the scene camera and drives RopeEnd, which is the same transform as
        // rope.m_tra.
        ctrl.m_cam = camera;
        ctrl.m_lastRP = lastPoint;
        ctrl.m_targetTran = end.transform;
        rope.m_ctrl = ctrl;
        ui.m_YuGou = gou.transform;
        creat.m_gou = gou;
        gou.m_uiPanel = Go(canvas, "CatchPopups").transform;
        ui.m_CoinPansent = Go(canvas, "PayoutPopups").transform;

        // Shop: rods IdStart..IdEnd as cells, the two player cells (ids 7, 8), the players' looks.
        UI_Shop shop = Add<UI_Shop>(canvas, "UI_Shop", false);
        ui.m_ShopPanel = shop.gameObject;
        shop.IdEnd = 6;
        shop.m_ControllerPlayerCreat = players;
        shop.FishRodTransformParent = Go(shop.transform, "Rods").transform;
        shop.PlayerTransformParent = Go(shop.transform, "Players").transform;
        // By creation order, list index 0 is the player cell with id 7 and index 1 is the cell
        // with id 8.
        shop.PlayerlList.Add(Add<PlayerData>(shop.PlayerTransformParent, "PlayerData_7"));
        shop.PlayerlList.Add(Add<PlayerData>(shop.PlayerTransformParent, "PlayerData_8"));
        shop.Player_1ShopList = Looks(shop.transform, "ShopGirl", "girl");
        shop.Player_2ShopList = Looks(shop.transform, "ShopBoy", "boy");
        // The rod cell template sits under the holder but is tracked, so End gives it child
        // objects that travel with each copy. Its m_FunText label and animator are made under the
        // shop instead.
        UI_FishRodData rodCell = Add<UI_FishRodData>(holder, "RodCell");
        rodCell.m_FunText = Label(shop.transform, "m_FunText", "");
        rodCell.m_FunAnimator = rodCell.m_FunText.gameObject.AddComponent<Animator>();
        shop.FishRodPrefab = rodCell;
        Add<UI_ScrollDrag>(shop.transform, "UI_ScrollDrag");

        // Aquarium: cells (child 0 the fish, child 1 the new marker) and the shared fish card.
        CreatHomeFish home = Add<CreatHomeFish>(canvas, "CreatHomeFish", false);
        ui.m_FishHomePanel = home.gameObject;
        // The aquarium shows the same Text as the main coin counter.
        home.m_MainCoinText = ui.m_CurrentCoinText;
        home.cellLevelPrefabParent_1 = Go(home.transform, "Cells").transform;
        home.m_FishDataPanel = Go(home.transform, "m_FishDataPanel", false);
        // Every clone stays "FishCell(Clone)" (FillLevel's `cell_0.name =` sets UI_FishHomeData's own name field): tap FishCell(Clone)#N.
        UI_FishHomeData cell = Add<UI_FishHomeData>(holder, "FishCell");
        cell.gameObject.AddComponent<UI_FishHomeFreeMove>();
        cell.SelfImage = Go(cell.transform, "Fish").AddComponent<Image>();
        cell.m_NewRed = Label(cell.transform, "m_NewRed", "NEW").gameObject;
        cell.DirctionBg = home.m_FishDataPanel;
        cell.m_NameText = Label(home.m_FishDataPanel.transform, "m_NameText", "");
        cell.m_FishImage = Go(home.m_FishDataPanel.transform, "m_FishImage").AddComponent<Image>();
        cell.m_SpecailImage = Go(home.m_FishDataPanel.transform, "m_SpecailImage").AddComponent<Image>();
        home.cellFishPrefab = cell;
        for (int i = 1; i <= 3; i++)
        {
            // HomeCoin1..3 are plain templates under the holder, each with a label named
            // m_HomeCoinText. None has a tracked component, so End adds nothing to them.
            GameObject homeCoin = Go(holder, "HomeCoin" + i);
            Label(homeCoin.transform, "m_HomeCoinText", "");
            home.AddCoinList.Add(homeCoin);
        }

        // Result panel, with the two players' looks; the rating panel and task hint beside it.
        UI_OverScript over = Add<UI_OverScript>(canvas, "UI_OverScript", false);
        ui.m_OverPanel = over.gameObject;
        over.m_ControllerPlayerCreat = players;
        over.m_TaskPage = Go(over.transform, "m_TaskPage");
        over.m_TaskText = Label(over.m_TaskPage.transform, "m_TaskText", "");
        // Index 0 of PlayerParentList is the girl and index 1 the boy; each is a full Player with
        // seven rods.
        over.PlayerParentList.Add(Player(over.transform, "OverGirl", "girl"));
        over.PlayerParentList.Add(Player(over.transform, "OverBoy", "boy"));
        GooglePlayComment star = Add<GooglePlayComment>(canvas, "GooglePlayComment", false);
        Label(star.transform, "Rate", "enjoying the game? rate us");
        over.m_StarPanel = star.gameObject;
        // The task hint is built here from the Labels text and starts inactive. Because the field
        // is already set, End skips it.
        over.m_MainPageTskPanel = Label(canvas, "m_MainPageTskPanel", Labels["m_MainPageTskPanel"], false).gameObject;

        // Chest panel: award index 0 net, 1 depth, 2 offline, 3 coins, 4 rod 5, 5 rod 6.
        UI_ControllerBox box = Add<UI_ControllerBox>(canvas, "UI_ControllerBox", false);
        ui.m_OpenBoxPanel = box.gameObject;
        foreach (string award in new[] { "net +1 fish", "depth +10m", "offline +1 level", "coins", "rod 5", "rod 6" })
        {
            box.AwardList.Add(Label(box.transform, "Award", award).gameObject);
        }
        // Index 3 is the coins award, so the coin amount label is its child and shows only
        // together with it.
        box.m_AddCoinText = Label(box.AwardList[3].transform, "m_AddCoinText", "");

        UI_NewPicture album = Add<UI_NewPicture>(canvas, "UI_NewPicture", false);
        ui.m_PicturePanel = album.gameObject;
        Label(album.transform, "Title", "new fish!");
        ui.m_TaskPanel = Label(canvas, "TaskPanel", "daily task", false).gameObject;

        ZhiYinPlayer guide = Add<ZhiYinPlayer>(canvas, "ZhiYinPlayer", false);
        // ui and the aquarium share one guide object.
        ui.m_ZhiYinPanel = home.m_ZhiYinPanel = guide.gameObject;
        ui.m_ZhiYinPlayer = guide;
        string[] pages = { "you caught a new fish! open the aquarium", "this is your aquarium", "new fish are marked NEW",
            "tap a new fish for its reward", "catch them all!" };
        for (int i = 0; i < pages.Length; i++)
        {
            // The pages are Page1..Page5, all inactive, and the fixed /5 matches the five entries.
            // For example, i 0 gives Page1 with the text guide 1/5: you caught a new fish! open
            // the aquarium.
            guide.ZhiYinList.Add(Label(guide.transform, "Page" + (i + 1), "guide " + (i + 1) + "/5: " + pages[i], false).gameObject);
        }

        // This call must stay last: any field set after it would be set only after Awake and
        // OnEnable have run.
        End();
    }

    /// <summary>
    /// Builds a smaller scene: two services, the rabbit animation, the GameOver panel and three
    /// award templates, then finishes with End.
    /// </summary>
    private static void BuildGameOver()
    {
        Transform r = Begin("GameOver");
        Svc<VoiceContorller>(r);
        Svc<LoadShopScene>(r);
        GameObject rabbit = Go(r, "PlayAnimRabbit");
        rabbit.AddComponent<SkeletonAnimation>();
        // PlayAnimRabbit is added directly and not tracked, so End leaves its other fields alone.
        rabbit.AddComponent<PlayAnimRabbit>().attackAnimation1 = "daiji";
        Transform canvas = Canvas(r);
        GameOver over = Add<GameOver>(canvas, "GameOver");
        over.m_Canvas = canvas;
        over.TaskTextObj = Go(over.transform, "TaskTextObj");
        over.TaskText = Label(over.TaskTextObj.transform, "TaskText", "");
        over.JingDuObj = Label(over.transform, "JingDuObj", "task in progress").gameObject;
        over.JingDuText = Label(over.JingDuObj.transform, "JingDuText", "");
        foreach (string award in new[] { "award: coins for the ad", "award: task coins", "award: special coins" })
        {
            // The three award labels are templates under the holder, kept in the order given.
            over.AddCoinAndSpecailPrafabs.Add(Label(holder, "Award", award).gameObject);
        }
        End();
    }

    /// <summary>
    /// Clears the tracking list left by an earlier build and makes the scene root, for example
    /// MainScene (scene), which stays inactive until End.
    /// </summary>
    private static Transform Begin(string scene)
    {
        made.Clear();
        Root = Go(null, scene + " (scene)", false);
        holder = Go(null, "Prefabs (" + scene + ")", false).transform;
        return Root.transform;
    }

    /// <summary>Fills the still-empty UI fields and activates the scene (Awake/OnEnable now, Start next frame).</summary>
    private static void End()
    {
        foreach (MonoBehaviour c in made)
        {
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                Type t = f.FieldType;
                // Hand-wired fields are kept and Skip names stay null. Value-type fields box to a
                // non-null value, so ints and bools are always passed over.
                if (f.GetValue(c) != null || Skip.Contains(f.Name))
                {
                    continue;
                }
                if (t == typeof(Sprite))
                {
                    // A sprite field loads from Sprites/UI/ plus the field name; sound fields load
                    // from Sounds/ in the same way.
                    f.SetValue(c, Resources.Load<Sprite>("Sprites/UI/" + f.Name));
                }
                else if (t == typeof(AudioClip))
                {
                    f.SetValue(c, Resources.Load<AudioClip>("Sounds/" + f.Name));
                }
                else if (t == typeof(GameObject) || t == typeof(Transform) || t == typeof(RectTransform)
                    || t == typeof(Text) || t == typeof(Image) || t == typeof(Animator) || t == typeof(AudioSource) || t == typeof(Button))
                {
                    // Each filled field gets a new child named after it, under the component's own
                    // object, and the child is inactive when its name is in Hidden. For example, a
                    // null GameObject field m_PerfactTx becomes an inactive child with the Text
                    // PERFECT!.
                    GameObject g = Go(c.transform, f.Name, !Hidden.Contains(f.Name));
                    string label;
                    if (t == typeof(GameObject) && Labels.TryGetValue(f.Name, out label))
                    {
                        g.AddComponent<Text>().text = label;
                    }
                    // GameObject fields get the child itself and Transform or RectTransform fields
                    // get its RectTransform. Text, Image, Animator, AudioSource and Button fields
                    // get a new component of that type.
                    f.SetValue(c, t == typeof(GameObject) ? g : t == typeof(Transform) || t == typeof(RectTransform)
                        ? g.GetComponent<RectTransform>() : g.AddComponent(t));
                }
            }
        }
        made.Clear();
        // Activating the root wakes every tracked component in the scene at once, after all fields
        // are filled. The holder is not under Root, so it stays inactive.
        Root.SetActive(true);
    }

    /// <summary>
    /// SetParent keeps the world transform, so local position and scale are reset afterwards. Under
    /// the 0.01 canvas, a child would otherwise end up with a local scale of 100.
    /// </summary>
    private static GameObject Go(Transform parent, string name, bool active = true)
    {
        GameObject g = new GameObject(name);
        if (parent != null)
        {
            g.transform.SetParent(parent);
            g.transform.localPosition = Vector3.zero;
            g.transform.localScale = Vector3.one;
        }
        g.SetActive(active);
        return g;
    }

    private static T Track<T>(T c) where T : MonoBehaviour
    {
        made.Add(c);
        return c;
    }

    private static T Add<T>(Transform parent, string name, bool active = true) where T : MonoBehaviour
    {
        return Track(Go(parent, name, active).AddComponent<T>());
    }

    /// <summary>
    /// The object is named after the type; for example, Svc&lt;OffLine&gt; makes an object named
    /// OffLine.
    /// </summary>
    private static T Svc<T>(Transform parent) where T : MonoBehaviour
    {
        return Add<T>(parent, typeof(T).Name);
    }

    private static Text Label(Transform parent, string name, string text, bool active = true)
    {
        Text t = Go(parent, name, active).AddComponent<Text>();
        t.text = text;
        return t;
    }

    /// <summary>
    /// Returns the same transform so calls can nest, as in Pos(Go(...).transform, x, y).
    /// </summary>
    private static Transform Pos(Transform t, float x, float y)
    {
        t.localPosition = new Vector3(x, y, 0);
        return t;
    }

    private static Transform Canvas(Transform root)
    {
        Transform canvas = Go(root, "Canvas").transform;
        // An empty object scaled by 0.01, so a local offset of 386 px comes to 3.86 world units.
        canvas.localScale = new Vector3(0.01f, 0.01f, 0.01f);
        return canvas;
    }

    /// <summary>A scene fish (or the chest): FishData with its id, Image, a trigger of width x 80 px, FishFreeMove.</summary>
    private static GameObject Fish(Transform parent, string name, int id, float width)
    {
        GameObject f = Go(parent, name);
        f.AddComponent<FishData>().FishId = id;
        f.AddComponent<Image>();
        f.AddComponent<BoxCollider2D>().size = new Vector2(width, 80);
        // 301 is the chest's id, as used in BuildMain; it is the only id left without
        // FishFreeMove.
        if (id != 301)
        {
            f.AddComponent<FishFreeMove>();
        }
        return f;
    }

    /// <summary>A coin popup: ChangeImageToNum with its Text on the popup itself, fish image and NEW mark by End.</summary>
    private static GameObject Popup(string name)
    {
        // The popup is tracked, so End adds its remaining image and mark children before any copy
        // is made.
        ChangeImageToNum popup = Add<ChangeImageToNum>(holder, name);
        popup.text = popup.gameObject.AddComponent<Text>();
        return popup.gameObject;
    }

    /// <summary>A player: one child per rod id 0..6 (GetChild(rodId)), each with ControllerFishRod and four poses.</summary>
    private static GameObject Player(Transform parent, string name, string who)
    {
        GameObject p = Go(parent, name);
        string[] poses = { "Idle", "Cast", "PerfectCast", "Landing" };
        for (int rod = 0; rod <= 6; rod++)
        {
            // Rod children are inactive and created in id order, so GetChild(rodId) picks
            // Rod<rodId>.
            ControllerFishRod c = Go(p.transform, "Rod" + rod, false).AddComponent<ControllerFishRod>();
            for (int i = 0; i < 4; i++)
            {
                // Only the Idle pose (i 0) starts active; for example, Girl/Rod3/Cast reads girl
                // with rod 3 and starts hidden. ControllerFishRod is added directly, so End does
                // not fill it.
                c.PlayerList.Add(Label(c.transform, poses[i], who + " with rod " + rod, i == 0).gameObject);
            }
        }
        return p;
    }

    /// <summary>The shop's look of one player with each rod (index = rod id - 1).</summary>
    private static List<GameObject> Looks(Transform parent, string name, string who)
    {
        Transform p = Go(parent, name).transform;
        // Makes six labels, Rod1..Rod6, where list index 0 is rod 1.
        return Enumerable.Range(1, 6).Select(rod => Label(p, "Rod" + rod, who + " with rod " + rod).gameObject).ToList();
    }

    private static BuySetValue Upgrade(Transform parent, string name, string valueName, string needName, out Text value, out Text need)
    {
        BuySetValue b = Add<BuySetValue>(parent, name);
        b.m_ValueText = value = Label(b.transform, valueName, "");
        b.m_coinObj = Go(b.transform, "m_coinObj");
        // The cost label sits inside m_coinObj, so hiding that object also hides the cost.
        b.m_NeedCoinText = need = Label(b.m_coinObj.transform, needName, "");
        return b;
    }
}
