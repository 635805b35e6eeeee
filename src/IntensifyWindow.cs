/*
 * Lets the player raise an equipped item's intensify level. initUI builds the widgets hidden,
 * picks the first equipped item in slots 1–12 when no slot is selected, and setEquipData fills the
 * current and next attribute texts from config entry "1" before sending "sGetIntensifyEquipInfo".
 * rGetIntensifyEquipInfo stores the reply in currData, and setUI with updateMaterial shows
 * progress, costs and materials. The three buttons send "sIntensifyEquip" with different onekey
 * and usePerfect flags. rIntensifyEquip adds progress, bumps the level and plays effects on
 * upgrade, then asks for fresh info. currEquip, currData and objData are the state all these steps
 * share.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;

/// <summary>
/// 装备------>强化
/// </summary>
public class IntensifyWindow : Window
{
    /// <summary>
    /// The equip being intensified, set only by setEquipData. Every request reads its id, packType
    /// and index. It stays null until an equip is chosen, a case CheckNextNewBie checks for.
    /// </summary>
    private EquipVO currEquip = null;
    public PlayerEquipPanel equipPanel;
    /// <summary>
    /// Config entry "1" from IntensifyConfig. Holds the refine_result, refine_attr_type and
    /// cost_perfect_item data read in setEquipData and updateMaterial.
    /// </summary>
    private Dictionary<string, object> objData;
    private EquipImage currentEquip;
    private UILabel currProText;
    private UILabel nextProText;
    private EquipImage nextEquip;
    private ProgressBar expBar;
    private UILabel moneyCostLabel;
    private UILabel materialText; 
    /// <summary>
    /// Server values keyed process, money, copper, costItem, costCopperToGold and allGold.
    /// Hashtable returns null for a key never stored.
    /// </summary>
    private Hashtable currData = new Hashtable();
    private CheckBox perfectBox, autoUseBox;
    private Button oneBtn, oneKeyBtn , perfectBtn;
    private MoneyLabel moneylabel,copperLabel;
    /// <summary>
    /// True only when every item in costItem is held in its required count. Recomputed by
    /// updateMaterial and read by onOneBtnClick.
    /// </summary>
    private bool isEnough1 = false;
    private bool isEnough2 = false;
    /// <summary>
    /// Set when a single intensify is sent from the popup's confirm; sendIntensifyNoti ORs it into
    /// autoUse.
    /// </summary>
    private bool isClickNoMore = false;
    private UISprite bgSprite , rightArrow , Bg2;
    private UIEffect moveEffect , getEffect , chenggongEffect;
    private UILabel label , perfectLabel;

    /// <summary>
    /// Publishes this window through the static instance; each new window replaces the previous
    /// reference.
    /// </summary>
    public IntensifyWindow()
    {
        instance = this;
    }

    protected override void OnStart()
    {
        isHaveModel = true;
        // Registered before initUI, whose setEquipData may already send its first notification.
        AppFacade.getInstance().RegisterMediator(new IntensifyMediator(this));
        initUI();
        
    }

    /// <summary>
    /// Returns at once if the window is not shown. It also drops the pending RemoveEffect timer and
    /// the delayed CheckNextNewBie, so neither runs after teardown. The mediator is removed by its
    /// name string.
    /// </summary>
    public override void destroy()
    {
        if (!isShow) return;
        if (equipPanel != null)
        {
            equipPanel.dispose();
            equipPanel = null;
        }
        if (starEffect != null)
        {
            UnityEngine.Object.Destroy(starEffect.gameObject);
            starEffect = null;
        }
        if (currentEquip != null)
        {
            currentEquip.Clean();
            currentEquip = null;
        }
        if (nextEquip != null)
        {
            nextEquip.Clean();
            nextEquip = null;
        }
        if (label != null)
        {
            FontConfig.changeNumLabel(label, "");
            label = null;
        }
        RemoveEffect();
        FrameTimerManager.getInstance().remove(RemoveEffect);
        CancelInvoke("CheckNextNewBie");
        AppFacade.getInstance().RemoveMediator("IntensifyMediator");
        base.destroy();
    }

    protected void initUI()
    {
        setSize(978, 510);
        gameObject.name = "equipintensify";

        IntensifyUtil.getProString();

        // Without intensify config the method returns before building any widget.
        if (IntensifyConfig.getConfig() == null) return;

        objData = JsonUtil.getMiniObject(IntensifyConfig.getConfig(), "1") as Dictionary<string, object>;
        // The max level is the length of refine_process. With 10 entries, levels run 0 to 10.
        IntensifyConfig.intensifyMax = (JsonUtil.getMiniObject(IntensifyConfig.getConfig(), "1.refine_process") as List<object>).Count;

        bgSprite = UICreate.createUISprite(imageContain.gameObject, "defaultBaseboard1", 350f, -331, null, null);
        bgSprite.SetDimensions(622, 470);
        bgSprite.name = "bgSprite";
        bgSprite.depth = 0;
        Bg2 = UICreate.createUISprite(bgSprite.gameObject, "defaultBaseboard12", 0f, 15, null, null);
        Bg2.SetDimensions(600, 420);
        Bg2.name = "bgSprite2";
        Bg2.depth = 1;

        rightArrow = UICreate.createUISprite(imageContain.gameObject, "rightArrow", 360f, -185f, null, null);
        rightArrow.SetDimensions(105, 60);
        rightArrow.name = "rightArrow";
        rightArrow.depth = 2;

        GameObject equipGO = new GameObject();
        currentEquip = equipGO.AddComponent<EquipImage>();
        equipGO.name = "currentEquip";
        equipGO.layer = this.content.layer;
        equipGO.transform.parent = this.content.transform;
        currentEquip.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
        currentEquip.setLocation(190, -137, 0);
        currentEquip.setPackImageDepth(3);
        currentEquip.showItemCount = false;

        // The star effect doubles as a button. NGUI only delivers clicks to objects with a
        // collider, so a 50x50 BoxCollider and a UIEventListener route clicks to OnStarClick.
        starEffect = UICreate.createEffect(content, UrlManager.ModelPath("GUI_zhuangBei_PurpelStar", "effects/equipEffect"), 605, -90, 0);
        starEffect.gameObject.AddComponent<UILabel>();
        BoxCollider collider = starEffect.gameObject.AddComponent<BoxCollider>();
        collider.center = Vector3.zero;
        collider.size = new Vector3(50, 50);
        UIEventListener listener = starEffect.gameObject.AddComponent<UIEventListener>();
        listener.onClick = OnStarClick;


        // The label field is reused. After the second assignment below it refers only to the
        // "nextLabel" widget, which is what destroy clears.
        label = UICreate.createYellowLabel1(content, LanUtil.getValue(100571), 150, -190, 100, 30, 20);
        label.depth = 3;
        label.name = "currentLabel";

        currProText = UICreate.createYellowLabel1(content, "", 0, 0, 100, 30, 20);
        currProText.name = "currProText";
        currProText.spacingY = 5;
        currProText.pivot = UIWidget.Pivot.TopLeft;
        currProText.transform.localPosition = new Vector3(150f, -210f);
        currProText.depth = 2;

        label = UICreate.createYellowLabel1(content, LanUtil.getValue(100572), 460, -190, 100, 30, 20);
        label.depth = 3;
        label.name = "nextLabel";

        nextProText = UICreate.createYellowLabel1(content, "", 0, 0, 100, 30, 20);
        nextProText.name = "nextProText";
        nextProText.spacingY = 5;
        nextProText.alignment = NGUIText.Alignment.Left;
        nextProText.pivot = UIWidget.Pivot.TopLeft;
        nextProText.transform.localPosition = new Vector3(460, -210f);
        nextProText.depth = 2;

        equipGO = new GameObject();
        equipGO.name = "nextEquip";
        nextEquip = equipGO.AddComponent<EquipImage>();
        equipGO.layer = this.content.layer;
        equipGO.transform.parent = this.content.transform;
        nextEquip.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
        nextEquip.setLocation(500, -137, 0);
        nextEquip.setPackImageDepth(2);
        nextEquip.showItemCount = false;

        perfectLabel = UICreate.createYellowLabel(content, LanUtil.getValue(100576), 80, -295, 100, 30, 20);
        perfectLabel.depth = 3;
        perfectLabel.fontSize = 22;
        perfectLabel.name = "perfectLabel";
        this.perfectLabel.gameObject.SetActive(false);

        expBar = UICreate.createProgressBar(content);
        expBar.name = "expBar";
        expBar.fgHeight = 21;
        expBar.setSize(390, 30);
        expBar.setLocation(170, -295);
        expBar.styleName = "ProgressBarGreen";
        expBar.setDepth(2);
        // Seeds process with a boxed int so rIntensifyEquip's (int) cast and addition work before
        // any server reply.
        currData["process"] = 0;

        //强化所需游戏币
        moneyCostLabel = UICreate.createYellowLabel(content, LanUtil.getValue("100507"), 633, -432, 100, 30, 20);
        moneyCostLabel.name = "moneyCostLabel";
        this.moneyCostLabel.gameObject.SetActive(false);
        moneyCostLabel.pivot = UIWidget.Pivot.Left;

        materialText = UICreate.createLabel(content, "", 0, 0, 100, 30, 20);
        materialText.name = "materialText";
        materialText.pivot = UIWidget.Pivot.Center;
        materialText.transform.localPosition = new Vector3(355f, -330, 0);
        materialText.depth = 3;

        perfectBox = UICreate.createCheckBox(content, "checkbox", 0, 0);
        perfectBox.name = "perfectBox";
        perfectBox.setLocation(315, -360, 0);
        perfectBox.setText("");
        perfectBox.onStateChange = OnPerfectBoxChange;
        perfectBox.setLabelColor(Color.white);
        
        autoUseBox = UICreate.createCheckBox(content, "checkbox", 0, 0);
        autoUseBox.name = "autoUseBox";
        autoUseBox.setLocation(66, -496, 0);
        autoUseBox.setText(LanUtil.getValue("100569"));
        autoUseBox.onStateChange = onBoxChange;

        moneylabel = UICreate.createMoneyLabel(content, 3, 360f, -500f, 0 - 0.01f);
        moneylabel.setDepth(3);

        copperLabel = UICreate.createMoneyLabel(content, 0, 316f, -392f, 0 - 0.01f);
        copperLabel.setDepth(3);   

        getMaterial = UICreate.CreateUnderlineLabel(content, LanUtil.getValue(100574), 560, -498, OnTipsClick,100,30,20);
        getMaterial.name = "getMaterial";
        getMaterial.depth = 3;

        oneBtn = UICreate.createButton(content, "button", 0, 0, 125, 60, 24);
        oneBtn.setText(LanUtil.getValue("100508"));
        oneBtn.name = "oneBtn";
        oneBtn.setSize(125, 60);
        oneBtn.setLocation(205, -436, -10);
        oneBtn.setDepth(2);
        oneBtn.onClick = onOneBtnClick;

        oneKeyBtn = UICreate.createButton(content, "button", 0, 0, 125, 60, 24);
        oneKeyBtn.setText(LanUtil.getValue("100509"));
        oneKeyBtn.name = "oneKeyBtn";
        oneKeyBtn.setSize(125, 60);
        oneKeyBtn.setLocation(520, -436, -10);
        oneKeyBtn.setDepth(2);
        oneKeyBtn.onClick = onOneKeyBtnClick;

        perfectBtn = UICreate.createButton(content, LanUtil.getValue("100566"), 360, -440, 125, 60, 24);
        perfectBtn.name = "perfectBtn";
        perfectBtn.setDepth(2);
        perfectBtn.onClick = this.OnPerfectBtnBtnClick;

        equipGO = new GameObject();
        buttonList = equipGO.AddComponent<ButtonList>();
        equipGO.name = "ButtonList";
        equipGO.layer = this.content.layer;
        equipGO.transform.parent = this.content.transform;
        buttonList.setType(7, "equipintensify");
        // Runs once the button list has built its tabs, so the guide can find the tab it needs.
        buttonList.onCreateCompletely = CheckNewbie;

        equipGO = new GameObject();
        equipPanel = equipGO.AddComponent<PlayerEquipPanel>();
        equipPanel.name = "PlayerequipPanel";
        equipPanel.showType = 1; //只显示装备
        // type is set on the class, not on this instance, so it holds for every PlayerEquipPanel
        // until something changes it.
        PlayerEquipPanel.type = HandleType.Intensify;	//显示强化相关按钮
        equipPanel.transform.parent = this.content.transform;
        equipPanel.transform.localPosition = new Vector3(680, -55, 0);

        // Every action widget starts hidden; setUI shows the right set once server info for an
        // equip arrives.
        this.expBar.gameObject.SetActive(false);
        this.moneyCostLabel.gameObject.SetActive(false);
        this.materialText.gameObject.SetActive(false);
        this.perfectBox.gameObject.SetActive(false);
        this.autoUseBox.gameObject.SetActive(false);
        this.moneylabel.gameObject.SetActive(false);
        this.copperLabel.gameObject.SetActive(false);
        this.oneBtn.gameObject.SetActive(false);
        this.oneKeyBtn.gameObject.SetActive(false);
        this.perfectBtn.gameObject.SetActive(false);

            // Auto-selects only when PlayerEquipBase.selectIndex is -1, taking the lowest equipped
            // slot. If no slot from 1 to 12 is filled, currEquip stays null.
            for (int i = 1; i <= 12; i++)
            {
                if (PlayerInfoUtil.equipList.ContainsKey(i))
                {
                    if (PlayerEquipBase.selectIndex== -1)
                    {
                        setEquipData(PlayerInfoUtil.equipList[i]);
                        break;
                    }
                }
            }
        
        // Delayed half a second; destroy cancels it by the same method name.
        Invoke("CheckNextNewBie", 0.5f);
    }

    private void OnStarClick(GameObject go)
    {
        TipsPanel.getInstance().ShowWindow(LanUtil.getValue("108152"), "", 450, 250, 22, -330, 120);
    }

    /// <summary>
    /// Shows the perfect button only when the box is ticked and the current level has a perfect
    /// material. Otherwise it shows the single and one-key buttons. updateMaterial also calls it
    /// after needMaterial2 changes.
    /// </summary>
    private void OnPerfectBoxChange(bool state)
    {
        if (state&&needMaterial2)
        {
            this.oneBtn.gameObject.SetActive(false);
            this.oneKeyBtn.gameObject.SetActive(false);
            this.perfectBtn.gameObject.SetActive(true);
        }
        else
        {
            this.oneBtn.gameObject.SetActive(true);
            this.oneKeyBtn.gameObject.SetActive(true);
            this.perfectBtn.gameObject.SetActive(false);
        }
    }

    //检查新手引导操作1
    private void CheckNewbie()
    {
        // Runs only while a guide for some other function is active. It highlights the tab for the
        // guided function.
        if (NewBieUtil.IsGuiding() && !NewBieUtil.IsGuiding("equipintensify"))
        {
            NewBieUtil.ShowGuiding(buttonList.GetTab(NewBieUtil.curGuideFun));
        }
    }

    //点击出现tips
    private void OnTipsClick(GameObject go)
    {
        // materialId1 is null until updateMaterial has run, so a click before the first server
        // reply does nothing.
        if (materialId1 == null) return;
        string tipString = MoreUtil.getVoById(materialId1).outputDes;
        TipsPanel.getInstance().ShowWindow(tipString, "", 170, 150, 22, 20, -40);
    }

    /// <summary>
    /// 收到服务器返回的装备信息
    /// </summary>
    public void rGetIntensifyEquipInfo(object data)
    {
        // Later code unboxes process, money and allGold as int and copper as long. The reply must
        // carry those exact boxed types, or the casts throw.
        Hashtable table = data as Hashtable;
        currData["process"] = table["intensifyValue"];	//开始进度
        currData["money"] = table["costGold"];	//非绑元
        currData["copper"] = table["costCopper"];	//铜币
        currData["costItem"] = table["costItem"];	//物品消耗
        currData["costCopperToGold"] = table["costCopperToGold"];	//非绑元和铜钱组合
        currData["allGold"] = table["allGold"];
        setUI();
    }   



    /// <summary>
    /// 设置装备查看界面信息
    /// </summary>
    public void setEquipData(object body)
    {
        // Parts are 1-based, so part p uses intensifyProArray[p - 1]. Entry j of an attribute's
        // level list holds [flat, percent]. The current value reads index level-1, and a level-0
        // equip shows 0. At level 3, current reads index 2 and next reads index 3.
        currEquip = body as EquipVO;
        int part = currEquip.part;		//部位
        int refine_result_length = (JsonUtil.getMiniObject(objData, "refine_result") as List<object>).Count;
        for (int i = 0; i < refine_result_length; i++)
        {
            if (JsonUtil.getInt(objData, "refine_result." + i + ".equip_part") == part)
            {
                // Both texts are given empty text first, because the loop below appends to them
                // with +=.
                FontConfig.changeNumLabel(currProText, "", 20);
                FontConfig.changeNumLabel(nextProText, "", 20);
                  Dictionary<string, object> body2 = JsonUtil.getMiniObject(objData, "refine_result." + i) as Dictionary<string, object>;
                  List<string> itemArray = IntensifyUtil.intensifyProArray[part - 1];

                for (int j = 0; j < itemArray.Count; j++)
                {
                    string currNum = "";
                    string nextNum = "";
                    int currAdd = currEquip.intensifyLevel != 0 ? JsonUtil.getInt(body2, itemArray[j] + "." +(currEquip.intensifyLevel -1) +".0") : 0;
                    int currPer = currEquip.intensifyLevel != 0 ? JsonUtil.getInt(body2, itemArray[j] + "."+ (currEquip.intensifyLevel -1)+".1"):0;
                    // Type 1 shows flat values, 2 shows percents and 3 shows both. Next values are
                    // built only below the max level; at max, the next-level text gets string
                    // 100577 once per attribute.
                    switch (JsonUtil.getInt(objData, "refine_attr_type"))
                    {
                        case 1:
                            currNum = currAdd.ToString();
                            if (currEquip.intensifyLevel < IntensifyConfig.intensifyMax)
                                nextNum = LanUtil.StringProfile("[279A38]", JsonUtil.getInt(body2, itemArray[j] + "." + currEquip.intensifyLevel + ".0").ToString(), "[-]");
                            break;
                        case 2:
                            currNum = LanUtil.StringProfile(currPer.ToString(), "%");
                            if (currEquip.intensifyLevel < IntensifyConfig.intensifyMax)
                                nextNum = LanUtil.StringProfile("[279A38]", JsonUtil.getInt(body2, itemArray[j] + "." + currEquip.intensifyLevel + ".1").ToString(), "%[-]");
                            break;
                        case 3:
                            currNum = currAdd + "+" + currPer + "%";
                            if (currEquip.intensifyLevel < IntensifyConfig.intensifyMax)
                                nextNum = LanUtil.StringProfile(JsonUtil.getInt(body2, itemArray[j] + "." + currEquip.intensifyLevel + ".0").ToString(), JsonUtil.getInt(body2, itemArray[j] + "." + currEquip.intensifyLevel + ".1").ToString(), "%");
                            break;
                    }
                    currProText.text += LanUtil.StringProfile(IntensifyUtil.switchProStringToName(itemArray[j]), "：", currNum, "\n");
                    if (currEquip.intensifyLevel < IntensifyConfig.intensifyMax)
                        nextProText.text += LanUtil.StringProfile(IntensifyUtil.switchProStringToName(itemArray[j]), "：", nextNum, "\n");
                    else {
                        nextProText.text += LanUtil.getValue(100577);
                    }
                }
            currProText.text = currProText.text;
            nextProText.text = nextProText.text;
                break;
            }
        }
        // The info request goes out whether or not a refine_result entry matched the part.
        Hashtable info = new Hashtable();
        info.Add("id", currEquip.id);
        info.Add("packType", currEquip.packType);
        info.Add("index", currEquip.index);
        AppFacade.getInstance().SendNotification("sGetIntensifyEquipInfo", info);
    }   

    /// <summary>
    /// With no equip selected, the guide cannot continue: it shows an alert and ends the guide.
    /// Otherwise it points at the single-intensify button and ends the guide when the step
    /// completes.
    /// </summary>
    void CheckNextNewBie()
    {
        if (NewBieUtil.IsGuiding("equipintensify"))
        {
            if (currEquip == null)
            {
                OperateAlert.getInstance().show(LanUtil.getValue(107655));
                NewBieUtil.GuideOver();
                return;
            }
            NewBieUtil.ShowGuiding(oneBtn, NewBieUtil.GuideOver, 1, 0.01f);
        }
    }

    /// <summary>
    /// 服务器返回装备强化成功
    /// </summary>
    public void rIntensifyEquip(object data)
    {
        Hashtable table = data as Hashtable;
        // A reply for a different pack slot than the one shown is ignored after an alert.
        if ((int)table["packType"] != currEquip.packType || (int)table["index"] != currEquip.index)
        {
            OperateAlert.getInstance().show(LanUtil.getValue(100580));
            return;
        }
        // Progress accumulates across replies. 40 stored plus 25 returned gives 65.
        currData["process"] = (int)table["intensifyValue"] + (int)currData["process"];//强化进度
        if ((int)table["isUpgrade"] == 1)
        {
            currData["process"] = 0;
            // vo is the same object as currEquip, so the level bump changes currEquip itself.
            // setEquipData then redraws the texts and sends its own info request, and a second
            // request follows below.
            EquipVO vo = currEquip;
            vo.intensifyLevel += 1;
            setEquipData(vo);
            // Clears effects from an earlier upgrade that may still be playing before new ones are
            // created.
            RemoveEffect();
            moveEffect = UICreate.createEffect(content, UrlManager.ModelPath("GUI_qiangHua_move", "effects/equipEffect"), 350f, -295, 0);
            moveEffect.transform.localScale = new Vector3(1, 0.8f, 1);
            getEffect = UICreate.createEffect(content, UrlManager.ModelPath("GUI_qiangHuaGet", "effects/equipEffect"), 500f, -137f, 0);
            chenggongEffect = UICreate.createEffect(content, UrlManager.ModelPath("GUI_qianghua_chenggongZITI", "effects/equipEffect"), 357f, -240f, 0);
            // A frame timer removes the three effects later; destroy unregisters this callback.
            FrameTimerManager.getInstance().add(110, 1, RemoveEffect);  
        }

        Hashtable body = new Hashtable();
        body.Add("id", currEquip.id);
        body.Add("packType", currEquip.packType);
        body.Add("index", currEquip.index);
        AppFacade.getInstance().SendNotification("sGetIntensifyEquipInfo", body);
        equipPanel.RefreshData();
    }

    private void RemoveEffect()
    {
        if (getEffect != null)
        {
            UnityEngine.Object.Destroy(getEffect.gameObject);
            getEffect = null;
        }
        if (moveEffect != null)
        {
            UnityEngine.Object.Destroy(moveEffect.gameObject);
            moveEffect = null;
        }
        if (chenggongEffect != null)
        {
            UnityEngine.Object.Destroy(chenggongEffect.gameObject);
            chenggongEffect = null;
        }
    }

    /// <summary>
    /// 设置界面显示的数据
    /// </summary>
    private void setUI()
    {
        // Both images are cleared before new values are assigned. At max level every cost and
        // action widget is hidden; below it they are shown and materials are rebuilt.
        oneBtn.enable = true;
        currentEquip.Value = null;
        nextEquip.Value = null;
        if (currEquip.intensifyLevel >= IntensifyConfig.intensifyMax)
        {
            expBar.gameObject.SetActive(false);
            moneyCostLabel.gameObject.SetActive(false);
            materialText.gameObject.SetActive(false);
            autoUseBox.gameObject.SetActive(false);
            moneylabel.gameObject.SetActive(false);
            copperLabel.gameObject.SetActive(false);
            oneBtn.gameObject.SetActive(false);
            oneKeyBtn.gameObject.SetActive(false);
            nextEquip.gameObject.SetActive(true);
            perfectLabel.gameObject.SetActive(false);
            this.perfectBtn.gameObject.SetActive(false);
            this.perfectBox.gameObject.SetActive(false);
        }
        else
        {
            expBar.gameObject.SetActive(true);
            this.materialText.gameObject.SetActive(true);
            autoUseBox.gameObject.SetActive(true);
            // The gold label is shown only while auto-use is ticked, the same rule onBoxChange
            // applies.
            this.moneylabel.gameObject.SetActive(autoUseBox.Selected);
            this.copperLabel.gameObject.SetActive(true);
            oneBtn.gameObject.SetActive(true);
            oneKeyBtn.gameObject.SetActive(true);
            nextEquip.gameObject.SetActive(true);
            perfectLabel.gameObject.SetActive(true);
            List<string> itemArray = IntensifyUtil.intensifyProArray[currEquip.part - 1];
            bool ischecked = false;
            // Restores the auto-use choice saved under "intensifyEquip", the key onBoxChange
            // writes and onOneBtnClick reads.
            if (NoMoreTipsWindow.tipsDic2.TryGetValue("intensifyEquip", out ischecked))
            {
                autoUseBox.Selected = ischecked;
            }
            // Process is a percentage: value and max are both on a 0–100 scale.
            expBar.setValue((int)currData["process"]);
            expBar.setText(((int)currData["process"]).ToString() + "%");
            expBar.setMax(100);

            updateMaterial();
        }
        //设置当前装备
        currentEquip.Value = currEquip;
        currentEquip.cellType = CellType.Cell_Prop;

        //设置下一等级装备
        EquipVO equip = new EquipVO();
        equip = equip.getInstanceEquipVo(equip, currEquip.id.ToString());
        equip.intensifyLevel = (currEquip.intensifyLevel + 1) > IntensifyConfig.intensifyMax ? IntensifyConfig.intensifyMax : currEquip.intensifyLevel + 1;
        equip.washInfo = currEquip.washInfo;
        equip.jewel_list = currEquip.jewel_list;
        equip.specialJewel = currEquip.specialJewel;
        equip.superInfo = this.currEquip.superInfo;
        equip.luckValue = this.currEquip.luckValue;
        nextEquip.cellType = CellType.Cell_Prop;
        equip.bind = currEquip.bind;
        nextEquip.Value = equip;
    }

    private ButtonList buttonList;
    private UILabel getMaterial;
    public static IntensifyWindow instance;
    /// <summary>
    /// materialId1 ends as the id of the last entry in costItem. materialId2 is the perfect
    /// material for the current level.
    /// </summary>
    private string materialId1;
    private string materialId2;
    /// <summary>
    /// True when cost_perfect_item lists any item for the current level.
    /// </summary>
    private bool needMaterial2;
    /// <summary>
    /// Rebuilds the material text from costItem. isEnough1 starts true and any shortfall clears it.
    /// An empty list leaves only the prefix text and isEnough1 true. A missing costItem returns
    /// before any flag is set.
    /// </summary>
    public void updateMaterial()
    {
        if (currData == null)
            return;
        FontConfig.changeNumLabel(materialText, "");
        List<Hashtable> getData = currData["costItem"] as List<Hashtable>;//强化材料

        if (getData == null)
            return;

        isEnough1 = true;
        int arrLength = getData.Count;

        materialText.text += LanUtil.getValue(100505);//强化点:
        for (int i = 0; i < arrLength; i++)
        {
            materialId1 =getData[i]["id"].ToString();
            materialText.text += ToolUtil.makeMaterialString(materialId1, (int)getData[i]["count"], materialText, 2, true);
            if (!ToolUtil.isEnoughMaterial(materialId1, (int)getData[i]["count"]))
            {
                isEnough1 = false;
            }
        }

        isEnough2 = true;
        // The perfect cost list is indexed by the current level. Each pass reads entry 0, where
        // index 0 is the item id and index 1 is the count.
        List<object> materialData = JsonUtil.getMiniObject(objData, "cost_perfect_item." + currEquip.intensifyLevel) as List<object>;
        perfectBox.gameObject.SetActive(materialData.Count!=0);
        needMaterial2 = materialData.Count != 0;
        // Re-applies button visibility, since needMaterial2 may have just changed.
        OnPerfectBoxChange(perfectBox.Selected);

        for (int i = 0; i < materialData.Count; i++)
        {
            materialId2 = JsonUtil.getInt(materialData, "0.0").ToString();
            perfectBox.setText("[563311]" + ToolUtil.makeMaterialString(materialId2, JsonUtil.getInt(materialData, "0.1"), perfectBox.label, 2, true));
            if (!ToolUtil.isEnoughMaterial(materialId2, JsonUtil.getInt(materialData, "0.1")))
            {
                isEnough2 = false;
            }
        }

        {//铜钱+物品不够的情况
            // money is unboxed as int and copper as long, matching the types the server reply must
            // carry.
            moneylabel.setText(MoneyConfig.makeMoneyString((int)currData["money"], 3, true, "563311"));
                copperLabel.setText(MoneyConfig.makeLongMoneyString((long)currData["copper"], 4, true));//铜币
        }
    }
    //设置复选框的状态
    private void onBoxChange(bool state)
    {
        // Saves the box state under "intensifyEquip" so setUI and onOneBtnClick see the same
        // choice.
        NoMoreTipsWindow.tipsDic2["intensifyEquip"] = autoUseBox.Selected;
        this.moneylabel.gameObject.SetActive(autoUseBox.Selected);
    }

    //单次强化
    private void onOneBtnClick(GameObject go)
    {
        // Sends directly when auto-use is ticked or materials suffice. Otherwise nothing is sent
        // when allGold is 0 or the saved preference is true. In the remaining case a popup offers
        // to spend allGold, and its confirm calls sendIntensifyNoti with isClickNoMore set.
        int allGold = (int)currData["allGold"];
        if (!autoUseBox.Selected && !isEnough1)
        {
            if (allGold == 0) return;
            bool st = true;
            // TryGetValue overwrites st, so a missing key leaves st false and the popup shows.
            if (NoMoreTipsWindow.tipsDic2.TryGetValue("intensifyEquip", out st) && st == true)
                return;
            else
            {
                isClickNoMore = true;
                NoMoreTipsWindow.boxShow = false;
                NoMoreTipsWindow.showPopup("intensifyEquip", string.Format(LanUtil.getValue("100521"), allGold, MoneyConfig.MONEY_TYPE_ARR[3]), sendIntensifyNoti, null, LanUtil.getValue("100522"), LanUtil.getValue(105494));
            }
        }
        else
        {
            isClickNoMore = false;
            sendIntensifyNoti();
        }
    }

    private void onOneKeyBtnClick(GameObject go)
    {
        // Ignores clicks within 0.5 seconds of the last one. The timestamp lives in MainWinUtil,
        // so the throttle is shared with other code that uses it.
        if (Time.realtimeSinceStartup - MainWinUtil.lastClickTime <= 0.5f) return;
        MainWinUtil.lastClickTime = Time.realtimeSinceStartup;
        sendOneKeyIntensifyNoti();
    }

    //发送装备强化协议接口
    private void sendIntensifyNoti()
    {
        Hashtable body = new Hashtable();
        body.Add("id", currEquip.id);
        body.Add("packType", currEquip.packType);
        body.Add("index", currEquip.index);
        // autoUse is 1 when the box is ticked or the request came from the popup's confirm.
        body.Add("autoUse", System.Convert.ToInt32(autoUseBox.Selected || isClickNoMore));
        body.Add("onekey", 0);	//一键强化0代表单次
        body.Add("usePerfect", 0);
        AppFacade.getInstance().SendNotification("sIntensifyEquip", body);
    }

    private void sendOneKeyIntensifyNoti()
    {
        Hashtable body = new Hashtable();
        body.Add("id", currEquip.id);
        body.Add("packType", currEquip.packType);
        body.Add("index", currEquip.index);
        // The one-key request takes autoUse only from the box, with no popup path.
        body.Add("autoUse", System.Convert.ToInt32(autoUseBox.Selected));
        body.Add("onekey", 1);	//一键强化1代表一键
        body.Add("usePerfect", 0);
        AppFacade.getInstance().SendNotification("sIntensifyEquip", body);
    }

    private void OnPerfectBtnBtnClick(GameObject go)
    {
        // Perfect intensify is a single step (onekey 0) with usePerfect 1. This button is visible
        // only while the perfect box is ticked.
        Hashtable body = new Hashtable();
        body.Add("id", currEquip.id);
        body.Add("packType", currEquip.packType);
        body.Add("index", currEquip.index);
        body.Add("autoUse", System.Convert.ToInt32(autoUseBox.Selected));
        body.Add("onekey", 0);
        body.Add("usePerfect", 1);
        AppFacade.getInstance().SendNotification("sIntensifyEquip", body);
    }

    /// <summary>
    /// Created in initUI and destroyed in destroy; its clicks open the star tip.
    /// </summary>
    private UIEffect starEffect;
}
