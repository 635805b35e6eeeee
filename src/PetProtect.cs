/*
 * Shows the selected pet's guard status, skills, attribute conversion and 3D model as a tab, and
 * lets the player toggle guarding. init builds the widgets; the scroll container's onComplete
 * callback then adds the attribute rows, calls setData and marks the panel created, so later init
 * calls only request fresh pet info. setData reads MountAndPetDataCenter.currentVO and fills the
 * skill list, the text and the model in that order. The model and its effects load asynchronously:
 * loadMountsComplete instantiates and places the model, then LoadMountEffects attaches effects to
 * named bones. The static skillList collects skill ids for paging and for releasing resources in
 * dispose.
 */
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;
using ProtoBuf;
using UnityEngine;

/// <summary>
/// Serves as one tab through ITabbed, which supplies its titles and created flag.
/// </summary>
public class PetProtect : MonoBehaviour, ITabbed
{
    /// <summary>
    /// Holds one PetSkillCell2 per shown skill; jumpToPage scrolls its panel 525 units per page,
    /// the same width as its clip rectangle.
    /// </summary>
    private DragList dragList;
    /// <summary>
    /// Static, so it is shared by every instance. init recreates it and SetSkill adds each distinct
    /// skill id once. OnLeftRightClick pages over it and dispose releases resources by these ids.
    /// </summary>
    private static List<int> skillList;
    public static PetProtect instance;
    private Dictionary<string, object> config;
    /// <summary>
    /// Zero-based skill page, kept within 0 to pageCount-1 by the arrow buttons.
    /// </summary>
    private int pageIndex = 0;
    /// <summary>
    /// Model to load. SetModel compares it with currentName, and loadError and loadMountsComplete
    /// overwrite it with names from the pet config.
    /// </summary>
    private string petModelName;
    /// <summary>
    /// Becomes true only at the end of onContainerComplete; until then init takes the full build
    /// path.
    /// </summary>
    private bool isCreate=false;

    private UILabel lblBeastAbility;
    private UILabel lblActtack;
    private UILabel lblNextAttack;
    private UILabel lblChange;
    private UILabel lblPetName;
    private UILabel lblTips;
    private PetDetailInfoVO currentPetVO;
    private Button btnProtect;
    private GameObject myContent;
    private GameObject petModel;
    /// <summary>
    /// Name of the model last requested by SetModel, so the same model is not reloaded on every
    /// setData.
    /// </summary>
    private string currentName = "";

    private UISprite spriteBg;
    private UISprite spriteLblBg;
    private UISprite spriteName;
    private UISprite spritePetBg;
    private UISprite spritePetBgCircle;
    private UISprite bgPetInfo;
    private UIAtlasSimpleBg bgCanUseTitle;
    private UIAtlasSimpleBg bgLeftArrow;
    private UIAtlasSimpleBg bgRightArrow;
    private UIAtlasSimpleBg bgTitlePeo;
    private UIAtlasSimpleBg bgTitlePet;
    private UISprite bgText;
    private CustomInlayButton btnLeft;
    private CustomInlayButton btnRight;
    
    /// <summary>
    /// NGUI color tags indexed by the aptitude tier from nameColorValue (0 to 5); SetText closes
    /// the tag with "[-]".
    /// </summary>
    private string[] nameColor = { "[ffffff]", "[07ff01]", "[00deff]", "[ff45e7]", "[ffb400]", "[ff0000]" };
    private ScrollContainer shieldContainer;
    #region 初始化

    public PetProtect()
    {
        instance = this;
    }

