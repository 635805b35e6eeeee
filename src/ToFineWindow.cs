/*
 * Builds and drives an equipment refining window. initUI lays out a selected item beside the item
 * whose id is 100 higher. setEquipData fills both sides with stats, and updateMaterial looks up
 * the material and money cost in the static objData config slice. The refine button packs the
 * item's id, pack type, index and auto-buy flag into a Hashtable and sends it as "s_ToFine".
 * rToFine receives the new item id, plays a success effect and schedules PlayEffectEnd, which
 * clears the selection and refreshes the equipment panel. currEquip, newEquip, materialId and
 * resultBind carry state between these steps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
using PureMVC.Patterns;//引用puremvc类  

public class ToFineWindow : Window
{
    private ToFineMediator mediator;
    /// <summary>
    /// Config slice that initUI reads from IntensifyConfig under key "15". It is static, so every
    /// instance shares it, and updateMaterial reads its "uprising_cost" list.
    /// </summary>
    public static Dictionary<string, object> objData;
    public PlayerEquipPanel equipPanel;
    private EquipVO currEquip;
    private EquipVO newEquip;
    private Hashtable currData;
    private EquipImage currentEquip;
    private UILabel currProText;
    private UILabel nextProText;
    private EquipImage nextEquip;
    private UILabel materialText;
    private UILabel getMaterial;
    private Button oneBtn;
    private Button goToOrangeBtn;
    private Button goToGoldBtn;
    private CheckBox autoUseBox;
    private bool isEnough = false;
    /// <summary>
    /// Bind value given to the preview item. updateMaterial resets it to 2 and may change it to 0
    /// or 4. onOneBtnClick asks for confirmation when a bound item would get 0.
    /// </summary>
    private int resultBind = 2; 
    private MoneyLabel moneyLabel;
    private MoneyLabel goldlabel;

    private UISprite bgSprite;
    private UISprite bg_up1;
    private UISprite rightArrow;
    /// <summary>
    /// Material item id found by updateMaterial; OnTipsClick uses it to look up the description
    /// shown in the tips panel.
    /// </summary>
    private string materialId;
    private UILabel label;
    private ButtonList buttonList;
    private UIEffect upGradeEffect;
    private UIEffect upgradeSuccessEffect;

    private UILabel tipsLabel;

    /// <summary>
    /// initUI runs before the mediator is created and registered, so the controls exist before the
    /// window can be reached through notifications.
    /// </summary>
    protected override void OnStart()
    {
        isHaveModel = true;
        initUI();
        mediator = new ToFineMediator(this);
        AppFacade.getInstance().RegisterMediator(mediator);
    } 

    /// <summary>
    /// Tears down in this order: the equipment panel, any running effects, and the pending
    /// PlayEffectEnd timer so it cannot fire on a destroyed window. Unused assets are unloaded and
    /// the mediator unregistered before the base cleanup.
    /// </summary>
    public override void destroy()
    {
        if (equipPanel != null)
        {
            equipPanel.dispose();
            equipPanel = null;
        }
        RemoveEffect();
        FrameTimerManager.getInstance().remove(PlayEffectEnd);
        LoadManager.UnloadUnusedAssets();
        AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
        base.destroy();
    }

    private void initUI()
    {
        setSize(978, 510);
        gameObject.name = "EquipToFine";
        // When the config is missing nothing is built, and every control field stays null.
        if (IntensifyConfig.getConfig() == null)
        {

        }
        else
        {
            //获取配置表中橙炼金额物品相关
            objData = JsonUtil.getMiniObject(IntensifyConfig.getConfig(), "15") as Dictionary<string, object>;

            bgSprite = UICreate.createUISprite(imageContain.gameObject, "defaultBaseboard1", 350, -331);
            bgSprite.SetDimensions(615, 470);
            bgSprite.name = "bgSprite";
            bgSprite.depth = 0;

            bg_up1 = UICreate.createUISprite(bgSprite.gameObject, "defaultBaseboard12", 0, 23);
            bg_up1.SetDimensions(600, 400);
            bg_up1.depth = bgSprite.depth + 1;

            rightArrow = UICreate.createUISprite(imageContain.gameObject, "rightArrow", 360, -185);
            rightArrow.SetDimensions(105, 60);
            rightArrow.name = "rightArrow";
            rightArrow.depth = 1;

            // This GameObject variable holds the currentEquip slot here and is reused below for
            // nextEquip.
            GameObject nextEquipObject = new GameObject();
            currentEquip = nextEquipObject.AddComponent<EquipImage>();
            nextEquipObject.name = "currentEquip";
            nextEquipObject.layer = content.layer;
            nextEquipObject.transform.parent = content.transform;
            currentEquip.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
            currentEquip.setLocation(190, -137);
            currentEquip.cellType = (int)CellType.PackType.CircularAni;
            currentEquip.setPackImageDepth(3);
            currentEquip.showItemCount = false;

            // label is reused for both caption labels, so only the second one stays referenced.
            label = UICreate.createYellowLabel1(content, LanUtil.getValue(100571), 150, -190, 100, 30, 20);
            label.depth = 3;
            label.name = "currentLabel";

            currProText = UICreate.createLabel(content, "", 0, 0, 100, 30, 20);
            currProText.name = "currProText";
            currProText.spacingY = 5;
            currProText.pivot = UIWidget.Pivot.TopLeft;
            currProText.transform.localPosition = new Vector3(150, -210);
            currProText.depth = 2;

            label = UICreate.createYellowLabel1(content, LanUtil.getValue(100572), 460, -190, 100, 30, 20);
            label.depth = 3;
            label.name = "nextLabel"; 

            nextProText = UICreate.createLabel(content, "", 0, 0, 100, 30, 20);
            nextProText.name = "nextProText";
            nextProText.spacingY = 5;
            nextProText.alignment = NGUIText.Alignment.Left;
            nextProText.pivot = UIWidget.Pivot.TopLeft;
            nextProText.transform.localPosition = new Vector3(460, -210);
            nextProText.depth = 2;

            nextEquipObject = new GameObject();
            nextEquip = nextEquipObject.AddComponent<EquipImage>();
            nextEquipObject.name = "nextEquip";
            nextEquipObject.layer = content.layer;
            nextEquipObject.transform.parent = content.transform;
            nextEquip.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
            nextEquip.setLocation(500, -137);
            nextEquip.setPackImageDepth(3);
            nextEquip.cellType = (int)CellType.PackType.CircularAni;
            nextEquip.showItemCount = false;

            // materialText, getMaterial, moneyLabel and oneBtn start hidden. setEquipData and
            // updateMaterial show them, and PlayEffectEnd hides them again.
            materialText = UICreate.createLabel(content, "", 0, 0, 100, 30, 20);
            materialText.name = "materialText";
            materialText.fontSize = 22;
            materialText.pivot = UIWidget.Pivot.Center;
            materialText.transform.localPosition = new Vector3(355, -300, 0);
            materialText.depth = 3;
            materialText.gameObject.SetActive(false);

            getMaterial = UICreate.CreateUnderlineLabel(content, LanUtil.getValue(100574), 560, -500, OnTipsClick, 100, 30, 20);
            getMaterial.name = "getMaterial";
            getMaterial.depth = 3;
            getMaterial.gameObject.SetActive(false);

            moneyLabel = UICreate.createMoneyLabel(content, 0, 286, -350, -0.01f);
            moneyLabel.setDepth(1);
            moneyLabel.gameObject.SetActive(false);

            oneBtn = UICreate.createButton(content, "button", 0, 0, 125, 60, 24);
            oneBtn.setText("精炼");
            oneBtn.name = "oneBtn";
            oneBtn.setSize(125, 60);
            oneBtn.setLocation(355, -415, -10);
            oneBtn.onClick = onOneBtnClick;
            oneBtn.setDepth(2);
            oneBtn.gameObject.SetActive(false);

            goToOrangeBtn = UICreate.createButton(content, "button", 0, 0, 125, 60, 24);
            goToOrangeBtn.setText("前往橙炼");
            goToOrangeBtn.name = "goToOrangeBtn";
            goToOrangeBtn.setSize(125, 60);
            goToOrangeBtn.setLocation(160, -415, -10);
            // The other module's menuOpen is sent first, then a second menuOpen for "EquipToFine"
            // with -1. goToGoldBtn does the same with "EquipToGold".
            goToOrangeBtn.onClick = (btnObj) =>
                {
                    AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("EquipToOrange"));
                    AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("EquipToFine", -1));
                };
            goToOrangeBtn.setDepth(2);

            goToGoldBtn = UICreate.createButton(content, "button", 0, 0, 125, 60, 24);
            goToGoldBtn.setText("前往淬炼");
            goToGoldBtn.name = "goToGoldBtn";
            goToGoldBtn.setSize(125, 60);
            goToGoldBtn.setLocation(542, -415, -10);
            goToGoldBtn.onClick = (btnObj) =>
                {
                    AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("EquipToGold"));
                    AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("EquipToFine", -1));
                };
            goToGoldBtn.setDepth(2);

            // Its state becomes the autoBuy flag (0 or 1) in SendOneMsg; onBoxChange shows
            // goldlabel only while it is ticked.
            autoUseBox = UICreate.createCheckBox(content, "checkbox", 0, 0);
            autoUseBox.name = "autoUseBox";
            autoUseBox.setLocation(66, -496, 0);
            autoUseBox.setText(LanUtil.getValue("108153"));
            autoUseBox.onStateChange = onBoxChange;
            goldlabel = UICreate.createMoneyLabel(content, 3, 380, -500, -0.01f);
            goldlabel.setDepth(1);
            goldlabel.gameObject.SetActive(false);


            GameObject toJewelBtn = new GameObject();
            buttonList = toJewelBtn.AddComponent<ButtonList>();
            toJewelBtn.name = "ButtonList";
            toJewelBtn.layer = content.layer;
            toJewelBtn.transform.parent = content.transform;
            buttonList.setType(7, "EquipToOrange");
            GameObject selectPanel = new GameObject();
            equipPanel = selectPanel.AddComponent<PlayerEquipPanel>();
            selectPanel.name = "PlayerequipPanel";
            equipPanel.showType = 3;
            // 0 when some worn slot holds a refinable item and 1 otherwise, as computed by
            // CheckIsHasCanHandle.
            equipPanel.selectIndex = CheckIsHasCanHandle();

            // This is a static field, so it applies to every PlayerEquipPanel, not just this one.
            PlayerEquipPanel.type = HandleType.ToFine;
            selectPanel.transform.parent = content.transform;
            equipPanel.transform.localPosition = new Vector3(680, -60, 0);

            tipsLabel = UICreate.createColorLabel(content, "50级或以上的橙色装备可精炼成红色装备", 85, -75);
            tipsLabel.name = "tipsLabel";
            tipsLabel.depth = 3;
        } 
    }

    private void onBoxChange(bool state)
    {
        goldlabel.gameObject.SetActive(autoUseBox.Selected);
    }

    // 排查有没有可精炼的装备
    private int CheckIsHasCanHandle()
    {
 
        // Checks slots 1 to 12 of PlayerInfoUtil.equipList, skips empty slots, and stops at the
        // first refinable item.
        for (int i = 1; i <= 12; i++)
        { 
            if (PlayerInfoUtil.equipList.ContainsKey(i))
            { 
                if (PlayerEquipPanel.isCanToFine(PlayerInfoUtil.equipList[i]))
                {
                    return 0;
                }
            }
        }
        // Reached only when none of the 12 slots holds a refinable item.
        return 1;
    }

    private void OnTipsClick(GameObject go)
    {
        // getMaterial becomes visible only through setEquipData, which runs updateMaterial to set
        // materialId first.
        string des = MoreUtil.getVoById(materialId).outputDes;
        TipsPanel.getInstance().ShowWindow(des, "", 170, 150, 22, 20, -40);
    }

    public void setEquipData(object body)
    { 
        // Anything isCanToFine refuses gets an alert and leaves the view unchanged.
        if (!PlayerEquipPanel.isCanToFine(body as EquipVO))
        {
            OperateAlert.getInstance().show(LanUtil.getValue("100564"));
            return;
        } 

        oneBtn.gameObject.SetActive(true);
        getMaterial.gameObject.SetActive(true);
        
        currEquip = body as EquipVO;
        // The refined item is looked up by the id plus 100, so id "31005" gives "31105". The id
        // must be numeric or int.Parse throws.
        newEquip = MoreUtil.PackVo((int.Parse(currEquip.id) + 100).ToString()) as EquipVO;
        string currStr = "";
        string newStr = "";
        // Each stat appears only when the current item's value is above 0. The refined value is
        // wrapped in NGUI's [00ff00]...[-] color tags, and range stats print as min-max.
        if (currEquip.attack > 0)
        {
            currStr += IntensifyUtil.switchProStringToName("attack") + "：" + currEquip.attack + "\n";
            newStr += IntensifyUtil.switchProStringToName("attack") + "：[00ff00]" + newEquip.attack + "[-]\n";
        }

        if (currEquip.defence > 0)
        {
            currStr += IntensifyUtil.switchProStringToName("defence") + "：" + currEquip.defence + "\n";
            newStr += IntensifyUtil.switchProStringToName("defence") + "：[00ff00]" + newEquip.defence + "[-]\n";
        }

        if (currEquip.hp > 0)
        {
            currStr += IntensifyUtil.switchProStringToName("health") + "：" + currEquip.hp + "\n";
            newStr += IntensifyUtil.switchProStringToName("health") + "：[00ff00]" + newEquip.hp + "[-]\n";
        }

        if (currEquip.hit > 0)
        {
            currStr += IntensifyUtil.switchProStringToName("hit") + "：" + currEquip.hit + "\n";
            newStr += IntensifyUtil.switchProStringToName("hit") + "：[00ff00]" + newEquip.hit + "[-]\n";
        }

        if (currEquip.dodge > 0)
        {
            currStr += IntensifyUtil.switchProStringToName("dodge") + "：" + currEquip.dodge + "\n";
            newStr += IntensifyUtil.switchProStringToName("dodge") + "：[00ff00]" + newEquip.dodge + "[-]\n";
        }

        if (currEquip.crit > 0)
        {
            currStr += IntensifyUtil.switchProStringToName("crit") + "：" + currEquip.crit + "\n";
            newStr += IntensifyUtil.switchProStringToName("crit") + "：[00ff00]" + newEquip.crit + "[-]\n";
        }

        if (currEquip.toughness > 0)
        {
            currStr += IntensifyUtil.switchProStringToName("toughness") + "：" + currEquip.toughness + "\n";
            newStr += IntensifyUtil.switchProStringToName("toughness") + "：[00ff00]" + newEquip.toughness + "[-]\n";
        }

        if (currEquip.attack_min > 0)
        {
            currStr += IntensifyUtil.switchProStringToName("attack") + "：" + currEquip.attack_min + "-" + currEquip.attack_max + "\n";
            newStr += IntensifyUtil.switchProStringToName("attack") + "：[00ff00]" + newEquip.attack_min + "-" + newEquip.attack_max + "[-]\n";
        }

        if (currEquip.defence_min > 0)
        {
            currStr += IntensifyUtil.switchProStringToName("defence") + "：" + currEquip.defence_min + "-" + currEquip.defence_max + "\n";
            newStr += IntensifyUtil.switchProStringToName("defence") + "：[00ff00]" + newEquip.defence_min + "-" + newEquip.defence_max + "[-]\n";
        }

        // Both labels go through changeNumLabel with empty text before the built strings are
        // appended with +=.
        FontConfig.changeNumLabel(currProText,"", 20);
        FontConfig.changeNumLabel(nextProText, "", 20); 
        currProText.text += currStr;
        nextProText.text += newStr;
         
        currentEquip.gameObject.SetActive(true);
        // updateMaterial runs before newEquip.bind is assigned below, so the preview gets the
        // resultBind computed for this item.
        updateMaterial();
        currentEquip.Value = currEquip;
        
        // The preview copies the current item's enhancement level, luck, wash, jewel and super
        // data, so those carry over to the shown result.
        newEquip.intensifyLevel = currEquip.intensifyLevel;
        newEquip.luckValue = currEquip.luckValue;
        newEquip.bind = resultBind;
        newEquip.washInfo = currEquip.washInfo;
        newEquip.jewel_list = currEquip.jewel_list;
        newEquip.specialJewel = currEquip.specialJewel;
        newEquip.superInfo = currEquip.superInfo;
        nextEquip.Value = newEquip;
    }

    public void updateMaterial()
    {
        if (currEquip == null)
            return;

        FontConfig.changeNumLabel(materialText, "", 20);
        materialText.gameObject.SetActive(true);
        moneyLabel.gameObject.SetActive(true);

        // Uses the first "uprising_cost" entry whose equip_lvl equals the item's use_lvl. If none
        // matches, money stays 0, isEnough stays true and materialId keeps its old value.
        List<object> lvObj = JsonUtil.getMiniObject(objData, "uprising_cost") as List<object>;
        isEnough = true;
        resultBind = 2;
        int lvLength = lvObj.Count;       
        materialText.text += LanUtil.getValue(100505);   //消耗材料：
        int color = currEquip.color;
        int money = 0;
        for (int i = 0; i < lvObj.Count; i++)
        {
            if (JsonUtil.getInt(lvObj, i + ".equip_lvl") == currEquip.use_lvl)
            {
                // The material is a pair [item id, count] indexed by color minus 5 and part minus
                // 1. For entry 2, color 6 and part 3 the path is "2.item.1.2", and cost_money uses
                // the same indexes.
                List<object> materialObj = JsonUtil.getMiniObject(lvObj, i + ".item." + (color - 5) + "." + (currEquip.part - 1)) as List<object>;
                materialId = JsonUtil.getInt(materialObj, "0") + "";
                materialText.text += ToolUtil.makeMaterialString(materialId, JsonUtil.getInt(materialObj, "1"), materialText, 2,true);
                money = JsonUtil.getInt(lvObj, i + ".cost_money." + (color - 5) + "." + (currEquip.part - 1));
                moneyLabel.setText(MoneyConfig.makeMoneyString(money, 4, true, "563311"));
                // isEnough drops to false when isEnoughMaterial reports the material short.
                if (!ToolUtil.isEnoughMaterial(JsonUtil.getInt(materialObj, "0") + "", JsonUtil.getInt(materialObj, "1")))
                    isEnough = false;

                // A BINDED item keeps resultBind 2 only when enough bound material exists,
                // otherwise 0. An UN_BIND item gets 0, and any other bind value keeps 2.
                if (currEquip.bind == ToolUtil.BINDED)
                {
                    if(ToolUtil.IsEnoughBindMaterial(materialId, JsonUtil.getInt(materialObj, "1")))
                    resultBind = 2;
                    else
                        resultBind = 0;
                }
                else if (currEquip.bind == ToolUtil.UN_BIND)
                {
                    resultBind = 0;
                }
                break;
            }
        }

        // BINDED_FOREVER overrides whatever the loop chose, even when no cost entry matched.
        if (currEquip.bind == ToolUtil.BINDED_FOREVER)
            resultBind = 4;

        // Shows the amount GetLackCopperGold derives from the money cost; the label is visible
        // only while autoUseBox is ticked.
        goldlabel.setText(MoneyConfig.makeMoneyString(PackListUtil.GetLackCopperGold(money), 3, true, "563311"));
    }

    private void onOneBtnClick(GameObject gameObject)
    {
        // 根据精练提示绑定消息来提醒玩家
        if (currEquip.bind == ToolUtil.BINDED && resultBind == 0)
        {
            // SendOneMsg is passed as the dialog's callback instead of being called directly.
            MyAlert.getInstance().showWindow(LanUtil.getValue("108151"), SendOneMsg, "", null, 0, false, 24, 400, 250);
        }
        else
            SendOneMsg();
    }

    private void SendOneMsg()
    {
        // Builds a fresh Hashtable each time. Its keys match those ToGoldProxy.sToGold reads, and
        // autoBuy is the checkbox state converted to 0 or 1.
        currData = new Hashtable();
        currData.Add("id", currEquip.id);
        currData.Add("packType", currEquip.packType);
        currData.Add("index", currEquip.index);
        currData.Add("autoBuy", Convert.ToInt32(autoUseBox.Selected)); 
        AppFacade.getInstance().SendNotification("s_ToFine", currData);
    }

    internal void rToFine(int newId)
    {
        // newId comes from the server reply. The view shows the new item's name, replaces any
        // running effect with the success effect, then registers PlayEffectEnd with the frame
        // timer using 65 and 1.
        newEquip = MoreUtil.PackVo(newId.ToString()) as EquipVO;
        OperateAlert.getInstance().show( "成功精炼为" + newEquip.name); 

        RemoveEffect();
        upgradeSuccessEffect = UICreate.createEffect(content, UrlManager.ModelPath("GUI_jinglian_chenggongZITI", "effects/equipEffect"), 345, -140);
        upgradeSuccessEffect.SetScale(.9f, 1, 1);
        FrameTimerManager.getInstance().add(65, 1, PlayEffectEnd);
    }

    private void PlayEffectEnd()
    {
        // Clears both item slots and the current item so the next pick starts empty.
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
        // PlayerEquipBase shares this static selection; it is deselected and cleared so no cell
        // stays highlighted.
        if (PlayerEquipBase.selectCell != null)
        {
            PlayerEquipBase.selectCell.selected(false);
            PlayerEquipBase.selectCell = null;
        }

        //重新计算
        updateMaterial();
        // Refreshes the panel because the refined item has changed.
        equipPanel.RefreshData();
        // Removes the success effect created in rToFine.
        RemoveEffect();
    }

    private void RemoveEffect()
    {
        // Each effect is destroyed and its field set to null, so a second call does nothing.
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
} 
