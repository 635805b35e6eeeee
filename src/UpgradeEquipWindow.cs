/*
 * Runs the equipment-upgrade window: initUI builds every widget once, then OnStart registers an
 * UpgradeEquipMediator and requests upgrade info through an AppFacade notification. Choosing an
 * item calls setEquipData, which checks isCanUpgrade against the "2" section of IntensifyConfig
 * cached in the static objData. It then fills the current and next-level stat columns and calls
 * updateMaterial to find the materials, money and bind result for that item. The one-click button
 * sends "sUpgradeEquip". rUpgradeEquip then builds the upgraded EquipVO, carries the old item's
 * data over, redisplays it and plays a short effect. destroy undoes the registration, timer and
 * atlas load.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using AssemblyCSharp;

public class UpgradeEquipWindow : Window
{
    public UpgradeEquipWindow()
    {
        instance = this;
    }

    private UpgradeEquipMediator mediator; 

    #region UISet
    /// <summary>
    /// Static so the static isCanUpgrade can read it. initUI fills it, and it supplies
    /// uprising_lvl, uprising_color and the uprising_cost table that updateMaterial walks.
    /// </summary>
    private static Dictionary<string, object> objData;
    public PlayerEquipPanel equipPanel;
    /// <summary>
    /// Icon widget for the item being upgraded; currEquip below holds that item's data.
    /// </summary>
    private EquipImage currentEquip;
    private UILabel currProText;
    private UILabel nextProText;
    private EquipImage nextEquip;
    private UILabel materialText;
    private UILabel materialText1;
    private UILabel materialText2;
    private UILabel materialText3;
    private UILabel getMaterial;
    private UISprite bg_up1;
    private Button oneBtn;
    private CheckBox autoUseBox;
    private MoneyLabel moneyLabel;
    private MoneyLabel goldlabel;
    private UIEffect upGradeEffect;
    private UIEffect upgradeSuccessEffect;//升级成功的光圈
    private UISprite bgSprite;//背景图
    private UISprite rightArrow;//箭头图
    private UILabel label;
    #endregion

    #region data
    /// <summary>
    /// Item being upgraded. It stays null until setEquipData accepts an item, and rUpgradeEquip
    /// replaces it with the upgraded item.
    /// </summary>
    private EquipVO currEquip = null;
    private EquipVO tempVO = null;
    /// <summary>
    /// Material ids in display order, refilled by each updateMaterial call. OnTipsClick reads it,
    /// so it may hold repeats that the tooltip later removes.
    /// </summary>
    private List<string> materialIdList = null;
    private bool isEnough = false;
    /// <summary>
    /// Bind state given to the preview and the upgraded item. updateMaterial resets it to 2 and can
    /// lower it to 0 from the materials; forever-bound items get 4.
    /// </summary>
    private int resultBind = 2;
    #endregion

    /// <summary>
    /// materialIdList is created before anything can call updateMaterial or OnTipsClick. The
    /// widgets are built before the mediator is registered and the info request sent, so they exist
    /// before any handler can reach setEquipData or rUpgradeEquip.
    /// </summary>
    protected override void OnStart()
    {
        materialIdList = new List<string>();

        isHaveModel = true;
        initUI();

        mediator = new UpgradeEquipMediator(this);
        AppFacade.getInstance().RegisterMediator(mediator);
        AppFacade.getInstance().SendNotification("sGetUpgradeEquipInfo");
    }

    /// <summary>
    /// Tears down in the opposite order of setup. It disposes the equip panel, cancels the delayed
    /// guide check, stops and removes effects, unloads the upgrade atlas and unregisters the
    /// mediator before the base teardown.
    /// </summary>
    public override void destroy()
    {
        if (equipPanel != null)
        {
            equipPanel.dispose();
            equipPanel = null;
        }
        // Covers the case where the window closes within 0.5 s of initUI, before the Invoke fires.
        CancelInvoke("checkNewBie");

        RemoveEffect();
        // Drops the timer set by rUpgradeEquip so RemoveEffect is not called after the window is
        // gone.
        FrameTimerManager.getInstance().remove (RemoveEffect);
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("upgrade", "uiatlas"));
        LoadManager.UnloadUnusedAssets();
        AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
        base.destroy();
    }
    GameObject sgs;
    /// <summary>
    /// Builds all widgets at fixed window coordinates. Most widgets hang under the sgs holder; some
    /// labels, the checkbox and the gold label hang directly under content.
    /// </summary>
    protected void initUI()
    {
        setSize(978, 510);
        gameObject.name = "equipupgrade";
        // With no config data, the method returns before objData or any widget is created.
        if (IntensifyConfig.getConfig() == null) return;
        
        objData = JsonUtil.getMiniObject(IntensifyConfig.getConfig(), "2") as Dictionary<string, object>;
        bgSprite = UICreate.createUISprite(imageContain.gameObject, "defaultBaseboard1", 350, -331);
        bgSprite.SetDimensions(622, 470);
        bgSprite.name = "bgSprite";
        // Depths stack the base board at 0, the inner board at 1 and the arrow at 2, so each draws
        // over the one before.
        bgSprite.depth = 0;
        bg_up1 = UICreate.createUISprite(bgSprite.gameObject, "defaultBaseboard12", 0, 15);
        bg_up1.SetDimensions(600, 420);
        bg_up1.depth = bgSprite.depth + 1;

        sgs = UICreate.createGameObject(content, 0, 0, 0);

        //中间箭头
        rightArrow = UICreate.createUISprite(imageContain.gameObject, "rightArrow", 360, -185);
        rightArrow.SetDimensions(105, 60);
        rightArrow.name = "rightArrow";
        rightArrow.depth = bg_up1.depth + 1;

        GameObject ecObj = new GameObject();
        currentEquip = ecObj.AddComponent<EquipImage>();
        ecObj.name = "currentEquip";
        ecObj.layer = sgs.layer;
        ecObj.transform.parent = sgs.transform;
        currentEquip.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
        currentEquip.setLocation(190, -137);
        currentEquip.cellType = CellType.Cell_Prop;
        currentEquip.setPackImageDepth(3);
        currentEquip.showItemCount = false;
        // The label field is reused for both column headers; only the last one stays referenced.
        label = UICreate.createYellowLabel(sgs, LanUtil.getValue(100571), 150, -190, 100, 30, 20);
        label.depth = 3;
        label.name = "currentLabel";

        currProText = UICreate.createLabel(sgs, "", 0, 0, 100, 30, 20);
        currProText.name = "currProText";
        currProText.spacingY = 5;
        currProText.pivot = UIWidget.Pivot.Left;
        currProText.transform.localPosition = new Vector3(150, -210);
        currProText.depth = 2;
        label = UICreate.createYellowLabel1(sgs, LanUtil.getValue(100572), 460, -190, 100, 30, 20);
        label.depth = 3;
        label.name = "nextLabel";

        nextProText = UICreate.createYellowLabel1(sgs, "", 0, 0, 100, 30, 20);
        nextProText.name = "nextProText";
        nextProText.spacingY = 5;
        nextProText.alignment = NGUIText.Alignment.Left;
        nextProText.pivot = UIWidget.Pivot.Left;
        nextProText.transform.localPosition = new Vector3(460, -210);
        nextProText.depth = 2;

        ecObj = new GameObject();
        nextEquip = ecObj.AddComponent<EquipImage>();
        ecObj.name = "nextEquip";
        ecObj.layer = sgs.layer;
        ecObj.transform.parent = sgs.transform;
        nextEquip.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
        nextEquip.setLocation(500, -137);
        nextEquip.setPackImageDepth(3);
        nextEquip.cellType = CellType.Cell_Prop;
        nextEquip.showItemCount = false;


        materialText = UICreate.createYellowLabel1(sgs, "", 0, 0, 100, 30, 20);
        materialText.name = "materialText";
        materialText.fontSize = 22;
        materialText.transform.localPosition = new Vector3(220, -360,0);
        // The material labels, money label, hint link and button start hidden. updateMaterial and
        // setEquipData show them once an item is chosen.
        materialText.gameObject.SetActive(false);
        materialText.depth = 3;

        materialText1 = UICreate.createLabel(sgs, "", 0, 0, 100, 30, 20);
        materialText1.depth = 3;
        materialText1.name = "materialText1";
        materialText1.fontSize = 22;
        materialText1.transform.localPosition = new Vector3(315, -360,0);
        materialText1.gameObject.SetActive(false);

        materialText2 = UICreate.createLabel(content, "", 0, 0, 100, 30, 20);
        materialText2.name = "materialText2";
        materialText2.fontSize = 22;
        materialText2.depth = 3;
        materialText2.transform.localPosition = new Vector3(315, -360,0);
        materialText2.gameObject.SetActive(false);
        materialText3 = UICreate.createLabel(content, "", 0, 0, 100, 30, 20);
        materialText3.name = "materialText3";
        materialText3.fontSize = 22;
        materialText3.depth = 3;
        materialText3.transform.localPosition = new Vector3(315, -360,0);
        materialText3.gameObject.SetActive(false);

        getMaterial = UICreate.CreateUnderlineLabel(content, LanUtil.getValue(100574),
            560, -498, OnTipsClick, 100, 30, 20);
        getMaterial.name = "getMaterial";
        getMaterial.depth = 3;
        getMaterial.gameObject.SetActive(false);

        moneyLabel = UICreate.createMoneyLabel(sgs, 0, 286, -385, -0.01f);
        moneyLabel.setDepth(2);
        moneyLabel.gameObject.SetActive(false);
        oneBtn = UICreate.createButton(sgs, "button", 0, 0, 125, 60, 24);
        oneBtn.setText(LanUtil.getValue("100502"));
        oneBtn.name = "oneBtn";
        oneBtn.setSize(125, 60);
        oneBtn.setLocation(355, -430, -10);
        oneBtn.onClick = onOneBtnClick;
        oneBtn.setDepth(2);
        oneBtn.gameObject.SetActive(false);
        //一键使用灵符，默认不选
        autoUseBox = UICreate.createCheckBox(content, "checkbox", 0, 0);
        autoUseBox.name = "autoUseBox";
        autoUseBox.setLocation(66, -496, 0);
        autoUseBox.setText(LanUtil.getValue("108153"));
        autoUseBox.onStateChange = onBoxChange;
        //金币够的时候不显示差异的金币值，金币不够时显示
        goldlabel = UICreate.createMoneyLabel(content, 3, 380, -500, -0.01f);
        goldlabel.setDepth(2);
        goldlabel.gameObject.SetActive(false);
        //buttonBar ------------------------------------------------
        ecObj = new GameObject();
        buttonList = ecObj.AddComponent<ButtonList>();
        ecObj.name = "ButtonList";
        ecObj.layer = sgs.layer;
        ecObj.transform.parent = sgs.transform;
        buttonList.setType(7, "equipupgrade");
        //equip ---------------------------------------------------
        ecObj = new GameObject();
        equipPanel = ecObj.AddComponent<PlayerEquipPanel>();
        ecObj.name = "PlayerequipPanel";
        equipPanel.showType = 3;
        // Static on PlayerEquipPanel, so it applies to that panel type as a whole, not just this
        // instance.
        PlayerEquipPanel.type = HandleType.Upgrade;

        // Index 0 is used when at least one worn item can be upgraded, otherwise 1; see
        // CheckIsHasCanHandle.
        equipPanel.selectIndex = CheckIsHasCanHandle();
        ecObj.transform.parent = sgs.transform;
        equipPanel.transform.localPosition = new Vector3(680, -55, 0);

        // Delayed by half a second, and cancelled in destroy if the window closes first.
        Invoke("checkNewBie", 0.5f);
    }

    /// <summary>
    /// Reads autoUseBox.Selected rather than the state argument, so the gold shortfall label tracks
    /// the box's current selection.
    /// </summary>
    private void onBoxChange(bool state)
    {
        goldlabel.gameObject.SetActive(autoUseBox.Selected);
    }

    private EquipImage currImage = null;       //装备栏中当前比较的装备图标
    public static UpgradeEquipWindow instance;//提供外部判断窗体是否打开
    private ButtonList buttonList;

    private void checkNewBie()
    {
        if (NewBieUtil.IsGuiding())
        {
            // This reduces to currEquip == null or use_lvl above 20. With nothing selected, or an
            // item above level 20, the guide ends; otherwise it points at the upgrade button.
            if (currEquip == null || (currEquip != null && currEquip.use_lvl > 20))
                NewBieUtil.GuideOver();
            else
                NewBieUtil.ShowGuiding(oneBtn, NewBieUtil.GuideOver);
        }
    }

    /// <summary>
    /// Scans equip slots 1 to 12 of PlayerInfoUtil.equipList and skips empty slots. It returns 0 on
    /// the first upgradable item, or 1 if none qualifies.
    /// </summary>
    private int CheckIsHasCanHandle()
    {
        
        for (int i = 1; i <= 12; i++)
        {
            if (PlayerInfoUtil.equipList.ContainsKey(i))
            {
                if (isCanUpgrade(PlayerInfoUtil.equipList[i]))
                {
                    return 0;
                }
            }
        }

        return 1;
    }

    /// <summary>
    /// Applies per-colour minimum levels first, then the config bounds: level at least
    /// uprising_lvl, colour at least uprising_color, and level below max_equpi. For example, colour
    /// 6 at level 40 fails at once, while colour 6 at level 50 still has to pass the config checks.
    /// It needs objData, so initUI must have loaded it.
    /// </summary>
    public static bool isCanUpgrade(EquipVO vo)
    {
        //白装是50以上强化
        //绿装是80以上强化
        if (vo.color == 6 && vo.use_lvl < 50) return false;
        else if (vo.color == 7 && vo.use_lvl < 80) return false;
		else return vo.use_lvl >= JsonUtil.getInt(objData, "uprising_lvl") &&
                    vo.color >= JsonUtil.getInt(objData, "uprising_color") &&
                    vo.use_lvl < PlayerInfoUtil.max_equpi;
    }

    /// <summary>
    /// Builds the "get material" tooltip from each material's outputDes. Duplicates are removed,
    /// and the text is joined with newlines and no trailing newline, e.g. ["A","B"] gives "A\nB".
    /// </summary>
    private void OnTipsClick(GameObject go)
    {
        string materialStr = "";
        List<string> name = new List<string>();
        for (int i = 0; i < materialIdList.Count; i++)
        {
            name.Add(MoreUtil.getVoById(materialIdList[i]).outputDes);
        }
        name = name.Distinct().ToList();

        for (int i = 0; i < name.Count; i++)
        {
            // Also skips a name already contained in the built text, such as one that is a
            // substring of an earlier name.
            if (materialStr.IndexOf(name[i]) < 0)
            {
                materialStr += name[i];
                if (i < name.Count - 1)
                {
                    if (materialStr != "") materialStr += "\n";
                }
            }
        }

        TipsPanel.getInstance().ShowWindow(materialStr, "", 170, 150, 22,20, -40, true);
    }

    //充值成功时 不用保存当前set值
    public void setMoney()
    {
        updateMaterial();
    }

    public void setEquipData(object body)//点击设置装备强化信息
    {
        // The level and colour check runs on the raw body before it is stored. A rejected item
        // shows an alert and leaves the previous selection and display unchanged.
        if (!isCanUpgrade(body as EquipVO))
        {
            OperateAlert.getInstance().show(LanUtil.getValue("100519"));
            return;
        }
        currEquip = body as EquipVO;
        if (currEquip == null) return;
        oneBtn.gameObject.SetActive(true);

        // The next tier is looked up as the numeric id plus one, e.g. "10050" gives "10051". If
        // that lookup yields no EquipVO, nextVo is null and only the current column is filled.
        EquipVO nextVo = MoreUtil.PackVo((int.Parse(currEquip.id) + 1).ToString()) as EquipVO;

        string currentProStr = "";
        string nextProStr = "";
        // Clears the next column up front, so a missing next tier leaves it empty rather than
        // showing the previous item's stats.
        FontConfig.changeNumLabel(nextProText, "", 20);
        // Each stat with a positive current value adds one line to each column. The next value
        // sits inside an NGUI colour tag so it stands out. Flat attack and attack_min ranges are
        // checked separately, so an item can list attack twice.
        if (currEquip.attack > 0)
        {
            currentProStr += IntensifyUtil.switchProStringToName("attack") + "：" + currEquip.attack + "\n";
            if (nextVo != null)
            {
                nextProStr += IntensifyUtil.switchProStringToName("attack") + "：[279A38]" + nextVo.attack + "[-]\n";
            }
        }
        if (currEquip.defence > 0)
        {
            currentProStr += IntensifyUtil.switchProStringToName("defence") + "：" + currEquip.defence + "\n";
            if (nextVo != null)
            {
                nextProStr += IntensifyUtil.switchProStringToName("defence") + "：[279A38]" + nextVo.defence + "[-]\n";
            }
        }
        if (currEquip.hp > 0)
        {
            currentProStr += IntensifyUtil.switchProStringToName("health") + "：" + currEquip.hp + "\n";
            if (nextVo != null)
            {
                nextProStr += IntensifyUtil.switchProStringToName("health") + "：[279A38]" + nextVo.hp + "[-]\n";
            }
        }
        if (currEquip.hit > 0)
        {
            currentProStr += IntensifyUtil.switchProStringToName("hit") + "：" + currEquip.hit + "\n";
            if (nextVo != null)
            {
                nextProStr += IntensifyUtil.switchProStringToName("hit") + "：[279A38]" + nextVo.hit + "[-]\n";
            }
        }
        if (currEquip.dodge > 0)
        {
            currentProStr += IntensifyUtil.switchProStringToName("dodge") + "：" + currEquip.dodge + "\n";
            if (nextVo != null)
            {
                nextProStr += IntensifyUtil.switchProStringToName("dodge") + "：[279A38]" + nextVo.dodge + "[-]\n";
            }
        }
        if (currEquip.crit > 0)
        {
            currentProStr += IntensifyUtil.switchProStringToName("crit") + "：" + currEquip.crit + "\n";
            if (nextVo != null)
            {
                nextProStr += IntensifyUtil.switchProStringToName("crit") + "：[279A38]" + nextVo.crit + "[-]\n";
            }
        }
        if (currEquip.toughness > 0)
        {
            currentProStr += IntensifyUtil.switchProStringToName("toughness") + "：" + currEquip.toughness + "\n";
            if (nextVo != null)
            {
                nextProStr += IntensifyUtil.switchProStringToName("toughness") + "：[279A38]" + nextVo.toughness + "[-]\n";
            }
        }
        if (currEquip.attack_min > 0)
        {
            currentProStr += IntensifyUtil.switchProStringToName("attack") + "："
                         + currEquip.attack_min + "-" + currEquip.attack_max + "\n";
            if (nextVo != null)
            {
                nextProStr += IntensifyUtil.switchProStringToName("attack") + "：[279A38]" + nextVo.attack_min + "-" + nextVo.attack_max + "[-]\n";
            }
        }
        if (currEquip.defence_min > 0)
        {
            currentProStr += IntensifyUtil.switchProStringToName("defence") + "："
                + currEquip.defence_min + "-" + currEquip.defence_max + "\n";
            if (nextVo != null)
            {
                nextProStr += IntensifyUtil.switchProStringToName("defence") + "：[279A38]" + nextVo.defence_min + "-" + nextVo.defence_max + "[-]\n";
            }
        }

        // Runs before the preview is filled, because nextVo.bind below copies the resultBind this
        // call has just computed.
        updateMaterial();

        if (nextVo != null)
        {
            FontConfig.changeNumLabel(nextProText, "", 20);
            nextProText.text += nextProStr;

            // The preview carries over the current item's enhancement, luck, wash, gem, special
            // gem and star data, so the icon tooltip matches what the upgrade will produce.
            nextVo.intensifyLevel = currEquip.intensifyLevel;//强化等级相同
            nextVo.bind = resultBind;//绑定情况跟材料相关
            nextVo.luckValue = currEquip.luckValue;//幸运值
            nextVo.washInfo = currEquip.washInfo;//洗炼的资质属性
            nextVo.jewel_list = currEquip.jewel_list;//宝石镶嵌信息
            nextVo.specialJewel = currEquip.specialJewel;//打出的特殊宝石信息

            nextVo.superInfo = currEquip.superInfo;//升星大师信息
            nextEquip.Value = nextVo;
        }

        // The current column is cleared and then appended to, so text never builds up across
        // selections.
        FontConfig.changeNumLabel(currProText, "", 20);
        currProText.text += currentProStr;
        currentEquip.Value = currEquip;
    }

    #region 强化装备的命令
    /// <summary>
    /// Handles a successful upgrade to item newId. It builds a fresh EquipVO, copies the old item's
    /// slot and extra data into it, and makes it the new currEquip. It then either clears the panel
    /// at max level or re-runs setEquipData, refreshes the equip list and plays the success effect.
    /// </summary>
    public void rUpgradeEquip(int newId)
    {
        // Blanks both icons first, so the old item is not shown while the new one is built.
        currentEquip.Value = null;
        nextEquip.Value = null;
        // tempVO.name is read right after the cast, so newId must resolve to an EquipVO.
        tempVO = MoreUtil.PackVo(newId.ToString()) as EquipVO;
        OperateAlert.getInstance().show(LanUtil.getValue("100518") + tempVO.name);
        tempVO.packType = currEquip.packType;
        tempVO.index = currEquip.index;
        // Uses the resultBind from the last updateMaterial, i.e. the bind state shown when the
        // button was pressed.
        tempVO.bind = resultBind;
        tempVO.intensifyLevel = currEquip.intensifyLevel;
        tempVO.luckValue = currEquip.luckValue;
        tempVO.washInfo = currEquip.washInfo;
        tempVO.jewel_list =currEquip.jewel_list;
        tempVO.specialJewel = currEquip.specialJewel;
        tempVO.suitInfo = currEquip.suitInfo;
        // Star info is taken from the stored item in the same slot: packType 1 reads the worn
        // equipment list, packType 2 reads the bag. Any other packType keeps whatever PackVo
        // returned.
        if (tempVO.packType == 1)
        {
            if (PlayerInfoUtil.equipList.ContainsKey(tempVO.index))
                tempVO.superInfo = PlayerInfoUtil.equipList[tempVO.index].superInfo;
        }
        else if (tempVO.packType == 2)
        {
            if (PackListUtil.getInstance().getData(tempVO.index) as EquipVO != null)
                tempVO.superInfo = (PackListUtil.getInstance().getData(tempVO.index) as EquipVO).superInfo;
        }

        currEquip = tempVO;
        // At the maximum level nothing further can be upgraded, so the slot selection is dropped
        // and the stat text, materials, money and button are hidden. Otherwise setEquipData shows
        // the next tier, running isCanUpgrade on the new item.
        if (currEquip.use_lvl == PlayerInfoUtil.max_equpi)
        {
            if (PlayerEquipBase.selectCell!=null)
            {
                PlayerEquipBase.selectCell.selected(false);
                PlayerEquipBase.selectCell = null;
            }

            FontConfig.changeNumLabel(currProText, "", 20);
            FontConfig.changeNumLabel(nextProText, "", 20);
            materialText.gameObject.SetActive(false);
            materialText1.gameObject.SetActive(false);
            materialText2.gameObject.SetActive(false);
            materialText3.gameObject.SetActive(false);
            moneyLabel.gameObject.SetActive(false);
            oneBtn.gameObject.SetActive(false);
        }
        else
            setEquipData(currEquip);
        
        // Refreshes the equip panel after currEquip has been replaced.
        equipPanel.RefreshData();

        // Existing effects are destroyed first, so repeated upgrades never leave two sets on
        // screen.
        RemoveEffect();
        upgradeSuccessEffect = UICreate.createEffect(sgs, UrlManager.ModelPath("GUI_shengJie", "effects/equipEffect"), 345, -140, 0);
        upgradeSuccessEffect.SetScale(0.9f, 1, 1);//光效缩小一点
        upGradeEffect = UICreate.createEffect(sgs, UrlManager.ModelPath("GUI_shengJie_chenggongZITI", "effects/equipEffect"), 357, -240, 0);
        // Schedules RemoveEffect once through the frame timer to clear the effects; destroy
        // removes this callback.
        FrameTimerManager.getInstance().add(110, 1, RemoveEffect, null);
    }

    /// <summary>
    /// Destroys either effect if present and nulls the field, so calling it again, from the timer
    /// or destroy, does nothing.
    /// </summary>
    private void RemoveEffect()
    {
        if (upGradeEffect != null)
        {
            UnityEngine.Object.Destroy(upGradeEffect.gameObject);
            upGradeEffect = null;
        }
        if (upgradeSuccessEffect != null)
        {
            UnityEngine.Object.Destroy(upgradeSuccessEffect.gameObject);
            upgradeSuccessEffect = null;
        }
    }

    /// <summary>
    /// Finds the uprising_cost row whose equip_lvl equals the item's level and stops at the first
    /// match. It shows each required material, sets the money cost and computes resultBind. With no
    /// matching row the labels are shown empty, the cost stays 0 and resultBind stays 2 unless the
    /// item is forever bound.
    /// </summary>
    public void updateMaterial()
    {
        if (currEquip == null) return;
        FontConfig.changeNumLabel(materialText, "", 20);
        FontConfig.changeNumLabel(materialText1, "", 20);
        materialText2.text = "";
        materialText3.text = "";
        string materialId = "";

        materialText.gameObject.SetActive(true);
        materialText1.gameObject.SetActive(true);
        materialText2.gameObject.SetActive(true);
        materialText3.gameObject.SetActive(true);
        moneyLabel.gameObject.SetActive(true);
        getMaterial.gameObject.SetActive(true);

        // Resets the list and bind state on every call, so results never mix between items.
        materialIdList.Clear();
        List<object> costArr = JsonUtil.getMiniObject(objData, "uprising_cost") as List<object>;
        isEnough = true;
        resultBind = 2;
        int resultBind1 = 2;//默认为绑定
        int resultBind2 = 2;
        int resultBind3 = 2;
        int resultBind4 = 2;
        int necessaryCount = costArr.Count;
        FontConfig.changeNumLabel(materialText, LanUtil.getValue(100505), 20);
        int color = currEquip.color;
        int holdMoney = 0;
        for (int i = 0; i < costArr.Count; i++)
        {
            if (JsonUtil.getInt(costArr, i + ".equip_lvl") == currEquip.use_lvl)//选择等级
            {
                // The row is indexed by colour minus 4 and part minus 1. For example, colour 6 and
                // part 3 read "i.item.2.2", and that entry's items are [id, count] pairs.
                List<object> necessaryArr = JsonUtil.getMiniObject(costArr, i + ".item." + (color - 4) + "." + (currEquip.part - 1)) as List<object>;//选择颜色和部位
                // The first pair always gives the main material and sets materialText; later pairs
                // fill materialText1 to materialText3.
                materialId = JsonUtil.getInt(necessaryArr[0], "0").ToString();
                materialIdList.Add(materialId);
                materialText.transform.localPosition = new Vector3(220, -360);//根据需求数量设置确定位置
                materialText.text += ToolUtil.makeMaterialString(materialId, JsonUtil.getInt(necessaryArr[0], "1"), materialText, 2);

                // Every pair with the same id is checked. Any shortfall clears isEnough, and the
                // last matching pair sets resultBind1: 0 when bound stock is short but unbound
                // stock exists, otherwise the item's own bind.
                for (int j = 0; j < necessaryArr.Count; j++)
                {
                    int needCount = JsonUtil.getInt(necessaryArr[j], "1");
                    if (JsonUtil.getInt(necessaryArr[j], "0").ToString() != materialId)
                        continue;
                    if (!ToolUtil.isEnoughMaterial(materialId, JsonUtil.getInt(necessaryArr[j], "1")))
                        isEnough = false;
                    if (!ToolUtil.IsEnoughBindMaterial(materialId, needCount) && ToolUtil.IsHasUnBindMaterial(materialId))
                        resultBind1 = 0;
                    else
                        resultBind1 = currEquip.bind;
                }

                #region 显示后三项---------------------------------
                // Each extra material moves earlier labels up 30 units, so the last one sits at
                // -360. Two materials sit at -330/-360, three at -300/-330/-360.
                if (necessaryArr.Count > 1)
                {
                    materialId = JsonUtil.getInt(necessaryArr[1], "0").ToString();
                    materialIdList.Add(materialId);
                    materialText.transform.localPosition = new Vector3(220, -330);
                    materialText1.transform.localPosition = new Vector3(315, -360);
                    FontConfig.changeNumLabel(materialText1, ToolUtil.makeMaterialString(materialId, JsonUtil.getInt(necessaryArr[1], "1"), materialText1, 2), 20);
                    
                    for (int j = 0; j < necessaryArr.Count; j++)
                    {
                        int needCount = JsonUtil.getInt(necessaryArr[j], "1");
                        if (JsonUtil.getInt(necessaryArr[j], "0").ToString() != materialId)
                            continue;
                        if (!ToolUtil.isEnoughMaterial(materialId, JsonUtil.getInt(necessaryArr[j], "1")))
                            isEnough = false;
                        if (!ToolUtil.IsEnoughBindMaterial(materialId, needCount) && ToolUtil.IsHasUnBindMaterial(materialId))
                            resultBind2 = 0;
                        else
                            resultBind2 = currEquip.bind;
                    }
                }
                if (necessaryArr.Count > 2)
                {
                    materialId = JsonUtil.getInt(necessaryArr[2], "0").ToString();
                    materialIdList.Add(materialId);
                    materialText.transform.localPosition = new Vector3(220, -300);
                    materialText1.transform.localPosition = new Vector3(315, -330);
                    materialText2.transform.localPosition = new Vector3(315, -360);
                    FontConfig.changeNumLabel(materialText2, ToolUtil.makeMaterialString(materialId, JsonUtil.getInt(necessaryArr[2], "1"), materialText2, 2), 20);
                    
                    for (int j = 0; j < necessaryArr.Count; j++)
                    {
                        int needCount = JsonUtil.getInt(necessaryArr[j], "1");
                        if (JsonUtil.getInt(necessaryArr[j], "0").ToString() != materialId)
                            continue;
                        if (!ToolUtil.isEnoughMaterial(materialId, JsonUtil.getInt(necessaryArr[j], "1")))
                            isEnough = false;
                        if (!ToolUtil.IsEnoughBindMaterial(materialId, needCount) && ToolUtil.IsHasUnBindMaterial(materialId))
                            resultBind3 = 0;
                        else
                            resultBind3 = currEquip.bind;
                    }
                }
                // With four materials, materialText3 keeps the -360 position set in initUI while
                // the others move up to -270, -300 and -330.
                if (necessaryArr.Count > 3)
                {
                    materialId = JsonUtil.getInt(necessaryArr[3], "0").ToString();
                    materialIdList.Add(materialId);
                    materialText.transform.localPosition = new Vector3(220, -270);
                    materialText1.transform.localPosition = new Vector3(315, -300);
                    materialText2.transform.localPosition = new Vector3(315, -330);
                    FontConfig.changeNumLabel(materialText3, ToolUtil.makeMaterialString(materialId, JsonUtil.getInt(necessaryArr[3], "1"), materialText3, 2), 20);
                    
                    for (int j = 0; j < necessaryArr.Count; j++)
                    {
                        int needCount = JsonUtil.getInt(necessaryArr[j], "1");
                        if (JsonUtil.getInt(necessaryArr[j], "0").ToString() != materialId)
                            continue;
                        if (!ToolUtil.isEnoughMaterial(materialId, JsonUtil.getInt(necessaryArr[j], "1")))
                            isEnough = false;
                        if (!ToolUtil.IsEnoughBindMaterial(materialId, needCount) && ToolUtil.IsHasUnBindMaterial(materialId))
                            resultBind4 = 0;
                        else
                            resultBind4 = currEquip.bind;
                    }
                    moneyLabel.transform.localPosition = new Vector3(286, -385);
                }
                #endregion
     
                // Bitwise AND of the four results. All 2 gives 2, and a 0 from any material makes
                // the whole result 0.
                resultBind = resultBind1 & resultBind2 & resultBind3 & resultBind4;
                // The money cost uses the same colour and part indices as the materials table.
                holdMoney = JsonUtil.getInt(costArr, i + ".cost_money." + (color - 4) + "." + (currEquip.part - 1));
                moneyLabel.setText(MoneyConfig.makeMoneyString(holdMoney, 4));
                break;
            }
        }
        // A forever-bound item overrides the material result with 4.
        if (currEquip.bind == ToolUtil.BINDED_FOREVER) resultBind = 4;
        // Shows the copper-gold shortfall for the cost. The label is only visible while the
        // auto-use box is checked.
        goldlabel.setText(MoneyConfig.makeMoneyString(PackListUtil.GetLackCopperGold(holdMoney), 3));
    }
    #endregion
    /// <summary>
    /// 一键button事件
    /// </summary>
    /// <param name="gameObject"></param>
    private void onOneBtnClick(GameObject gameObject) 
    {
        // When the item is BINDED but the materials would give resultBind 0, the player must
        // confirm first; MyAlert calls SendOneMsg on confirmation.
        if (currEquip.bind == ToolUtil.BINDED && resultBind == 0)
        {
            MyAlert.getInstance().showWindow(LanUtil.getValue("108150"), SendOneMsg);
            return;
        }
        SendOneMsg();
    }

    /// <summary>
    /// Sends the item's id, pack type and slot index to the mediator layer as "sUpgradeEquip"; the
    /// result comes back through rUpgradeEquip.
    /// </summary>
    private void SendOneMsg()
    {
        Hashtable data = new Hashtable();
        data.Add("id", currEquip.id);
        data.Add("packType", currEquip.packType);
        data.Add("index", currEquip.index);
        // Converts the checkbox to 1 when checked and 0 when not.
        data.Add("autoBuy", Convert.ToInt32(autoUseBox.Selected));
        AppFacade.getInstance().SendNotification("sUpgradeEquip", data);
    }
}
