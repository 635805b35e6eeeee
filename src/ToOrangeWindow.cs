/*
 * Shows the window that upgrades one equipment item to its next tier, comparing current and
 * resulting stats and showing the material and money cost from config section "13". A chosen item
 * arrives through setEquipData. It builds both stat texts, calls updateMaterial to fill in the
 * cost and the predicted bind state, and shows the predicted item. The upgrade button may ask for
 * confirmation, then sends "s_ToOrange". rToOrange plays a success effect and schedules
 * PlayEffectEnd on the frame timer, which resets the window and refreshes the equip panel. destroy
 * removes the mediator, the effects and any pending timer callback.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using AssemblyCSharp;

public class ToOrangeWindow : Window
{
    /// <summary>
    /// Static, so it is shared by every instance and overwritten by each initUI. updateMaterial
    /// reads the uprising_cost table from it.
    /// </summary>
    public static Dictionary<string, object> objData;    //配置文件
    public PlayerEquipPanel equipPanel;
    //装备栏
    private EquipVO currEquip;    //当前装备
    /// <summary>
    /// For example, an item with id "10501" is previewed as the item with id "10601".
    /// </summary>
    private EquipVO newEquip;     //升级后的装备 当前装备ID+100
    private Hashtable currData;
    private EquipImage currentEquip;
    private UILabel currProText;
    private UILabel nextProText;
    private EquipImage nextEquip;
    private UILabel materialText;
    private UILabel getMaterial;
    private Button oneBtn;
    private Button toFineBtn;
    private CheckBox autoUseBox;
    private MoneyLabel moneyLabel;
    private MoneyLabel goldlabel;
    private UISprite bgSprite;
    private UISprite rightArrow;
    private string materialId;    //显示材料
    private UILabel label;
    private UISprite bg_up1;
    private ButtonList buttonList;

    //特效
    private UIEffect upGradeEffect;
    private UIEffect upgradeSuccessEffect;
    private ToOrangeMediator mediator;
    private GameObject emi;
    /// <summary>
    /// Set by updateMaterial. It stays true unless the material check for the matched cost row
    /// fails.
    /// </summary>
    private bool isEnough = false;
    /// <summary>
    /// Bind state predicted for the upgraded item. updateMaterial recomputes it on each call,
    /// starting from 2.
    /// </summary>
    private int resultBind = 2;


    protected override void OnStart()
    {
        isHaveModel = true;
        initUI();
        mediator = new ToOrangeMediator(this);
        AppFacade.getInstance().RegisterMediator(mediator);
    }

    public override void destroy()
    {
        if (equipPanel != null)
        {
            equipPanel.dispose();
            equipPanel = null;
        }
        RemoveEffect();
        // The pending PlayEffectEnd is removed so it cannot run on widgets that are being torn
        // down.
        FrameTimerManager.getInstance().remove(PlayEffectEnd);
        LoadManager.UnloadUnusedAssets();
        AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
        base.destroy();
    }

    private void initUI()
    {
        setSize(978, 510);
        gameObject.name = "EquipToOrange";
        // Without intensify config, the window keeps its size and name but builds none of its
        // widgets.
        if (IntensifyConfig.getConfig() == null)
            return;
        objData = JsonUtil.getMiniObject(IntensifyConfig.getConfig(), "13") as Dictionary<string, object>;
        bgSprite = UICreate.createUISprite(imageContain.gameObject, "defaultBaseboard1", 350, -331);
        bgSprite.SetDimensions(622, 470);
        bgSprite.name = "bgSprite";
        bgSprite.depth = 0;
        bg_up1 = UICreate.createUISprite(bgSprite.gameObject, "defaultBaseboard12", 0, 15);
        bg_up1.SetDimensions(600, 420);
        bg_up1.depth = bgSprite.depth + 1;
        rightArrow = UICreate.createUISprite(imageContain.gameObject, "rightArrow", 360, -185);
        rightArrow.SetDimensions(105, 60);
        rightArrow.name = "rightArrow";
        rightArrow.depth = bg_up1.depth + 1;
        // emi is the parent of the comparison widgets, the upgrade button, the equip panel and the
        // success effect.
        emi = UICreate.createGameObject(content, 0, 5, 0);
        // EquipImage is added as a component to a bare GameObject, then given emi's layer and
        // reparented under emi so it renders with the rest of this UI.
        GameObject effects = new GameObject();
        currentEquip = effects.AddComponent<EquipImage>();
        currentEquip.name = "currentEquip";
        currentEquip.gameObject.layer = emi.layer;
        currentEquip.gameObject.transform.parent = emi.transform;
        currentEquip.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
        currentEquip.setLocation(190, -137, 0);
        currentEquip.cellType = CellType.Cell_Prop;
        currentEquip.setPackImageDepth(3);
        currentEquip.showItemCount = false;
        label = UICreate.createYellowLabel1(emi, LanUtil.getValue(100571), 150, -190);
        label.depth = 3;
        label.name = "currentLabel";
        currProText = UICreate.createLabel(emi, "", 0, 0, 100, 30, 20);
        currProText.name = "currProText";
        currProText.spacingY = 5;
        currProText.pivot = UIWidget.Pivot.TopLeft;
        currProText.transform.localPosition = new Vector3(150, -210);
        currProText.depth = 2;

        label = UICreate.createYellowLabel1(emi, LanUtil.getValue(100572), 460, -190);
        label.depth = 3;
        label.name = "nextLabel";
        nextProText = UICreate.createLabel(emi, "", 0, 0, 100, 30, 20);
        nextProText.name = "nextProText";
        nextProText.spacingY = 5;
        nextProText.alignment = NGUIText.Alignment.Left;
        nextProText.pivot = UIWidget.Pivot.TopLeft;
        nextProText.transform.localPosition = new Vector3(460, -210);
        nextProText.depth = 2;

        effects = new GameObject();
        nextEquip = effects.AddComponent<EquipImage>();
        nextEquip.name = "nextEquip";
        nextEquip.gameObject.layer = emi.layer;
        nextEquip.gameObject.transform.parent = emi.transform;
        nextEquip.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
        nextEquip.setLocation(500, -137, 0);
        nextEquip.setPackImageDepth(3);
        nextEquip.cellType = CellType.Cell_Prop;
        nextEquip.showItemCount = false;

        materialText = UICreate.createLabel(emi, "", 0, 0, 100, 30, 20);
        materialText.name = "materialText";
        materialText.fontSize = 22;
        materialText.pivot = UIWidget.Pivot.Center;
        materialText.transform.localPosition = new Vector3(355, -300, 0);
        // The cost texts, the tips link, the money label and the upgrade button stay hidden until
        // setEquipData accepts an item.
        materialText.gameObject.SetActive(false);
        materialText.depth = 3;

        //获取材料
        getMaterial = UICreate.CreateUnderlineLabel(content, LanUtil.getValue(100574), 560, -498, OnTipsClick);
        getMaterial.name = "getMaterial";
        getMaterial.depth = 3;
        getMaterial.gameObject.SetActive(false);

        moneyLabel = UICreate.createMoneyLabel(emi, 0, 286, -350);
        moneyLabel.setDepth(2);
        moneyLabel.gameObject.SetActive(false);

        oneBtn = UICreate.createButton(emi, "button", 0, 0);
        oneBtn.setText(LanUtil.getValue("100520"));
        oneBtn.name = "oneBtn";
        oneBtn.setSize(125, 60);
        oneBtn.setLocation(355, -420, -10);
        oneBtn.onClick = onOneBtnClick;
        oneBtn.setDepth(2);
        oneBtn.gameObject.SetActive(false);

        toFineBtn = UICreate.createButton(content, "button", 0, 0);
        toFineBtn.setText("前往精炼");
        toFineBtn.name = "toFineBtn";
        toFineBtn.setSize(125, 60);
        toFineBtn.setLocation(542, -415, -10);
        toFineBtn.onClick = delegate(GameObject btnObj)
        {
            // Below the level threshold only an alert is shown. Otherwise the refining module
            // opens, and a second menuOpen for this window is sent with -1.
            if (PlayerData.getInstance().data.lvl < 1050)
            {
                OperateAlert.getInstance().show("1转50级开启精炼");
            }
            else
            {
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("EquipToFine"));
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("EquipToOrange", -1));
            }
        };
        toFineBtn.setDepth(2);

        autoUseBox = UICreate.createCheckBox(content, "checkbox", 0, 0);
        autoUseBox.name = "autoUseBox";
        autoUseBox.setLocation(66, -496);
        autoUseBox.setText(LanUtil.getValue("108153"));
        autoUseBox.onStateChange = onBoxChange;

        goldlabel = UICreate.createMoneyLabel(content, 3, 380, -500);
        goldlabel.setDepth(1);
        goldlabel.gameObject.SetActive(false);

        //创建按钮列表
        effects = new GameObject();
        buttonList = effects.AddComponent<ButtonList>();
        effects.name = "ButtonList";
        effects.transform.parent = content.transform;
        buttonList.setType(7, "EquipToOrange");

        //创建装备栏
        effects = new GameObject();
        equipPanel = effects.AddComponent<PlayerEquipPanel>();
        effects.name = "PlayerequipPanel";
        equipPanel.showType = 3;
        // selectIndex is picked from the worn items before the static panel type is set.
        equipPanel.selectIndex = CheckIsHasCanHandle();
        PlayerEquipPanel.type = HandleType.ToOrange;
        effects.transform.parent = emi.transform;
        equipPanel.transform.localPosition = new Vector3(680, -60, 0);
    }

    void onBoxChange(bool state)
    {
        // The shortfall gold label is visible only while auto use is checked.
        goldlabel.gameObject.SetActive(autoUseBox.Selected);
    }

    /// <summary>
    /// 已穿戴装备中是否有可升橙的，决定装备栏默认页签
    /// </summary>
    /// <returns></returns>
    int CheckIsHasCanHandle()
    {
        // Returns 0 at the first worn slot (1 to 12) whose item passes isCanToOrange. Empty slots
        // are skipped.
        for (int i = 1; i <= 12; i++)
        {
            if (PlayerInfoUtil.equipList.ContainsKey(i))
            {
                if (PlayerEquipPanel.isCanToOrange(PlayerInfoUtil.equipList[i]))
                    return 0;//背包页
            }
        }
        return 1;//物品栏
    }
    void OnTipsClick(GameObject go)
    {
        // The tips link is shown only after setEquipData, which calls updateMaterial; that call
        // sets materialId when a cost row matches the item's use level.
        string str = MoreUtil.getVoById(materialId).outputDes;
        TipsPanel.getInstance().ShowWindow(str, "", 170, 150, 22, 20, -40, true);
    }

    public void setEquipData(object body)
    {
        // An item failing isCanToOrange only raises an alert and leaves the previous selection and
        // texts untouched.
        if (!PlayerEquipPanel.isCanToOrange(body as EquipVO))
        {
            OperateAlert.getInstance().show(LanUtil.getValue("100564"));
            return;
        }
        oneBtn.gameObject.SetActive(true);
        getMaterial.gameObject.SetActive(true);
        currEquip = body as EquipVO;
        // The predicted item is looked up by the current id parsed as an integer plus 100.
        newEquip = MoreUtil.PackVo((int.Parse(currEquip.id) + 100).ToString()) as EquipVO;
        string curMessage = "";
        string nextMessage = "";
        // A stat is listed only when the current item's value is positive. The next column shows
        // the predicted item's value for the same stat inside a color tag, so both columns line up
        // row by row.
        if (currEquip.attack > 0)
        {
            curMessage += IntensifyUtil.switchProStringToName("attack") + "：" + currEquip.attack + "\n";
            nextMessage += IntensifyUtil.switchProStringToName("attack") + "：[279A38]" + newEquip.attack + "[-]\n";
        }
        if (currEquip.defence > 0)
        {
            curMessage += IntensifyUtil.switchProStringToName("defence") + "：" + currEquip.defence + "\n";
            nextMessage += IntensifyUtil.switchProStringToName("defence") + "：[279A38]" + newEquip.defence + "[-]\n";
        }
        if (currEquip.hp > 0)
        {
            curMessage += IntensifyUtil.switchProStringToName("health") + "：" + currEquip.hp + "\n";
            nextMessage += IntensifyUtil.switchProStringToName("health") + "：[279A38]" + newEquip.hp + "[-]\n";
        }
        if (currEquip.hit > 0)
        {
            curMessage += IntensifyUtil.switchProStringToName("hit") + "：" + currEquip.hit + "\n";
            nextMessage += IntensifyUtil.switchProStringToName("hit") + "：[279A38]" + newEquip.hit + "[-]\n";
        }
        if (currEquip.dodge > 0)
        {
            curMessage += IntensifyUtil.switchProStringToName("dodge") + "：" + currEquip.dodge + "\n";
            nextMessage += IntensifyUtil.switchProStringToName("dodge") + "：[279A38]" + newEquip.dodge + "[-]\n";
        }
        if (currEquip.crit > 0)
        {
            curMessage += IntensifyUtil.switchProStringToName("crit") + "：" + currEquip.crit + "\n";
            nextMessage += IntensifyUtil.switchProStringToName("crit") + "：[279A38]" + newEquip.crit + "[-]\n";
        }
        if (currEquip.toughness > 0)
        {
            curMessage += IntensifyUtil.switchProStringToName("toughness") + "：" + currEquip.toughness + "\n";
            nextMessage += IntensifyUtil.switchProStringToName("toughness") + "：[279A38]" + newEquip.toughness + "[-]\n";
        }
        // Ranged stats are shown as min-max for both items, keyed on the current item's minimum
        // being positive.
        if (currEquip.attack_min > 0)
        {
            curMessage += IntensifyUtil.switchProStringToName("attack") + "：" + currEquip.attack_min + "-" + currEquip.attack_max + "\n";
            nextMessage += IntensifyUtil.switchProStringToName("attack") + "：[279A38]" + newEquip.attack_min + "-" + newEquip.attack_max + "[-]\n";
        }
        if (currEquip.defence_min > 0)
        {
            curMessage += IntensifyUtil.switchProStringToName("defence") + "：" + currEquip.defence_min + "-" + currEquip.defence_max + "\n";
            nextMessage += IntensifyUtil.switchProStringToName("defence") + "：[279A38]" + newEquip.defence_min + "-" + newEquip.defence_max + "[-]\n";
        }
        // Both labels are reset before appending, so switching items does not stack old lines.
        FontConfig.changeNumLabel(currProText, "", 20);
        FontConfig.changeNumLabel(nextProText, "", 20);
        currProText.text += curMessage;
        nextProText.text += nextMessage;
        currentEquip.gameObject.SetActive(true);
        // This runs before newEquip.bind is assigned, so resultBind reflects the material on hand
        // for this item.
        updateMaterial();
        currentEquip.Value = currEquip;
        //设置升级装备数据
        newEquip.intensifyLevel = currEquip.intensifyLevel;
        newEquip.luckValue = currEquip.luckValue;
        newEquip.bind = resultBind;
        newEquip.washInfo = currEquip.washInfo;
        newEquip.jewel_list = currEquip.jewel_list;
        newEquip.specialJewel = currEquip.specialJewel;
        newEquip.superInfo = currEquip.superInfo;
        nextEquip.Value = newEquip;
    }

    /// <summary>
    /// 更新升橙材料
    /// </summary>
    public void updateMaterial()
    {
		// Returns at once when no item is selected, leaving the cost widgets as they are.
		if(currEquip == null) return;
        FontConfig.changeNumLabel(materialText, "", 20);
        materialText.gameObject.SetActive(true);
        moneyLabel.gameObject.SetActive(true);
        List<object> list = JsonUtil.getMiniObject(objData, "uprising_cost") as List<object>;
        // Both flags are reset on every call, so the result depends only on the current item and
        // the inventory.
        isEnough = true;
        resultBind = 2;
        materialText.text += LanUtil.getValue(100505);
        int color = currEquip.color;
        int cost_money = 0;


        // Uses the first cost row whose equip_lvl equals the item's use level. If no row matches,
        // no material is added, cost_money stays 0, and resultBind keeps 2 unless the item is
        // bound forever.
        for (int i = 0; i < list.Count; i++)
        {
            if (JsonUtil.getInt(list, i + ".equip_lvl") == currEquip.use_lvl)
            {
                // Costs are indexed by color minus 4 and part minus 1. For example, a color 5 item
                // in part 3 matched at row 2 reads "2.item.1.2". Entry 0 of that path is the
                // material id and entry 1 is the count.
                var item_cost = JsonUtil.getMiniObject(list, i + ".item." + (color - 4) + "." + (currEquip.part - 1)) as List<object>;
                materialId = JsonUtil.getInt(item_cost, "0") + "";
                materialText.text += ToolUtil.makeMaterialString(materialId, JsonUtil.getInt(item_cost, "1"), materialText);
                // The money cost uses the same color and part indexing under cost_money.
                cost_money = JsonUtil.getInt(list, i + ".cost_money." + (color - 4) + "." + (currEquip.part - 1));
                moneyLabel.setText(MoneyConfig.makeMoneyString(cost_money, 4, true, "563311"));
                // isEnough turns false when the general material check fails for this id and
                // count.
                if (!ToolUtil.isEnoughMaterial(JsonUtil.getInt(item_cost, "0") + "", JsonUtil.getInt(item_cost, "1")))
                    isEnough = false;

                // A bind-2 item keeps bind 2 only when the bound material on hand covers the cost;
                // otherwise it becomes bind 0.
                if (currEquip.bind == ToolUtil.BINDED)
                {
                    if (ToolUtil.IsEnoughBindMaterial(materialId, JsonUtil.getInt(item_cost, "1")))
                        resultBind = 2;
                    else
                        resultBind = 0;
                }
                else if (currEquip.bind == ToolUtil.UN_BIND)
                {
                    // An unbound item is predicted unbound (0) regardless of the material on hand.
                    resultBind = 0;
                }
                break;
            }
        }

        // Checked after the loop, so a forever-bound item yields 4 even when no cost row matched.
        if (currEquip.bind == ToolUtil.BINDED_FOREVER)
            resultBind = 4;

        // Shows the amount GetLackCopperGold derives from cost_money. The label is visible only
        // while auto use is checked.
        goldlabel.setText(MoneyConfig.makeMoneyString(PackListUtil.GetLackCopperGold(cost_money), 3, true, "563311"));
    }

    private void onOneBtnClick(GameObject gameObject)
    {
        // Asks for confirmation first only when a bound item would lose its binding, with
        // SendOneMsg as the accept callback. Every other case sends directly.
        if (currEquip.bind == ToolUtil.BINDED && resultBind == 0)
        {
            MyAlert.getInstance().showWindow(LanUtil.getValue("108151"), SendOneMsg, "", null, 0, false, 24, 400, 250, null);
        }
        else
            SendOneMsg();
    }

    private void SendOneMsg()
    {
        currData = new Hashtable();
        currData.Add("id", currEquip.id);
        currData.Add("packType", currEquip.packType);
        currData.Add("index", currEquip.index);
        // The checkbox state is sent as 1 or 0.
        currData.Add("autoBuy", System.Convert.ToInt32(autoUseBox.Selected));
        AppFacade.getInstance().SendNotification("s_ToOrange", currData);
    }

    internal void rToOrange(int newId)
    {
        // newEquip is replaced by the item looked up from the given id, and that item's name goes
        // into the success alert.
        newEquip = MoreUtil.PackVo(newId.ToString()) as EquipVO;
        OperateAlert.getInstance().show(LanUtil.getValue("100565") + newEquip.name);
        // Any previous effect is removed first, so at most one success effect exists.
        RemoveEffect();
        upgradeSuccessEffect = UICreate.createEffect(emi, UrlManager.ModelPath("GUI_shengJie", "effects/equipEffect"), 345, -140);
        upgradeSuccessEffect.SetScale(0.9f, 1, 1);
        // PlayEffectEnd is scheduled through FrameTimerManager with 65 and 1. destroy removes it
        // if it has not run yet.
        FrameTimerManager.getInstance().add(65, 1, PlayEffectEnd);
    }

    private void PlayEffectEnd()
    {
        if (currentEquip != null)
            currentEquip.Value = null;
        if (nextEquip != null)
            nextEquip.Value = null;
        currEquip = null;
        materialText.gameObject.SetActive(false);
        getMaterial.gameObject.SetActive(false);
        moneyLabel.gameObject.SetActive(false);
        oneBtn.gameObject.SetActive(false);
        FontConfig.changeNumLabel(currProText, "", 20);
        FontConfig.changeNumLabel(nextProText, "", 20);
        //移除已经选择了的物品
        if (PlayerEquipBase.selectCell != null)
        {
            // The shared selected cell is deselected and cleared before RefreshData, so the
            // upgraded slot does not stay highlighted.
            PlayerEquipBase.selectCell.selected(false);
            PlayerEquipBase.selectCell = null;
        }
        updateMaterial();
        equipPanel.RefreshData();
        // The success effect is removed at the end of the timed reset.
        RemoveEffect();
    }

    private void RemoveEffect()
    {
        // Each effect's GameObject is destroyed and its field nulled, so a second call does
        // nothing.
        if (upGradeEffect != null)
        {
            Destroy(upGradeEffect.gameObject);
            upGradeEffect = null;
        }
        if (upgradeSuccessEffect != null)
        {
            Destroy(upgradeSuccessEffect.gameObject);
            upgradeSuccessEffect = null;
        }
    }
}
