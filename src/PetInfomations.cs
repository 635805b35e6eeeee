/*
 * Shows one pet's detail tab: its name, level, aptitude, growth, skills, soul stars, attack stats
 * and a 3D model, with buttons to rename, rest or fight, free the pet and open evolution. Start
 * loads the pet config and runs createUI for the fixed widgets. The scroll container's onComplete
 * callback then builds the stat rows and 24 star sprites. setData always stores the pet info but
 * draws it only after both stages exist, so onContainerComplete replays any stored info. A
 * model-name change starts a bundle load; loadMountsComplete then picks the model for the evolve
 * level, places it and loads effects onto its bones. dispose clears the static instance and
 * releases what was loaded.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Serves as a tab through ITabbed (isCreated, getTitle, getEnglishTitle), and the constructor
/// publishes the newest component as the static instance.
/// </summary>
public class PetInfomations : MonoBehaviour, ITabbed
{
    /// <summary>
    /// Model name that was last requested or shown. setData compares it with the config's model for
    /// the new pet to decide whether to reload, loadMountsComplete checks the bundle against it,
    /// and dispose resets it to "" so the next setData reloads.
    /// </summary>
    public string petModelName = "";
    /// <summary>
    /// Row backgrounds made in onContainerComplete; dispose cleans each one and empties the list.
    /// </summary>
    private List<UIAtlasSimpleBg> textbgs = new List<UIAtlasSimpleBg>();
    /// <summary>
    /// Each star list holds exactly eight sprites, made in onContainerComplete. The lists stay null
    /// until then, and setData and resetData treat null as "rows not built yet".
    /// </summary>
    private List<UISprite> skyStarList;
    private List<UISprite> landStarList;
    private List<UISprite> lifeStarList;
    /// <summary>
    /// Limited to 6 characters and 12 bytes in createUI. The rename, free and rest-or-fight
    /// handlers read its text.
    /// </summary>
    private TextInput nameInput;
    private UILabel skySoulText;
    private UILabel landSoulText;
    private UILabel lifeSoulText;
    private UILabel aptitudeLab;
    private UILabel growUpLab;
    private UILabel lvlLab;
    private UILabel gongjiLab;
    private UILabel mingzhongLab;
    private UILabel baojiLab;
    private UILabel elementalAttackLab;
    private UILabel gongjiGrowAdd;
    private UILabel mingzhongGrowAdd;
    private UILabel baojiGrowAdd;
    private UILabel elementalAttackGrowAdd;
    private UILabel gongjiSoulAdd;
    private UILabel mingzhongSoulAdd;
    private UILabel baojiSoulAdd;
    private UILabel elementalAttackSoulAdd;
    private Button changeNameBtn;
    private Button freelifeBtn;
    private Button restOrfightBtn;
    private CustomInlayButton petsEvolutionBtn;
    /// <summary>
    /// Last pet info given to setData. It is kept even when the widgets are not ready, so
    /// onContainerComplete can draw it later.
    /// </summary>
    private PetDetailInfoVO thispetinfo;

    private GameObject content;
    private GameObject imgConteng;
    private Dictionary<string, object> growUpData;
    /// <summary>
    /// Config dictionaries loaded once in Start. setData reloads petData if it is null. Its keys
    /// are paths such as "&lt;petTypeID&gt;.modelID".
    /// </summary>
    private Dictionary<string, object> petSoulData;
    private Dictionary<string, object> petData;

    private DragList petsskilldraglist;
    public GameObject petModel = null;
    /// <summary>
    /// Set partway through createUI. init reads it to decide whether to request data now or defer
    /// the request to onContainerComplete.
    /// </summary>
    private bool isHaveCreated = false;
    /// <summary>
    /// Set by init when it runs before createUI. onContainerComplete then sends the pet info
    /// request itself.
    /// </summary>
    private bool isWaiting = false;
    private UISprite bgs;
    private UISprite bgs1;
    private UISprite bgs2;
    private UISprite bgs3;

    private UIAtlasSimpleBg leftfigure;
    private UIAtlasSimpleBg rightfigure;

    private UISprite line1;
    private UIAtlasSimpleBg labelPro;

    private ScrollContainer shieldContainer;

    private GameObject effectGo1 = null;
    private GameObject effectGo2 = null;
    private GameObject effectGo3 = null;
    private GameObject effectGo4 = null;
    private GameObject effectGo5 = null;
    private GameObject effectGo6 = null;

    private UISprite tipsSprite1;
    private string oldModelName;
    /// <summary>
    /// Set in the constructor and cleared first thing in dispose. LoadMountEffectsCompelete checks
    /// it so that effect loads finishing after dispose do nothing.
    /// </summary>
    public static PetInfomations instance;
    /// <summary>
    /// Zero-based page of the skill list. One page is five skills and 525 units of panel offset.
    /// </summary>
    private int pageIndex = 0;

    /// <summary>
    /// LoadMountEffects appends each effect path here. cleanMountEffect removes each one from
    /// LoadManager and then empties the list.
    /// </summary>
    private List<string> mountCleanList = new List<string>(); // 模型表现特效资源清除列表
    
    /// <summary>
    /// Runs once when Unity starts the component. The config must be loaded before createUI and any
    /// setData, and the guide steps need the buttons that createUI builds.
    /// </summary>
    void Start()
    {
        gameObject.name = "PetInfomations";
        this.transform.localScale = Vector3.one;
        // content holds the interactive widgets and is raised 10.6 units. imgConteng holds
        // background art at a slightly different z.
        content = UICreate.createGameObject(this.gameObject, 0, 0, 0);
        content.transform.localPosition = new Vector3(0, 10.6f, 0);
        imgConteng = UICreate.createGameObject(this.gameObject, 0, 0, 0);
        imgConteng.transform.localPosition = new Vector3(0, 0, 0.1f);
        growUpData = MountEvolutionConfig.getGrowUpConfig();
        petSoulData = MountEvolutionConfig.getSoulConfig();
        petData = MountEvolutionConfig.getPetConfig();
        createUI();
        // The guide calls come after createUI because they point at restOrfightBtn and
        // petsEvolutionBtn, which must already exist.
        if(NewBieUtil.IsGuiding("cutePet")){
        	NewBieUtil.ShowGuiding(restOrfightBtn, NewBieUtil.GuideCloseWindow);
        }
        if(NewBieUtil.IsGuiding("PetEvolution"))
        {
            NewBieUtil.ShowGuiding(petsEvolutionBtn, NewBieUtil.GuideOver);
        }
    }
    /// <summary>
    /// Builds the widgets that do not depend on the scroll container. The stat rows and stars are
    /// parented to the container's content, so onContainerComplete builds them when the container
    /// reports completion.
    /// </summary>
    void createUI()
    {
        changeNameBtn = UICreate.createButton(content, "Button_defaultImage", 645, -40, 86, 39, 24);
        changeNameBtn.onClick = onChangeNameHandler;
        changeNameBtn.setText(LanUtil.getValue("105453"));
        changeNameBtn.FontSize = 18;
        changeNameBtn.name = "changeNameBtn";
        changeNameBtn.enable = true;

        freelifeBtn = UICreate.createButton(content, "Button_defaultImage", 70, -265, 86, 40, 24);
        freelifeBtn.onClick = onFreeLifeHandler;
        freelifeBtn.setText(LanUtil.getValue("105454"));
        freelifeBtn.setDepth(1);
        freelifeBtn.FontSize = 22;
        freelifeBtn.name = "freelifeBtn";

        restOrfightBtn = UICreate.createButton(content, "Button_defaultImage", 220, -265, 86, 40, 24);
        restOrfightBtn.setText(LanUtil.getValue("105455"));
        restOrfightBtn.setDepth(1);
        restOrfightBtn.onClick = onrestOrfightHandler;
        restOrfightBtn.FontSize = 22;
        restOrfightBtn.name = "restOrfightBtn";
        // Starts selected. setData then clears or sets this flag from the pet's actionState.
        restOrfightBtn.Selected = true;

        // The null guard keeps a second createUI call from adding another evolution button.
        if (petsEvolutionBtn == null)
        {
            petsEvolutionBtn = UICreate.createCustomInlayButton(content, "changeNameBtn", "evolutionBtn", "evolutionBtn", "evolutionBtn", 250, -265, petsEvolutionHandler, "pet");
            petsEvolutionBtn.setDepth(2);
            petsEvolutionBtn.setSize(54, 54);
            petsEvolutionBtn.name = "petsEvolutionBtn";

            //开启了进化功能时，左移其他按钮为进化按钮留出位置
            if(MainWinUtil.IsOpenedFunction("PetEvolution") && MainWinUtil.isOpenEvolution)
            {
                // Moves the two buttons left, from x 70 and 220 to 65 and 165, so the evolution
                // button at x 250 has room.
                freelifeBtn.setLocation(65, -265, -10);
                restOrfightBtn.setLocation(165, -265, -10);
            }
            //如果开了功能就显示进化按钮
            petsEvolutionBtn.gameObject.SetActive(MainWinUtil.IsOpenedFunction("PetEvolution") && MainWinUtil.isOpenEvolution);
        }
        // Scrollable, clipped area for the stat table. Its onComplete hook is what finally builds
        // the rows.
        shieldContainer = UICreate.createScrollContainer(this.gameObject);
        shieldContainer.setSize(782, 200);
        shieldContainer.setLocation(0, 1, 0);
        shieldContainer.dragable = true;
        shieldContainer.setDepth(CutePetWindow.depth+1);
        shieldContainer.onComplete = onContainerComplete;
        aptitudeLab = UICreate.createYellowLabel(content, LanUtil.getValue("105456"), 0, 0, 100, 30, 20);
        aptitudeLab.transform.localPosition = new Vector3(25, -50, 0);
        aptitudeLab.name = "aptitudeLab";



        growUpLab = UICreate.createYellowLabel(content, LanUtil.getValue("105457"), 0, 0, 100, 30, 20);
        growUpLab.transform.localPosition = new Vector3(25, -75, 0);
        growUpLab.name = "growUpLab";

        lvlLab = UICreate.createYellowLabel(content, LanUtil.getValue("105458"), 0, 0, 100, 30, 20);
        lvlLab.transform.localPosition = new Vector3(230, -50, 0);
        lvlLab.name = "lvlLab";

        //灵兽名称
        nameInput = UICreate.createInput(content, 327, -22, 270, 29);
        nameInput.chatLabelPivot(UIWidget.Pivot.Top);
        nameInput.bgSpriteName = "ComboBox_defaultImage";
        nameInput.maxChars = 6;  //限制字符个数
        nameInput.maxBytes = 12; // 限制字节数
        nameInput.setText("");


        // These three field labels are created hidden. onContainerComplete declares locals with
        // the same names, which shadow these fields, so code there never touches these labels.
        skySoulText = UICreate.createLabel(content, LanUtil.getValue("105310"), 0, 0, 100, 30, 20);
        skySoulText.name = "skySoulText";
        skySoulText.transform.localPosition = new Vector3(315, -224, 0);

        landSoulText = UICreate.createLabel(content, LanUtil.getValue("105310"), 0, 0, 100, 30, 20);
        landSoulText.transform.localPosition = new Vector3(315, -246, 0);
        landSoulText.name = "landSoulText";

        lifeSoulText = UICreate.createLabel(content, LanUtil.getValue("105310"), 0, 0, 100, 30, 20);
        lifeSoulText.transform.localPosition = new Vector3(315, -270, 0);
        lifeSoulText.name = "lifeSoulText";

        skySoulText.gameObject.SetActive(false);
        landSoulText.gameObject.SetActive(false);
        lifeSoulText.gameObject.SetActive(false);

        UISprite labelProBg = UICreate.createUISprite(content, "titleBg1", 345, -328, null, null);
        labelProBg.SetDimensions(316, 30);
        labelProBg.name = "labelProBg";

        labelPro = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("pet", "currentSkill", "uiatlas"), 55, -345, 1, 1, 0);
        labelPro.SetDimensions(20, 92);
        labelPro.transform.localPosition = new Vector3(345, -327, 0);
        labelPro.name = "labelPro";
        labelPro.depth = 10;

        bgs = UICreate.createUISprite(imgConteng, "defaultBaseboard3", 145, -151, null, null);
        bgs.SetDimensions(284, 280);
        bgs.name = "bgs";

        bgs1 = UICreate.createUISprite(imgConteng, "petBg", 145, -157, null, null);
        bgs1.SetDimensions(261, 141);
        bgs1.depth = 1;
        bgs1.name = "bgs1";

        bgs2 = UICreate.createUISprite(imgConteng,"defaultBaseboard13", 505, -170, null, null);
        bgs2.SetDimensions(360, 240);

        bgs3 = UICreate.createUISprite(imgConteng, "defaultBaseboard6", 345, -360, null, null);
        bgs3.SetDimensions(680, 125);
        bgs3.name = "bgs3";
        // setData builds the same kind of list if this field is still null, but with 100x105 cells
        // instead of 94x94.
        if (petsskilldraglist == null)
        {
            // The viewport is 525 wide, the same step jumpToPage moves per page, so one page shows
            // five cells of 94 plus spacing.
            petsskilldraglist = new DragList(this.gameObject, new Vector4(210, 0, 525, 90), DragList.Vertical, "dragList");
            petsskilldraglist.setCell<PetSkillCell2>(94, 94, 1, 1, 83);
            petsskilldraglist.setLocation(130, -375, 0);
            petsskilldraglist.setBarVisible(false);
            petsskilldraglist.depth = PopupUtil.getNewDepth();
            petsskilldraglist.autoShowAndHideEffect(50, 40);
        }
        leftfigure = UICreate.createUIAtlasSimpleBg(imgConteng, UrlManager.ModuleAtlasPath("pet", "leftFigure", "uiatlas"), 40, -360, 1, 1, 0);
        leftfigure.name = "leftfigure";
        rightfigure = UICreate.createUIAtlasSimpleBg(imgConteng, UrlManager.ModuleAtlasPath("pet", "rightFigure", "uiatlas"), 650, -360, 1, 1, 0);
        rightfigure.name = "rightfigure";
        // Marks creation before the header labels and arrows below are added. init only reads this
        // flag, so the order does not affect it.
        isHaveCreated = true;

        UIAtlasSimpleBg labelProBg1 = UICreate.createUIAtlasSimpleBg(imgConteng, UrlManager.ModuleAtlasPath("pet", "shuxing", "uiatlas"), 347, -70, 1, 1, 0);
        labelProBg1.SetDimensions(20, 92);  
        labelProBg1.transform.localPosition = new Vector3(387, -70, 0);
        labelProBg1.name = "labelPro";
        labelProBg1.depth = 10;

        UILabel attribute = UICreate.createLabel(imgConteng, LanUtil.getValue("110519"), 455, -70, 100, 30, 20);
        attribute.name = "shuxing";

        UILabel growing = UICreate.createLabel(imgConteng, LanUtil.getValue("110520"), 535, -70, 100, 30, 20);
        growing.name = "chengzhang";

        UILabel spirit = UICreate.createLabel(imgConteng, LanUtil.getValue("110521"), 615, -70, 100, 30, 20);
        spirit.name = "jinghun";

       
        // Both arrows share OnLeftRightClick, which tells them apart by the clicked object's name.
        // Any name other than "left_Arrow" or "right_Arrow" just re-applies the current page.
        CustomInlayButton left_Arrow = UICreate.createCustomInlayButton(content, "left_Arrow", "left_Arrow", "left_Arrow", "", 40, -370, OnLeftRightClick, "MyUISettings");
        left_Arrow.setDepth(2);
        left_Arrow.setSize(36, 64);

        CustomInlayButton right_Arrow = UICreate.createCustomInlayButton(content, "right_Arrow", "right_Arrow", "right_Arrow", "", 650, -370, OnLeftRightClick, "MyUISettings");
        right_Arrow.setDepth(2);
        right_Arrow.setSize(36, 64);
    }
    // 是否显示进化按钮的tips
    public void ShowEvolutionTips(bool isShow)
    {
        // Repeated calls are harmless: the tip sprite is created only when missing and destroyed
        // only when present. It is parented to the evolution button, so the button must already
        // exist.
        if (isShow)
        {
            if (tipsSprite1 == null)
            {
                tipsSprite1 = UICreate.createUISprite(petsEvolutionBtn.gameObject, "tipsIcon", 20, 20, null, null);
                tipsSprite1.name = "tipsSprite1";
                tipsSprite1.depth = 4;
                tipsSprite1.SetDimensions(24, 24);
            }
        }
        else
        {
            if (tipsSprite1 != null)
            {
                Destroy(tipsSprite1.gameObject);
                tipsSprite1 = null;
            }
        }
    }
    /// <summary>
    /// Builds the seven-row stat table inside the scroll content. It has a label column at x 350
    /// and values at 455, 535 and 615, matching the three header labels that createUI places at
    /// those x positions. It then makes the star sprites and replays any deferred request or stored
    /// data.
    /// </summary>
    private void onContainerComplete(GameObject obj)
    {
        shieldContainer.content.clipRange = new Vector4(508f, -189f, 334f, 202f);
        for (int i = 0; i < 7; i++)
        {
            // Rows are spaced 33 units apart from y -103. For example, i = 3 gives -103 - 99 =
            // -202, next to the elementalAttack row at -204.
            UIAtlasSimpleBg textbg = UICreate.createUIAtlasSimpleBg(shieldContainer.content.gameObject, UrlManager.ModuleAtlasPath("pet", "textbg", "uiatlas"), 507, -103 - 33 * i, 330, 29, 0);
            textbg.type = UISprite.Type.Sliced;
            textbg.depth = 1;
            textbgs.Add(textbg);
        }
        // Parented to imgConteng rather than the scroll content, so this divider stays put while
        // the table scrolls.
        line1 = UICreate.createUISprite(imgConteng, "cutoffRule2", 507, -82, null, null);
        line1.SetDimensions(330, 2);
        line1.type = UISprite.Type.Sliced;
        line1.depth = 1;
        UILabel gongjiText = UICreate.createLabel(shieldContainer.content.gameObject, LanUtil.getValue("110522"), 350, -105, 100, 30, 20);
        gongjiText.name = "gongji";
        gongjiText.depth = 2;
        UILabel mingzhongText = UICreate.createLabel(shieldContainer.content.gameObject, LanUtil.getValue("110523"), 350, -138, 100, 30, 20);
        mingzhongText.name = "mingzhong";
        mingzhongText.depth = 2;
        UILabel baojiText = UICreate.createLabel(shieldContainer.content.gameObject, LanUtil.getValue("110524"), 350, -171, 100, 30, 20);
        baojiText.name = "baoji";
        baojiText.depth = 2;
        UILabel elementalAttackText = UICreate.createLabel(shieldContainer.content.gameObject, "元素攻击", 350, -204, 100, 30, 20);
        elementalAttackText.name = "elementalAttack";
        elementalAttackText.depth = 2;

        // These locals hide the class fields of the same names. The fields keep the hidden labels
        // from createUI.
        UILabel skySoulText = UICreate.createLabel(shieldContainer.content.gameObject, LanUtil.getValue("110525"), 350, -237, 100, 30, 20);
        skySoulText.name = "tianhun";
        skySoulText.depth = 2;
        UILabel landSoulText = UICreate.createLabel(shieldContainer.content.gameObject, LanUtil.getValue("110526"), 350, -270, 100, 30, 20);
        landSoulText.name = "dihun";
        landSoulText.depth = 2;
        UILabel lifeSoulText = UICreate.createLabel(shieldContainer.content.gameObject, LanUtil.getValue("110527"), 350, -303, 100, 30, 20);
        lifeSoulText.name = "minghun";
        lifeSoulText.depth = 2;

        gongjiLab = UICreate.createLabel(shieldContainer.content.gameObject, "0", 0, 0, 100, 30, 20);
        gongjiLab.transform.localPosition = new Vector3(455, -105, 0);
        gongjiLab.name = "gongjiLab";
        gongjiLab.depth = 2;

        mingzhongLab = UICreate.createLabel(shieldContainer.content.gameObject, "0", 0, 0, 100, 30, 20);
        mingzhongLab.transform.localPosition = new Vector3(455, -138, 0);
        mingzhongLab.name = "mingzhongLab";
        mingzhongLab.depth = 2;

        baojiLab = UICreate.createLabel(shieldContainer.content.gameObject, "0", 0, 0, 100, 30, 20);
        baojiLab.transform.localPosition = new Vector3(455, -171, 0);
        baojiLab.name = "baojiLab";
        baojiLab.depth = 2;
        elementalAttackLab = UICreate.createLabel(shieldContainer.content.gameObject, "0", 0, 0, 100, 30, 20);
        elementalAttackLab.transform.localPosition = new Vector3(455, -204, 0);
        elementalAttackLab.name = "elementalAttackLab";
        elementalAttackLab.depth = 2;

        gongjiGrowAdd = UICreate.createLabel(shieldContainer.content.gameObject, "+0", 0, 0, 100, 30, 20);
        gongjiGrowAdd.transform.localPosition = new Vector3(535, -105, 0);
        gongjiGrowAdd.name = "gongjiGrowAdd";
        gongjiGrowAdd.depth = 2;
        mingzhongGrowAdd = UICreate.createLabel(shieldContainer.content.gameObject, "+0", 0, 0, 100, 30, 20);
        mingzhongGrowAdd.transform.localPosition = new Vector3(535, -138, 0);
        mingzhongGrowAdd.name = "mingzhongGrowAdd";
        mingzhongGrowAdd.depth = 2;
        baojiGrowAdd = UICreate.createLabel(shieldContainer.content.gameObject, "+0", 0, 0, 100, 30, 20);
        baojiGrowAdd.transform.localPosition = new Vector3(535, -171, 0);
        baojiGrowAdd.name = "baojiGrowAdd";
        baojiGrowAdd.depth = 2;
        elementalAttackGrowAdd = UICreate.createLabel(shieldContainer.content.gameObject, "+0", 0, 0, 100, 30, 20);
        elementalAttackGrowAdd.transform.localPosition = new Vector3(535, -204, 0);
        elementalAttackGrowAdd.name = "elementalAttackGrowAdd";
        elementalAttackGrowAdd.depth = 2;


        gongjiSoulAdd = UICreate.createLabel(shieldContainer.content.gameObject, "+0", 0, 0, 100, 30, 20);
        gongjiSoulAdd.transform.localPosition = new Vector3(615, -105, 0);
        gongjiSoulAdd.name = "gongjiSoulAdd";
        gongjiSoulAdd.depth = 2;
        mingzhongSoulAdd = UICreate.createLabel(shieldContainer.content.gameObject, "+0", 0, 0, 100, 30, 20);
        mingzhongSoulAdd.transform.localPosition = new Vector3(615, -138, 0);
        mingzhongSoulAdd.name = "mingzhongSoulAdd";
        mingzhongSoulAdd.depth = 2;
        baojiSoulAdd = UICreate.createLabel(shieldContainer.content.gameObject, "+0", 0, 0, 100, 30, 20);
        baojiSoulAdd.transform.localPosition = new Vector3(615, -171, 0);
        baojiSoulAdd.name = "baojiSoulAdd";
        baojiSoulAdd.depth = 2;
        elementalAttackSoulAdd = UICreate.createLabel(shieldContainer.content.gameObject, "+0", 0, 0, 100, 30, 20);
        elementalAttackSoulAdd.transform.localPosition = new Vector3(615, -204, 0);
        elementalAttackSoulAdd.name = "elementalAttackSoulAdd";
        elementalAttackSoulAdd.depth = 2;

        skyStarList = new List<UISprite>();
        landStarList = new List<UISprite>();
        lifeStarList = new List<UISprite>();
        // Splits 24 sprites into three rows of eight: 0–7 sky at y -222, 8–15 land at -255, 16–23
        // life at -288. Each x is 29 × (column) + 440, so i = 10 lands in column 2 at x 498.
        for (int i = 0; i < 24; i++)
        {
            UISlicedSprite item = NGUITools.AddWidget<UISlicedSprite>(shieldContainer.content.gameObject);
            item.pivot = UIWidget.Pivot.TopLeft;
            item.name = "Tempfeather" + i;
            item.atlas = MyUISettings.atlas;
            item.spriteName = "petSoulStar0";
            item.SetDimensions(24, 22);
            item.transform.localScale = Vector3.one;
            if (i < 8)
            {
              
                item.transform.localPosition = new Vector3(29 * i + 440, -222, -0.01f);
        
                skyStarList.Add(item);
            }
            if (i >= 8 && i < 16)
            {
                item.transform.localPosition = new Vector3(29 * (i - 8) + 440f, -255, -0.01f);
                landStarList.Add(item);
            }
            if (i >= 16)
            {
                item.transform.localPosition = new Vector3(29 * (i - 16) + 440f, -288, -0.01f);
                lifeStarList.Add(item);
            }
        }
        // Covers init running before the widgets existed. The request is sent only if a pet is
        // currently selected.
        if (isWaiting)
        {
            if (MountAndPetDataCenter.currentSelectPet != 0)
            {
                AppFacade.getInstance().SendNotification("sGetPetInfo");
            }
        }
        // Draws data that setData stored while the rows were missing. By now aptitudeLab and the
        // star lists exist, so setData draws it fully.
        if (thispetinfo != null)
        {
            setData(thispetinfo);
        }
    }
    /// <summary>
    /// The page count is ceil(skills / 5), taken from MountAndPetDataCenter.currentVO. For 7 skills
    /// that is ceil(1.4) = 2 pages, so pageIndex stays within 0..1. With 0 skills the count is 0
    /// and the right arrow cannot advance.
    /// </summary>
    void OnLeftRightClick(GameObject go)
    {
        int pageNnm = Mathf.CeilToInt(MountAndPetDataCenter.currentVO.skillList.Count / 5f);
        switch (go.name)
        {
            case "left_Arrow":
                if (pageIndex > 0)
                {
                    pageIndex--;
                }
                break;
            case "right_Arrow":
                if (pageIndex < pageNnm - 1)
                {
                    pageIndex++;
                }
                break;
        }
        jumpToPage();
    }

    private void jumpToPage()
    {
        // Springs the list panel to x = -525 × pageIndex with strength 15. Page 2, for example,
        // targets x -1050.
        SpringPanel.Begin(petsskilldraglist.uiPanel.gameObject, new Vector3(-525 * pageIndex, 0, 0), 15);
    }
    /// <summary>
    /// Called when the tab is shown. It clears isSetDataYet so rest-or-fight clicks are ignored
    /// until new data arrives. Before createUI it only marks the request as pending.
    /// </summary>
    public void init()
    {
        this.isSetDataYet = false;
        if (!isHaveCreated)
        {
            isWaiting = true;
        }
        else
        {
            if (MountAndPetDataCenter.currentSelectPet != 0)
            {
                //精灵面板进来时信息不刷新问题
                if (PetsPanel.isSecond) AppFacade.getInstance().SendNotification("sGetPetInfo");
                PetsPanel.isSecond = true;
            }
            if (petModel != null)
            {

                // Puts an existing model back to action 0 at speed 0.8.
                Animator a = petModel.GetComponent<Animator>();
                a.SetInteger("action", 0);
                a.speed = 0.8f;
            }
        }
    }
    /// <summary>
    /// Tears down the tab. The static instance is cleared first so late effect callbacks bail out.
    /// The model resource is released using petModelName before that name is reset to "", and the
    /// effect resources go last.
    /// </summary>
    public void dispose()
    {
        instance = null;
        // Unloads the left figure's atlas texture only when the whole chain of references exists.
        if (leftfigure != null &&  leftfigure.atlas != null && leftfigure.atlas.texture != null)
            Resources.UnloadAsset(leftfigure.atlas.texture);
      
        if (bgs2 != null)
        {          
            bgs2 = null;
        }
      
        if (petModel != null)
        {
            Destroy(petModel);
            petModel = null;
        }
        if (leftfigure != null)
        {
            leftfigure.Clean();
        }
        if (rightfigure != null)
        {
            rightfigure.Clean();
        }
        if (changeNameBtn != null)
        {
            changeNameBtn = null;
        }
        if (freelifeBtn != null)
        {
            freelifeBtn = null;
        }
        if (restOrfightBtn != null)
        {
            restOrfightBtn = null;
        }
        if (textbgs.Count > 0)
        {
            foreach (UIAtlasSimpleBg item in textbgs)
            {
                item.Clean();
            }
            textbgs.Clear();
        }
        if (line1 != null)
        {
            line1 = null;
        }

        // The drag list owns its cells, so it is disposed rather than just dropped.
        if (petsskilldraglist != null)
        {
            petsskilldraglist.dispose();
            petsskilldraglist = null;
        }
        effectGo1 = null;
        effectGo2 = null;
        effectGo3 = null;
        effectGo4 = null;
        effectGo5 = null;
        effectGo6 = null;   

        // Uses the current petModelName, so this line must stay before the reset on the next line.
        LoadManager.getInstance().removeResource(UrlManager.ModelPath(petModelName, "mounts"));
        petModelName = "";
		cleanMountEffect();
    }

    /// <summary>
    /// Releases every effect bundle path that LoadMountEffects recorded, then empties the list so
    /// paths are not released twice.
    /// </summary>
    private void cleanMountEffect()
    {
        for(int i=0;i<mountCleanList.Count;i++)
        {
            LoadManager.getInstance().removeResource(mountCleanList[i]);
        }
        mountCleanList.Clear();
    }
    /// <summary>
    /// Ignores clicks until setData has run since the last init. A missing pet or empty pet name
    /// only shows an alert. Otherwise it sends the toggle request without a payload.
    /// </summary>
    private void onrestOrfightHandler(GameObject go)
    {
        if (!isSetDataYet) return;
        if (thispetinfo == null || thispetinfo.petName == "")
        {
            OperateAlert.getInstance().show(LanUtil.getValue("105460"));
        }
        else
        AppFacade.getInstance().SendNotification("sFightOrSitePet");
    }
    /// <summary>
    /// Counts the name's bytes with Encoding.Default, so the count depends on the platform's
    /// default encoding. It alerts above the same 12-byte limit set on nameInput.
    /// </summary>
    private void checkLength(GameObject go)
    {
        int len = System.Text.Encoding.Default.GetBytes(nameInput.getText()).Length;
        if (len > 12)
        {
            OperateAlert.getInstance().show(LanUtil.getValue("105461"));
        }
    }
    /// <summary>
    /// An empty name or one flagged by FilterText only shows an alert. A valid name disables the
    /// button and sends the request, and the button stays disabled until enableNameBtn or the next
    /// setData.
    /// </summary>
    private void onChangeNameHandler(GameObject go)
    {
        if (nameInput.getText() == "")
        {
            OperateAlert.getInstance().show(LanUtil.getValue("105462"));
        }
        else if (FilterText.GetInstance().IsInvalid(nameInput.getText()))
        {
            OperateAlert.getInstance().show(LanUtil.getValue("105463"));
        }else{
          changeNameBtn.enable = false;
          AppFacade.getInstance().SendNotification("sChangePetName", nameInput.getText());
        }       
    }
    public void enableNameBtn()
    {
        changeNameBtn.enable = true;
    }

    private void petsEvolutionHandler(GameObject go)
    {
        // Opens the evolution module first, then sends cutePet with -1 as the second notification.
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("PetEvolution", 0, ModuleParam.ACTION_AUTO, null));

        //应策划需求，进入精灵进化界面需要关闭精灵界面
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("cutePet", -1, ModuleParam.ACTION_AUTO, null));
    }
    /// <summary>
    /// Tests the name input rather than thispetinfo. The confirm text is two localized pieces
    /// around the pet name, and only confirming reaches yesCallBack.
    /// </summary>
    private void onFreeLifeHandler(GameObject go)
    {
        if (nameInput.getText() == "")
        {
            OperateAlert.getInstance().show(LanUtil.getValue("105464"));
        }else{
           MyAlert.getInstance().showWindow( LanUtil.getValue("105465") + thispetinfo.petName + LanUtil.getValue("105466"), yesCallBack, LanUtil.getValue("105454") + thispetinfo.petName,null, 0, false, 24, 400, 250);
        }        
    }
    /// <summary>
    /// Runs only from the confirm dialog in onFreeLifeHandler.
    /// </summary>
    private void yesCallBack()
    {
        AppFacade.getInstance().SendNotification("sFreePetLife");
    }
    public void CleanData()
    {
    }
    /// <summary>
    /// True once setData has stored pet info since the last init. It gates onrestOrfightHandler.
    /// </summary>
    private bool isSetDataYet = false;
    /// <summary>
    /// Stores the pet info, then returns early if the widgets are not ready. Otherwise it reloads
    /// the model when its name changed and fills the labels, button state, skill list and soul
    /// stars.
    /// </summary>
    public void setData(PetDetailInfoVO petinfo)
    {
        ShowEvolutionTips(PetsPanel.isEvolution);
        if (petsskilldraglist == null)
        {
            petsskilldraglist = new DragList(this.gameObject, new Vector4(210, 0, 525, 90), DragList.Vertical, "dragList");
            petsskilldraglist.setCell<PetSkillCell2>(100, 105, 1, 1, 83);
            petsskilldraglist.setLocation(130, -375, 0);
            petsskilldraglist.setBarVisible(false);
            petsskilldraglist.depth = PopupUtil.getNewDepth();
            petsskilldraglist.autoShowAndHideEffect(50, 40);
        }
        // Each new data lifts the rename lock set by onChangeNameHandler.
        if (changeNameBtn != null)
        {
            changeNameBtn.enable = true;
        }
        if (petData == null)
        {
            petData = MountEvolutionConfig.getPetConfig();
        }
        thispetinfo = petinfo;
        isSetDataYet = true;
        // aptitudeLab is created in createUI and the star lists in onContainerComplete. Until both
        // exist only the pet info is stored, so a later setData call can render it.
        if (aptitudeLab == null || skyStarList == null) return;
        // The model reloads only when the config's model name differs from the previous one.
        // Showing another pet of the same type keeps the loaded model.
        oldModelName = petModelName;
        petModelName = JsonUtil.getString(petData, petinfo.petTypeID + ".modelID");
        if (oldModelName != petModelName)
        {
            if (petModel != null)
            {
                Destroy(petModel);
                petModel = null;
            }
            if (!string.IsNullOrEmpty(petModelName))
            {
                // Releases any cached bundle at the new path before requesting it fresh. loadError
                // is the failure callback.
                LoadManager.getInstance().removeResource(UrlManager.ModelPath(petModelName, "mounts"));
            }
            LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(petModelName, "mounts"), loadMountsComplete, null, loadError);
        }
        aptitudeLab.text = LanUtil.getValue("105467") + petinfo.beastAbility;       

        growUpLab.text = LanUtil.getValue("105468") + petinfo.beastGrowth;
        
        lvlLab.text = petinfo.beastLevel + LanUtil.getValue("105469");
        
        nameInput.setText(petinfo.petName);

        // actionState 0 shows text 105470 and deselects the button. Any other value shows 105455
        // and selects it.
        string str = petinfo.actionState == 0 ? LanUtil.getValue("105470") : LanUtil.getValue("105455");//如果为0为休息
        restOrfightBtn.setText(str);
        if (petinfo.actionState == 0)
        {
            restOrfightBtn.Selected = false;

        }
        else
        {
            restOrfightBtn.Selected = true;

        }

        // Each skill is wrapped in a Hashtable with its data, the pet level and its list index,
        // the shape PetSkillCell2 receives.
        List<object> list = new List<object>();
        for (int i = 0; i < thispetinfo.skillList.Count; i++)
        {
            Hashtable t = new Hashtable();
            t["listdata"] = thispetinfo.skillList[i];
            t["beastLvl"] = petinfo.beastLevel;
            t["currentIndex"] = i;

            list.Add(t);
        }
        petsskilldraglist.setListData(list);

        // Runs over exactly 8 stars per row, matching the 8 sprites per list built in
        // onContainerComplete. setData returns early while these lists are null, so they
        // exist by the time this loop runs.
        for (int i = 0; i < 8; i++)
        {
            // For a soul value n, q = n / 8 and r = n % 8. The first r stars use sprite
            // "petSoulStar(q+1)" and the rest use "petSoulStar(q)". For example, 19 gives q = 2, r
            // = 3: stars 0–2 get petSoulStar3 and 3–7 get petSoulStar2. A value of 16 gives all
            // petSoulStar2, and 0 gives all petSoulStar0.
            if (i < petinfo.skySoul % 8)
            {
                skyStarList[i].spriteName = "petSoulStar" + (petinfo.skySoul / 8 + 1);
            }
            else
            {
                skyStarList[i].spriteName = "petSoulStar" + petinfo.skySoul / 8;
            }
            if (i < petinfo.earthSoul % 8)
            {
                landStarList[i].spriteName = "petSoulStar" + (petinfo.earthSoul / 8 + 1);
            }
            else
            {
                landStarList[i].spriteName = "petSoulStar" + petinfo.earthSoul / 8;
            }
            if (i < petinfo.liftSoul % 8)
            {
                lifeStarList[i].spriteName = "petSoulStar" + (petinfo.liftSoul / 8 + 1);
            }
            else
            {
                lifeStarList[i].spriteName = "petSoulStar" + petinfo.liftSoul / 8;
            }
        }
        
        gongjiLab.text = petinfo.attack.ToString();
        mingzhongLab.text = petinfo.hit.ToString();
        baojiLab.text = petinfo.crite.ToString();
        elementalAttackLab.text = petinfo.elementAtack.ToString();
        // Growth and soul columns show the raw numbers without the "+" used at creation. The soul
        // column maps skySoulValue, lifeSoulValue and earthSoulValue to the gongji, mingzhong and
        // baoji rows in that order.
        gongjiGrowAdd.text = petinfo.growgrowth_attack.ToString();
        mingzhongGrowAdd.text = petinfo.growth_hit.ToString();
        baojiGrowAdd.text = petinfo.growth_crit.ToString();
        // The elemental attack row has no growth or soul value, so both cells are blanked.
        elementalAttackGrowAdd.text = "";
        gongjiSoulAdd.text = petinfo.skySoulValue.ToString();
        mingzhongSoulAdd.text = petinfo.lifeSoulValue.ToString();
        baojiSoulAdd.text = petinfo.earthSoulValue.ToString();
        elementalAttackSoulAdd.text = "";
    }

    /// <summary>
    /// Scans "&lt;petId&gt;.PetPhase", whose entries each have lvl.0 (a threshold) and lvl.1 (a
    /// phase). It returns the phase of the last entry whose threshold is at most lvl, or 0 if none
    /// match. With [[10,1],[20,2]], level 15 gives 1, level 25 gives 2 and level 5 gives 0. There
    /// is no break, so a later matching entry always wins.
    /// </summary>
    int getPetsPhaseLvl(int petId, int lvl)
    {
        int state = 0;
        // 判断等级所在的进化阶段
        List<object> PetPhase = JsonUtil.getMiniObject(petData, petId + ".PetPhase") as List<object>;
        for (int j = 0; j < PetPhase.Count; j++)
        {
            int nextLvl = JsonUtil.getInt(petData, petId + ".PetPhase." + j + ".lvl.0");
            if (lvl >= nextLvl)
            {
                state = JsonUtil.getInt(petData, petId + ".PetPhase." + j + ".lvl.1");
            }
        }
        return state;
    }

    /// <summary>
    /// Does nothing until the star lists exist. Otherwise it returns labels, cells and stars to
    /// their empty look and destroys the model. petModelName is left as it is.
    /// </summary>
    public void resetData()
    {
        if (!isHaveCreated || skyStarList == null) return;
        gongjiLab.text = "0";
        mingzhongLab.text = "0";
        baojiLab.text = "0";
        elementalAttackLab.text = "0";
        gongjiGrowAdd.text = "0";
        mingzhongGrowAdd.text = "0";
        baojiGrowAdd.text = "0";
        elementalAttackGrowAdd.text = "0";
        gongjiSoulAdd.text = "0";
        mingzhongSoulAdd.text = "0";
        baojiSoulAdd.text = "0";
        elementalAttackSoulAdd.text = "0";
        // Reset labels get an NGUI inline color tag in front of the base localized text.
        aptitudeLab.text = "[72edff]" + LanUtil.getValue("105456");

        growUpLab.text = "[72edff]" + LanUtil.getValue("105457");

        lvlLab.text = "0" + LanUtil.getValue("105469");
        
        nameInput.setText("");
        if (petsskilldraglist != null)
        {
            // Each skill cell is reset with the "hangBtnNormal" look.
            foreach (ListCell item in petsskilldraglist.getTileList.cellList)
            {
                ((PetSkillCell2)item).resetData("hangBtnNormal");
            }
        }

        string starSpriteName = "petSoulStar0";
        int i = 0;
        for (i = 0; i < 8; i++)
        {
            skyStarList[i].spriteName = starSpriteName;
            landStarList[i].spriteName = starSpriteName;
            lifeStarList[i].spriteName = starSpriteName;
        }
        if (petModel != null)
        {
            Destroy(petModel);
            petModel = null;
        }
    }
    /// <summary>
    /// Retries the load once using the pet type's base modelID. The retry passes no failure
    /// callback, so a second failure ends there.
    /// </summary>
    private void loadError(LoadRequest param)
    {

        petModelName = JsonUtil.getString(petData, thispetinfo.petTypeID + ".modelID");
        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(petModelName, "mounts"), loadMountsComplete, null);
    }

    /// <summary>
    /// Returns early while MountWindow is open, once this component is destroyed, or when the
    /// bundle lacks petModelName, which drops a load that setData has since replaced. Otherwise it
    /// swaps in the model for the evolve level, places it, applies per-model transform overrides
    /// and loads its effects.
    /// </summary>
    private void loadMountsComplete(LoadParam param)
    {
        if (MountWindow.instance != null)
        {
            return;
        }
        // this == null uses Unity's overloaded equality, which is true for a destroyed component
        // even while the C# reference remains.
        if (this == null || gameObject == null || !param.assetbundle.Contains(petModelName))
        {
            return;
        }
        if (petModel != null)
        {
            Destroy(petModel);
        }

        // 进化等级不满第一个进化资质就加载默认，满了就读取进化资质级对应模型
        if (thispetinfo.evolveLvl < JsonUtil.getInt(MountEvolutionConfig.getPetConfig(), thispetinfo.petTypeID + ".PetPhase.0.lvl.0"))
        {
            petModelName = JsonUtil.getString(petData, thispetinfo.petTypeID + ".modelID");
        }
        else
        {
            // For example, evolveLvl 25 with phase thresholds 10 and 20 gives phase 2 and the key
            // "<typeID>.modelPhaseID.2". That model is loaded from the same bundle on the next
            // line.
            petModelName = JsonUtil.getString(petData, thispetinfo.petTypeID + ".modelPhaseID." + getPetsPhaseLvl(thispetinfo.petTypeID, thispetinfo.evolveLvl));
        }

        // The chosen name is what is looked up in this bundle, so the bundle must hold the phase
        // model as well as the base one.
        petModel = Instantiate(param.assetbundle.Load(petModelName, typeof(GameObject)), transform.localPosition, Quaternion.identity) as GameObject;
        petModel.transform.parent = gameObject.transform;
        petModel.transform.localScale = new Vector3(1, 1, 1);
        petModel.transform.localPosition = new Vector3(145, -215, -150);
        petModel.transform.eulerAngles = new Vector3(0, 120, 0);
        petModel.GetComponent<Animator>().SetInteger("action", 0);

        if (effectGo1 != null)
        {
            Destroy(effectGo1);
            effectGo1 = null;
        }
        if (effectGo2 != null)
        {
            Destroy(effectGo1);
            effectGo2 = null;
        }
        if (effectGo3 != null)
        {
            Destroy(effectGo1);
            effectGo3 = null;
        }
        if (effectGo4 != null)
        {
            Destroy(effectGo1);
            effectGo4 = null;
        }
        if (effectGo5 != null)
        {
            Destroy(effectGo1);
            effectGo5 = null;
        }
        if (effectGo6 != null)
        {
            Destroy(effectGo1);
            effectGo6 = null;
        }
        // Listed model names get their own scale, position and rotation in place of the defaults
        // set above. The first two checks are separate ifs, and the last three form one else-if
        // chain.
        if (petModelName == "70000003" || petModelName == "70001003" || petModelName == "70002003")
        {
            petModel.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
            petModel.transform.localPosition = new Vector3(153, -240, -40);
            petModel.transform.eulerAngles = new Vector3(0, -177, 0);
        }
        if (petModelName == "70000005" || petModelName == "70001005" || petModelName == "70002005")
        {
            petModel.transform.localScale = new Vector3(1f, 1f, 1f);
            petModel.transform.localPosition = new Vector3(155, -190, -104);
            petModel.transform.eulerAngles = new Vector3(0, 166, 0);
        }
        if (petModelName == "70000004" || petModelName == "70001004" || petModelName == "70002004")
        {
            petModel.transform.localPosition = new Vector3(148, -280, -95);
            petModel.transform.localEulerAngles = new Vector3(0, -174, 0);
            petModel.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
        }
        else if (petModelName == "70000002" || petModelName == "70001002" || petModelName == "70002002")
        {
            petModel.transform.localPosition = new Vector3(144, -190, -40);
            petModel.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
            petModel.transform.eulerAngles = new Vector3(0, 141, 0);
        }
        else if (petModelName == "70000001" || petModelName == "70001001" || petModelName == "70002001")
        {
            petModel.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
            petModel.transform.localPosition = new Vector3(145, -190, -40);
            petModel.transform.eulerAngles = new Vector3(7, 117, -19);
		}
		// Effects are loaded for the final, phase-adjusted model name.
		LoadMountEffects(petModelName);
        // Frees the bundle once the model has been instantiated from it.
        LoadManager.getInstance().removeResource(param.url);
    }

    /*
        *加载坐骑身上的特效
        */
    private void LoadMountEffects(string petModelName)
    {
        // Each "<model>.petPoint" entry is a pair of a bone name and an effect name. The effect
        // path gets a "GUI_" prefix, is recorded for cleanMountEffect, and is loaded with its
        // EffectVO as the callback parameter. Missing config skips effects.
        Dictionary<string, object> jsondata = MountEvolutionConfig.getPetConfig();

        if (jsondata == null)
            return;

        List<object> pointList = JsonUtil.getMiniObject(jsondata, petModelName + ".petPoint") as List<object>;
        for (int j = 0; j < pointList.Count; j++)
        {
            EffectVO effectVO = new EffectVO();
            List<object> pointAndEffectList = pointList[j] as List<object>;
            effectVO.point = pointAndEffectList[0].ToString();
            effectVO.effect = "GUI_" + pointAndEffectList[1].ToString();
            string path = UrlManager.ModelPath(effectVO.effect, "mounts/effects");
            mountCleanList.Add(path);
            LoadManager.getInstance().LoadSceneUnity3d(path, LoadMountEffectsCompelete, effectVO);
        }
    }

    /// <summary>
    /// Drops the effect if the tab was disposed, no model exists, or the bone
    /// "root/root_renwu/&lt;point&gt;" is missing. Otherwise the effect becomes a child of that
    /// bone with a zeroed local transform, so destroying the model also destroys it.
    /// </summary>
    private void LoadMountEffectsCompelete(LoadParam param)
    {
        EffectVO effectVO = param.customParam as EffectVO;
        string point = effectVO.point;
        string effect = effectVO.effect;

        if (instance == null || petModel == null) return;
        Transform parent = petModel.transform.FindChild("root/root_renwu/" + effectVO.point);
        if (parent == null)
        {
            return;
        }
        GameObject effectGo = Instantiate(param.assetbundle.Load(effectVO.effect, typeof(GameObject))) as GameObject;
        effectGo.transform.parent = parent;
        effectGo.transform.localPosition = Vector3.zero;
        effectGo.transform.localEulerAngles = Vector3.zero;
        effectGo.transform.localScale = Vector3.one;

        EffectUitl.resetShader(effectGo.transform);
        // The formatted name equals the effect name, so this releases the same path that
        // LoadMountEffects recorded.
        LoadManager.getInstance().removeResource(UrlManager.ModelPath(string.Format("{0}", effect), "mounts/effects"));
    }
    /// <summary>
    /// Hides or shows the model without destroying it. Does nothing when no model exists.
    /// </summary>
    public void SetPetEnable(bool isShow)
    {
        if (petModel != null) petModel.gameObject.SetActive(isShow);
    }
    /// <summary>
    /// Returns true whether or not createUI has run.
    /// </summary>
    public bool isCreated()
    {
        return true;
    }
    public string getTitle()
    {
        return LanUtil.getValue("105471");
    } 
    public string getEnglishTitle()
    {
        return "PetInfomations";
    }
    /// <summary>
    /// Unity runs this when the component is added, so instance points to the newest PetInfomations
    /// until dispose clears it.
    /// </summary>
    public PetInfomations()
    {
        instance = this;
    }

    /// <summary>
    /// Carries the bone name and effect asset name through the asynchronous effect load to
    /// LoadMountEffectsCompelete.
    /// </summary>
    private class EffectVO
    {
        public string point;
        public string effect;
    }   
}