    /// <summary>
    /// The first call builds every widget. Once isCreate is set, a call only sends "sGetPetInfo",
    /// and only when a pet is selected.
    /// </summary>
    public void init()
    {
        if (isCreate)
        {
            if (MountAndPetDataCenter.currentSelectPet != 0)
            {
                AppFacade.getInstance().SendNotification("sGetPetInfo");
            }
            return;
        }
        this.gameObject.name = "PetProtect";
        this.transform.localScale = Vector3.one;
        // All background art goes under myContent, pushed 0.1 back on z.
        myContent = UICreate.createGameObject(this.gameObject, 0, 0, 0);
        myContent.transform.localPosition = new Vector3(0, 0, 0.1f);
        myContent.gameObject.name = "myContent";
        spritePetBg = UICreate.createUISprite(myContent, "defaultBaseboard3", 145, -151, null, null);
        spritePetBg.SetDimensions(284, 280);
        spritePetBg.name = "petBg";
        spritePetBgCircle = UICreate.createUISprite(myContent, "petBg", 145, -157, null, null);
        spritePetBgCircle.SetDimensions(261, 141);
        spritePetBgCircle.depth = 1;
        spritePetBgCircle.name = "petBgCircle";
        bgPetInfo = UICreate.createUISprite(myContent, "defaultBaseboard13", 505, -119, null, null);
        bgPetInfo.SetDimensions(360, 218);
        spriteBg = UICreate.createUISprite(myContent, "defaultBaseboard6", 345, -360, null, null);
        spriteBg.SetDimensions(680, 125);
        spriteBg.name = "bgs3";
        bgCanUseTitle = UICreate.createUIAtlasSimpleBg(myContent, UrlManager.ModuleAtlasPath("pet", "canUseTitle", "uiatlas"), 350, -319, 1, 1);
        bgCanUseTitle.setDepth(4);
        bgLeftArrow = UICreate.createUIAtlasSimpleBg(myContent, UrlManager.ModuleAtlasPath("pet", "leftFigure", "uiatlas"), 40, -360, 1, 1);
        bgLeftArrow.name = "leftfigure";
        bgRightArrow = UICreate.createUIAtlasSimpleBg(myContent, UrlManager.ModuleAtlasPath("pet", "rightFigure", "uiatlas"), 650, -360, 1, 1);
        bgRightArrow.name = "rightfigure";
        spriteLblBg = UICreate.createUISprite(myContent, "titleBg1", 345, -319, null, null);
        spriteLblBg.SetDimensions(314, 33);
        spriteLblBg.name = "labelProBg";
        lblPetName = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30, 20);
        lblPetName.pivot = UIWidget.Pivot.Center;
        lblPetName.transform.localPosition = new Vector3(143, -40);
        // A fresh build starts with an empty skill id list.
        skillList = new List<int>();
        if (dragList == null)
        {
            dragList = new DragList(this.gameObject, new Vector4(210, 0, 525, 90), DragList.Vertical, "dragList");
            dragList.setCell<PetSkillCell2>(100, 105, 1, 1, 83);
            dragList.setLocation(130, -375);
            dragList.setBarVisible(false);
            dragList.depth = PopupUtil.getNewDepth();
            dragList.autoShowAndHideEffect(50, 40);
        }
        if (lblBeastAbility == null)
        {
            lblBeastAbility = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30, 20);
            lblBeastAbility.gameObject.name = "lblBeastAbility";
            lblBeastAbility.gameObject.transform.localPosition = new Vector3(344, -36);
            lblBeastAbility.effectStyle = UILabel.Effect.None;
        }        
            
        if (lblChange == null)
        {
            lblChange = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30, 20);
            lblChange.gameObject.name = "lblChange";
            lblChange.gameObject.transform.localPosition = new Vector3(344, -64);
            lblChange.effectStyle = UILabel.Effect.None;
        }
        
        bgTitlePeo = UICreate.createUIAtlasSimpleBg(myContent, UrlManager.ModuleAtlasPath("pet", "peopleTitle", "uiatlas"), 600, -103, 1, 1);
        bgTitlePet = UICreate.createUIAtlasSimpleBg(myContent, UrlManager.ModuleAtlasPath("pet", "petTitle", "uiatlas"), 448, -103, 1, 1);
        bgTitlePeo.depth = bgTitlePet.depth = 3;
        //创建下方
        shieldContainer = UICreate.createScrollContainer(this.gameObject);
        shieldContainer.setSize(782, 200);
        shieldContainer.setLocation(0, 1, 0);
        shieldContainer.dragable = true;
        shieldContainer.depth = 29;
        // The attribute rows and the first setData wait for this callback, because the labels
        // SetText writes are created there.
        shieldContainer.onComplete = onContainerComplete;
        bgText = UICreate.createUISprite(myContent, "cutoffRule", 507, -83, null, null);
        bgText.SetDimensions(330, 2);
        bgText.depth = 2;
        lblTips = UICreate.createYellowLabel(this.gameObject, "label", 0, 0, 100, 30, 20);
        lblTips.text = "最多拥有2个守护宠物";
        lblTips.transform.localPosition = new Vector3(337, -259);
        lblTips.effectStyle = UILabel.Effect.None;
        btnProtect = UICreate.createButton(this.gameObject, "", 0, 0, 125, 60, 24);
        btnProtect.transform.localPosition = new Vector3(619, -260);
        btnProtect.onClick = delegate(GameObject go)
        {
            if (MountAndPetDataCenter.currentVO == null) return;
            Proto11400523 proto = new Proto11400523();
            // The button's own text holds the guard state: setData sets it from beastInfo.guard,
            // so the cancel text sends action 0 and any other text sends 1.
            proto.action = btnProtect.getText().Equals("取消守护") ? 0 : 1;
            proto.beast = currentPetVO.petID;
            AppFacade.getInstance().SendNotification("sSendProtect",proto);
        };
        // Both arrows share OnLeftRightClick, which switches on the clicked object's name using
        // these same sprite strings.
        btnLeft = UICreate.createCustomInlayButton(gameObject, "left_Arrow", "left_Arrow", "left_Arrow", "", 40, -360, OnLeftRightClick, "MyUISettings",true);
        btnLeft.setDepth(2);
        btnLeft.setSize(36, 64);
        btnRight = UICreate.createCustomInlayButton(gameObject, "right_Arrow", "right_Arrow", "right_Arrow", "", 650, -360, OnLeftRightClick, "MyUISettings",true);
        btnRight.setDepth(2);
        btnRight.setSize(36, 64);
    }

    /// <summary>
    /// Runs once the scroll container is ready. It clips the content to a 334x102 area centred at
    /// (509,-171) and draws four row backgrounds with green arrows 33 units apart (y = -136, -169,
    /// -202, -235), one per attribute line. Then it creates the current and next value labels,
    /// fills them through setData and sets isCreate.
    /// </summary>
    private void onContainerComplete(GameObject obj)
    {
        shieldContainer.content.clipRange = new Vector4(509f, -171, 334f, 102);
        for (int i = 0; i < 4; i++)
        {
            UIAtlasSimpleBg bg = UICreate.createUIAtlasSimpleBg(shieldContainer.content.gameObject, UrlManager.ModuleAtlasPath("pet", "textbg", "uiatlas"), 507, -136 - 33 * i, 330, 29, 0);
            bg.type = UISprite.Type.Sliced;
            bg.alpha = 0.68f;
            bg.depth = 1;
            UIAtlasSimpleBg arrow = UICreate.createUIAtlasSimpleBg(shieldContainer.content.gameObject, UrlManager.ModuleAtlasPath("pet", "arrowGreen", "uiatlas"), 523, -136 - 33*i, 22, 21, 0);
            arrow.setDepth(3);
        }
        if (lblActtack == null)
        {
            lblActtack = UICreate.createLabel(shieldContainer.content.gameObject, "", 0, 0, 100, 30, 20);
            lblActtack.gameObject.name = "lblActtack";
            // Right pivot, so the numbers in both columns line up at their right edge.
            lblActtack.pivot = UIWidget.Pivot.Right;
            lblActtack.gameObject.transform.localPosition = new Vector3(348, -194);
            lblActtack.spacingY = 13;
            lblActtack.effectStyle = UILabel.Effect.None;
            lblActtack.depth = 3;
        }          
        if (lblNextAttack == null)
        {
            lblNextAttack = UICreate.createLabel(shieldContainer.content.gameObject, "", 0, 0, 100, 30, 20);
            lblNextAttack.gameObject.name = "lblNextAttack";
            lblNextAttack.pivot = UIWidget.Pivot.Right;
            lblNextAttack.gameObject.transform.localPosition = new Vector3(568, -194);
            lblNextAttack.spacingY = 13;
            lblNextAttack.effectStyle = UILabel.Effect.None;
            lblNextAttack.depth = 3;
        }
        // Must run after lblActtack and lblNextAttack exist, because SetText writes to them.
        setData();
        isCreate=true;
    }
    #endregion

    #region 数据处理
    /// <summary>
    /// Reads the selected pet from MountAndPetDataCenter. petModelName is taken before the null
    /// check, so it changes even when no pet is selected. The server-side beast info sets the guard
    /// button text.
    /// </summary>
    public void setData()
    {
        currentPetVO = MountAndPetDataCenter.currentVO;
        petModelName = MountAndPetDataCenter.currentSelectPetModel.ToString();
        if (currentPetVO == null) return;
        config = ConfigManager.getInstance().getMiniJson("pet");
        // The dictionary indexer needs the pet id to be present; a missing id throws
        // KeyNotFoundException.
        ProtoBaseBeastInfo beastInfo = MountAndPetDataCenter._petDetailInfoDic[currentPetVO.petID];
        if (beastInfo.guard == 1)
        {
            btnProtect.setText("取消守护");
        }
        else
        {
            btnProtect.setText("守护");
        }
        SetSkill();
        SetText();
        SetModel();
    }
    /// <summary>
    /// Builds one Hashtable row per skill, holding the skill, the pet level and the skill's index
    /// in the full list. Skills with id at or below 418100050 are skipped, so currentIndex can have
    /// gaps. Example: ids [418100050, 418100060] give a single row with currentIndex 1.
    /// </summary>
    private void SetSkill()
    {
        List<object> skillDataList = new List<object>();
        for (int i = 0; i < currentPetVO.skillList.Count; i++)
        {
            if (currentPetVO.skillList[i].skill_id <= 418100050)
            {
                continue;
            }
            Hashtable data = new Hashtable();
            data["listdata"] = currentPetVO.skillList[i];
            data["beastLvl"] = currentPetVO.beastLevel;
            data["currentIndex"] = i;
            skillDataList.Add(data);
            if (skillList.IndexOf(currentPetVO.skillList[i].skill_id) == -1)
            {
                skillList.Add(currentPetVO.skillList[i].skill_id);
            }
        }
		dragList.setListData(skillDataList);
    }

    /// <summary>
    /// skillRate adds up the transform value of every skill, including those SetSkill hides.
    /// Example: ability_trans_rate 20 and transforms 3 and 2 give skillRate 5, so the label reads
    /// 20%(资质)+5%(技能). The rate is then 25/100 = 0.25, and attack 1000 shows 250 in the next
    /// column.
    /// </summary>
    private void SetText()
    {
        //获取技能加的百分比
        int skillRate = 0;
        for (int i = 0; i < currentPetVO.skillList.Count;i++)
        {
            skillRate = currentPetVO.skillList[i].transform + skillRate;
        }
        //获得资质转化率
        float abilityRate = currentPetVO.ability_trans_rate;
        // The name color tier comes from beastAbility compared with the aptitude thresholds.
        lblPetName.text = nameColor[nameColorValue(currentPetVO.beastAbility)] + currentPetVO.petName + "[-]";
        lblBeastAbility.text = string.Format("资质:{0}", currentPetVO.beastAbility);
        lblChange.text = string.Format("属性转化率:{0}%(资质)+{1}%(技能)", Mathf.CeilToInt(abilityRate), skillRate);
        lblActtack.text = string.Format("攻击:     {0}\n暴击:     {1}\n命中:     {2}\n元素攻击:{3}", currentPetVO.attack, currentPetVO.crite, currentPetVO.hit, currentPetVO.elementAtack);

        // abilityRate is a float, so this is float division and fractional percentages carry
        // through.
        float rate = (abilityRate+skillRate)/100;
        lblNextAttack.text = string.Format("{0}\n{1}\n{2}\n{3}", Mathf.CeilToInt(currentPetVO.attack * rate), Mathf.CeilToInt(currentPetVO.crite * rate), Mathf.CeilToInt(currentPetVO.hit * rate), Mathf.CeilToInt(currentPetVO.elementAtack * rate));
    }
    /// <summary>
    /// Reloads only when the name changes. The old model is destroyed first; success goes to
    /// loadMountsComplete and failure to loadError.
    /// </summary>
    private void SetModel()
    {
        if (currentName != petModelName)
        {
            currentName = petModelName;
            if (petModel != null)
            {
                Destroy(petModel);
            }
            LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(petModelName, "mounts"), loadMountsComplete,  null, loadError,null, (int)LoadType.FORVER);
        }
    }
    /// <summary>
    /// Hides the labels and destroys the model without touching currentName. Returns at once when
    /// init never created the labels.
    /// </summary>
    public void CleanData()
    {
        if (lblBeastAbility == null) return;
        lblBeastAbility.gameObject.SetActive(false);
        lblChange.gameObject.SetActive(false);
        lblActtack.gameObject.SetActive(false);
        lblNextAttack.gameObject.SetActive(false);
        lblPetName.gameObject.SetActive(false);
        Destroy(petModel);
    }
    /// <summary>
    /// Checks thresholds "aptitude.5" down to "aptitude.0" and returns the highest tier whose
    /// threshold is at or below lvl. Example: thresholds 0,100,200,300,400,500 and lvl 250 fail at
    /// 5, 4 and 3, then return 2. Below every threshold the result is -1.
    /// </summary>
    private int nameColorValue(int lvl)
    {
        for (int i = 5; i >= 0; i--)
        {
            if (lvl >= JsonUtil.getInt(MountEvolutionConfig.getGrowUpConfig(), "aptitude." + i))
            {
                return i;
            }
        }
        return -1;
    }
    /// <summary>
    /// Shows or hides the model without destroying it.
    /// </summary>
    public void SetPetEnable(bool isShow)
    {
        if (petModel != null) petModel.gameObject.SetActive(isShow);
    }
    #endregion
    void OnLeftRightClick(GameObject go)
    {
        // Five skills per page: 7 skills give ceil(1.4) = 2 pages, indices 0 and 1. With no skills
        // pageCount is 0 and the right arrow never advances.
        int pageCount = Mathf.CeilToInt(skillList.Count / 5f);
        switch (go.name)
        {
            case "left_Arrow":
                if (pageIndex > 0)
                {
                    pageIndex--;
                }
                break;
            case "right_Arrow":
                if (pageIndex < pageCount - 1)
                {
                    pageIndex++;
                }
                break;
        }
        // Runs even when the index did not change, which springs the panel back onto the current
        // page.
        jumpToPage();
    }
    void jumpToPage()
    {
        // Springs the panel to x = -525 * pageIndex at strength 15; page 1 lands at -525.
        SpringPanel.Begin(dragList.uiPanel.gameObject, new Vector3(-525 * pageIndex, 0, 0), 15);
    }
    #region model
    /// <summary>
    /// Falls back to the pet type's base modelID from the pet config and loads it once more. No
    /// error handler is passed, so a second failure is not retried.
    /// </summary>
    private void loadError(LoadRequest param)
    {
        petModelName = JsonUtil.getString(MountEvolutionConfig.getPetConfig(), currentPetVO.petTypeID + ".modelID");
        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(petModelName, "mounts"), loadMountsComplete, null, null, null,(int)LoadType.FORVER);
    }

    /// <summary>
    /// Returns without showing anything while MountWindow.instance exists or this object is gone.
    /// The model name is chosen by evolve level: at or above the first phase threshold it uses the
    /// phase model, otherwise the base model. Then the model is instantiated, placed, its effects
    /// are loaded and the bundle is released.
    /// </summary>
    private void loadMountsComplete(LoadParam param)
    {
        if (MountWindow.instance != null)
        {
           return;
        }
        if (this.gameObject == null)
        {
            return;
        }
        // Keeps a single model: any one still present from an earlier load is removed before the
        // new one is created.
        if (petModel != null)
        {
            Destroy(petModel);
        }
        // Pets whose evolve level reaches the first phase threshold use the model for their phase.
        // Otherwise the base model is used. The threshold and the phase model are both looked up
        // by pet type id.
        if (currentPetVO.evolveLvl >= JsonUtil.getInt(MountEvolutionConfig.getPetConfig(), currentPetVO.petTypeID + ".PetPhase.0.lvl.0"))
        {
            petModelName = JsonUtil.getString(MountEvolutionConfig.getPetConfig(), currentPetVO.petTypeID.ToString() + ".modelPhaseID." + getPetsPhaseLvl(currentPetVO.petTypeID, currentPetVO.evolveLvl));
        }
        else
        {
            petModelName = JsonUtil.getString(MountEvolutionConfig.getPetConfig(), currentPetVO.petTypeID + ".modelID");
        }
        Object[] all = param.assetbundle.LoadAll();
        // The spawn position is only a start; the local position is set again after parenting.
        petModel = Instantiate(param.assetbundle.Load(petModelName, typeof(GameObject)), transform.localPosition, Quaternion.identity) as GameObject;
        petModel.transform.parent = this.gameObject.transform;
        petModel.transform.localScale = new Vector3(1, 1, 1);
        petModel.transform.localPosition = new Vector3(145,-215,-100);
        petModel.transform.eulerAngles = new Vector3(0, 120, 0);
        // Needs an Animator on the model; action 0 is set as its starting state.
        petModel.GetComponent<Animator>().SetInteger("action",0);

        // Per-model placement overrides. Each group lists three model names that share one scale,
        // position and rotation. Any other name keeps the default above.
        if (petModelName == "70000003" || petModelName == "70001003" || petModelName == "70002003")
        {
            petModel.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            petModel.transform.localPosition = new Vector3(153, -184, -40);
            petModel.transform.eulerAngles = new Vector3(0, -177, 0);
        }
        if (petModelName == "70000005" || petModelName == "70001005" || petModelName == "70002005")
        {
            petModel.transform.localScale = new Vector3(1, 1, 1);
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
            petModel.transform.localScale = new Vector3(1, 1, 1);
            petModel.transform.eulerAngles = new Vector3(0, 141, 0);
        }
        else if (petModelName == "70000001" || petModelName == "70001001" || petModelName == "70002001")
        {
            petModel.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
            petModel.transform.localPosition = new Vector3(145, -190, -40);
            petModel.transform.eulerAngles = new Vector3(7,117,-19);
        }
        // Effect points are looked up by the final model name, not the one originally requested.
        LoadMountEffects(petModelName);
        // The bundle is released once the model has been instantiated from it.
        LoadManager.getInstance().removeResource(param.url);
    }

    /// <summary>
    /// Walks every PetPhase entry in order, where lvl[0] is the minimum evolve level and lvl[1] the
    /// phase number; the last entry reached wins. Example: [[5,1],[10,2]] gives 2 for level 12, 1
    /// for level 7 and 0 for level 3.
    /// </summary>
    private int getPetsPhaseLvl(int petId, int lvl)
    {
        int phase = 0;
        List<object> petPhases = JsonUtil.getMiniObject(MountEvolutionConfig.getPetConfig(), petId.ToString() + ".PetPhase") as List<object>;
        for (int i = 0; i < petPhases.Count; i++)
        {
            int nextStepLvl = JsonUtil.getInt(MountEvolutionConfig.getPetConfig(), petId.ToString() + ".PetPhase." + i + ".lvl.0");
            if (lvl >= nextStepLvl)
            {
                phase = JsonUtil.getInt(MountEvolutionConfig.getPetConfig(), petId.ToString() + ".PetPhase." + i + ".lvl.1");
            }
        }
        return phase;
    }

    /// <summary>
    /// Each petPoint entry is a [bone name, effect name] pair. The effect asset gets a "GUI_"
    /// prefix and loads asynchronously, with an EffectVO carrying both names to the callback.
    /// </summary>
    void LoadMountEffects(string modelName)
    {
        Dictionary<string, object> curConifg = MountEvolutionConfig.getPetConfig();
        if (curConifg == null) return;
        List<object> petPoint = JsonUtil.getMiniObject(curConifg, modelName + ".petPoint") as List<object>;
        for (int i = 0; i < petPoint.Count; ++i)
        {
            EffectVO vo = new EffectVO();
            List<object> pointEntry = petPoint[i] as List<object>;
            vo.point = pointEntry[0].ToString();
            vo.effect = "GUI_" + pointEntry[1].ToString();
            
            LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(vo.effect, "mounts/effects"), LoadMountEffectsCompelete, vo, null, null, (int)LoadType.FORVER);
        }
    }
    /// <summary>
    /// Attaches the loaded effect to root/root_renwu/&lt;point&gt; with a zero local transform. It
    /// does nothing if the model is gone or lacks that bone, for example when another model
    /// replaced it during the load.
    /// </summary>
    void LoadMountEffectsCompelete(LoadParam param)
    {
        EffectVO vo = param.customParam as EffectVO;
        string point = vo.point;
        string effect = vo.effect;
        if (petModel == null) return;
        Transform materPoint = petModel.transform.FindChild("root/root_renwu/" + vo.point);
        if (materPoint == null)
        {
            return;
        }
        GameObject effectGo = Instantiate(param.assetbundle.Load(vo.effect, typeof(GameObject))) as GameObject;
        effectGo.transform.parent = materPoint;
        effectGo.transform.localPosition = Vector3.zero;
        effectGo.transform.localEulerAngles = Vector3.zero;
        effectGo.transform.localScale = Vector3.one;
        // Effects are instantiated from a bundle, so their shaders are reset through EffectUitl
        // before display.
        EffectUitl.resetShader(effectGo.transform);
    }
     #endregion

    /// <summary>
    /// Clears the static instance and disposes the skill list. It releases each recorded skill's
    /// resource under effects/petMount and empties the static id list.
    /// </summary>
    public void dispose()
    {
        instance = null;
        if (dragList != null)
        {
            dragList.dispose();
            dragList = null;
        }
        if (skillList != null)
        {
            for (int i = 0; i < skillList.Count; i++)
            {
                LoadManager.getInstance().removeResource(UrlManager.ModelPath(skillList[i].ToString(), "effects/petMount"));
            }
            skillList.Clear();
        }
    }

    /// <summary>
    /// Always reports true, whether or not init has run.
    /// </summary>
    public bool isCreated()
    {
        return true;
    }

    /// <summary>
    /// The tab's display title, 守护 (guard).
    /// </summary>
    public string getTitle()
    {
        return "守护";
    }

    public string getEnglishTitle()
    {
        return "PetProtect";
    }
}

/// <summary>
/// Carries the bone name and effect asset name from LoadMountEffects to LoadMountEffectsCompelete
/// through customParam.
/// </summary>
class EffectVO
{
    public string point;
    public string effect;
}
