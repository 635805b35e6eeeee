/*
 * Builds and drives a window that lists talismans, shows a 3D model of one selected talisman by
 * upgrade tier, and fills a right-hand area with per-level property gains, the skill text and
 * either an activation cost or a promote button. OnStart registers the mediator, builds every
 * widget in InitUI and then sends the info request. SetListData fills the list.
 * SetData(TalismanVo) rebuilds the right-hand area and calls OnArrowClick(null), which snaps the
 * preview level to a tier and passes it to SetData(vo, lb). That method loads the tier's model;
 * LoadModel then requests an effect, which InitModelEffectComplete attaches. Buttons dispatch on
 * GameObject names that SetData assigns, and every bundle path loaded here is collected and
 * released in destroy.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Every widget field is created once in InitUI, and the public methods write to those widgets
/// without checking them, so they assume InitUI has already run.
/// </summary>
public class TalismanUpgradeWindow : Window
{
    /// <summary>
    /// Registered in OnStart and removed by name in destroy; the two calls must stay paired.
    /// </summary>
    private TalismanUpgradeMediator mediator;
    private ButtonList     buttonList;
    private SimpleBg                    bgSprite;
    private DragList                    dragList;
    private UILabel                tipLabel;
    private UILabel                emptyLabel;
    private GameObject             modelParent;
    private GameObject             model;
    private GameObject             modelEffect;
    private Button               activityBtn;

    private GameObject             proObj;                 //升级区域
    private UIAtlasSimpleBg             talismanName;           //灵符名
    private UIAtlasSimpleBg             fightSprite;            //战
    private UILabel                fightLb;                //战力
    /// <summary>
    /// InitUI reassigns titleBg and titleLb for each of its three headers, so after InitUI these
    /// fields hold the last pair, the one created under unActivityObj.
    /// </summary>
    private UIAtlasSimpleBg             titleBg;                //标题Bg
    private UILabel                titleLb;                //标题
    private UILabel                currProLb;              //当前属
    /// <summary>
    /// SetData shows arrowList[i] for the i-th property in the rank table, so indexing stays in
    /// range only while that table has at most four properties.
    /// </summary>
    private List<UISprite>              arrowList;              //箭头
    private UILabel                nextProLb;              //提升属性
    private UIAtlasSimpleBg             skillIcon;              //技能图标
    private UIAtlasSimpleBg             skillBg;                //技能图标底框
    private UILabel                skillLvlLabel;          //技能等级
    private UILabel                skillDes;               //技能简介 
    private GameObject             unActivityObj;
    private UILabel                needMaterial;           //材料类型
    private UILabel                materialLabel;          //材料数量
    private Button               promoteBtn;             //升级按钮
    private UILabel                topLvlLabel;            //满阶
    private TalismanPromotePanel   promotePanel;


    /// <summary>
    /// The rankInfo branch of the config for the shown item. Its pro entry maps each property name
    /// to a list of values indexed by rank level.
    /// </summary>
    private Dictionary<string, object> rankConfig;
    private TalismanVo      data;
    /// <summary>
    /// Scale and position are read in SetData from the config for the owned rankGrade. LoadModel
    /// applies them to modelParent whichever tier's model is being previewed.
    /// </summary>
    private int             modelScale;
    private Vector3         modelPos;
    /// <summary>
    /// Source id of the model last requested. SetData(vo, lb) skips the load when the previewed
    /// tier resolves to this same id.
    /// </summary>
    private string          lastModel;
    /// <summary>
    /// Derived in SetData as the length of the first property's value list minus one, so a list of
    /// 61 values gives 60.
    /// </summary>
    private int             maxLevel;                  //资质最大等级

    private           UILabel         viewLb;             //查看灵符阶级名称
    private           UILabel         skillActTip;        //技能激活提示
    private           UISprite        leftBtn;            //左arrow
    private           UISprite        rightBtn;           //右arrow
    private           UIAtlasSimpleBg      proBg;              //右区域
    //灵符模型选择部分
    private int[] lvlArr = new int[] { 60, 40, 20, 0 };
    /// <summary>
    /// The thresholds above are in descending order, and OnArrowClick uses them to snap viewLvl
    /// down to 60, 40, 20 or 0. These grade bounds let SetData(vo, lb) pick a tier name: grades up
    /// to 2, 4, 6 and 7 map to indices 0 to 3.
    /// </summary>
    private int[] gradeLvl = new int[] { 2, 4, 6, 7 };
    /// <summary>
    /// The rank level being previewed. It starts at the owned rankLvl in SetData, and the arrows
    /// move it in steps of 20.
    /// </summary>
    private int viewLvl;
    /// <summary>
    /// curId and curGrade are read by LoadModel and InitModelEffectComplete when their loads
    /// finish, so the effect lookups use the latest preview, not the one that started the load.
    /// </summary>
    private int curId;                                            //当前显示灵符
    private int curGrade;                                         //当前显示灵符阶级
    /// <summary>
    /// Holds the bundle path of every role model and effect requested here, in request order and
    /// with repeats. clearEffect passes each path to removeResource when the window is destroyed.
    /// </summary>
    private List<string> effectUnloadList = new List<string>(); 

    /// <summary>
    /// The mediator is registered before the info request goes out. InitUI runs first because
    /// SetData and SetListData write straight into the widgets it creates.
    /// </summary>
    protected override void OnStart()
    {
        base.OnStart();
        this.setSize(978, 510);
        mediator = new TalismanUpgradeMediator(this);
        AppFacade.getInstance().RegisterMediator(mediator);
        this.InitUI();
        AppFacade.getInstance().SendNotification("sGetTalismanUpgradeInfo");
    }

    private void InitUI()
    {
        // The ButtonList is parented under content and takes content's layer, so it sits in the
        // same hierarchy and layer as the rest of the window.
        GameObject btnlist = new GameObject();
        buttonList = btnlist.AddComponent<ButtonList>();
        btnlist.name = "ButtonList";
        btnlist.layer = content.layer;
        btnlist.transform.parent = content.transform;
        buttonList.setType(17, "TalismanUpgrade");
        
        bgSprite = UICreate.createSimpleBg(content, UrlManager.GetImagesPath("talisman/upgradeBg.jpg"), 500, -277, 0, 0);
        bgSprite.name = "bgSprite";
        bgSprite.depth = -1;
        // A horizontal list of TalismanItem cells, each 120 by 268, in one row, with page snapping
        // and the scroll bar turned off. SetListData fills it, and UpdateData and ActivityTalisman
        // update single cells in place.
        dragList = new DragList(content, new Vector4(32f, -181f, 330f, 456f), DragList.Horizontal, "dragList");
        dragList.setCell<TalismanItem>(120, 268, 1, 1, 0F, 0);
        dragList.setLocation(165, -100, -1);
        dragList.isHorizontalPage = false;
        dragList.setBarVisible(false);
        dragList.depth = PopupUtil.getNewDepth();
        // This label serves as a click target over the model area. Its 200 by 200 collider,
        // centred at (535, -260), sends clicks to OnModelClick.
        emptyLabel = UICreate.createLabel(content, "", 0, 0, 100, 30, 20);
        emptyLabel.pivot = UIWidget.Pivot.Center;
        emptyLabel.transform.localPosition = new Vector3(535f, -260f, -10);
        BoxCollider emptyLabelBox = emptyLabel.gameObject.AddComponent<BoxCollider>();
        emptyLabelBox.center = Vector3.zero;
        emptyLabelBox.size = new Vector3(200f, 200f);
        UIEventListener emptyLabelEvent = emptyLabel.gameObject.AddComponent<UIEventListener>();
        emptyLabelEvent.onClick = OnModelClick;
        //模型
        modelParent = UICreate.createGameObject(content, 0, 0, 0);
        modelParent.name = "modelParent";

        //的箭头
        leftBtn = UICreate.createUISprite(content, "left_Arrow", 510 - 152, -230, OnArrowClick);
        // Both arrows share OnArrowClick, which tells them apart only by the names leftArrow and
        // rightArrow set here. Renaming either one changes which switch case runs.
        leftBtn.name = "leftArrow";
        rightBtn = UICreate.createUISprite(content, "right_Arrow", 510 + 159, -230, OnArrowClick);
        rightBtn.name = "rightArrow";
        
        // viewLb is created on the window's own gameObject rather than under content. SetData(vo,
        // lb) writes the previewed tier's name and its reached or locked state into it.
        viewLb = UICreate.createLabel(gameObject, "" , 510, -115, 100, 30, 20);
        viewLb.pivot = UIWidget.Pivot.Center;
        // 当前灵符突变
        viewLb.name = "viewLb";
        viewLb.fontSize = 24;
        viewLb.depth = 2;

        tipLabel = UICreate.createColorLabel(content, LanUtil.getValue("108407"), 368, -495, 100, 30, 20);
        tipLabel.name = "tipLabel";
        tipLabel.effectStyle = UILabel.Effect.Outline;
        tipLabel.depth = 1;


        // Hidden until SetData shows a record. SetData and ChangeBtnState switch its GameObject
        // name among activityBtn, putOn and putOut, and OnActivityClick dispatches on that name.
        activityBtn     = UICreate.createButton(content, LanUtil.getValue("108409"), 510, -450, 125, 60, 24);
        activityBtn.name = "activityBtn";
        activityBtn.setDepth(2);
        activityBtn.onClick = OnActivityClick;
        activityBtn.gameObject.SetActive(false);

        //升级区域
        proObj                                                  = UICreate.createGameObject(content, 964 - 982, 0f, 0f);
        proObj.name                                             = "proObj";

        proBg                                                  = UICreate.createUIAtlasSimpleBg(proObj, UrlManager.ModuleAtlasPath("talisman", "promoteBg"), 848, -277, 264, 480);
       
        talismanName                                            = UICreate.createUIAtlasSimpleBg(proObj, "", 850, -70, 214, 50);
        talismanName.depth                                      = 1;
        fightSprite                                             = UICreate.createUIAtlasSimpleBg(proObj, UrlManager.ModuleAtlasPath("talisman", "fight"), 802, -110, 1, 1);
        fightSprite.depth                                       = 1;
        fightLb                                                 = UICreate.createLabel(proObj, "", 839, -111, 100, 30, 20);
        fightLb.fontSize                                        = 24;
        fightLb.spacingX                                        = 4;
        fightLb.applyGradient                                   = true;
        fightLb.gradientTop                                     = new Color32(251, 221, 137, 255);
        fightLb.gradientBottom                                  = new Color32(255, 168, 37, 255);
        fightLb.name                                            = "fightLb";
        fightLb.depth                                           = 1;
        //资质标题
        titleBg                                                 = UICreate.createUIAtlasSimpleBg(proObj, UrlManager.ModuleAtlasPath("talisman", "title"), 0, 0, 1, 1);
        titleBg.transform.localPosition                         = new Vector3(842, -150, 0);
        titleBg.SetDimensions(268, 32);
        titleBg.depth                                           = 1;
        titleBg.name                                            = "titleBg1";
        titleLb                                                 = UICreate.createColorLabel(proObj, LanUtil.getValue("108402"), 0, 0, 100, 30, 20);
        titleLb.pivot                                           = UIWidget.Pivot.Center;
        titleLb.name                                            = "proTitle";
        titleLb.fontSize                                        = 22;
        titleLb.effectStyle                                     = UILabel.Effect.Outline;
        titleLb.transform.localPosition                         = new Vector3(865, -151, 0);
        titleLb.depth                                           = 2;
        currProLb                                               = UICreate.createLabel(proObj, "", 0, 0, 100, 30, 20);
        currProLb.name                                          = "currProLb";
        currProLb.spacingY                                      = 4;
        currProLb.pivot                                         = UIWidget.Pivot.TopLeft;
        currProLb.transform.localPosition                       = new Vector3(725, -175, 0);
        currProLb.depth                                         =1;
        // One arrow per property line. The arrows sit at x 890 and step down 24 units per row from
        // y -185, giving -185, -209, -233 and -257. All start hidden.
        arrowList                                               = new List<UISprite>();
        for (int i = 0; i < 4; i++)
        {
            UISprite arrow                            =  UICreate.createUISprite(proObj, "up_arrow", 0, 0, null, null);
            arrow.transform.localPosition             =  new Vector3(890, -185 - i * 24, 0);
            arrow.SetDimensions(20, 22);
            arrow.depth                               =  3;
            arrow.name                                =  "arrow_"+(i+1);
            arrow.gameObject.SetActive(false);
            arrowList.Add(arrow);
        }
        // The increment column at x 900. SetData writes to it only for an activated item that is
        // below maxLevel.
        nextProLb                                               = UICreate.createLabel(proObj, "", 0, 0, 100, 30, 20);
        nextProLb.name                                          = "nextProLb";
        nextProLb.spacingY                                      = 4;
        nextProLb.pivot                                         = UIWidget.Pivot.TopLeft;
        nextProLb.transform.localPosition                       = new Vector3(900, -175, 0);
        nextProLb.depth                                         = 1;

        //技能标题
        titleBg                                                 =  UICreate.createUIAtlasSimpleBg(proObj, UrlManager.ModuleAtlasPath("talisman", "title"), 0, 0, 1, 1);
        titleBg.transform.localPosition                         = new Vector3(842, -280, 0);
        titleBg.SetDimensions(268, 32);
        titleBg.depth                                           = 1;
        titleBg.name                                            = "titleBg1";
        titleLb                                                 = UICreate.createColorLabel(proObj, LanUtil.getValue("108403"), 0, 0, 100, 30, 20);
        titleLb.pivot                                           = UIWidget.Pivot.Center;
        titleLb.name                                            = "skillTitle";
        titleLb.fontSize                                        = 22;
        titleLb.effectStyle                                     = UILabel.Effect.Outline;
        titleLb.transform.localPosition                         = new Vector3(865, -282, 0);
        titleLb.depth                                           = 2;
        //属性技能
        skillBg                                                 = UICreate.createUIAtlasSimpleBg(proObj, UrlManager.ModuleAtlasPath("toolIcon", "itemBg"), 769-9, -345, 85, 85);
        skillBg.setDepth(1);
        skillIcon                                               = UICreate.createUIAtlasSimpleBg(proObj, "", 769-9, -345, 70, 70);
        skillIcon.setDepth(2);
        skillLvlLabel                                           = UICreate.createLabel(proObj, "", 754-9, -370, 100, 30, 20);
        skillLvlLabel.name                                      = "skillLvlLabel";
        skillLvlLabel.depth                                     = 3;
        skillDes                                                = UICreate.createLabel(proObj, "", 0, 0, 100, 30, 20);
        skillDes.spacingX                                       = 4;
        skillDes.pivot                                          = UIWidget.Pivot.TopLeft;
        skillDes.transform.localPosition                        = new Vector3(809-9, -305, 0);
        skillDes.name                                           = "skillDes";
        // ShrinkContent scales long skill text down to fit inside the 164 by 90 box instead of
        // letting it run past the area.
        skillDes.overflowMethod                                 = UILabel.Overflow.ShrinkContent;
        skillDes.SetDimensions(164, 90);
        skillDes.depth                                          = 1;


        // SetData shows this tip only while rankGrade is below 2, the item is activated and
        // rankLvl is under maxLevel.
        skillActTip                                              = UICreate.createLabel(proObj, LanUtil.getValue(108448), 757, -410, 100, 30, 20);
        skillActTip.name                                        = "skillActTip";
        skillActTip.gameObject.SetActive(false);
        skillActTip.fontSize                                    = 22;
        skillActTip.depth                                       = 1;
        // Parent of the activation-cost block, which SetData shows only for items whose
        // activityState is not 1. It sits under content, not proObj, so hiding proObj in
        // OnPromoteClick leaves it as it is.
        unActivityObj                                           = UICreate.createGameObject(content, 0, 0, 0);
        unActivityObj.name                                      = "unActivityObj";
        unActivityObj.gameObject.SetActive(false);
        titleBg                                                 = UICreate.createUIAtlasSimpleBg                                      (unActivityObj, UrlManager.ModuleAtlasPath("talisman", "title"), 0, 0, 1, 1);
        titleBg.transform.localPosition                         = new Vector3(845, -421, 0);
        titleBg.SetDimensions(268, 32);
        titleBg.depth                                           = 1;
        titleBg.name                                            = "titleBg3";
        titleLb                                                 = UICreate.createColorLabel(unActivityObj, LanUtil.getValue("108413"), 0, 0, 100, 30, 20);
        titleLb.pivot                                           = UIWidget.Pivot.Center;
        titleLb.name                                            = "activityTitle";
        titleLb.fontSize                                        = 22;
        titleLb.effectStyle                                     = UILabel.Effect.Outline;
        titleLb.transform.localPosition                         = new Vector3(842, -420, 0);
        titleLb.depth                                           = 2;

        needMaterial                                            = UICreate.createLabel(unActivityObj, LanUtil.getValue("108414"), 710, -455, 100, 30, 20);
        needMaterial.name                                       = "needMaterial";
        needMaterial.depth                                      = 1;
        // SetData renames this label to the required item's id, and OnMaterialClick reads that id
        // back from the clicked object's name. The 180 by 40 collider is the click area.
        materialLabel                                           = UICreate.createLabel(unActivityObj, "", 0, 0, 100, 30, 20);
        materialLabel.pivot                                     = UIWidget.Pivot.Center;
        materialLabel.name                                      = "materialLabel";
        materialLabel.effectStyle                               = UILabel.Effect.None;
        materialLabel.transform.localPosition                   = new Vector3(845, -485, 0);
        materialLabel.depth                                     = 1;
        BoxCollider goodsBox = materialLabel.gameObject.AddComponent<BoxCollider>();
        goodsBox.center = Vector3.zero;
        goodsBox.size = new Vector3(180f, 40f);
        UIEventListener even  = materialLabel.gameObject.AddComponent<UIEventListener>();
        even.onClick = OnMaterialClick;

        // SetData shows this button for activated items, then hides it again once rankLvl has
        // reached maxLevel.
        promoteBtn                                              = UICreate.createButton(proObj, LanUtil.getValue("108406"), 845, -450, 125, 60, 24);
        promoteBtn.name                                         = "promoteBtn";
        promoteBtn.setDepth(2);
        promoteBtn.gameObject.SetActive(false);
        promoteBtn.onClick                                      = OnPromoteClick;


        // Shown in red by SetData only when rankLvl is no longer below maxLevel.
        topLvlLabel                                             = UICreate.createLabel(proObj, LanUtil.getValue("108415"), 800, -450, 100, 30, 20);
        topLvlLabel.name                                        = "topLvlLabel";
        topLvlLabel.depth                                       = 1;
        topLvlLabel.fontSize                                    = 22;
        topLvlLabel.color                                       = Color.red;
        topLvlLabel.gameObject.SetActive(false);


        // The panel is handed proObj and isUpgrade = true. OnPromoteClick hides proObj and calls
        // ShowPanel(true) on this panel, and SetData passes it the current record and the list.
        promotePanel                                            = UICreate.create<TalismanPromotePanel>(content, 1275f, 0f, -100f);
        promotePanel.proObj                                     = proObj;
        promotePanel.isUpgrade = true;
    }
    /// <summary>
    /// 玩家选择灵符突变显示
    /// </summary>
    /// <param name="go"></param>
    private void OnArrowClick(GameObject go)
    {
        // An arrow that an earlier call coloured black counts as disabled, so its click is
        // ignored. A null go marks the initial call from SetData, which skips this check.
        if (go!=null&&go.GetComponent<UISprite>().color == Color.black)                                                             return;
        // A new record holding only id and isUpgrade stands for the previewed tier. The owned data
        // is left alone, except for the srcId that SetData(vo, lb) rewrites.
        TalismanVo vo                                                                                                               = new TalismanVo();
        vo.id                                                                                                                       = this.data.id;
        vo.isUpgrade                                                                                                                = this.data.isUpgrade;

        // Snaps viewLvl down to the largest of 60, 40, 20 and 0 that does not exceed it: 45
        // becomes 40, 20 stays 20 and 7 becomes 0. A negative value matches none and is left
        // unchanged.
        for (int i = 0; i < lvlArr.Length; i++)
        {
            if (viewLvl >= lvlArr[i])
            {
                viewLvl                                                                                                             = lvlArr[i];
                break;
            }
        }
        // When go is null, as in the call from SetData, no step is taken and only the snapped
        // level is previewed.
        if (go!=null)
        {
            switch (go.name)
            {
                case "rightArrow":

                    // Stepping up requires viewLvl below TalismanData.maxUpgradeLvl - 10.
                    // Otherwise the click returns with nothing changed and no reload.
                    if (viewLvl < TalismanData.maxUpgradeLvl - 10)
                    {
                        viewLvl                                                                                                     += 20;
                    }
                    else
                    {
                        return;
                    }
                    break;

                case "leftArrow":

                    // Stepping down by 20 requires viewLvl of at least 20. At 0 the click returns
                    // early.
                    if (viewLvl >= 20)
                    {
                        viewLvl                                                                                                     -= 20;
                    }
                    else
                    {
                        if (this.viewLvl > 0 && this.viewLvl < 20)
                        {
                            viewLvl                                                                                                 = 0;
                        }
                        else
                        {
                            return;
                        }
                    }
                    break;
            }
	    }

        // The arrow colours double as enabled flags, and the check at the top reads them back.
        // Left turns black below 20 and right turns black from 60. For example, viewLvl 40 leaves
        // both white, while 60 makes right black.
        vo.rankLvl                                                                                                    = viewLvl;
        this.leftBtn.color                                                                                                 = viewLvl >=20 ? Color.white : Color.black;
        this.rightBtn.color                                                                                                = viewLvl < 60 ? Color.white : Color.black;
        // A preview counts as reached when its level is at or below the owned rankLvl, and then it
        // gets green text. Otherwise activityState is not set to 1 here, and SetData(vo, lb)
        // writes the red text with the grade requirement.
        if (vo.rankLvl                                                                                                <= data.rankLvl)vo.activityState = 1;
        this.SetData(vo, viewLb);
    }

    /// <summary>
    /// Turns the previewed level into a grade and a tier index, writes the tier label into lb, and
    /// starts loading that grade's model when its source id differs from the last one requested.
    /// </summary>
    public void SetData(TalismanVo vo, UILabel lb)
    {
        int grade= vo.rankLvl                                                                                                       ;
        // Below maxUpgradeLvl the grade is level / 10 + 1, so the snapped levels 0, 20, 40 and 60
        // give grades 1, 3, 5 and 7. At or above maxUpgradeLvl the grade is fixed at maxUpgradeLvl
        // / 10.
        if (grade < TalismanData.maxUpgradeLvl)
        {
            grade                                                                                                                   = grade / 10 + 1;
        }
        else
        {
            grade                                                                                                                   = TalismanData.maxUpgradeLvl  / 10;
        }
        int index = 0;
        // Takes the first bound in gradeLvl that the grade does not exceed. Grades 1, 3, 5 and 7
        // give indices 0, 1, 2 and 3, which offset the text key 108443. A grade above 7 leaves
        // index at 0.
        for (int i = 0; i < gradeLvl.Length; i++)
        {
            if (grade <= gradeLvl[i])
            {
                index                                                                                                               = i;
                break;
            }
        }
        // These are stored here so the effect name and attach point can be looked up once the
        // model and effect loads finish.
        curId                                                                                                                       = vo.id;
        curGrade                                                                                                                    = grade;
        // Overwrites data.srcId with the previewed tier's model, so the shared data object now
        // names the shown model, not the owned one. The load below passes it on to LoadModel.
        data.srcId                                                                                                                  = JsonUtil.getString(TalismanData.getConfig(), vo.id + ".srcId." + grade);
        // Reached tiers get green text. The red variant adds a requirement string built from text
        // key 108430 plus the grade.
        if (vo.activityState == 1)                                            lb.text                                                                                                  = "[00FF00]" + string.Format(LanUtil.getValue("108442"), LanUtil.getValue(108443 + index)) + "[-]";
        else                                                                                                                        lb.text = "[FF0000]" + string.Format(LanUtil.getValue("108442"), LanUtil.getValue(108443 + index)) + string.Format(LanUtil.getValue("108447"), LanUtil.getValue(108430 + grade)) + "[-]";
        // lastModel is updated before the load starts, so repeated previews that resolve to the
        // same model start no new load. The bundle path goes into effectUnloadList so it is
        // released on destroy.
        if (lastModel!=data.srcId)
        {
            lastModel                                                                                                               =  data.srcId;
            LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(data.srcId, "roles"), LoadModel, data.srcId, null, null, 2);
            effectUnloadList.Add(UrlManager.ModelPath(data.srcId, "roles"));
        }
    }

    /// <summary>
    /// 模式 窗体初始书数据显示
    /// </summary>
    public void SetData(TalismanVo obj)
    {
        // data is replaced before the null check, so a null argument clears the shown record and
        // returns without touching any widget. Otherwise the whole upgrade area is rebuilt from
        // the config for data.id.
        this.data = obj;
        if (data == null) return;

        currProLb.text                                                                                                              = "";
        nextProLb.text                                                                                                              = "";
        // The preview starts at the owned rank level. OnArrowClick(null) below snaps it to a tier
        // boundary and triggers that tier's model load.
        viewLvl                                                                                                                     = data.rankLvl;
        data.skillId                                                                                                                = JsonUtil.getInt(TalismanData.getConfig(), data.id + ".skillId")                                                                                         ;
        // Scale, source id and model position are read for the owned rankGrade. location is a
        // three-element list that is read by index as x, y and z.
        modelScale                                                                                                                  = JsonUtil.getInt(TalismanData.getConfig(), data.id + ".scale");
        data.srcId                                                                                                                 = JsonUtil.getString(TalismanData.getConfig(), data.id + ".srcId" + "."+ data.rankGrade);//武将ID名                                             
        List<object> location                                                                                                       = JsonUtil.getMiniObject(TalismanData.getConfig(), data.id + ".location."+ data.rankGrade) as List<object>;    //模型坐标
        modelPos                                                                                                                    = new Vector3(JsonUtil.getInt(location, "0"), JsonUtil.getInt(location, "1"), JsonUtil.getInt(location, "2"));
        // This call goes through SetData(vo, lb) and rewrites data.srcId with the previewed tier's
        // id, replacing the value read just above.
        OnArrowClick(null);
        activityBtn.gameObject.SetActive(true);
        // rankInfo.pro maps each property name to its list of per-level values.
        rankConfig                                                                                                                  = JsonUtil.getMiniObject(TalismanData.getConfig(), data.id + ".rankInfo") as Dictionary<string, object>;
        Dictionary<string, object> info                                                                                               = JsonUtil.getMiniObject(rankConfig, "pro") as Dictionary<string, object>;
        int i                                                                                                                       = 0;
        // All four arrows are hidden first, so only the rows that get an increment below show one.
        for (; i < arrowList.Count; i++)
        {
            arrowList[i].gameObject.SetActive(false);
        }
        // maxLevel comes from the first property's list, so 61 values covering levels 0 to 60 give
        // 60. The other lists are indexed up to that same level.
        maxLevel                                                                                                                    = (JsonUtil.getMiniObject(info, info.Keys.ToArray<string>()[0]) as List<object>).Count - 1;
        for (i = 0; i < info.Count; i++)
        {
            // Each property adds one line to currProLb with its value at the current rankLvl. The
            // keys are taken in the dictionary's enumeration order on every pass, so row i and
            // arrow i refer to the same property.
            int curValue                                                                                                            = JsonUtil.getInt(info, info.Keys.ToArray<string>()[i] + "." + data.rankLvl);
            currProLb.text                                                                += LanUtil.StringProfile(new string[] { IntensifyUtil.switchProStringToName(info.Keys.ToArray<string>()[i].ToString()) + ":", "[00ff00]+" + curValue }) + "[-]\n";
            // Increments appear only for an activated item below maxLevel. If the current value is
            // 120 and the next level's value is 135, the row shows +15 and arrow i is turned on.
            if (data.activityState == 1)
            {
                if (data.rankLvl < maxLevel)
                {
                    int nextValue                                                                                                   = JsonUtil.getInt(info, info.Keys.ToArray<string>()[i] + "." + (data.rankLvl+1));
                    arrowList[i].gameObject.SetActive(true);
                    nextProLb.text                                                      += HtmlUtil.Color(LanUtil.StringProfile(new string[] { "+", (nextValue - curValue).ToString() }) + "\n", "00ff00");
                }
            }
        }
        //生成技能描述

        int value                                                                                                                   = 0;
        int perc                                                                                                                    = 0;
        // Skill details are stored from index 0 for level 1. A skill level of 0 reads entry 0 and
        // leaves the level label empty, and level n reads entry n - 1. The percent key goes into
        // value and the value key into perc, and Mathf.Abs makes both non-negative.
        if (data.skillLvl == 0)
        {
            skillLvlLabel.text                                                                                                      = "";
            value                                                                                                                   = Mathf.Abs(JsonUtil.getInt(TalismanData.SkillConfig(), data.skillId + ".detail." + data.skillLvl + ".effect.0.percent"));
            perc                                                                                                                    = Mathf.Abs(JsonUtil.getInt(TalismanData.SkillConfig(), data.skillId + ".detail." + data.skillLvl + ".effect.0.value"));
        }
        else
        {
            skillLvlLabel.text                = "Lv" + data.skillLvl;
            value                                                                                                                   = Mathf.Abs(JsonUtil.getInt(TalismanData.SkillConfig(), data.skillId + ".detail." + (data.skillLvl -1) + ".effect.0.percent"));
            perc                                                                                                                    = Mathf.Abs(JsonUtil.getInt(TalismanData.SkillConfig(), data.skillId + ".detail." + (data.skillLvl - 1) + ".effect.0.value"));
        }
        string des                                                                                                                  = JsonUtil.getString(TalismanData.SkillConfig(), data.skillId + ".reMark");
        // The skill's reMark string is a format: {0} gets value shown as a green percentage and
        // {1} gets perc in green.
        skillDes.text                                                                                                               = string.Format(des, "[00FF00]" + value + "%[-]", "[00FF00]" + perc + "[-]");
        skillIcon.Url                                                                                                               = UrlManager.ModuleAtlasPath("toolIcon", data.skillId.ToString());
        talismanName.Url                                                                                                            = UrlManager.ModuleAtlasPath("talisman", "name_" + data.id);
        talismanName.MakePixelPerfect();
        // The combat power shown comes from TalismanData.GetForceWithTalisman for the current
        // record, in bold.
        fightLb.text                                                                                                                = "[b]"+TalismanData.GetForceWithTalisman(data)+"[-]";
        skillActTip.gameObject.SetActive(data.rankGrade < 2 && data.activityState == 1 && data.rankLvl < maxLevel);
        // For an activated item the button shows putOut when the player's talismanId equals this
        // id, and putOn otherwise. currProLb moves left to x 740 to make room for the increment
        // column at 900.
        if (data.activityState == 1)
        {
            unActivityObj.SetActive(false); 
            promoteBtn.gameObject.SetActive(true);
            //灵符变身显示
            if (PlayerData.getInstance().data.talismanId == data.id)
            {
                activityBtn.setText(LanUtil.getValue("108405"));
                activityBtn.name = "putOut";
            }
            else
            {
                activityBtn.setText(LanUtil.getValue("108404"));
                activityBtn.name            = "putOn";
            }
            currProLb.transform.localPosition                   = new Vector3(740, -175, 0);
            promoteBtn.gameObject.SetActive(true);
            skillIcon.setGray(false);
        }
        else
        {
            // For an item not yet activated, the cost block appears and the button goes back to
            // activation. The cost item id is read from activityNeed.0.0 and stored as
            // materialLabel's name for OnMaterialClick.
            unActivityObj.SetActive(true);
            promoteBtn.gameObject.SetActive(false);
            activityBtn.name                                    = "activityBtn";
            activityBtn.setText(LanUtil.getValue("108409"));
            currProLb.transform.localPosition                   = new Vector3(815, -175, 0);
            string str                                          = JsonUtil.getString(TalismanData.getConfig(), data.id + ".activityNeed.0.0");
            materialLabel.text                                  = "[u]" + ToolUtil.getItemNameWithColor(MoreUtil.getVoById(str)) + "[-]";
            materialLabel.name        = str;
            //灵符图标显示状态
            skillIcon.setGray(false);
        }
        // This check runs after the branches above and overrides them at max level. It hides the
        // promote button even for an activated item, shows the max-level label, and moves
        // currProLb back to x 815 because there is no increment column.
        if (!(data.rankLvl < maxLevel))
        {
            promoteBtn.gameObject.SetActive(false);
            topLvlLabel.gameObject.SetActive(true);
            currProLb.transform.localPosition           = new Vector3(815, -175, 0);
        }
        else
        {
            topLvlLabel.gameObject.SetActive(false);
        }
        // The promote panel gets the same record, along with the list, so it can work on the item
        // shown here.
        if(promotePanel!=null)
        {
            this.promotePanel.setData(data, this.dragList);
        }
    }
    /// <summary>
    /// 设置武将列表显示数据
    /// </summary>
    /// <param name="list"></param>
    public void SetListData(List<object> list)
    {

        // uiDPanel, when present, is enabled only when the list has more than five entries. With
        // five or fewer entries it is disabled.
        dragList.setListData(list);
        if (dragList.uiDPanel) dragList.uiDPanel.enabled = list.Count > 5;
    }

    /// <summary>
    /// Expects a Hashtable whose id, rankLvl, rankGrade, rankStar and rankValue are boxed ints,
    /// since each one is unboxed with an (int) cast. An update for an id other than the shown one
    /// is ignored, and data must already be set. After the area is rebuilt, the first list cell
    /// with the same id gets the updated record.
    /// </summary>
    public void UpdateData(object obj)
    {
        Hashtable table = obj as Hashtable;
        if (data.id == (int)table["id"])
        {
            data.rankLvl                        = (int)table["rankLvl"];
            data.rankGrade                      = (int)table["rankGrade"];
            data.rankStar                       = (int)table["rankStar"];
            data.rankValue                      = (int)table["rankValue"];
            this.SetData(data);
            for (int i = 0;i < dragList.getTileList.cellList.Count;i++)
            {
                if((dragList.getTileList.cellList[i].data as TalismanVo).id == data.id)
                {
                    dragList.getTileList.cellList[i].setValue(data);
                    break;
                }
            }
        }
    }
    /// <summary>
    /// 加载3D模型
    /// </summary>
    private void LoadModel(LoadParam param)
    {
        // Runs when a role bundle finishes loading. Scale and position come from the owned grade's
        // config, and the previous model is destroyed before the new one is instantiated, so only
        // one model is ever parented here.
        modelParent.transform.localScale                                                                                             = Vector3.one * modelScale;
        modelParent.transform.localPosition                                                                                          = modelPos;
        if (model!=null)
        {
            Destroy(model.gameObject);
            model                                                                                                                    = null;
        }
        // customParam carries the model id that was requested with this bundle.
        string srcName                                                                                                              = param.customParam.ToString();
        model                                                                                                                       = Instantiate(param.assetbundle.Load(srcName, typeof(GameObject))) as GameObject;
        
        model.transform.parent                                                                                                      = modelParent.transform;
        model.transform.localScale                                                                                                  = Vector3.one;
        model.transform.localPosition                                                                                               = Vector3.zero;
        // Sets the Animator integer action to 1 on the new instance, so the model prefab is
        // expected to carry an Animator component.
        model.GetComponent<Animator>().SetInteger("action", 1);
        EffectUitl.resetShader(model.transform);
        // The effect is named from effect.<curGrade>.1 with a GUI_ prefix, using curId and
        // curGrade as they stand when this callback runs. Its path is recorded for clearEffect.
        string modelName                                                                                                            = "GUI_"+JsonUtil.getString(TalismanData.getConfig(), this.curId + ".effect." + curGrade + ".1");
        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(modelName, "effects/talismanEffect"), InitModelEffectComplete, modelName, null, null, 2);
        effectUnloadList.Add(UrlManager.ModelPath(modelName, "effects/talismanEffect"));
        // The role bundle is released right after instantiation, and the instantiated model stays
        // under modelParent.
        LoadManager.getInstance().removeResource(UrlManager.ModelPath(srcName, "roles"));
    }

    private void InitModelEffectComplete(LoadParam param)
    {
        // Only one effect is kept at a time: the old instance is destroyed before the new one is
        // created.
        if (modelEffect!=null)
        {
            Destroy(modelEffect.gameObject);
            modelEffect                                                                                                              = null;
        }

        // effect.<curGrade>.0 names the child of the current model that the effect is parented to.
        // This relies on model being set, which LoadModel does before it requests the effect.
        string str                                                                                                                   = JsonUtil.getString(TalismanData.getConfig(), this.curId + ".effect."+curGrade+".0");
        modelEffect                                                                                                                  = Instantiate(param.assetbundle.Load(param.customParam.ToString(), typeof(GameObject))) as GameObject;
        modelEffect.transform.parent                                                                                                 = model.transform.FindChild(str);
        modelEffect.transform.localScale                                                                                             = Vector3.one;
        // Zeroing scale, rotation and position places the effect exactly at the attach point on
        // the model. The effect bundle is then released.
        modelEffect.transform.localEulerAngles                                                                                       = Vector3.zero;
        modelEffect.transform.localPosition                                                                                          = Vector3.zero;
        EffectUitl.resetShader(modelEffect.transform);
        LoadManager.getInstance().removeResource(UrlManager.ModelPath(param.customParam.ToString(), "effects/talismanEffect"));
    }

    /// <summary>
    /// 激活按钮按下
    /// </summary>
    private void OnActivityClick(GameObject go)
    {
        // Dispatches on the name that SetData or ChangeBtnState last assigned. activityBtn sends
        // the activation request, and putOn and putOut send sChangeTalisman with isPut true or
        // false. Any other name does nothing.
        switch(go.name)
        {
            case "activityBtn":
                AppFacade.getInstance().SendNotification("sActivityTalismanUpgrade", data.id);
                break;
            case "putOn":
                Hashtable param1                                                                                                     = new Hashtable();
                param1["id"]                                                                                                         = data.id;
                param1["isPut"]                                                                                                      = true;
                AppFacade.getInstance().SendNotification("sChangeTalisman", param1);
                break;
            case "putOut":
                Hashtable param2                                                                                                     = new Hashtable();
                param2["id"]                                                                                                         = data.id;
                param2["isPut"]                                                                                                      = false;
                AppFacade.getInstance().SendNotification("sChangeTalisman", param2);
                break;
        }
    }

    public void ActivityTalisman(TalismanVo vo)
    {
        // Shows vo as the current record, then updates the first list cell with the same id so the
        // list matches the upgrade area.
        SetData(vo);
        for (int i = 0; i < dragList.getTileList.cellList.Count; i++)
        {
            if ((dragList.getTileList.cellList[i].data as TalismanVo).id == vo.id)
            {
                dragList.getTileList.cellList[i].setValue(vo);
                break;
            }
        }
    }

    private void OnModelClick(GameObject go)
    {
        // Acts only once a model has loaded. It passes the instance to TalismanViewPanel and hides
        // it in this window.
        if (model!=null)
        {
            TalismanViewPanel.GetInstance().ShowPanel(data.id, model);
            model.gameObject.SetActive(false);
        }
    }

    private void OnMaterialClick(GameObject go)
    {
        // go.name holds the item id that SetData stored on materialLabel, and that id is looked up
        // to open the item detail window.
        AudioUtil.playClickBtnSound();
        ToolVO vo                       = MoreUtil.getVoById(go.name);
        ItemDetailUtil.openDetail(WindowManager._WINDOW_ID.PROP_DETAIL, vo);

    }

    private void OnPromoteClick(GameObject go)
    {
        // Swaps the right-hand area for the promote panel. The cost block under unActivityObj is
        // not part of proObj, so it is not hidden by this.
        if (promotePanel!=null)
        {
            proObj.gameObject.SetActive(false);
            promotePanel.ShowPanel(true);
        }
    }

    internal void ChangeBtnState(bool p)
    {
        // Uses the same name and text pairs that SetData uses for an activated item. true gives
        // putOut and false gives putOn, which OnActivityClick then dispatches on.
        if (p)
        {
            activityBtn.setText(LanUtil.getValue("108405"));
            activityBtn.name = "putOut";
        }
        else
        {
            activityBtn.setText(LanUtil.getValue("108404"));
            activityBtn.name = "putOn";
        }
    }
    private void clearEffect()
    {
        // Releases every recorded path, role models and effects alike, with one removeResource
        // call per entry including repeats, then empties the list.
        if (effectUnloadList == null) return;
        for (int i = effectUnloadList.Count, j = 0; j < i; j++)
        {
            LoadManager.getInstance().removeResource(effectUnloadList[j]);
        }
        effectUnloadList.Clear();
    }
    public override void destroy()
    {
        // The title atlas texture and the talisman uiatlas bundle are unloaded only when getModule
        // finds no TalismanSoul module.
        if (ModuleConfig.getInstance().getModule("TalismanSoul", false) == null)
        {
            if (titleBg != null && titleBg.atlas != null)Resources.UnloadAsset(titleBg.atlas.texture);
            LoadManager.getInstance().RemoveResourceNow(UrlManager.ModelPath("talisman", "uiatlas"));
        }
        // Each widget that holds loaded art is released through its own Unload, Clean or dispose
        // call and then set to null.
        if (bgSprite!=null)
        {
            bgSprite.Unload();
            bgSprite                                        = null;
        }
        if (dragList != null)
        {
            dragList.dispose();
            dragList                                        = null;
        }
        if (talismanName!=null)
        {
            talismanName.Clean();
            talismanName                                    = null;
        }
        if (fightSprite!=null)
        {
            fightSprite.Clean();
            fightSprite                                     = null;
        }
        if (skillIcon!=null)
        {
            skillIcon.Clean();
            skillIcon                                       = null;
        }
        if (skillBg!=null)
        {
            skillBg.Clean();
            skillBg                                         = null;
        }
        if (promotePanel!=null)
        {
            promotePanel.dispose();
            promotePanel                                    = null;
        }
        // Clears the static selected item held in TalismanData, if any.
        if (TalismanData.selectItem)
        {
            TalismanData.selectItem.clean();
            TalismanData.selectItem = null;
        }
        clearEffect();
        // Resets the static star markers in TalismanData to -1 when the window closes.
        TalismanData.lastRankStar                            = -1;
        TalismanData.lastQualityStar                         = -1;
        // Removes the mediator registered in OnStart before the base window teardown runs.
        AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
        base.destroy();
    }
}
