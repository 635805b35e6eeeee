/*
 * Runs a Unity tab panel for browsing, choosing, riding and evolving mounts. createChildren builds
 * the widgets, reads the evolution config into parallel shape and level lists, then calls
 * InitEffect, which requests mount info by notification and starts loading the shared effects. The
 * info arrives through setData, which fills labels, lit slots and costs and loads the shape model;
 * loadBodyComplete parents that model under a tilted holder and attaches the effects the config
 * lists. Buttons send notifications; the r-prefixed methods and returnEvolution handle replies,
 * and a successful evolution runs a timed chain of Invoke and frame-timer steps. Update spins the
 * model on drag, and dispose tears everything down.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;


public class MountPanel : MonoBehaviour, ITabbed
{
    /// <summary>
    /// Item id that evolution consumes at the current grade, taken from config in setData. It
    /// starts at -1, so onBoxChange does nothing until setData has run; onEvolutionHandler refuses
    /// to evolve when it is 0.
    /// </summary>
    private int needID = -1;

    /// <summary>
    /// Quantity of needID that one evolution attempt needs, read together with needID in setData.
    /// </summary>
    private int needCount = 0;

    private UISprite leftBtn;
    private UISprite rightBtn;
    private Button phantomTypeBtn;
    private Button sitOrOffBtn;
    private Button mountEvolutionBtn;
    private UILabel mountNameLab;
    private UILabel needDesLab;
    private UILabel succDesLab;
    private UILabel errorLab;
    private CheckBox autoBuyLab;
    private UILabel consumeYBLab;
    private UILabel mountLvlLab;
    private MoneyLabel moneylab;
    private MoneyLabel copperLab;
    private GameObject content;
    private GameObject imgConteng;
    private UILabel moneyCost;
    private UISprite bgs;
    private UISprite bgs1;
    private UISprite bgs2;
    private UISprite bgs3;
    /// <summary>
    /// Nine slot sprites laid out left to right, 100 units apart; setData lights the first "index"
    /// of them and playEffect aims its flash at one of them.
    /// </summary>
    private List<UIAtlasSimpleBg> featherList;
    /// <summary>
    /// Effect bundle URLs loaded by loadAllMountEffect; cleanMountEffect releases them all at once.
    /// </summary>
    private List<string> mountCleanList = new List<string>();
    /// <summary>
    /// Instantiated model of the shape being shown. It is replaced on every successful model load
    /// and destroyed in dispose.
    /// </summary>
    private GameObject mountGo;
    private GameObject effectGo;
    private GameObject effectGo2;
    private Dictionary<string, object> objData;
    private MountInfoVO currentMountInfo;
    private UILabel currentPro;
    private UILabel nextPro;
    /// <summary>
    /// Shape id on display, which can differ from the owned shape while the user browses with the
    /// arrows. A value of 0 means no shape is chosen yet: setData then takes the shape from the
    /// server data, and the load callbacks discard their results.
    /// </summary>
    private int currentMountShape = 0;
    /// <summary>
    /// Highest shape the current grade reaches, found in setData by scanning the level list. When
    /// it is below currentMountShape, the model is greyed and riding may be disabled.
    /// </summary>
    private int trueMountShape = 0;
    /// <summary>
    /// Shape the server reports as in use; rHuanxing sets it to the shape just chosen.
    /// </summary>
    private int currentUseMountShape = 0;
    /// <summary>
    /// Number of shape entries in the config, taken from the length of mount.mountShapeLvl; it
    /// bounds the two parallel lists below.
    /// </summary>
    private int mountModelNum;
    /// <summary>
    /// Set at the end of createChildren; InitEffect does nothing until then.
    /// </summary>
    private bool iscreatedOver;
    private bool isWaiting;
    /// <summary>
    /// Count of lit slots from the grade config; playEffect turns it into an x position.
    /// </summary>
    private int currentLightPointX;
    private GameObject lightenEffectGo;
    private GameObject flyEffectGo;
    /// <summary>
    /// Shape ids in config order, parallel to mountModelLvlList: entry i is the shape that grade
    /// mountModelLvlList[i] unlocks.
    /// </summary>
    private List<int> mountModelList = new List<int>();
    private List<int> mountModelLvlList = new List<int>();
    private UISprite proBg;
    private UISprite proBg2;
    private UILabel currentProLabel;
    private UILabel nextProLabel;
    /// <summary>
    /// Clickable material description placed beside the copper cost.
    /// </summary>
    private PetMaterialPanel clickDescPanel;
    private List<UILabel> currProList = new List<UILabel>();
    private List<UILabel> nextProList = new List<UILabel>();
    private UILabel lblTip;
    private GameObject stone;
    private GameObject effect_light_one;
    private GameObject effect_light_two;
    /// <summary>
    /// Eight localized property captions, one for each of the eight property rows built in
    /// createChildren and filled in setData.
    /// </summary>
    private string[] proList = { LanUtil.getValue("104901"), LanUtil.getValue("104902"), LanUtil.getValue("104903"), LanUtil.getValue("104904"), LanUtil.getValue("104905"), LanUtil.getValue("104906"), LanUtil.getValue("104907"), LanUtil.getValue("104908") };
    /// <summary>
    /// Effect names for the flying point. Only entry 2 is loaded, but dispose releases every entry.
    /// </summary>
    List<string> flyEffectName = new List<string>();
    /// <summary>
    /// Latest gold quote from the server, applied to moneylab by setNeedMoneyLabel;
    /// onEvolutionHandler uses need_gold to choose between the confirm dialog and a direct request.
    /// </summary>
    private Proto.Proto51400152 needMoney;
    /// <summary>
    /// Right-arrow limit: onChangeModelHandler stops when the index reaches count - 1.
    /// </summary>
    private int count = 12;
    private int lastId = 600000010;
    /// <summary>
    /// Gate against repeated evolution requests: cleared on each accepted click and set again by
    /// ActiveClick or by a reply in returnEvolution.
    /// </summary>
    private bool isCanClick = true;
    /// <summary>
    /// Set in setData so setMoneyLabel can rely on currentMountInfo and the grade config.
    /// </summary>
    private bool isSetDataYet = false;
    /// <summary>
    /// Model bundle URLs requested so far, kept without duplicates so dispose can release each one.
    /// dispose sets the list to null, after which setModelData returns early.
    /// </summary>
    private List<string> modelUrlList = new List<string>();
    /// <summary>
    /// Grade from the last setData; loadAllMountEffect compares it against each shape's starting
    /// grade.
    /// </summary>
    private int current_mount_grade;
    /// <summary>
    /// Grade from a successful evolution that matched an unlock level; delaySetModel uses it to
    /// pick the shape to load.
    /// </summary>
    private int tempFlag = 0;
    /// <summary>
    /// True while an evolution flash is queued, so setData leaves mountLvlLab alone and
    /// delaySetAmountLvl writes the new grade name after the scale tween.
    /// </summary>
    private bool isPlayEffect = false;
    private bool isPlayingEffect = false;
    /// <summary>
    /// x position of the slot flash, computed in playEffect.
    /// </summary>
    private int pointX = 0;
    private GameObject updateEffcetGo;
    private GameObject buttonEffectGo;
    private List<GameObject> effect_list = new List<GameObject>();
    /// <summary>
    /// Set by RayHit when a press lands on the model's root_renwu collider; Update rotates only
    /// while this is true.
    /// </summary>
    private bool isHitMounter = false;
    private GameObject rotationObj;
    private Touch tTouch;
    private float newx;

    #region 基础功能
    /// <summary>
    /// Empty; the panel builds itself from Start instead.
    /// </summary>
    public void init()
    {
    }
    /// <summary>
    /// Unity entry point: names the object and builds the whole panel once.
    /// </summary>
    void Start()
    {
        name = "MountPanel";
        createChildren();
    }
    /// <summary>
    /// Builds every widget in one pass. The end of the pass sets iscreatedOver, and the final
    /// InitEffect call needs that flag, so it must stay last.
    /// </summary>
    protected void createChildren()
    {
        isCanClick = true;
        // Grade and shape config that every later lookup reads through JsonUtil paths.
        objData = MountEvolutionConfig.getConfig();
        currentMountInfo = new MountInfoVO();
        content = UICreate.createGameObject(gameObject, 0, 0, 0);
        content.transform.localPosition = Vector3.zero;

        // Second layer, pushed back by 0.1 on z, that holds the property rows, slots and
        // backboards behind the buttons.
        imgConteng = UICreate.createGameObject(gameObject, 0, 0, 0);
        imgConteng.transform.localPosition = new Vector3(0, 0, 0.1f);

        featherList = new List<UIAtlasSimpleBg>();

        // Hint shown while auto-buy is off; onBoxChange hides it when auto-buy is on.
        lblTip = UICreate.createYellowLabel(content, "长按按钮可连续点击", 394, -534, 100, 30, 20);

        ///----------------------------------left
        //右箭头
        rightBtn = UICreate.createUISprite(content, "right_Arrow", 625, -236, onChangeModelHandler);
        rightBtn.depth = 2;
        //左箭头
        leftBtn = UICreate.createUISprite(content, "left_Arrow", 65, -236, onChangeModelHandler);
        leftBtn.depth = 2;

        //幻形
        phantomTypeBtn = UICreate.createButton(content, "button", 0, 0);
        phantomTypeBtn.setText(LanUtil.getValue("104909"));
        phantomTypeBtn.setLocation(115, -375, -10);
        phantomTypeBtn.setSize(125, 60);
        phantomTypeBtn.name = "phantomTypeBtn";
        phantomTypeBtn.onClick = onPhantomTypeHandler;
        phantomTypeBtn.setDepth(2);
        //骑乘
        sitOrOffBtn = UICreate.createButton(content, "button", 0, 0);
        sitOrOffBtn.setText(LanUtil.getValue("104910"));
        sitOrOffBtn.setLocation(575, -375, -10);
        sitOrOffBtn.setSize(125, 60);
        sitOrOffBtn.name = "sitOrOffBtn";
        sitOrOffBtn.onClick = onSitOrOffHandler;
        sitOrOffBtn.setDepth(2);
        //进化
        mountEvolutionBtn = UICreate.createButton(content, "button", 0, 0);
        mountEvolutionBtn.setText(LanUtil.getValue("104911"));
        mountEvolutionBtn.setLocation(895, -520, -10);
        mountEvolutionBtn.setSize(125, 60);
        mountEvolutionBtn.name = "mountEvolutionBtn";
        mountEvolutionBtn.onClick = onEvolutionHandler;
        // Lets a held press keep firing onEvolutionHandler; the handler calls StopContinueClick
        // when a click needs confirmation.
        mountEvolutionBtn.isCanContinueClick = true;

        //坐骑名字
        mountNameLab = UICreate.createColorLabel(content, LanUtil.getValue("104912"), 0, 0, 100, 30, 20);
        mountNameLab.pivot = UIWidget.Pivot.TopLeft;
        mountNameLab.transform.localPosition = new Vector3(188, -80, 0);
        mountNameLab.name = "mountNameLab";
        needDesLab = UICreate.createLabel(content, "", 0, 0, 100, 30,20);
        needDesLab.pivot = UIWidget.Pivot.TopLeft;
        needDesLab.transform.localPosition = new Vector3(32, -490, 0);
        needDesLab.name = "needDesLab";
        needDesLab.effectStyle = UILabel.Effect.None;
        succDesLab = UICreate.createLabel(content, "", 0, 0, 100, 30,20);
        succDesLab.pivot = UIWidget.Pivot.Center;
        succDesLab.transform.localPosition = new Vector3(500, -500, 0);
        succDesLab.name = "succDesLab";
        succDesLab.effectStyle = UILabel.Effect.None;
        needDesLab.fontSize = succDesLab.fontSize = 22;

        errorLab = UICreate.createLabel(content, "", 0, 0, 100, 30,20);
        errorLab.pivot = UIWidget.Pivot.Top;
        errorLab.depth = 4;
        errorLab.transform.localPosition = new Vector3(355, -325, 0);
        errorLab.name = "errorLab";

        //自动购买
        autoBuyLab = UICreate.createCheckBox(content, "checkbox", 0, 0);
        autoBuyLab.setText(LanUtil.getValue("104916"));
        autoBuyLab.transform.localPosition = new Vector3(60, -535, 0);

        autoBuyLab.gameObject.SetActive(false);
        autoBuyLab.onStateChange = onBoxChange;
        autoBuyLab.name = "autoBuyLab";
        autoBuyLab.setLabelEffect(UILabel.Effect.None);
        moneyCost = UICreate.createLabel(content, "[684025]" + LanUtil.getValue("104917") + "[-]", 0, 0, 100, 30,20);
        moneyCost.transform.localPosition = new Vector3(340, -535, 0);
        moneyCost.name = "moneyCost";
        moneyCost.effectStyle = UILabel.Effect.None;
        // Gold cost display, filled from the server quote; shown only while auto-buy is checked.
        moneylab = UICreate.createMoneyLabel(content, 3, 400, -535, -0.01f);
        moneyCost.gameObject.SetActive(false);

        moneylab.name = "moneylab";
        moneylab.setLabelEffct(UILabel.Effect.None);
        // Copper cost display, placed and then moved to its final position on the next line.
        copperLab = UICreate.createMoneyLabel(content, 0, 600, -535, -0.01f);
        copperLab.transform.localPosition = new Vector3(640, -498, 0);
        copperLab.setLabelEffct(UILabel.Effect.None);
        copperLab.name = "copperLab";
        //当前坐骑等阶
        mountLvlLab = UICreate.createColorLabel(content, LanUtil.getValue("104918"), 0, 0, 100, 30,20);
        mountLvlLab.pivot = UIWidget.Pivot.TopLeft;
        mountLvlLab.transform.localPosition = new Vector3(317, -80, 0);
        mountLvlLab.name = "mountLvlLab";

        //----------------------------------right
        proBg = UICreate.createUISprite(gameObject, "titleBg1", 815, -93);
        proBg.SetDimensions(290, 31);
        proBg.depth = 1;
        proBg.name = "proBg";

        proBg2 = UICreate.createUISprite(gameObject, "defaultBaseboard3", 815, -262);
        proBg2.SetDimensions(290, 295);
        proBg2.depth = 1;
        proBg2.name = "proBg2";

        currentProLabel = UICreate.createLabel(gameObject, LanUtil.getValue("104919"), 700, -93, 100, 30,20);
        nextProLabel = UICreate.createLabel(gameObject, LanUtil.getValue("104920"), 839, -93, 100, 30,20);
        currentProLabel.name = "currentProLabel";
        currentProLabel.fontSize = nextProLabel.fontSize = 22;
        nextProLabel.name = "nextProLabel";

        // Eight property rows, 37 units apart from y -125, so row 7 sits at -384; each row gets a
        // current label, an added-value label and a divider.
        for (int i = 0; i < 8; i++)
        {
            currentPro = UICreate.createLabel(imgConteng, "", 0, 0, 100, 30,20);
            currentPro.pivot = UIWidget.Pivot.TopLeft;
            currentPro.transform.localPosition = new Vector3(680, -125 - 37 * i, 0);

            nextPro = UICreate.createLabel(imgConteng, "", 0, 0, 100, 30,20);
            nextPro.pivot = UIWidget.Pivot.TopLeft;
            nextPro.transform.localPosition = new Vector3(870, -125 - 37 * i, 0);
            nextProList.Add(nextPro);
            currProList.Add(currentPro);

            UISprite line = UICreate.createUISprite(imgConteng, "cutoffRule", 815, -153 - 37 * i);
            line.SetDimensions(280, 3);
            line.depth = 2;
        }

        // Nine slots at x = 100 * i + 80, giving 80 to 880. Slots 3 and 6 use their own larger
        // sprites and get colliders that open a tip on click.
        for (int i = 0; i < 9; i++)
        {
            string zuoqiLightString = "zuoqiLight";
            if (i == 3)
            {
                zuoqiLightString = "zuoqi4";
            }
            if (i == 6)
            {
                zuoqiLightString = "zuoqi7";
            }
            UIAtlasSimpleBg feather = UICreate.createUIAtlasSimpleBg(imgConteng, UrlManager.ModuleAtlasPath("mount", zuoqiLightString, "uiatlas"), 100 * i + 80, -455, 48, 54, 0);
            feather.name = "hello";
            feather.setDepth(1);
            if (i == 3 || i == 6)
            {
                feather.SetDimensions(76, 60);

                var bcCC = feather.gameObject.AddComponent<BoxCollider>();
                bcCC.size = new Vector2(66, 60);
                UIEventListener.Get(feather.gameObject).onClick = ClickTip;
            }
            featherList.Add(feather);
        }

        // Shape count comes from the level array; the id array is read at the same indices, so the
        // two must be the same length.
        mountModelNum = ((JsonUtil.getMiniObject(this.objData, "mount.mountShapeLvl") as List<object>)).Count;

        for (int i = 0; i < mountModelNum; i++)
        {
            mountModelList.Add(JsonUtil.getInt(this.objData, "mount.mountShapeID." + i));
            mountModelLvlList.Add(JsonUtil.getInt(this.objData, "mount.mountShapeLvl." + i));
        }

        bgs = UICreate.createUISprite(imgConteng, "defaultBaseboard1", 410, -205);
        bgs.SetDimensions(750, 313);

        bgs.gameObject.SetActive(false);

        bgs1 = UICreate.createUISprite(imgConteng, "defaultBaseboard1", 345, -245);
        bgs1.SetDimensions(618, 343);
        bgs1.depth = 1;
        bgs2 = UICreate.createUISprite(imgConteng, "defaultBaseboard11", 815, -245);
        bgs2.SetDimensions(305, 343);
        bgs2.depth = 0;
        bgs3 = UICreate.createUISprite(imgConteng, "petBg", 350, -280);
        bgs3.SetDimensions(261, 141);
        bgs3.depth = 2;

        // Configured as type 1 here; its content is set elsewhere.
        clickDescPanel = gameObject.AddComponent<PetMaterialPanel>();
        clickDescPanel.setType(1);
        clickDescPanel.setVPositon(new Vector3(690, -535, 0));
        clickDescPanel.setColor(Color.yellow);
        clickDescPanel.setUnderLine(true);
        clickDescPanel.setEffectStyle(UILabel.Effect.Outline);
        clickDescPanel.name = "clickDescPanel";
        iscreatedOver = true;

        //飞光特效
        flyEffectName.Add("GUI_greenPointMotion");
        flyEffectName.Add("GUI_bluePointMotion");
        flyEffectName.Add("GUI_purplePointMotion");
        flyEffectName.Add("GUI_orangePointMotion");
        flyEffectName.Add("GUI_redPointMotion");
        isPlayingEffect = false;

        // Holder for the mount model, pulled forward to z -600 and tilted -15 degrees on x;
        // loadBodyComplete parents each model to it.
        stone = UICreate.createGameObject(gameObject, 0, 0, 0);

        stone.transform.localPosition = new Vector3(350f, -305, -600);
        stone.transform.localEulerAngles = new Vector3(-15f, 0, 0f);

        InitEffect();
    }

    /// <summary>
    /// Opens a localized tip from the colliders on slots 3 and 6.
    /// </summary>
    public void ClickTip(GameObject go)
    {
        TipsPanel.getInstance().ShowWindow(LanUtil.getValue(110344), " ", 276, 152, 18);
    }

    /// <summary>
    /// Runs only after createChildren. It asks for mount info and resets a loaded model to idle
    /// (action 0). The six shared effect bundles are requested only while updateEffcetGo is null,
    /// which is true on first open and again after dispose clears it.
    /// </summary>
    public void InitEffect()
    {
        if (iscreatedOver)
        {
            AppFacade.getInstance().SendNotification("sGetMountInfo");//请求坐骑信息
            if (mountGo!=null)
            {
                if (mountGo.GetComponent<Animator>() != null)
                    mountGo.GetComponent<Animator>().SetInteger("action", 0);
            }
                
            if (updateEffcetGo == null)
            {
                // Each load passes its own completion callback; those callbacks return early while
                // currentMountInfo is null, so loads that finish after dispose are dropped.
                LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(flyEffectName[2], "effects/petMount"), loadFlyEffectComplete, null, null, null, 2);
                LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_zuoqi_jinji", "effects/petMount"), loadUpDateEffectComplete, null, null, null, 2);
                LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_zuoqi_button", "effects/petMount"), loadButtonEffectComplete, null, null, null, 2);
                LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_zuoqi_levelUp", "effects/petMount"), loadlightenEffectComplete, null, null, null, 2);
                LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_ZQ_lvl01", "effects/petMount"), loadCompelete, null, null, null, 2);
                LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_ZQ_lvl02", "effects/petMount"), loadCompelete1, null, null, null, 2);
            }
            checkNewBie();
        }
    }

    /// <summary>
    /// During the beginner guide, points the guide at the ride button; onSitOrOffHandler then moves
    /// it to the evolution button.
    /// </summary>
    void checkNewBie()
    {
        if (NewBieUtil.IsGuiding())
        {
            NewBieUtil.ShowGuiding(sitOrOffBtn, NewBieUtil.GuideOver);
        }
    }

    /// <summary>
    /// Ends the panel's life: cancels pending delayed steps and frame timers, destroys the effect
    /// and slot objects and the model, and releases every bundle URL it tracked. createChildren is
    /// not called again by this class, so widgets built there outlive this call.
    /// </summary>
    public void dispose()
    {
        CancelInvoke("delayShowLightenEffect");
        CancelInvoke("delaySetPlaying");
        isPlayingEffect = false;
        isSetDataYet = false;
        FrameTimerManager.getTimer("default").remove(ActiveClick);
        FrameTimerManager.getInstance("default").remove(itweenOver);

        if (leftBtn != null)
        {
            leftBtn = null;
        }
        if (rightBtn != null)
        {
            rightBtn = null;
        }

        if (updateEffcetGo != null)
        {
            Destroy(updateEffcetGo);
            updateEffcetGo = null;
        }

        if (flyEffectGo != null)
        {
            Destroy(flyEffectGo);
            flyEffectGo = null;
        }

        if (effect_light_one != null)
        {
            Destroy(effect_light_one);
            effect_light_one = null;
        }

        if (effect_light_two != null)
        {
            Destroy(effect_light_two);
            effect_light_two = null;
        }

        // Each slot gets Clean before its component is destroyed, and the list is emptied so a
        // later setData cannot index old slots.
        if (featherList != null && featherList.Count > 0)
        {
            int len = featherList.Count;
            for (int i = 0; i < len; i++)
            {
                UIAtlasSimpleBg feather = featherList[i];
                feather.Clean();
                Destroy(feather);
                feather = null;
            }

            featherList.Clear();
        }

        if (mountGo != null)
        {
            Destroy(mountGo);
            mountGo = null;
        }

        if (clickDescPanel != null)
        {
            clickDescPanel.dispose();
            clickDescPanel = null;
        }

        if (modelUrlList != null && modelUrlList.Count > 0)
        {
            int len = modelUrlList.Count;
            for (int i = 0; i < len; i++)
            {
                LoadManager.getInstance().removeResource(modelUrlList[i]);
            }
            modelUrlList.Clear();
            modelUrlList = null;
        }
        // currentMountShape is reset here, before the shape-model release a few lines below builds
        // its URL.
        currentMountShape = 0;
        currentMountInfo = null;
        updateEffcetGo = null;
        lightenEffectGo = null;
        effectGo = null;
        effectGo2 = null;
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_ZQ_xiong_EF01", "mounts/effects"));
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_ZQ_xiong_EF02", "mounts/effects"));
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_ZQ_yang_EF02", "mounts/effects"));
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_ZQ_xiongMao_EF01", "mounts/effects"));
        LoadManager.getInstance().removeResource(UrlManager.ModelPath(currentMountShape + "", "mounts"));
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_zuoqi_levelUp", "effects/petMount"));
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_zuoqi_jinji", "effects/petMount"));
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_zuoqi_button", "effects/petMount"));

        for (int i = 0; i < flyEffectName.Count; i++)
        {
            LoadManager.getInstance().removeResource(UrlManager.ModelPath(flyEffectName[i], "effects/petMount"));
        }
        flyEffectName.Clear();

        cleanMountEffect();
	}

    /// <summary>
    /// Releases each mount effect bundle requested by loadAllMountEffect and forgets it.
    /// </summary>
    private void cleanMountEffect()
    {
        for (int i = 0; i < mountCleanList.Count; i++)
        {
            LoadManager.getInstance().removeResource(mountCleanList[i]);
        }
        mountCleanList.Clear();
    }

    /// <summary>
    /// Refreshes the gold and copper costs for the current grade; returns until setData has filled
    /// currentMountInfo.
    /// </summary>
    public void setMoneyLabel()
    {
        if (isSetDataYet == false) return;
        int need = needCount - PackListUtil.getInstance().getVoInBag(needID + "").counts;
        setNeedMoneyLabel();
        copperLab.setText(MoneyConfig.makeMoneyString2(JsonUtil.getInt(this.objData, (currentMountInfo.mount_grade) + ".needMoney")));
    }

    /// <summary>
    /// Stores the server's gold quote and shows it right away.
    /// </summary>
    public void setPanelMoney(Proto.Proto51400152 data)
    {
        this.needMoney = data;
        setNeedMoneyLabel();
    }
    /// <summary>
    /// Shows the quote's need_gold as a colored gold string; before any quote arrives the label
    /// keeps its previous text.
    /// </summary>
    private void setNeedMoneyLabel()
    {
        if (this.needMoney != null)
        {
            moneylab.setText("[684025]" + MoneyConfig.makeMoneyString(this.needMoney.need_gold, 3, false, "563311") + "[-]");
        }
    }

    /// <summary>
    /// Applies the auto-buy checkbox. It also stores the choice in MountAndPetDataCenter, where
    /// setData and returnEvolution read it back, and swaps the gold cost for the long-press hint.
    /// It does nothing until setData has set a positive needID.
    /// </summary>
    public void onBoxChange(bool state)
    {
        if (needID > 0)
        {
            int need = needCount - PackListUtil.getInstance().getVoInBag(needID + "").counts;
            setNeedMoneyLabel();
            copperLab.setText(MoneyConfig.makeMoneyString2(JsonUtil.getInt(this.objData, (currentMountInfo.mount_grade) + ".needMoney")));
            MountAndPetDataCenter.mountAutoBuy = state;
            moneyCost.gameObject.SetActive(autoBuyLab.Selected);
            moneylab.gameObject.SetActive(autoBuyLab.Selected);
            lblTip.gameObject.SetActive(!autoBuyLab.Selected);
        }
    }
    #endregion
    #region 切幻形
    /// <summary>
    /// Moves the preview one step in the shape list. At index 0 the left arrow shows a message and
    /// greys and disables itself; at count - 1 the right arrow does the same. A step in one
    /// direction turns the opposite arrow back on. For example, from index 3 a right click loads
    /// index 4 through setModelData.
    /// </summary>
    private void onChangeModelHandler(GameObject go)
    {
        int index = mountModelList.IndexOf(currentMountShape);

        if (go.name == "left_Arrow")
        {
            if (index == 0)
            {
                OperateAlert.getInstance().show(LanUtil.getValue("104921"));
                leftBtn.color = Color.black;
                leftBtn.transform.GetComponent<BoxCollider>().enabled = false;
                return;
            }
            else
            {
                rightBtn.color = Color.white;
                rightBtn.transform.GetComponent<BoxCollider>().enabled = true;
            }
            index--;
        }

        if (go.name == "right_Arrow")
        {
            if (index == count - 1)
            {
                OperateAlert.getInstance().show(LanUtil.getValue("104922"));
                rightBtn.color = Color.black;
                rightBtn.transform.GetComponent<BoxCollider>().enabled = false;
                return;
            }
            else
            {
                leftBtn.color = Color.white;
                leftBtn.transform.GetComponent<BoxCollider>().enabled = true;
            }
            index++;
        }

        setModelData(index);
    }

    /// <summary>
    /// Loads the model for the shape at index (clamped below at 0) and records its URL once in
    /// modelUrlList for release in dispose. The model appears later in loadBodyComplete, and only
    /// if currentMountShape still matches the bundle when it arrives.
    /// </summary>
    private void setModelData(int index)
	{
        if (modelUrlList == null || mountModelList==null) return;
        index = Mathf.Max(index, 0);
        currentMountShape = mountModelList[index];
        int temp_j = currentMountShape > lastId ? lastId : currentMountShape;
        temp_j = currentMountShape;
        // The shape id travels as the custom parameter, and loadBodyComplete checks the bundle
        // contents against currentMountShape.
        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(temp_j + "", "mounts"), loadBodyComplete, temp_j + "", null, null, 2);
        if (modelUrlList.IndexOf(UrlManager.ModelPath(currentMountShape + "", "mounts")) < 0)
            modelUrlList.Add(UrlManager.ModelPath(currentMountShape + "", "mounts"));
	}

    #endregion
    #region 功能按钮
    /// <summary>
    /// Asks the server to switch to the shape on display and disables the button until the model
    /// state turns it back on.
    /// </summary>
    private void onPhantomTypeHandler(GameObject go)
    {
        phantomTypeBtn.enable = false;
        AppFacade.getInstance().SendNotification("sChooseMount", currentMountShape);
    }

    /// <summary>
    /// Reads the button caption to decide the action: with the caption it starts with (set again by
    /// rGetOffMount) it sends sSitonMount; otherwise it calls changeHX and sends sGetOffMount.
    /// </summary>
    private void onSitOrOffHandler(GameObject go)
    {
        if (sitOrOffBtn.getText() == LanUtil.getValue("104910"))
        {
            AppFacade.getInstance().SendNotification("sSitonMount");
        }  
        else
        {
            changeHX();
            AppFacade.getInstance().SendNotification("sGetOffMount");
        }

        if (NewBieUtil.IsGuiding())
        {
            NewBieUtil.ShowGuiding(mountEvolutionBtn, NewBieUtil.GuideOver);
        }
    }

    /// <summary>
    /// Server confirmed mounting; the caption switches so the next click dismounts.
    /// </summary>
    public void rSitOnMount()
    {
        sitOrOffBtn.setText(LanUtil.getValue("104923"));
    }

    public void rGetOffMount()
    {
        sitOrOffBtn.setText(LanUtil.getValue("104910"));
    }

    /// <summary>
    /// Server accepted the shape change; the shown shape becomes the one in use.
    /// </summary>
    public void rHuanxing()
    {
        phantomTypeBtn.enable = false;
        currentUseMountShape = currentMountShape;
    }

    /// <summary>
    /// Reopens the evolution gate that onEvolutionHandler closed, and removes itself from the frame
    /// timer.
    /// </summary>
    private void ActiveClick()
    {
        isCanClick = true;
        FrameTimerManager.getTimer("default").remove(ActiveClick);
    }

    /// <summary>
    /// Stops every step of a running evolution flash, including its sounds and pending Invokes, so
    /// a new click starts from a quiet state.
    /// </summary>
    private void stopAudioEffectHandler()
    {
        CancelInvoke("delayShowLightenEffect");
        CancelInvoke("delaySetPlaying");
        CancelInvoke("delaySetModel");
        AudioManager.stop("mount_growup");
        AudioManager.stop("mount_lvlup");
        FrameTimerManager.getInstance("default").remove(itweenOver);
        if (lightenEffectGo != null)
        {
            lightenEffectGo.SetActive(false);
        }
        if (updateEffcetGo != null)
        {
            updateEffcetGo.SetActive(false);
        }
        if (flyEffectGo != null)
        {
            iTween.Stop(flyEffectGo);
            flyEffectGo.SetActive(false);
        }
    }

    /// <summary>
    /// Handles an evolution click. It refuses while the gate is closed or when needID is 0.
    /// Otherwise it stops any running flash, closes the gate until ActiveClick reopens it, and
    /// sends the request. With auto-buy checked, or with no gold to pay, it sends straight away. If
    /// gold is due and auto-buy is off, it shows a confirm dialog and ends the held-press repeat.
    /// </summary>
    private void onEvolutionHandler(GameObject go)
    {
        bool isContinue = false;
        if (!isCanClick)
        {
            OperateAlert.getInstance().show(LanUtil.getValue("104924"));
            return;
        }
        else if (needID == 0)
        {
            OperateAlert.getInstance().show(LanUtil.getValue("104925"));
            return;
        }

        stopAudioEffectHandler();

        isCanClick = false;
        // Reopens clicks through the default frame timer, so a held button can keep firing without
        // waiting for the server reply.
        FrameTimerManager.getTimer("default").add(1, 1, ActiveClick);
        if (autoBuyLab.Selected)
        {
            yesHandler();
            isContinue = true;
        }
        else
        {
            if (this.needMoney != null && this.needMoney.need_gold > 0)
            {
                MyAlert.getInstance().showWindow(string.Format(LanUtil.getValue("105495"), needMoney.need_gold), yesHandler, LanUtil.getValue("105494"), null, 0, false, 24, 400, 250);
            }
            else
            {
                // The argument is 0 on this path and 1 from yesHandler, which covers both the
                // auto-buy path and a confirmed dialog.
                AppFacade.getInstance().SendNotification("sMountEvolution", 0);
                isContinue = true;
            }
        }
        if (buttonEffectGo != null)
        {
            buttonEffectGo.SetActive(true);
        }
        // The button effect turned on above is switched off 0.8 s later by delayCloseEffect.
        Invoke("delayCloseEffect", 0.8f);
        if(!isContinue)
            mountEvolutionBtn.StopContinueClick();
    }

    /// <summary>
    /// Opens the pay window when the main window allows charging, else shows a message.
    /// </summary>
    private void ShowRechargeWindow()
    {
        if (MainWinUtil.isOpenCharge)
        {
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("PayWindow"));
        }
        else
        {
            OperateAlert.getInstance().show(LanUtil.getValue("102219"));
        }

    }

    private void yesHandler()
    {
        AppFacade.getInstance().SendNotification("sMountEvolution", 1);
    }
    #endregion
    #region 数据设置
    /// <summary>
    /// Applies mount info from the server. It works out the shown and true shapes, reloads the
    /// model or just its effects, then fills costs, properties, slots and ride state from the
    /// config for the current grade. returnEvolution and delaySetModel call it again after a
    /// level-up.
    /// </summary>
    public void setData(MountInfoVO infoVo)
	{
        if (infoVo == null || mountModelLvlList == null) return;
        current_mount_grade = infoVo.mount_grade;
        currentUseMountShape = infoVo.mount_shape;
		// Shape 0 from the server becomes the first configured shape, and infoVo is changed in
		// place.
		infoVo.mount_shape = infoVo.mount_shape == 0 ? mountModelList[0] : infoVo.mount_shape;
        // Only the first call, or a call after currentMountShape is reset to 0, takes the server
        // shape; at other times the user's browsing choice is kept.
        if (currentMountShape == 0)
        {
            trueMountShape = infoVo.mount_shape;//设置为初始值
            currentMountShape = infoVo.mount_shape;
        }
        // Scans from the highest unlock level down and stops at the first level the grade reaches.
        // For example, with levels 1, 10 and 20 and grade 15, trueMountShape becomes the second
        // shape id.
        for (int i = mountModelNum - 1; i >= 0; i--)
        {
            if (infoVo.mount_grade >= mountModelLvlList[i])
            {
                trueMountShape = mountModelList[i];
                break;
            }
        }

        // Same shape with a model already loaded: only the idle animation and the grade-dependent
        // effects are refreshed, with no bundle reload.
        if (mountGo != null && (infoVo.mount_shape == currentMountInfo.mount_shape))
        {
            if (mountGo.GetComponent<Animator>() != null)
                mountGo.GetComponent<Animator>().SetInteger("action", 0);
            loadAllMountEffect();
        }
        else
        {
            int temp_j = currentMountShape > lastId ? lastId : currentMountShape;
            temp_j = currentMountShape;
            LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(temp_j + "", "mounts"), loadBodyComplete,temp_j + "", null, null, 2);
            if (modelUrlList.IndexOf(UrlManager.ModelPath(currentMountShape + "", "mounts")) < 0)
                modelUrlList.Add(UrlManager.ModelPath(currentMountShape + "", "mounts"));
        }

        currentMountInfo = infoVo;

        // Grade config entry keyed by the grade number; it supplies the cost item, the property
        // lists, the success rate, the name and the lit slot count.
        Dictionary<string, object> hash = JsonUtil.getMiniObject(this.objData, infoVo.mount_grade + "") as Dictionary<string, object>;
        needID = JsonUtil.getInt(hash, "needDanMedicineID");
        isSetDataYet = true;
        needCount = JsonUtil.getInt(hash, "needDanMedicine");
        List<object> curList = hash["currentProperty"] as List<object>;
        List<object> addList = hash["addProperty"] as List<object>;
        succDesLab.text = JsonUtil.getString(hash, "currentsuccessRate");
        if(!isPlayEffect)
            mountLvlLab.text = JsonUtil.getString(hash, "name");
        // Loops over nine slots; only the first eight also have property rows, hence the count
        // check.
        for (int i = 0; i < 9; i++)
        {
            if (i < nextProList.Count)
            {
                currProList[i].text = proList[i] + curList[i].ToString();
                nextProList[i].text = "+ " + addList[i].ToString();
            }

            // Slots below "index" use the lit sprite. With index 4, slots 0 to 3 are lit, and slot
            // 3 takes its special lit sprite.
            featherList[i].Url = JsonUtil.getInt(hash, "index") > i ? UrlManager.ModuleAtlasPath("mount", "zuoqiLight", "uiatlas") : UrlManager.ModuleAtlasPath("mount", "zuoqi", "uiatlas");
            if (i == 3)
            {
                featherList[i].Url = JsonUtil.getInt(hash, "index") > 3 ? UrlManager.ModuleAtlasPath("mount", "zuoqiLight4", "uiatlas") : UrlManager.ModuleAtlasPath("mount", "zuoqi4", "uiatlas");
            }
            if (i == 6)
            {
                featherList[i].Url = JsonUtil.getInt(hash, "index") > 6 ? UrlManager.ModuleAtlasPath("mount", "zuoqiLight7", "uiatlas") : UrlManager.ModuleAtlasPath("mount", "zuoqi7", "uiatlas");
            }
        }
        currentLightPointX = JsonUtil.getInt(hash, "index");
        // At grade 108 the evolution controls are hidden, the button is disabled and the success
        // rate cleared; every other grade shows rate, material and costs.
        if (infoVo.mount_grade == 108)
        {
            succDesLab.text = "";
            needDesLab.text = "[252922]" + LanUtil.getValue("104925") + "[-]";
            mountEvolutionBtn.enable = false;
            moneylab.gameObject.SetActive(false);
            autoBuyLab.gameObject.SetActive(false);
            moneyCost.gameObject.SetActive(false);
            copperLab.gameObject.SetActive(false);
        }
        else
        {
            succDesLab.text = "[684025]" + LanUtil.getValue("104926") + "[-][229a26]" + JsonUtil.getString(hash, "currentsuccessRate") + "[-]";
            needDesLab.text = "[684025]" + LanUtil.getValue("104927") + "[-]" + ToolUtil.makeMaterialString6(needID + "", needCount, needDesLab, 2, true);
            int need = needCount - PackListUtil.getInstance().getVoInBag(needID + "").counts;
            setNeedMoneyLabel();
            copperLab.setText(MoneyConfig.makeMoneyString2(JsonUtil.getInt(this.objData, (currentMountInfo.mount_grade) + ".needMoney")));
            // Copper is shown only when the bag holds fewer items than needCount and auto-buy is
            // on.
            if (need > 0 && autoBuyLab.Selected)
            {
                copperLab.gameObject.SetActive(true);
            }
            autoBuyLab.gameObject.SetActive(true);
            autoBuyLab.Selected = MountAndPetDataCenter.mountAutoBuy;
            moneyCost.gameObject.SetActive(autoBuyLab.Selected);
            moneylab.gameObject.SetActive(autoBuyLab.Selected);
        }

        // mount_prop 1 gives the caption used while mounted, so the next click dismounts.
        sitOrOffBtn.setText(infoVo.mount_prop == 1 ? LanUtil.getValue("104923"):LanUtil.getValue("104910"));

        // Asks for the gold quote for the missing items; the reply reaches setPanelMoney.
        petUtils.requestMoney(needID, needCount, JsonUtil.getInt(this.objData, (currentMountInfo.mount_grade) + ".needMoney"));
        // Cleared after the grade label logic above has read it, so the label stays unchanged for
        // this one call during a flash.
        isPlayEffect = false;

    }

    /// <summary>
    /// Syncs the ride button, the lock message and the shape name with the shown shape. When the
    /// shown shape is beyond trueMountShape and the rider is not mounted, riding is disabled and
    /// errorLab names the grade that unlocks the shape, except for the pair trueMountShape 0 and
    /// shape 600000001. When mounted, dismounting stays possible.
    /// </summary>
    private void changeHX()
    {
        if (trueMountShape < currentMountShape)
        {
            if (sitOrOffBtn.getText() == LanUtil.getValue("104910"))
            {
                if (trueMountShape == 0 && currentMountShape == 600000001)
                {
                    sitOrOffBtn.enable = true;
                    errorLab.gameObject.SetActive(false);
                }
                else
                {
                    sitOrOffBtn.enable = false;
                    errorLab.gameObject.SetActive(true);
                }
            }
            else
            {
                sitOrOffBtn.enable = true;
                errorLab.gameObject.SetActive(true);
            }
            // Finds the shown shape among the config shape ids, reads its unlock level, and uses
            // that level's grade entry for the name in the message.
            int mLen = ((JsonUtil.getMiniObject(this.objData, "mount.mountShapeLvl") as List<object>)).Count;

            for (int i = mLen - 1; i >= 0; i--)
            {
                if (currentMountShape == JsonUtil.getInt(this.objData, "mount.mountShapeID." + i))
                {
                    int lv = JsonUtil.getInt(this.objData, "mount.mountShapeLvl." + i);
                    Dictionary<string, object> hashTab = JsonUtil.getMiniObject(this.objData, lv + "") as Dictionary<string, object>;
                    errorLab.text = string.Format(LanUtil.getValue("104928"), JsonUtil.getString(hashTab, "name")) + "[-]";
                    break;
                }
            }

        }
        else 
        {
            sitOrOffBtn.enable = true;
            errorLab.text = "";
        }
        mountNameLab.text = JsonUtil.getString(objData, currentMountShape + ".name");
    }

    /// <summary>
    /// Greys the model with the gray transparent shader and disables the shape button when bol is
    /// false, or restores the colored shader and re-enables the button. Shape 600000010 changes its
    /// third material instead of the first; for shape 600001001 the method returns at the first
    /// child with a renderer, so only the button state changes.
    /// </summary>
    private void changeModelColor(bool bol)
    {
        string str = "";
        if (!bol)
        {
            str = "ty/Transparent Gray";
            phantomTypeBtn.enable = false;
        }
        else
        {
            phantomTypeBtn.enable = true;
            str = "Unlit/Transparent Colored";
        }
        int len = mountGo.transform.childCount;
        for (int i = 0; i < len; i++)
        {
            Renderer meshRender = mountGo.transform.GetChild(i).gameObject.renderer;
            if (meshRender != null)
            {
                if (currentMountShape == 600000010)
                {
                    meshRender.materials[2].shader = Shader.Find(str);
                }
                else if (currentMountShape == 600001001)
                {
                    return;
                }
                else
                {
                    meshRender.material.shader = Shader.Find(str);

                }
            }
        }
    }

    /// <summary>
    /// Handles the evolution reply. On success (eva_flag 1) it plays the level-up sound and stores
    /// the new grade. When that grade is an unlock level it defers the model switch 0.4 s to
    /// delaySetModel, returning early for any unlock level other than 1. Otherwise it starts the
    /// slot flash. In every path not returned from, it reopens clicks and reapplies the data.
    /// </summary>
    public void returnEvolution(Proto.Proto51400402 msg)
    {
        autoBuyLab.Selected = MountAndPetDataCenter.mountAutoBuy;
        if (msg.eva_flag == 1)
        {
            AudioUtil.playMountLvlUp();
            currentMountInfo.mount_grade = msg.mount_grade;
            OperateAlert.getInstance().show(LanUtil.getValue("104929"));
            // The grade matches an unlock level, so the model must change to the shape that level
            // unlocks.
            if (mountModelLvlList.IndexOf(msg.mount_grade) != -1)
            {
                tempFlag = msg.mount_grade;
                if (tempFlag != 1)
                {
                    Invoke("delaySetModel", 0.4f);
                    return;
                }
                else
                {
                    // Level 1 destroys the model now and clears the shown shape, so setData below
                    // picks the server shape again while delaySetModel loads the new one.
                    Destroy(mountGo);
                    mountGo = null;
                    trueMountShape = currentMountShape;
                    currentMountShape = 0;
                    Invoke("delaySetModel", 0.4f);
                }
            }
            playEffect(false);
            isPlayEffect = true;
        }
        else
        {
            OperateAlert.getInstance().show(LanUtil.getValue("104930"));
        }
        isCanClick = true;
        setData(currentMountInfo);
    }

    /// <summary>
    /// Runs 0.4 s after an unlocking evolution. For levels other than 1 it also does what
    /// returnEvolution skipped: it clears the shown shape, starts the flash in its delayed form and
    /// reapplies the data. It then loads the shape that tempFlag unlocks.
    /// </summary>
    void delaySetModel()
    {
        if(tempFlag!=1)
        {
            trueMountShape = currentMountShape;
            currentMountShape = 0;
            playEffect(true);
            isPlayEffect = true;
            setData(currentMountInfo);
        }
        setModelData(mountModelLvlList.IndexOf(tempFlag));
    }


    #endregion
    #region 公共方法
    /// <summary>
    /// Always reports the panel as created, for the ITabbed host.
    /// </summary>
    public bool isCreated()
	{
        return true;
	}

    public string getTitle()
	{
        return LanUtil.getValue("104932");
	}

    public string getEnglishTitle()
    {
        return "mounts";
    }
    #endregion

    #region 特效
    /// <summary>
    /// First step of the evolution flash. It clears pending steps, places the level-up effect over
    /// a slot and 1 s later hands off to delayShowLightenEffect. For index 4 the x is 100 * 4 + 85
    /// = 485, or 400 in the delayed form; index 0 or 9 gives 85. Nothing plays until both the
    /// level-up effect and the update effect have loaded.
    /// </summary>
    void playEffect(bool isDelay = false)
    {
        isPlayingEffect = true;
        FrameTimerManager.getInstance("default").remove(itweenOver);
        CancelInvoke("delayShowLightenEffect");
        CancelInvoke("delaySetPlaying");
        if (currentLightPointX == 9 || currentLightPointX == 0)
        {
            pointX = 85;
        }
        else
        {
            pointX = 100 * currentLightPointX + 85;
            if (isDelay == true)
            {
                pointX = pointX - 85;
            }
        }

        if (lightenEffectGo != null && updateEffcetGo != null)
        {
            lightenEffectGo.transform.localPosition = new Vector3(pointX, -455, -1);
            lightenEffectGo.SetActive(true);
            updateEffcetGo.SetActive(false);
            Invoke("delayShowLightenEffect", 1);
        }
    }

    /// <summary>
    /// Second step: swaps the slot flash for the flying point and tweens it over 0.8 s to (346,
    /// -76), near the grade label, then queues delaySetPlaying.
    /// </summary>
    void delayShowLightenEffect()
    {
        if (lightenEffectGo == null) return;
        lightenEffectGo.SetActive(false);
        flyEffectGo.transform.localPosition = lightenEffectGo.transform.localPosition;
        flyEffectGo.SetActive(true);
        updateEffcetGo.SetActive(false);

        Hashtable iTweenHashtable = new Hashtable();
        iTweenHashtable.Add("time", 0.8f);
        iTweenHashtable.Add("islocal", true);
        iTweenHashtable.Add("position", new Vector3(346, -76, -1));
        iTween.MoveTo(flyEffectGo, iTweenHashtable);
        Invoke("delaySetPlaying", 0.8f);
    }

    /// <summary>
    /// Final step: shows the update effect and plays the growth sound. It scales the grade label to
    /// 1.4 over 0.4 s, writes the new grade name when that finishes, and schedules itweenOver on
    /// the default frame timer to restore the scale.
    /// </summary>
    void delaySetPlaying()
    {
        lightenEffectGo.SetActive(false);
        flyEffectGo.SetActive(false);
        iTween.Stop(flyEffectGo);
        updateEffcetGo.SetActive(true);
        TweenScale ts = TweenScale.Begin(mountLvlLab.gameObject, 0.4f, Vector3.Scale(new Vector3(1.4f, 1.4f, 1.4f), Vector3.one));
        ts.method = UITweener.Method.EaseInOut;
        ts.onFinished.Clear();
        ts.onFinished.Add(new EventDelegate(delaySetAmountLvl));
        FrameTimerManager.getInstance("default").add(30, 1, itweenOver);
        AudioManager.play("mount_growup", false);
    }

    /// <summary>
    /// Writes the grade name from the current grade config once the label has scaled up, which
    /// setData skipped while isPlayEffect was true.
    /// </summary>
    void delaySetAmountLvl()
    {
        if (currentMountInfo == null) return;
        Dictionary<string, object> hash = JsonUtil.getMiniObject(this.objData, currentMountInfo.mount_grade + "") as Dictionary<string, object>;
        if (mountLvlLab != null) mountLvlLab.text = JsonUtil.getString(hash, "name");
    }


    /// <summary>
    /// Restores the label scale and marks the flash as finished.
    /// </summary>
    void itweenOver()
    {
        if (mountLvlLab != null)
        {
            mountLvlLab.gameObject.transform.localScale = Vector3.one;
        }
        FrameTimerManager.getInstance("default").remove(itweenOver);
        isPlayingEffect = false;
    }

    /// <summary>
    /// Callback for a shape model bundle. A bundle that arrives after the user moved to another
    /// shape, or after the shape was cleared, is released unused. Otherwise it replaces the old
    /// model and its effects. It then greys a shape beyond trueMountShape or enables the extra
    /// animators of two special shapes, and places the model from the config posX and posY at a
    /// fixed 135-degree yaw.
    /// </summary>
    void loadBodyComplete(LoadParam param)
    {
        if (currentMountShape == 0 || !param.assetbundle.Contains(currentMountShape + ""))
        {
            LoadManager.getInstance().removeResource(param.url);
            return;
        }

        if (mountGo != null)
        {
            Destroy(mountGo);
            mountGo = null;
        }
		// Saves the shape id so the same value can be put back after the work below.
		int shape = currentMountShape;
        if (param.assetbundle.Load(currentMountShape + "", typeof(GameObject)) == null) return;
        mountGo = Instantiate(param.assetbundle.Load(currentMountShape + "", typeof(GameObject))) as GameObject;
        if (mountGo == null)
        {
            OperateAlert.getInstance().show(LanUtil.getValue("104931")+currentMountShape);
            currentMountShape = shape;
            return;
        }
        if (effectGo != null)
        {
            Destroy(effectGo);
            effectGo = null;
        }
        if (effectGo2 != null)
        {
            Destroy(effectGo2);
            effectGo2 = null;
        }
        loadAllMountEffect();

        mountGo.transform.parent = stone.transform;

        // trueMountShape 0 means no grade has been applied yet, so the model is not greyed.
        if (trueMountShape < currentMountShape && trueMountShape != 0)
        {
            changeModelColor(false);
        }
        else
        {
            
            if (currentMountShape == 600000010)
            {
                EnableAnima("", "zuoqi_100",true);
            }
            if(currentMountShape == 600001001)
            {
                EnableAnima("", "zuoqi_110",true);
            }
            phantomTypeBtn.enable = true;
        }
        changeHX();
        mountGo.transform.localScale = Vector3.one;
        mountGo.transform.localPosition = Vector3.zero;
		mountGo.transform.eulerAngles = new Vector3 (0, 135, 0);
        mountGo.transform.localPosition = new Vector3(JsonUtil.getInt(this.objData, currentMountShape + ".posX"), JsonUtil.getInt(this.objData, currentMountShape + ".posY"), 0);

        TestModel.get(mountGo);

        //播放待机 不需要镜头移动
        if(mountGo.GetComponent<Animator>() != null)
            mountGo.GetComponent<Animator>().SetInteger("action", 0);

        currentMountShape = shape;
        LoadManager.getInstance().removeResource(param.url);
    }

    /// <summary>
    /// 加载所有坐骑特效
    /// </summary>
    void loadAllMountEffect()
    {
        // Grade where this shape's effects begin: 9 grades per shape after 4, so shape 600000001
        // starts at 4 and 600000002 at 13. Two shapes use fixed values instead. Grades start to
        // start+2 show the basic effect set, start+3 and above the fuller set with extra points
        // and animators, and lower grades none.
        int startgrade = (currentMountShape - 600000001) * 9 + 4;
        switch (currentMountShape)
        {
            case 600001001:
                startgrade = 94;
                break;
            case 600001002:
                startgrade = 103;
                break;
            default:
                break;
        }
        int len;
        // Destroys effects attached earlier; the list itself is not emptied.
        if (effect_list.Count != 0)
        {
            len = effect_list.Count;
            for (int i = 0; i < len; i++)
            {
                Destroy(effect_list[i]);
            }  
        }

        List<object> lstPoint;


        if (current_mount_grade >= startgrade && current_mount_grade < startgrade + 3)
        {
            lstPoint = JsonUtil.getMiniObject(MountEvolutionConfig.getConfig(), currentMountShape + ".mountPoint") as List<object>;
            ShowMountPoint(false);
            EnableAnimator(false);
            // Shapes 600000004 and 600000005 keep their animators running in the basic band as
            // well, so this second call overrides the EnableAnimator(false) just above.
            if (currentMountShape == 600000004 || currentMountShape==600000005)
                EnableAnimator(true);
            else
                EnableAnimator(false);
        }
        else if (current_mount_grade >= startgrade + 3)
        {
            lstPoint = JsonUtil.getMiniObject(MountEvolutionConfig.getConfig(), currentMountShape + ".mountPoint7") as List<object>;
            ShowMountPoint(true);
            EnableAnimator(true);
        }
        else
        {
            lstPoint = null;

            ShowMountPoint(false);
            EnableAnimator(false);
        }


        // Each config entry is a pair of attach point and file name; empty names are skipped, and
        // the rest load as GUI_-prefixed bundles whose URLs are kept for cleanMountEffect.
        if (lstPoint != null)
        {
            len = lstPoint.Count;
            for (int i = 0; i < len; i++)
            {
                List<object> lstPointPath = lstPoint[i] as List<object>;
                string fileName = lstPointPath[1].ToString();
                if (fileName != "")
                {
                    Dictionary<string, string> paramStr = new Dictionary<string, string>();
                    paramStr["effectName"] = string.Format("GUI_{0}", fileName);
                    paramStr["effectPoint"] = lstPointPath[0].ToString();
                    string url = UrlManager.ModelPath(string.Format("GUI_{0}", fileName), "mounts/effects");
                    mountCleanList.Add(url);
                    LoadManager.getInstance().LoadSceneUnity3d(url, loadMountEffect, paramStr, null, null, 2);
                }
            }
        }
    }

    /// <summary>
    /// Turns on or off the Animator on each child named in the shape's animator config; a shape
    /// without that entry is left as is.
    /// </summary>
    void EnableAnimator(bool isEnabled)
    {
        if (JsonUtil.getMiniObject(MountEvolutionConfig.getConfig(), currentMountShape + ".animator") != null)
        {
            List<object> lstPoint = JsonUtil.getMiniObject(MountEvolutionConfig.getConfig(), currentMountShape + ".animator") as List<object>;
            for (int i = 0; i < lstPoint.Count; i++)
            {
                List<object> lstPointPath = lstPoint[i] as List<object>;
                EnableAnima((string)lstPointPath[0], (string)lstPointPath[1], isEnabled);
            }
        }
    }

    /// <summary>
    /// Finds the named child directly under the model; both branches search by name alone, so the
    /// point argument does not change the result.
    /// </summary>
    void EnableAnima(string point, string name, bool isEnabled)
    {
        Transform effectPoint;
        if (point == "")
        {
            effectPoint = mountGo.transform.FindChild(name);
        }
        else
        {
            effectPoint = mountGo.transform.FindChild(name);
        }
        if (effectPoint != null)
            effectPoint.gameObject.GetComponent<Animator>().enabled = isEnabled;
    }

    /// <summary>
    /// Shows or hides the model children listed in the shape's point config, in the same pair
    /// format as the animator list.
    /// </summary>
    void ShowMountPoint(bool isShow)
    {
        if (JsonUtil.getMiniObject(MountEvolutionConfig.getConfig(), currentMountShape + ".point") != null)
        {
            List<object> lstPoint = JsonUtil.getMiniObject(MountEvolutionConfig.getConfig(), currentMountShape + ".point") as List<object>;
            for (int i = 0; i < lstPoint.Count; i++)
            {
                List<object> lstPointPath = lstPoint[i] as List<object>;
                ShowPoint((string)lstPointPath[0], (string)lstPointPath[1],isShow);
            }
        }
    }

    void ShowPoint(string pos, string name,bool isShow)
    {
        Transform effectPoint;
        if (pos == "")
        {
            effectPoint = mountGo.transform.FindChild(name);
        }
        else
        {
            effectPoint = mountGo.transform.FindChild(name);
        }
        if (effectPoint != null)
            effectPoint.gameObject.SetActive(isShow);
    }
    
    /// <summary>
    /// Callback for one mount effect bundle. It is ignored if the model is gone or the shape was
    /// cleared. The attach point "" means the model root, "rootLayer" means root_renwu, and any
    /// other value is a child under root_renwu. The instance is reset to the point's origin,
    /// recorded for later destruction, and its bundle released.
    /// </summary>
    public void loadMountEffect(LoadParam param)
    {
        Dictionary<string, string> param2 = param.customParam as Dictionary<string, string>;
        string point = param2["effectPoint"];
        string effectStr = param2["effectName"];
        if (mountGo == null || currentMountShape == 0) return;
        Transform wing;
        if (point == "")
        {
            wing = mountGo.transform;
        }
        else if (point == "rootLayer")
        {
            wing = mountGo.transform.Find("root_renwu/");
        }
        else
        {
            wing = mountGo.transform.Find("root_renwu/"+point);
        }

        if (wing == null)
        {
            Debug.Log("找到不坐骑特效挂点：" + point);
            return;
        }

        if (param.assetbundle.Load(effectStr, typeof(GameObject)) == null) return;
        GameObject effectObj = Instantiate(param.assetbundle.Load(effectStr, typeof(GameObject))) as GameObject;
        effectObj.name = effectStr;
        effectObj.transform.parent = wing;
        effectObj.transform.localScale = Vector3.one;
        effectObj.transform.localPosition = Vector3.zero;
        effectObj.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
        effect_list.Add(effectObj);
        EffectUitl.resetShader(effectObj.transform);

        LoadManager.getInstance().removeResource(param.url);
    }

    /// <summary>
    /// Builds the flying point effect, hidden, replacing any earlier instance; it stays idle until
    /// delayShowLightenEffect moves it.
    /// </summary>
    private void loadFlyEffectComplete(LoadParam param)
    {
        if (currentMountInfo == null) return;
        if (flyEffectGo != null)
        {
            iTween.Stop(flyEffectGo);
            Destroy(flyEffectGo);
            flyEffectGo = null;
        }
        flyEffectGo = Instantiate(param.assetbundle.Load(flyEffectName[2])) as GameObject;
        flyEffectGo.transform.parent = gameObject.transform;
        flyEffectGo.transform.localScale = Vector3.one;
        flyEffectGo.transform.eulerAngles = Vector3.zero;
        flyEffectGo.transform.localPosition = new Vector3(350, -200, -1);
        flyEffectGo.SetActive(false);
        LoadManager.getInstance().removeResource(param.url);
    }

    /// <summary>
    /// Builds the slot flash effect, hidden; playEffect positions it at the slot before showing it.
    /// </summary>
    private void loadlightenEffectComplete(LoadParam param)
    {
        if (currentMountInfo == null) return;
        if (lightenEffectGo != null)
        {
            Destroy(lightenEffectGo);
            lightenEffectGo = null;
        }
        lightenEffectGo = Instantiate(param.assetbundle.Load("GUI_zuoqi_levelUp")) as GameObject;
        lightenEffectGo.transform.parent = gameObject.transform;
        lightenEffectGo.transform.localScale = Vector3.one;
        lightenEffectGo.transform.eulerAngles = Vector3.zero;
        lightenEffectGo.transform.localPosition = new Vector3(1, 1, -10f);
        lightenEffectGo.SetActive(false);
        LoadManager.getInstance().removeResource(param.url);
    }

    /// <summary>
    /// Builds the first decorative effect under the slot row at x 380, with the render queue of its
    /// first child and two grandchildren set to 3550. This one checks currentMountShape rather than
    /// currentMountInfo.
    /// </summary>
    private void loadCompelete(LoadParam param)
    {
        if (currentMountShape == 0) return;
        effect_light_one = Instantiate(param.assetbundle.Load("GUI_ZQ_lvl01", typeof(GameObject))) as GameObject;
        effect_light_one.transform.GetChild(0).renderer.material.renderQueue = 3550;
        effect_light_one.transform.GetChild(0).GetChild(0).renderer.material.renderQueue = 3550;
        effect_light_one.transform.GetChild(0).GetChild(1).renderer.material.renderQueue = 3550;
        effect_light_one.transform.parent = gameObject.transform;
        effect_light_one.transform.localScale = Vector3.one;
        effect_light_one.transform.eulerAngles = Vector3.zero;
        effect_light_one.transform.localPosition = new Vector3(380, -459, -1);
        EffectUitl.resetShader(effect_light_one.transform);
        LoadManager.getInstance().removeResource(param.url);
    }
    /// <summary>
    /// Same as loadCompelete but for the second effect at x 684.
    /// </summary>
    private void loadCompelete1(LoadParam param)
    {
        if (currentMountInfo == null) return;
        effect_light_two = Instantiate(param.assetbundle.Load("GUI_ZQ_lvl02", typeof(GameObject))) as GameObject;
        effect_light_two.transform.GetChild(0).renderer.material.renderQueue = 3550;
        effect_light_two.transform.GetChild(0).GetChild(0).renderer.material.renderQueue = 3550;
        effect_light_two.transform.GetChild(0).GetChild(1).renderer.material.renderQueue = 3550;
        effect_light_two.transform.parent = gameObject.transform;
        effect_light_two.transform.localScale = Vector3.one;
        effect_light_two.transform.eulerAngles = Vector3.zero;
        effect_light_two.transform.localPosition = new Vector3(684, -459, -1);
        EffectUitl.resetShader(effect_light_two.transform);
        LoadManager.getInstance().removeResource(param.url);
    }


    /// <summary>
    /// Builds the update effect shown at the end of the flash, and destroys any button effect that
    /// already exists.
    /// </summary>
    private void loadUpDateEffectComplete(LoadParam param)
    {
        if (currentMountInfo == null) return;
        if (updateEffcetGo != null)
        {
            Destroy(updateEffcetGo);
            updateEffcetGo = null;
        }
        if (buttonEffectGo != null)
        {
            Destroy(buttonEffectGo);
            buttonEffectGo = null;
        }
        updateEffcetGo = Instantiate(param.assetbundle.Load("GUI_zuoqi_jinji")) as GameObject;
        updateEffcetGo.transform.parent = gameObject.transform;
        updateEffcetGo.transform.localScale = Vector3.one;
        updateEffcetGo.transform.eulerAngles = new Vector3(45, 180, 180);
        updateEffcetGo.transform.localPosition = new Vector3(342, -76, -1);
        updateEffcetGo.SetActive(false);
        LoadManager.getInstance().removeResource(param.url);
    }

    /// <summary>
    /// Builds the evolution button effect, hidden, at the button's position; onEvolutionHandler
    /// shows it for 0.8 s.
    /// </summary>
    private void loadButtonEffectComplete(LoadParam param)
    {
        if (currentMountInfo == null) return;
        buttonEffectGo = Instantiate(param.assetbundle.Load("GUI_zuoqi_button")) as GameObject;
        buttonEffectGo.transform.parent = gameObject.transform;
        buttonEffectGo.transform.localScale = Vector3.one;
        buttonEffectGo.transform.eulerAngles =new Vector3(45, 180, 180);
        buttonEffectGo.transform.localPosition = new Vector3(895, -520, -1);
        buttonEffectGo.SetActive(false);
        LoadManager.getInstance().removeResource(param.url);
    }

    /// <summary>
    /// Hides the button effect 0.8 s after a click.
    /// </summary>
    void delayCloseEffect()
    {
        if (buttonEffectGo != null)
            buttonEffectGo.SetActive(false);
    }
    #endregion
    /// <summary>
    /// Tests whether the pointer is on the model. It first gives root_renwu a 200-unit box collider
    /// if it has none, then casts from the UI camera up to 100 units and records the hit object for
    /// rotation.
    /// </summary>
    void RayHit()
    {
        if (mountGo == null) return;

        if(mountGo.transform.FindChild("root_renwu").GetComponent<BoxCollider>() == null)
        {
            mountGo.transform.FindChild("root_renwu").gameObject.AddComponent<BoxCollider>().size = new Vector3(200, 200, 200);
        }
        //创建射线
        RaycastHit hit;
        Ray ray = UICamera.mainCamera.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out hit, 100) && hit.collider.gameObject.name == "root_renwu")
        {
            isHitMounter = true;
            rotationObj = hit.collider.gameObject;
        }
        else
        {
            isHitMounter = false;
        }
    }

    /// <summary>
    /// Mouse and touch both rotate the hit object 5 degrees about its own up axis each frame,
    /// taking the direction from the sign of the horizontal movement. A press or touch that starts
    /// elsewhere leaves isHitMounter false, so no rotation happens.
    /// </summary>
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            RayHit();
        }

        if(isHitMounter && Input.GetMouseButton(0))
        {
            if (Input.GetAxis("Mouse X") > 0)
            {
                //传入的transform要求是子物体
                rotationObj.transform.Rotate(Vector3.up, 5f, Space.Self);
            }
            //左移
            if (Input.GetAxis("Mouse X") < 0)
            {
                //传入的transform要求是子物体
                rotationObj.transform.Rotate(Vector3.up, -5f, Space.Self);
            }
        }

        // Only the first touch counts: a Began phase repeats the hit test, and Moved rotates by
        // the sign of deltaPosition.x.
        if(Input.touchCount>0)
        {
            tTouch = Input.GetTouch(0);
            if(tTouch.phase==TouchPhase.Began)
            {
                RayHit();
            }
            else if (isHitMounter && tTouch.phase == TouchPhase.Moved)
            {
                newx = tTouch.deltaPosition.x;
                if (newx < 0)
                {
                    rotationObj.transform.Rotate(Vector3.up, -5f, Space.Self);
                }
                else if(newx>0)
                {
                    rotationObj.transform.Rotate(Vector3.up, 5f, Space.Self);
                }
            }
        }
    }
}
