/*
 * Shows one talisman at a time: a preview model with an effect attached, its quality attributes
 * with the gains of the next quality level, its skill, and the buttons to activate, equip, unequip
 * or promote it. OnStart registers the mediator and requests the talisman info. The mediator's
 * data then reaches SetListData for the scrolling list and SetData for the selected talisman.
 * SetData sends the preview through OnArrowClick, which picks a rank tier and loads its model.
 * LoadModel then loads the effect, and InitModelEffectComplete binds it to a bone, both reading
 * curId and curGrade set during that step. Every loaded model or effect path is collected so
 * destroy can release it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using AssemblyCSharp;

public class TalismanSoulWindow : Window
{
    private TalismanSoulMediator mediator;
    private ButtonList buttonList;
    private SimpleBg bgSprite;
    private DragList dragList;
    private UILabel tipLabel;
    private UILabel emptyLabel;
    private GameObject modelParent;
    private GameObject model;
    private GameObject modelEffect;
    private Button activityBtn;
    private GameObject proObj;
    private UIAtlasSimpleBg talismanName;
    private UIAtlasSimpleBg fightSprite;
    private UILabel fightLb;
    private UISprite titleBg;
    private UILabel titleLb;
    private UILabel currProLb;
    private List<UISprite> arrowList;
    private UILabel nextProLb;
    private UIAtlasSimpleBg skillIcon;
    private UIAtlasSimpleBg skillBg;
    private UILabel skillLvlLabel;
    private UILabel skillDes;
    private GameObject unActivityObj;
    private UILabel needMaterial;
    private UILabel materialLabel;
    private Button promoteBtn;
    private UILabel topLvlLabel;
    private TalismanPromotePanel promotePanel;
    /// <summary>
    /// Per-talisman qualityInfo section of the config; its "pro" entry maps each attribute name to
    /// a list of values indexed by quality level.
    /// </summary>
    private Dictionary<string, object> qualityConfig;
    /// <summary>
    /// Talisman being displayed, shared with the promote panel and changed in place by UpdateData
    /// and by the preview SetData, which overwrites its srcId.
    /// </summary>
    private TalismanVo data;
    /// <summary>
    /// Asset paths of every model and effect bundle requested here, released together by
    /// clearEffect when the window is destroyed.
    /// </summary>
    private List<string> effectUnloadList = new List<string>();
    /// <summary>
    /// Scale and local position of the model parent, read per talisman and rank grade in SetData
    /// and applied when a model finishes loading.
    /// </summary>
    private int modelScale;
    private Vector3 modelPos;
    /// <summary>
    /// srcId of the last requested model, so repeated previews of the same tier don't reload the
    /// bundle.
    /// </summary>
    private string lastModel;
    /// <summary>
    /// Preview tier starts in descending order; OnArrowClick snaps viewLvl down to the first entry
    /// it reaches, so 47 becomes 40 and 19 becomes 0.
    /// </summary>
    private int[] lvlArr = { 60, 40, 20, 0 };
    /// <summary>
    /// Upper bounds of the grade bands used to pick the grade text: grades 1–2 give index 0, 3–4
    /// index 1, 5–6 index 2 and 7 index 3.
    /// </summary>
    private int[] gradeLvl = { 2, 4, 6, 7 };
    /// <summary>
    /// Highest quality level, one less than the number of values per attribute in the config.
    /// </summary>
    private int maxLevel;
    private UILabel cantActivity;
    private UILabel viewLb;
	private UISprite leftBtn;
	private UISprite rightBtn;
	
    /// <summary>
    /// Rank level currently previewed by the arrows, reset to the talisman's real rank by each
    /// SetData(TalismanVo).
    /// </summary>
    private int viewLvl =0;

    /// <summary>
    /// Talisman id and grade of the latest preview, read by the load callbacks to look up the
    /// effect name and its bind point.
    /// </summary>
    private int curId;
    private int curGrade;

    protected override void OnStart()
    {
        base.OnStart();

        // Registers the mediator before the info request goes out, so the mediator is in place
        // when the request is sent.
        setSize(978, 510);

        mediator = new TalismanSoulMediator(this);
        AppFacade.getInstance().RegisterMediator(mediator);

        InitUI();

        AppFacade.getInstance().SendNotification("sGetTalismanSoulInfo");
    }

    /// <summary>
    /// Builds every widget once; their contents are filled later by SetData, and most start hidden
    /// until that data arrives.
    /// </summary>
    private void InitUI()
    {
        GameObject btns = new GameObject();
        buttonList = btns.AddComponent<ButtonList>();
        buttonList.name = "ButtonList";
        btns.layer = content.layer;
        btns.transform.parent = content.transform;
        buttonList.setType(17, "TalismanSoul");

        bgSprite = UICreate.createSimpleBg(this.content, UrlManager.GetImagesPath("talisman/upgradeBg.jpg"), 500, -277, 0, 0, 0);
        bgSprite.name = "bgSprite";
        bgSprite.depth = -1;

        dragList = new DragList(this.content, new Vector4(32, -181, 330, 456), DragList.Horizontal, "dragList");
        dragList.setCell<TalismanItem>(120, 268, 1, 1, 0f);
        dragList.setLocation(165, -100, -1);
        dragList.isHorizontalPage = false;
        dragList.setBarVisible(false);
        dragList.depth = PopupUtil.getNewDepth();

        // This empty label is an invisible click target: its 200×200 collider over the model area
        // opens the full model view.
        emptyLabel = UICreate.createLabel(this.content, "", 0, 0, 100, 30, 20);
        emptyLabel.pivot = UIWidget.Pivot.Center;
        emptyLabel.transform.localPosition = new Vector3(535, -260, -10);
        BoxCollider collider = emptyLabel.gameObject.AddComponent<BoxCollider>();
        collider.center = Vector3.zero;
        collider.size = new Vector3(200,200);
        UIEventListener listener = emptyLabel.gameObject.AddComponent<UIEventListener>();
        listener.onClick = OnModelClick;

        modelParent = UICreate.createGameObject(content, 0, 0, 0);
        modelParent.name = "modelParent";

        leftBtn = UICreate.createUISprite(this.content,"left_Arrow",358,-230,OnArrowClick);
        leftBtn.name = "leftArrow";

        rightBtn = UICreate.createUISprite(this.content, "right_Arrow", 669, -230, OnArrowClick);
        rightBtn.name = "rightArrow";

		viewLb = UICreate.createLabel(this.gameObject, "", 510, -115, 100, 30, 20);
        viewLb.pivot = UIWidget.Pivot.Center;
        viewLb.name = "viewLb";
        viewLb.fontSize = 24;
		viewLb.depth = 2;

        tipLabel = UICreate.createColorLabel(this.content, LanUtil.getValue("108408"), 426, -495);
        tipLabel.name = "tipLabel";
        tipLabel.effectStyle = UILabel.Effect.Outline;
		tipLabel.depth = 1;

        activityBtn = UICreate.createButton(this.content, LanUtil.getValue("108409"), 510, -450, 125, 60, 24);
        activityBtn.name = "activityBtn";
        activityBtn.setDepth(2);
        activityBtn.onClick = OnActivityClick;
        activityBtn.gameObject.SetActive(false);

        cantActivity = UICreate.createLabel(this.content, LanUtil.getValue("108441"), 445, -450, 100, 30, 20);
        cantActivity.name = "cantActivity";
        cantActivity.depth = 1;
        cantActivity.fontSize = 22;
        cantActivity.color = Color.red;
        cantActivity.gameObject.SetActive(false);

        proObj = UICreate.createGameObject(this.content, -18, 0, 0);
        proObj.name = "proObj";

        UIAtlasSimpleBg promoteBg = UICreate.createUIAtlasSimpleBg(proObj, UrlManager.ModuleAtlasPath("talisman", "promoteBg", "uiatlas"), 848, -277, 264, 480);

        talismanName = UICreate.createUIAtlasSimpleBg(proObj, "", 850, -70, 214, 50);
        talismanName.depth = 1;

        fightSprite = UICreate.createUIAtlasSimpleBg(proObj, UrlManager.ModuleAtlasPath("talisman", "fight", "uiatlas"), 802, -110, 1, 1);
        fightSprite.depth = 1;

        fightLb = UICreate.createLabel(proObj, "", 839, -111, 100, 30, 20);
        fightLb.fontSize = 24;
        fightLb.spacingX = 4;
        fightLb.applyGradient = true;
        fightLb.gradientTop = new Color32(251, 221, 137, 255);
        fightLb.gradientBottom = new Color32(255, 168, 37, 255);
        fightLb.name = "fightLb";
        fightLb.depth = 1;

        // titleBg and titleLb are reused for all three section headers, so after InitUI the fields
        // only refer to the last header, whose atlas destroy unloads.
        titleBg = UICreate.createUIAtlasSimpleBg(proObj, UrlManager.ModuleAtlasPath("talisman", "title", "uiatlas"), 0, 0, 1, 1);
        titleBg.transform.localPosition = new Vector3(842, -150, 0);
        titleBg.SetDimensions(268, 32);
        titleBg.depth = 1;
        titleBg.name = "titleBg1";

        titleLb = UICreate.createColorLabel(proObj, LanUtil.getValue("108402"), 0, 0, 100, 30, 20);
        titleLb.pivot = UIWidget.Pivot.Center;
        titleLb.name = "proTitle";
        titleLb.fontSize = 22;
        titleLb.effectStyle = UILabel.Effect.Outline;
        titleLb.transform.localPosition = new Vector3(865, -151);
        titleLb.depth = 2;

        currProLb = UICreate.createLabel(proObj, "", 0,0, 100, 30, 20);
        currProLb.name = "currProLb";
        currProLb.spacingY = 4;
        currProLb.pivot = UIWidget.Pivot.TopLeft;
        currProLb.transform.localPosition = new Vector3(725, -175);
        currProLb.depth = 1;

        // One up-arrow per attribute row, stepped 24 units down to match the label line spacing,
        // so attributes map to arrows by index.
        arrowList = new List<UISprite>();
        for(int i =0;i< 4;i++)
        {
            UISprite arrow = UICreate.createUISprite(proObj, "up_arrow", 0, 0);
            arrow.transform.localPosition = new Vector3(890,-185- (i*24), 0);
            arrow.SetDimensions(20,22);
            arrow.depth = 3;
            arrow.name = "arrow_" + (i + 1);
            arrow.gameObject.SetActive(false);
            arrowList.Add(arrow);
        }

        nextProLb = UICreate.createLabel(proObj, "", 0, 0, 100, 30, 20);
        nextProLb.name = "nextProLb";
        nextProLb.spacingY = 4;
        nextProLb.pivot = UIWidget.Pivot.TopLeft;
        nextProLb.transform.localPosition = new Vector3(900, -175);
        nextProLb.depth = 1;

        titleBg = UICreate.createUIAtlasSimpleBg(proObj, UrlManager.ModuleAtlasPath("talisman", "title", "uiatlas"), 0, 0, 1, 1);
        titleBg.transform.localPosition = new Vector3(842, -280, 0);
        titleBg.SetDimensions(268, 32);
        titleBg.depth = 1;
        titleBg.name = "titleBg1";

        titleLb = UICreate.createColorLabel(proObj, LanUtil.getValue("108403"), 0, 0, 100, 30, 20);
        titleLb.pivot = UIWidget.Pivot.Center;
        titleLb.name = "skillTitle";
        titleLb.fontSize = 22;
        titleLb.effectStyle = UILabel.Effect.Outline;
        titleLb.transform.localPosition = new Vector3(865, -282, 0);
        titleLb.depth = 2;

        skillBg = UICreate.createUIAtlasSimpleBg(proObj, UrlManager.ModuleAtlasPath("toolIcon", "itemBg", "uiatlas"), 760, -345, 85, 85);
        skillBg.setDepth(1);
        skillIcon = UICreate.createUIAtlasSimpleBg(proObj, "", 760, -345, 70, 70);
        skillIcon.setDepth(2);
        skillLvlLabel = UICreate.createLabel(proObj, "", 745, -370, 100, 30, 20);
        skillLvlLabel.name = "skillLvlLabel";
        skillLvlLabel.depth = 3;

        skillDes = UICreate.createLabel(proObj, "", 0, 0, 100, 30, 20);
        skillDes.spacingX = 4;
        skillDes.pivot = UIWidget.Pivot.TopLeft;
        skillDes.transform.localPosition = new Vector3(800, -305);
        skillDes.name = "skillDes";
        skillDes.overflowMethod = UILabel.Overflow.ShrinkContent;
        skillDes.SetDimensions(164, 90);
        skillDes.depth = 1;
        
        unActivityObj = UICreate.createGameObject(content, 0, 0, 0);
        unActivityObj.name = "unActivityObj";
        unActivityObj.gameObject.SetActive(false);

        titleBg = UICreate.createUIAtlasSimpleBg(unActivityObj, UrlManager.ModuleAtlasPath("talisman", "title", "uiatlas"), 0, 0, 1, 1);
        titleBg.transform.localPosition = new Vector3(845, -421, 0);
        titleBg.SetDimensions(268, 32);
        titleBg.depth = 1;
        titleBg.name = "titleBg3";

        titleLb = UICreate.createColorLabel(unActivityObj, LanUtil.getValue("108413"), 0, 0, 100, 30, 20);
        titleLb.pivot = UIWidget.Pivot.Center;
        titleLb.name = "activityTitle";
        titleLb.fontSize = 22;
        titleLb.effectStyle = UILabel.Effect.Outline;
        titleLb.transform.localPosition = new Vector3(842, -420);
        titleLb.depth = 2;

        needMaterial = UICreate.createLabel(unActivityObj, LanUtil.getValue("108414"), 710, -455, 100, 30, 20);
        needMaterial.name = "needMaterial";
        needMaterial.depth = 1;
        materialLabel = UICreate.createLabel(unActivityObj, "", 0, 0, 100, 30, 20);
        materialLabel.pivot = UIWidget.Pivot.Center;
        materialLabel.name = "materialLabel";
        materialLabel.effectStyle = UILabel.Effect.None;
        materialLabel.transform.localPosition = new Vector3(845, -485);
        materialLabel.depth = 1;
        // The material label is clickable; SetData stores the material id in its name for
        // OnMaterialClick to read.
        collider = materialLabel.gameObject.AddComponent<BoxCollider>();
        collider.center = Vector3.zero;
        collider.size = new Vector3(180, 40);
        listener = materialLabel.gameObject.AddComponent<UIEventListener>();
        listener.onClick = OnMaterialClick;

        promoteBtn = UICreate.createButton(proObj, LanUtil.getValue("108401"), 845, -450, 125, 60, 24);
        promoteBtn.name = "promoteBtn";
        promoteBtn.setDepth(2);
        promoteBtn.gameObject.SetActive(false);
        promoteBtn.onClick = OnPromoteClick;

        topLvlLabel = UICreate.createLabel(proObj, LanUtil.getValue("108415"), 800, -450, 100, 30, 20);
        topLvlLabel.name = "topLvlLabel";
        topLvlLabel.depth = 1;
        topLvlLabel.fontSize = 22;
        topLvlLabel.color = Color.red;
        topLvlLabel.gameObject.SetActive(false);

        // The promote panel keeps a reference to proObj, the attribute block that OnPromoteClick
        // hides when the panel opens.
        promotePanel = UICreate.create<TalismanPromotePanel>(this.content, 1275, 0, -100);
        promotePanel.proObj = proObj;
        promotePanel.isUpgrade = false;
        
    }

    /// <summary>
    /// Steps the preview between rank tiers 0, 20, 40 and 60 and refreshes the tier label and
    /// model; called with null from SetData to show the real rank's tier without stepping. Needs
    /// data already set.
    /// </summary>
    private void OnArrowClick(GameObject go)
    {
        // A black arrow marks the end of the range, so clicks on it are ignored.
        if (go != null && go.GetComponent<UISprite>().color == Color.black) return;

        TalismanVo vo = new TalismanVo();
        vo.id = data.id;
        vo.isUpgrade = data.isUpgrade;

        // Snaps viewLvl down to a tier start; for example, a real rank of 35 becomes 20 before any
        // step.
        for (int i = 0; i < lvlArr.Length; i++)
        {
            if (viewLvl >= lvlArr[i])
            {
                viewLvl = lvlArr[i];
                break;
            }
        }

        if(go != null)
        {
            switch(go.name)
            {
                case "rightArrow":
                    // Stepping stops once the tier is within 10 of the max upgrade level;
                    // otherwise moves up one tier, for example 20 to 40.
                    if (viewLvl >= TalismanData.maxUpgradeLvl - 10) return;
                    viewLvl += 20;
                    break;
                case "leftArrow":
                    // After snapping, a level under 20 is 0, so the left arrow does nothing at the
                    // lowest tier.
                    if (viewLvl < 20)
                    {
                        if (viewLvl > 0 && viewLvl < 20) viewLvl = 0; else return;
                    }
                    else
                    {
                        viewLvl -= 20;
                    }
                    break;
            }
        }

        vo.rankLvl = viewLvl;
		// Arrow colours double as enabled state for the check at the top: left is white from 20
		// up, right is white below 60.
		leftBtn.color = viewLvl >= 20 ? Color.white : Color.black;
		rightBtn.color = viewLvl < 60 ? Color.white : Color.black;

        // A previewed tier at or below the real rank counts as unlocked, which SetData(vo, lb)
        // shows as green text; a higher tier is left at the default state and shown in red with
        // its requirement.
        if (vo.rankLvl <= data.rankLvl)
        {
            vo.activityState = 1;
        }

        SetData(vo,viewLb);
    }

    /// <summary>
    /// Preview-only update: turns a rank level into a grade, writes the grade label and starts
    /// loading that grade's model if it differs from the last one, without touching the attribute
    /// or button UI.
    /// </summary>
    public void SetData(TalismanVo vo,UILabel lb)
    {
        //rankLvl
        int lvl = vo.rankLvl;
        // Converts rank level to grade: rank 0 gives 1, 20 gives 3, 40 gives 5; at or above the
        // max the grade is capped at max/10.
        if (lvl < TalismanData.maxUpgradeLvl)
            lvl = (lvl / 10) + 1;
        else
            lvl = TalismanData.maxUpgradeLvl/10;

        int gradeIndex = 0;
        // Chooses the text band for the grade, for example grade 3 fails 2 and stops at 4, giving
        // index 1; a grade above 7 leaves index 0.
        for (int i = 0; i < gradeLvl.Length; i++)
        {
            if (lvl <= gradeLvl[i])
            {
                gradeIndex = i;
                break;
            }
        }

        // Stored for the load callbacks, which read them when the bundles arrive, so they reflect
        // the latest preview.
        curId = vo.id;
        curGrade = lvl;

        // Overwrites the shared data's srcId with the previewed grade's model, not the real rank
        // grade's.
        data.srcId = JsonUtil.getString(TalismanData.getConfig(), vo.id + ".srcId." + lvl);

        if (vo.activityState == 1)
            lb.text = "[00FF00]" + string.Format(LanUtil.getValue("108442"), LanUtil.getValue((108443 + gradeIndex))) + "[-]";
        else
            lb.text = "[FF0000]" + string.Format(LanUtil.getValue("108442"), LanUtil.getValue((108443 + gradeIndex))) + string.Format(LanUtil.getValue("108447"), LanUtil.getValue((108430 + lvl))) + "[-]";

        // Only a new srcId triggers a load; the path is also queued for release on destroy.
        if(lastModel != data.srcId)
        {
            lastModel = data.srcId;
            LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(data.srcId, "roles"), LoadModel, data.srcId);
            effectUnloadList.Add(UrlManager.ModelPath(data.srcId, "roles"));
        }
    }

    /// <summary>
    /// Full refresh for one talisman: reads its config, resets the preview to its real rank,
    /// rebuilds the attribute, skill and button state, and passes the data on to the promote panel.
    /// A null argument clears data and returns, leaving the widgets as they were.
    /// </summary>
    public void SetData(TalismanVo obj)
    {
        data = obj;
        if (data == null) return;

        // Both labels are rebuilt by appending below, so they are cleared first.
        currProLb.text = "";
        nextProLb.text = "";

        viewLvl = data.rankLvl;

        data.skillId = JsonUtil.getInt(TalismanData.getConfig(), data.id + ".skillId");
        data.srcId = JsonUtil.getString(TalismanData.getConfig(), data.id + ".srcId." + data.rankGrade);
        modelScale = JsonUtil.getInt(TalismanData.getConfig(), data.id + ".scale");
        // The location entry is a three-element list read as x, y, z.
        List<object> locationList = JsonUtil.getMiniObject(TalismanData.getConfig(), data.id + ".location." + data.rankGrade) as List<object>;
        modelPos = new Vector3(JsonUtil.getInt(locationList,"0"), JsonUtil.getInt(locationList, "1"), JsonUtil.getInt(locationList, "2"));

        // Must come after srcId, scale and position are read, since it may start the model load
        // that applies them.
        OnArrowClick(null);

        activityBtn.gameObject.SetActive(true);
        qualityConfig = JsonUtil.getMiniObject(TalismanData.getConfig(), data.id + ".qualityInfo") as Dictionary<string, object>;
        Dictionary<string, object> probLb = JsonUtil.getMiniObject(qualityConfig, "pro") as Dictionary<string, object>;

        //hide all arrow
        for (int m = 0; m < arrowList.Count; m++)
        {
            arrowList[m].gameObject.SetActive(false);
        }
        // Counts the levels from the first attribute's value list; 11 entries give maxLevel 10.
        // Assumes "pro" has at least one attribute and that all lists are the same length.
        maxLevel = (JsonUtil.getMiniObject(probLb, probLb.Keys.ToArray()[0]) as List<object>).Count-1;

        // Attribute rows and arrows pair by index, and arrowList holds four sprites, so this
        // expects no more than four attributes.
        for (int i = 0; i < probLb.Count; i++)
        {
            int current = JsonUtil.getInt(probLb, probLb.Keys.ToArray()[i] + "." + data.qualityLvl);

            currProLb.text += LanUtil.StringProfile(HtmlUtil.Color(IntensifyUtil.switchProStringToName(probLb.Keys.ToArray()[i].ToString()) + "：", "229a26"), "+", current.ToString()) + "\n";

            if (data.activityState == 1)
            {
                if (data.qualityLvl < maxLevel)
                {
                    // The next-level column shows only the gain; current 100 and next 130 give
                    // "+30". Inactive or max-quality talismans get no arrow or gain.
                    int next = JsonUtil.getInt(probLb, probLb.Keys.ToArray()[i] + "." + (data.qualityLvl + 1));
                    arrowList[i].gameObject.SetActive(true);

                    nextProLb.text += HtmlUtil.Color(LanUtil.StringProfile("+", (next - current).ToString()) + "\n", "229a26");
                }
            }

        }


        float percent =0;
        float value = 0;
        // Skill levels 0 and 1 both read detail entry 0; a level of n reads entry n-1. The level
        // label stays empty at 0.
        if(data.skillLvl == 0)
        {
            skillLvlLabel.text = "";
            percent = Mathf.Abs(JsonUtil.getInt(TalismanData.SkillConfig(), data.skillId + ".detail." + data.skillLvl + ".effect.0.percent"));
            value = Mathf.Abs(JsonUtil.getInt(TalismanData.SkillConfig(), data.skillId + ".detail." + data.skillLvl + ".effect.0.value"));
        }
        else
        {
            skillLvlLabel.text = "Lv" + data.skillLvl;
            percent = Mathf.Abs(JsonUtil.getInt(TalismanData.SkillConfig(), data.skillId + ".detail." + (data.skillLvl -1) + ".effect.0.percent"));
            value = Mathf.Abs(JsonUtil.getInt(TalismanData.SkillConfig(), data.skillId + ".detail." + (data.skillLvl - 1) + ".effect.0.value"));
        }



        string content = JsonUtil.getString(TalismanData.SkillConfig(), data.skillId + ".reMark");
        // The skill's remark is a format string whose first slot takes the percent and whose
        // second takes the flat value, both shown in green.
        skillDes.text = string.Format(content, "[00FF00]" + percent + "%[-]", "[00FF00]" + value + "[-]");

        skillIcon.Url = UrlManager.ModuleAtlasPath("toolIcon", data.skillId.ToString(), "uiatlas");
        talismanName.Url = UrlManager.ModuleAtlasPath("talisman", "name_" + data.id, "uiatlas");
        talismanName.MakePixelPerfect();
        fightLb.text = "[b]" + TalismanData.GetForceWithTalisman(data) + "[-]";

        // The activity button's name is the command OnActivityClick dispatches on: putOut when
        // this talisman is the player's equipped one, putOn otherwise, and activityBtn while not
        // yet activated.
        if(data.activityState == 1)
        {
            unActivityObj.SetActive(false);
            promoteBtn.gameObject.SetActive(true);

            if (PlayerData.getInstance().data.talismanId == data.id)
            {
                activityBtn.setText(LanUtil.getValue("108405"));
                activityBtn.name = "putOut";
            }
            else
            {
                activityBtn.setText(LanUtil.getValue("108404"));
                activityBtn.name = "putOn";
            }

            // The current-value column moves left to leave room for the next-level column, and
            // sits further right when there is none.
            currProLb.transform.localPosition = new Vector3(740, -175);
            promoteBtn.gameObject.SetActive(true);
        }
        else
        {
            unActivityObj.SetActive(true);

            promoteBtn.gameObject.SetActive(false);
            activityBtn.name = "activityBtn";
            activityBtn.setText(LanUtil.getValue("108409"));

            currProLb.transform.localPosition = new Vector3(815, -175);

            // Only the first activation requirement's item id is shown; its name becomes the
            // label's object name for OnMaterialClick.
            string materialId = JsonUtil.getString(TalismanData.getConfig(), data.id + ".activityNeed.0.0");
            materialLabel.text = "[u]" + ToolUtil.getItemNameWithColor(MoreUtil.getVoById(materialId)) + "[-]";
            materialLabel.name = materialId;
        }

        // Rank 10 is the gate for activation: below it the button is hidden, the skill icon is
        // grey and the cannot-activate label shows.
        activityBtn.gameObject.SetActive(data.rankLvl >= 10);
        skillIcon.setGray(data.rankLvl < 10);
        cantActivity.gameObject.SetActive(data.rankLvl < 10);
        

        // Overrides the earlier visibility: promotion also needs rank 10 and a quality below the
        // max.
        promoteBtn.gameObject.SetActive(data.rankLvl >= 10 && data.qualityLvl < maxLevel);

        if(data.qualityLvl >= maxLevel)
        {
            topLvlLabel.gameObject.SetActive(true);
            currProLb.transform.localPosition = new Vector3(815, -175);
        }
        else
        {
            topLvlLabel.gameObject.SetActive(false);
        }

        if(promotePanel != null)
        {
            promotePanel.setData(this.data, dragList);
        }
    }

    /// <summary>
    /// The list only scrolls when it holds more than five entries; five or fewer leave its panel
    /// disabled.
    /// </summary>
    public void SetListData(List<object> list)
    {
        dragList.setListData(list);
        if (dragList.uiDPanel) dragList.uiDPanel.enabled = (list.Count > 5);
    }

    /// <summary>
    /// Applies a quality or skill change from a hashtable only when it targets the talisman on
    /// display, then refreshes the view and that talisman's list cell. Each field must be a boxed
    /// int, or the cast throws.
    /// </summary>
    public void UpdateData(object obj)
    {
        Hashtable info = obj as Hashtable;

        if (data.id == (int)info["id"])
        {
            data.qualityLvl = (int)info["qualityLvl"];
            data.qualityGrade = (int)info["qualityGrade"];
            data.qualityStar = (int)info["qualityStar"];
            data.qualityValue = (int)info["qualityValue"];
            data.skillId = (int)info["skillId"];
            data.skillLvl = (int)info["skillLvl"];

            SetData(data);

            // Refreshes only the first cell with the same id so the list shows the new values.
            for (int i = 0; i < dragList.getTileList.cellList.Count; i++)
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
    /// Model bundle callback: swaps in the new model under the parent, starts its animation, then
    /// requests the effect for the current id and grade.
    /// </summary>
    private void LoadModel(LoadParam param)
    {
        // Scale and position go on the parent, so the model itself stays at unit scale and zero
        // offset.
        modelParent.transform.localScale = Vector3.one * modelScale;
        modelParent.transform.localPosition = modelPos;

        if (model != null)
        {
            UnityEngine.Object.Destroy(model.gameObject);
            model = null;
        }

        // Loads by the model id passed as customParam, so the asset matches the bundle that was
        // requested even if a later SetData changed srcId during the load.
        string srcId = param.customParam.ToString();
        model = UnityEngine.Object.Instantiate(param.assetbundle.Load(srcId, typeof(GameObject))) as GameObject;
        model.transform.parent = modelParent.transform;
        model.transform.localScale = Vector3.one;
        model.transform.localPosition = Vector3.zero;
        // Expects the prefab to carry an Animator; action 1 is set on every load.
        model.GetComponent<Animator>().SetInteger("action", 1);
        EffectUitl.resetShader(model.transform);

        // Entry 1 of the grade's effect pair is the effect name, prefixed with GUI_; entry 0 is
        // the bind point used on completion.
        string effect = "GUI_" + JsonUtil.getString(TalismanData.getConfig(), curId + ".effect." + curGrade +".1");

		LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(effect, "effects/talismanEffect"), InitModelEffectComplete, effect);

        effectUnloadList.Add(UrlManager.ModelPath(effect, "effects/talismanEffect"));

        // The role bundle is released as soon as the instance exists, and its path also stays in
        // effectUnloadList.
        LoadManager.getInstance().removeResource(UrlManager.ModelPath(srcId, "roles"));
    }

    /// <summary>
    /// Effect bundle callback: replaces the previous effect and attaches the new one to the model's
    /// child named in the config, at zero offset, rotation and unit scale. Depends on model having
    /// loaded first.
    /// </summary>
    private void InitModelEffectComplete(LoadParam param)
    {
        if (modelEffect != null)
        {
            UnityEngine.Object.Destroy(modelEffect.gameObject);
            modelEffect = null;
        }

        string bindPoint = JsonUtil.getString(TalismanData.getConfig(), curId + ".effect." + curGrade + ".0");

        modelEffect = UnityEngine.Object.Instantiate(param.assetbundle.Load(param.customParam.ToString(), typeof(GameObject))) as GameObject;
        modelEffect.transform.parent = model.transform.FindChild(bindPoint);
        modelEffect.transform.localScale = Vector3.one;
        modelEffect.transform.localEulerAngles = Vector3.zero;
        modelEffect.transform.localPosition = Vector3.zero;
        EffectUitl.resetShader(modelEffect.transform);

        LoadManager.getInstance().removeResource(UrlManager.ModelPath(param.customParam.ToString(), "effects/talismanEffect"));
    }

    /// <summary>
    /// Dispatches on the button's current name, set by SetData or ChangeBtnState; any other name
    /// does nothing.
    /// </summary>
    private void OnActivityClick(GameObject go)
    {
        switch(go.name)
        {
            case "activityBtn":
                AppFacade.getInstance().SendNotification("sActivityTalismanSoul", data.id);
                break;
            case "putOn":
                {
                    Hashtable info = new Hashtable();
                    info["id"] = data.id;
                    // isPut true asks to equip this talisman, false in the putOut case asks to
                    // unequip it.
                    info["isPut"] = true;
                    AppFacade.getInstance().SendNotification("sChangeTalisman", info);
                    break;
                }

            case "putOut":
                {
                    Hashtable info = new Hashtable();
                    info["id"] = data.id;
                    info["isPut"] = false;
                    AppFacade.getInstance().SendNotification("sChangeTalisman", info);
                    break;
                }
        }
    }

    /// <summary>
    /// Handles an activation result: refreshes the view with the returned talisman and updates the
    /// matching list cell.
    /// </summary>
    public void ActivityTalisman(TalismanVo vo)
    {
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

    /// <summary>
    /// Passes the loaded model to the view panel and hides the window's own copy; does nothing
    /// before a model has loaded.
    /// </summary>
    private void OnModelClick(GameObject go)
    {
        if (model == null)
        {
            return;
        }
        
        TalismanViewPanel.GetInstance().ShowPanel(data.id, model);
        model.gameObject.SetActive(false);
    }

    /// <summary>
    /// The clicked label's name holds the material id stored by SetData.
    /// </summary>
    private void OnMaterialClick(GameObject go)
    {
        AudioUtil.playClickBtnSound();
        ToolVO vo = MoreUtil.getVoById(go.name);
        ItemDetailUtil.openDetail(WindowManager._WINDOW_ID.PROP_DETAIL, vo);
    }

    /// <summary>
    /// Hides the attribute block and opens the promote panel in its place.
    /// </summary>
    private void OnPromoteClick(GameObject go)
    {
        if (promotePanel != null)
        {
            proObj.gameObject.SetActive(false);
            promotePanel.ShowPanel(true);
        }
    }

    /// <summary>
    /// Sets the equip button to putOut when true and putOn when false, matching the states SetData
    /// assigns.
    /// </summary>
    internal void ChangeBtnState(bool p)
    {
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

    /// <summary>
    /// Releases every queued model and effect path, then empties the list so a repeat call does
    /// nothing.
    /// </summary>
    private void clearEffect()
    {
        if (effectUnloadList == null) return;
        int count = effectUnloadList.Count;
        for (int j = 0; j < count; ++j)
        {
            LoadManager.getInstance().removeResource(effectUnloadList[j]);
        }
        effectUnloadList.Clear();
    }

    /// <summary>
    /// Tears down widgets and the promote panel, resets the shared selection and star fields in
    /// TalismanData to -1, and removes the mediator.
    /// </summary>
    public override void destroy()
    {
        base.destroy();

        if (bgSprite != null)
        {
            bgSprite.Unload();
            bgSprite = null;
        }

        if (dragList != null)
        {
            dragList.dispose();
            dragList = null;
        }

        if (talismanName != null)
        {
            talismanName.Clean();
            talismanName = null;
        }
        if (fightSprite != null)
        {
            fightSprite.Clean();
            fightSprite = null;
        }
        if (skillIcon != null)
        {
            skillIcon.Clean();
            skillIcon = null;
        }
        if (skillBg != null)
        {
            skillBg.Clean();
            skillBg = null;
        }

        if (promotePanel != null)
        {
            promotePanel.dispose();
            promotePanel = null;
        }

        if(TalismanData.selectItem)
        {
            TalismanData.selectItem.clean();
            TalismanData.selectItem = null;
        }

        TalismanData.lastRankStar = -1;
        TalismanData.lastQualityStar = -1;

        AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
        // The title atlas and talisman atlas are unloaded only when the TalismanUpgrade module
        // isn't loaded; otherwise they stay for that module.
        if(ModuleConfig.getInstance().getModule("TalismanUpgrade", false) == null)
        {
            if (titleBg != null && titleBg.atlas != null) Resources.UnloadAsset(titleBg.atlas.texture);
            LoadManager.getInstance().RemoveResourceNow(UrlManager.ModelPath("talisman", "uiatlas"));
        }

        // Loaded bundles are released last, after the widgets that used them are cleaned.
        clearEffect();
    }
}
