/*
 * Lets the player place two pieces of equipment in two slots and send a request that carries the
 * selected enhancement, wash and luck attributes between them. The file also holds the gem-slot
 * cell, its data holder, the command and the mediator used by the inlay screen. EquipInheritWindow
 * fills slot 0 (baseVo) first, narrows the equipment list to items of the same part and career,
 * then fills slot 1 (inheritVo) and prices the material from config. The inherit button runs
 * confirmation steps next1 to next4, each deferred once through Invoke, before SendInheritMsg
 * posts the request, and rInheritEquip reloads both slots afterwards. InlayCell turns a click on
 * an add button followed by a click on a gem into an sAddJewel notification; InlayCommand hands
 * that to InlayProxy, and InlayMediator routes replies back to InlayWindow.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

/// <summary>
/// baseVo and inheritVo are static, so they outlive a single window; destroy clears them, and
/// SetImageData relies on them being null when a fresh window opens.
/// </summary>
public class EquipInheritWindow : Window
{
    /// <summary>
    /// Bit mask sent as "operate": the sum of the names 1, 2 and 4 of the ticked check boxes,
    /// rebuilt in SendInheritMsg.
    /// </summary>
    private int operateType = 0;

    /// <summary>
    /// Section "11" of the intensify config; supplies cost_item, the cost_num.* counts and the rule
    /// text.
    /// </summary>
    private Dictionary<string, object> configData;
    private ButtonList buttonList;        //左側功能選項按鈕組
    public PlayerEquipPanel equipPanel;       //右側道具列表

    private UISprite bgSprite;
    private CustomInlayButton closeBtn;
    private List<CustomInlayButton> btnList;

    /// <summary>
    /// Holds the last EquipImage built in InitUI, which is also equipList[1]; the slots themselves
    /// are read through equipList.
    /// </summary>
    private EquipImage baseImage;
    /// <summary>
    /// Two slots: index 0 shows baseVo and index 1 shows inheritVo; btnList holds the close button
    /// with the same index.
    /// </summary>
    private List<EquipImage> equipList;

    private UISprite rightArrow;
    private CheckBox checkBox;
    private UILabel materialText;
    private Button inheritBtn;

    private UILabel label;
    private CheckBox autoUseBox;

    private MoneyLabel moneylabel;

    /// <summary>
    /// Order matters: index 0 is enhancement (name "1"), 1 is wash (name "2"), 2 is luck (name
    /// "4"); IsCanHandle, UpdateCheckBox and next1 to next3 address the boxes by index.
    /// </summary>
    private List<CheckBox> checkList;

    private UILabel ruleLabel;

    public static EquipVO baseVo;

    public static EquipVO inheritVo;
    /// <summary>
    /// Filtered list last sent to the equipment panel, as EquipListData entries; SetNewListData may
    /// replace it.
    /// </summary>
    private List<object> newListData;

    /// <summary>
    /// Gold price of the material times the number needed; 0 while slot 1 is empty.
    /// </summary>
    private int itemCost;
    /// <summary>
    /// True when the bag holds at least the number of material items needed.
    /// </summary>
    private bool isEnough;
    private string materialId;

    /// <summary>
    /// Set by next4 and ORed into the autoBuy field of the request.
    /// </summary>
    private bool ISUseGold = false;
    /// <summary>
    /// Shared by next2, next3 and next4: 0 means the step has not yet been deferred, 1 means this
    /// call is the deferred one.
    /// </summary>
    private int k = 0;

    private UIEffect chenggongEffect;
    /// <summary>
    /// True when at least one ticked option applies to baseVo; OnBtnClick refuses the request while
    /// it is false.
    /// </summary>
    private bool isCanHandle;

    /// <summary>
    /// The config and lists must exist before InitUI adds to them; the mediator is registered
    /// before the UI is built.
    /// </summary>
    protected override void OnStart()
    {
        base.OnStart();

        configData = JsonUtil.getMiniObject(IntensifyConfig.getConfig(), "11") as Dictionary<string, object>;
        checkList = new List<CheckBox>();
        equipList = new List<EquipImage>();
        btnList = new List<CustomInlayButton>();

        setSize(978, 510);

        AppFacade.getInstance().RegisterMediator(new EquipInheritMediator(this));
        InitUI();

    }

    private void InitUI()
    {
        GameObject buttonListGo = new GameObject();
        buttonList = buttonListGo.AddComponent<ButtonList>();
        buttonListGo.name = "ButtonList";
        buttonListGo.layer = content.layer;
        buttonListGo.transform.parent = content.transform;
        buttonList.setType(7, "EquipInherit");

        bgSprite = UICreate.createUISprite(imageContain.gameObject, "defaultBaseboard1", 350, -331);
        bgSprite.SetDimensions(622, 470);
        bgSprite.name = "bgSprite";
        bgSprite.depth = 0;
        UISprite baseBgSprite = UICreate.createUISprite(bgSprite.gameObject, "defaultBaseboard12", 0, 15);
        baseBgSprite.SetDimensions(600, 420);
        baseBgSprite.name = "bgSprite1";
        baseBgSprite.depth = 0;

        // Builds both slots 300 units apart, each with a hidden close button named closeBtn_0 or
        // closeBtn_1; OnCloseClick finds the slot by that name.
        for (int i = 0; i < 2; i++)
        {
            GameObject baseObject = new GameObject();
            baseImage = baseObject.AddComponent<EquipImage>();
            baseObject.name = "baseImage_" + i;
            baseObject.layer = content.layer;
            baseObject.transform.parent = content.transform;
            baseImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
            baseImage.setLocation((200 + i * 300), -140, 0);
            baseImage.setPackImageDepth(3);
            baseImage.cellType = CellType.Cell_Prop;
            baseImage.showItemCount = false;
            equipList.Add(baseImage);

            CustomInlayButton closeBtn = UICreate.createCustomInlayButton(baseImage.gameObject, "closeBtn_" + i, "closeBtn", "closeBtn", "",
                40, 40, OnCloseClick, "commonEquip");
            closeBtn.setSize(40, 40);
            closeBtn.setDepth(10);
            closeBtn.gameObject.SetActive(false);
            btnList.Add(closeBtn);

        }

        rightArrow = UICreate.createUISprite(imageContain.gameObject, "rightArrow", 355, -190);
        rightArrow.SetDimensions(105, 63);
        rightArrow.name = "rightArrow";
        rightArrow.depth = 1;

        equipPanel = UICreate.create<PlayerEquipPanel>(content, 0, 0, 0);
        equipPanel.name = "PlayerequipPanel";
        equipPanel.showType = 3;
        equipPanel.selectIndex = 1;
        // Static value that FilterData copies into every EquipListData it builds.
        PlayerEquipPanel.type = HandleType.Inherit;
        equipPanel.transform.parent = content.transform;
        equipPanel.transform.localPosition = new Vector3(680, -55, 0);
        
        label = UICreate.createYellowLabel(content, LanUtil.getValue(107671), 0, 0);
        label.name = "label";
        label.fontSize = 20;
        label.transform.localPosition = new Vector3(190, -235, 0);
        checkBox = UICreate.createCheckBox(content, "checkbox", 0, 0);
        // Check box names are the bit values summed in SendInheritMsg; all three start ticked and
        // UpdateCheckBox corrects them once an item is placed.
        checkBox.name = "1";
        checkBox.setLocation(300, -235);
        checkBox.setText(LanUtil.getValue(107672));
        checkBox.onClick += OnCheckBoxClick;
        checkBox.Selected = true;
        checkList.Add(checkBox);

        checkBox = UICreate.createCheckBox(content, "checkbox", 0, 0);
        checkBox.name = "2";
        checkBox.setLocation(300, -285);
        checkBox.onClick += OnCheckBoxClick;
        checkBox.setText(LanUtil.getValue(107673));
        checkBox.Selected = true;
        checkList.Add(checkBox);

        checkBox = UICreate.createCheckBox(content, "checkbox", 0, 0);
        checkBox.name = "4";
        checkBox.setLocation(300, -335);
        checkBox.onClick += OnCheckBoxClick;
        checkBox.setText(LanUtil.getValue(107674));
        checkBox.Selected = true;
        checkList.Add(checkBox);

        materialText = UICreate.createLabel(content, "", 0, 0, 100, 30, 20);
        materialText.name = "materialText";
        materialText.fontSize = 22;
        materialText.pivot = UIWidget.Pivot.Center;
        materialText.transform.localPosition = new Vector3(355, -385, 0);

        inheritBtn = UICreate.createButton(content, "button", 0, 0, 125, 60, 24);
        inheritBtn.setText(LanUtil.getValue("107670"));
        inheritBtn.name = "inheritBtn";
        inheritBtn.setSize(125, 60);
        inheritBtn.setLocation(350, -440, -10);
        inheritBtn.setDepth(2);
        inheritBtn.onClick = OnBtnClick;

        autoUseBox = UICreate.createCheckBox(content, "checkbox", 0, 0);
        autoUseBox.name = "autoUseBox";
        autoUseBox.setLocation(66, -496);
        autoUseBox.setText(LanUtil.getValue(100575));
        // OnAutoUseChange also records the choice under the InheritEquip key that next4 reads.
        autoUseBox.onStateChange = OnAutoUseChange;

        // OnAutoUseChange hides this label unless auto-use is ticked.
        moneylabel = UICreate.createMoneyLabel(content, 3, 310, -496, -0.01f);
        moneylabel.setDepth(1);

        ruleLabel = UICreate.CreateUnderlineLabel(content, LanUtil.getValue(100582), 560, -498, OnLabelClick);
        ruleLabel.depth = 3;
        ruleLabel.name = "ruleLabel";
    }

    /// <summary>
    /// Runs only once an item sits in slot 0. Ticking a box whose attribute baseVo lacks shows an
    /// alert and unticks it again, while unticking passes without checks; either way isCanHandle is
    /// recomputed.
    /// </summary>
    private void OnCheckBoxClick(GameObject go)
    {
        if (baseVo == null)
            return;

        CheckBox cb = go.GetComponent<CheckBox>();
        if (cb != null && cb.Selected)
        {
            if (go.name == "1" && baseVo.intensifyLevel <= 0)
            {
                OperateAlert.getInstance().show(LanUtil.getValue(107678));
                cb.Selected = false;
            }
            if (go.name == "2" && !baseVo.isWashed())
            {
                OperateAlert.getInstance().show(LanUtil.getValue(107679));
                cb.Selected = false;
            }
            if (go.name == "4" && baseVo.luckValue <= 0)
            {
                OperateAlert.getInstance().show(LanUtil.getValue(107680));
                cb.Selected = false;
            }
        }
        IsCanHandle();
    }

    /// <summary>
    /// Number of ticked boxes, from 0 to 3.
    /// </summary>
    private int GetSelectCount()
    {
        int count = 0;
        for (int i = 0; i < checkList.Count; i++)
        {
            if (checkList[i].Selected)
                count++;
        }
        return count;
    }

    /// <summary>
    /// Walks the ticked boxes in order, setting isCanHandle from each one's attribute and stopping
    /// at the first that applies. Example: boxes 0 and 2 ticked, intensifyLevel 0 and luckValue 3:
    /// box 0 gives false, box 2 gives true and returns. With no box ticked the flag keeps its
    /// previous value. baseVo must be non-null.
    /// </summary>
    private void IsCanHandle()
    {
        for (int i = 0; i < checkList.Count; i++)
        {
            if (checkList[i].Selected)
            {
                if (i == 0)
                {
                    isCanHandle = baseVo.intensifyLevel >= 1;
                }
                if (i == 1)
                {
                    isCanHandle = baseVo.isWashed();
                }
                if (i == 2)
                {
                    isCanHandle = baseVo.luckValue >= 1;
                }

                if (isCanHandle) return;
            }
        }
    }

    /// <summary>
    /// The first item received goes to slot 0 and rebuilds the list to matching items; the second
    /// goes to slot 1 and is taken out of that list. Further items are ignored until a slot is
    /// closed.
    /// </summary>
    internal void SetImageData(object body)
    {
        EquipVO vo = body as EquipVO;
        if (baseVo == null)
        {
            baseVo = vo;
            equipList[0].Value = vo;
            btnList[0].gameObject.SetActive(true);
            RefreshEquipData(vo);
        }
        else
        {
            if (inheritVo != null)
                return;
            equipList[1].Value = vo;
            btnList[1].gameObject.SetActive(true);
            inheritVo = vo;
            HandleInheritVoFromList(1);
        }
        materialText.gameObject.SetActive(inheritVo != null);
        
        UpdateMaterial();
    }

    /// <summary>
    /// Ticks each box exactly when baseVo has that attribute, so every ticked box then applies and
    /// isCanHandle is set to true; with nothing ticked, the select-count check in OnBtnClick still
    /// stops the request.
    /// </summary>
    private void UpdateCheckBox()
    {
        if (baseVo == null) return;

        // The Unity object checks skip boxes that have already been destroyed.
        if (checkList[0]) checkList[0].Selected = baseVo.intensifyLevel > 0;
        if (checkList[1]) checkList[1].Selected = baseVo.isWashed();
        if (checkList[2]) checkList[2].Selected = baseVo.luckValue > 0;
        isCanHandle = true;
    }

    /// <summary>
    /// The cost depends on slot 1 only. The count comes from config key
    /// cost_num.&lt;color&gt;.&lt;band&gt;, where band is (use_lvl - 20) / 10 in integer division;
    /// items below use level 20 need none. Example: color 4 and use_lvl 45 give band 2 and key
    /// cost_num.4.2.
    /// </summary>
    private void UpdateMaterial()
    {
        if (inheritVo != null)
        {
            materialId = JsonUtil.getString(configData, "cost_item");
            int itemNum = 0;
            if (inheritVo.use_lvl >= 20)
            {
                itemNum = JsonUtil.getInt(configData, "cost_num." + inheritVo.color + "." + (inheritVo.use_lvl - 20) / 10);
            }

            // Bag lookup for the material: its counts decides isEnough and its goldPrice sets the
            // gold shown.
            ToolVO tempVo = PackListUtil.getInstance().getVoInBag(materialId);
            if (tempVo.counts >= itemNum)
                isEnough = true;
            else
                isEnough = false;

            itemCost = tempVo.goldPrice * itemNum;

            materialText.text = LanUtil.getValue(100505) + ToolUtil.makeMaterialString(materialId, itemNum, materialText, 2, true);
        }
        else
            itemCost = 0;

        materialText.gameObject.SetActive(inheritVo != null);

        moneylabel.setText(MoneyConfig.makeMoneyString(itemCost, 3, false, "563311"));

        // Ends by re-syncing the check boxes, so every slot change also resets the ticks.
        UpdateCheckBox();
    }

    #region 列表数据过滤
    /// <summary>
    /// Type 1 drops inheritVo from the list sent to the panel; any other type resends every entry,
    /// which brings it back. newListData itself is left unchanged and keeps the full list. Does
    /// nothing before a list exists or while slot 1 is empty.
    /// </summary>
    private void HandleInheritVoFromList(int type)
    {
        if (newListData == null || inheritVo == null)
            return;
        List<object> tempList = new List<object>();

        for (int i = 0; i < newListData.Count; ++i)
        {
            EquipListData data = newListData[i] as EquipListData;
            if (type == 1 && data.equipVo == inheritVo)
            {
                continue;
            }
            tempList.Add(data);
        }

        // packType 1 selects the body list and 2 the pack list; other values send nothing, as in
        // FilterData.
        if (inheritVo.packType == 1)
            AppFacade.getInstance().SendNotification(MsgNameClient.GET_EQUIP_ON_BODY, tempList);
        else if (inheritVo.packType == 2)
            AppFacade.getInstance().SendNotification(MsgNameClient.GET_EQUIP_ON_PACK, tempList);
    }

    /// <summary>
    /// Builds the candidates from the same store as vo: equipped items for packType 1 (prefiltered,
    /// then tested again by FilterData), or bag equipment for packType 2.
    /// </summary>
    private void RefreshEquipData(EquipVO vo)
    {
        if (vo.packType == 1)
        {
            List<object> equipData = new List<object>();
            foreach (EquipVO temp in PlayerData.getInstance().data.equipList.Values)
            {
                if (isCanPut(vo, temp))
                {
                    equipData.Add(temp);
                }
            }

            FilterData(equipData, vo);
        }
        else if (vo.packType == 2)
        {
            FilterData(PackListUtil.getInstance().GetEquipOnPack(), vo);
        }
    }

    /// <summary>
    /// Keeps the entries that pass isCanPut against clickVo, wraps each as EquipListData, stores
    /// the result in newListData and pushes it to the matching panel list.
    /// </summary>
    private void FilterData(List<object> oldList, EquipVO clickVo)
    {
        newListData = new List<object>();
        int length = oldList.Count;
        for (int i = 0; i < length; ++i)
        {
            EquipVO data = oldList[i] as EquipVO;
            if (isCanPut(clickVo, data))
            {
                EquipListData vo = new EquipListData();
                vo.equipVo = oldList[i] as EquipVO;
                vo.type = PlayerEquipPanel.type;
                newListData.Add(vo);
            }
        }
        if (clickVo.packType == 1)
            AppFacade.getInstance().SendNotification(MsgNameClient.GET_EQUIP_ON_BODY, newListData);
        else if (clickVo.packType == 2)
            AppFacade.getInstance().SendNotification(MsgNameClient.GET_EQUIP_ON_PACK, newListData);
    }

    //相同职业、相同部位，根据右边比较左边
    private bool isCanPut(EquipVO left, EquipVO right)
    {
        // Reference comparison excludes clickVo itself; part and career must both match.
        if (right != left && right.part == left.part && right.career == left.career)
            return true;

        return false;
    }
    #endregion

    #region 点击操作
    /// <summary>
    /// Unticking writes false under InheritEquip, which makes next4 show its gold popup again when
    /// materials run short.
    /// </summary>
    private void OnAutoUseChange(bool state)
    {
        NoMoreTipsWindow.tipsDic2["InheritEquip"] = autoUseBox.Selected;
        moneylabel.gameObject.SetActive(autoUseBox.Selected);
    }

    /// <summary>
    /// Closing slot 0 empties both slots and refreshes the panel. Closing slot 1 first resends the
    /// full list and then empties the slot; the order matters because HandleInheritVoFromList
    /// returns early once inheritVo is null. Afterwards each close button is shown only while its
    /// slot holds an item.
    /// </summary>
    private void OnCloseClick(GameObject go)
    {
        for (int i = 0; i < btnList.Count; ++i)
        {
            if (go.name == btnList[i].name)
            {
                if (i == 0)
                {
                    equipList[0].Value = null;
                    baseVo = null;
                    equipList[1].Value = null;
                    inheritVo = null;
                    equipPanel.RefreshData();
                }
                else
                {
                    HandleInheritVoFromList(2);
                    equipList[1].Value = null;
                    inheritVo = null;
                }
            }

            btnList[i].gameObject.SetActive(equipList[i].Value != null);
        }

        // Recomputes the cost and the check boxes for the new slot state.
        UpdateMaterial();
    }

    /// <summary>
    /// IsInvoking is true while a deferred next step is pending, so clicks during the confirmation
    /// chain are dropped. The checks run in order: both slots filled, at least one box ticked, at
    /// least one ticked option applicable.
    /// </summary>
    private void OnBtnClick(GameObject go)
    {
        if (IsInvoking())
            return;

        if (baseVo == null || inheritVo == null)
        {
            OperateAlert.getInstance().show(LanUtil.getValue(107675));
            return;
        }

        if (GetSelectCount() == 0)
        {
            OperateAlert.getInstance().show(LanUtil.getValue(107676));
            return;
        }

        if (!isCanHandle)
        {
            OperateAlert.getInstance().show(LanUtil.getValue(107682));
            return;
        }

        next1();
    }

    /// <summary>
    /// First confirmation, shown when enhancement is ticked and slot 0's level is below slot 1's;
    /// confirming calls next2.
    /// </summary>
    private void next1()
    {
        if (checkList[0].Selected && baseVo.intensifyLevel < inheritVo.intensifyLevel)
            MyAlert.getInstance().showWindow(LanUtil.getValue("107681"), new MyAlert.ConfirmCallback(next2), "", null, 0, false, 24, 400, 250);
        else
            next2();
    }

    private void next2()
    {
        // The first entry bumps k and reruns this method 0.2 seconds later through Invoke; the
        // rerun resets k and does the work. next3 and next4 share the counter, which is back at 0
        // before the next step starts.
        if (k == 0)
        {
            k++;
            Invoke("next2", 0.2f);
            return;
        }
        k = 0;

        // Compares only the first current wash entry of each item, and only when slot 1 is washed.
        if (checkList[1].Selected && inheritVo.isWashed() && baseVo.washInfo.currWashInfo[0].currPro < inheritVo.washInfo.currWashInfo[0].currPro)
            MyAlert.getInstance().showWindow(LanUtil.getValue("107683"), new MyAlert.ConfirmCallback(next3), "", null, 0, false, 24, 400, 250);
        else
            next3();
    }

    private void next3()
    {
        if (k == 0)
        {
            k++;
            Invoke("next3", 0.2f);
            return;
        }
        k = 0;

        // Last confirmation, for luck, when slot 0's value is below slot 1's.
        if (checkList[2].Selected && baseVo.luckValue < inheritVo.luckValue)
            MyAlert.getInstance().showWindow(LanUtil.getValue("107684"), new MyAlert.ConfirmCallback(next4), "", null, 0, false, 24, 400, 250);
        else
            next4();
    }

    private void next4()
    {
        if (k == 0)
        {
            k++;
            Invoke("next4", 0.2f);
            return;
        }
        k = 0;

        // Gold use is decided here. With auto-use off and too few materials, ISUseGold is set and
        // the request goes out either from the popup's confirm callback or at once; otherwise
        // ISUseGold is cleared.
        if (!autoUseBox.Selected && !isEnough)
        {
            bool isTips = true;
            // The popup is shown only when no "InheritEquip" entry exists or it is false. With the
            // entry true (the player chose not to be asked again) the request is sent straight away.
            if (!NoMoreTipsWindow.tipsDic2.TryGetValue("InheritEquip", out isTips) || !isTips)
            {
                ISUseGold = true;
                NoMoreTipsWindow.boxShow = false;
                NoMoreTipsWindow.showPopup("InheritEquip", string.Format(LanUtil.getValue("100521"), itemCost, MoneyConfig.MONEY_TYPE_ARR[3]), SendInheritMsg, null,
                    LanUtil.getValue("100522"), LanUtil.getValue(105494));
            }
            else
            {
                ISUseGold = true;
                SendInheritMsg();
            }
        }
        else
        {
            ISUseGold = false;
            SendInheritMsg();
        }
    }

    /// <summary>
    /// Example: enhancement and luck ticked give operate 1 + 4 = 5. Slot 0 is sent as src_item and
    /// slot 1 as des_item, each with id, index and pack type. autoBuy is 1 when auto-use is ticked
    /// or gold was chosen in next4. Item ids must be numeric strings for int.Parse.
    /// </summary>
    private void SendInheritMsg()
    {
        operateType = 0;
        int i = 0;
        for (; i < checkList.Count; ++i)
        {
            operateType += checkList[i].Selected ? int.Parse(checkList[i].name) : 0;
        }

        Hashtable obj = new Hashtable();

        ProtoPackageItem srcVo = new ProtoPackageItem();
        srcVo.item_id = int.Parse(baseVo.id);
        srcVo.item_index = baseVo.index;
        srcVo.item_type = baseVo.packType;
        obj.Add("src_item", srcVo);

        ProtoPackageItem desVo = new ProtoPackageItem();
        desVo.item_id = int.Parse(inheritVo.id);
        desVo.item_index = inheritVo.index;
        desVo.item_type = inheritVo.packType;
        obj.Add("des_item", desVo);

        obj.Add("operate", operateType);
        obj.Add("autoBuy", Convert.ToInt32(autoUseBox.Selected || ISUseGold));
        AppFacade.getInstance().SendNotification(MsgNameClient.sEquipInherit, obj);
    }

    private void OnLabelClick(GameObject go)
    {
        string desc = JsonUtil.getString(configData, "rule");
        TipsPanel.getInstance().ShowWindow(desc, LanUtil.getValue(107406), 425, 300);
    }
    #endregion

    /// <summary>
    /// Releases the slot images and close buttons, removes any success effect and its pending
    /// timer, and clears the static slots so the next window starts empty; then unloads the shared
    /// atlas and unregisters the mediator.
    /// </summary>
    public override void destroy()
    {
        if (baseImage != null)
        {
            baseImage.Clean();
            baseImage = null;
        }

        if (equipList != null)
        {
            int length = equipList.Count;
            for (int i = 0; i < length; ++i)
            {
                equipList[i].Clean();
                equipList[i] = null;
            }
            equipList.Clear();
            equipList = null;
        }

        if (closeBtn != null)
        {
            closeBtn.dispose();
            closeBtn = null;
        }

        if (btnList != null)
        {
            int length = btnList.Count;
            for (int i = 0; i < length; ++i)
            {
                btnList[i].dispose();
                btnList[i] = null;
            }
            btnList.Clear();
            btnList = null;
        }

        RemoveEffect();

        FrameTimerManager.getInstance().remove(RemoveEffect);

        baseVo = null;
        inheritVo = null;
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("commonEquip", "uiatlas"));
        AppFacade.getInstance().RemoveMediator("EquipInheritMediator");

        base.destroy();
    }

    /// <summary>
    /// Reply handler for the inherit request. When p matches slot 1's id, both slots are reloaded
    /// by their stored index from the equipped list or the bag, so they show the updated items, and
    /// the static fields are pointed at them. The success effect is then replaced and queued for
    /// removal with FrameTimerManager.
    /// </summary>
    internal void rInheritEquip(int p)
    {
        if (inheritVo != null && inheritVo.id == p.ToString())
        {
            equipPanel.RefreshData();
            for (int i = 0; i < equipList.Count; ++i)
            {
                if (equipList[i].Value.packType == 1)
                {
                    equipList[i].Value = PlayerInfoUtil.equipList[equipList[i].Value.index];
                }
                else
                {
                    equipList[i].Value = PackListUtil.getInstance().getData(equipList[i].Value.index);
                }
            }
           
            baseVo = equipList[0].Value as EquipVO;
            inheritVo = equipList[1].Value as EquipVO;
        }

        UpdateCheckBox();

        // Clearing first keeps only one effect alive when replies arrive close together.
        RemoveEffect();

        chenggongEffect = UICreate.createEffect(content, UrlManager.ModelPath("GUI_jiCheng_chenggongZITI", "effects/equipEffect"), 357, -240, 0);
        FrameTimerManager.getInstance().add(110, 1, RemoveEffect);
    }

    /// <summary>
    /// Also run by FrameTimerManager, so it returns quietly when the effect is already gone.
    /// </summary>
    private void RemoveEffect()
    {
        if (chenggongEffect != null)
        {
            GameObject.Destroy(chenggongEffect.gameObject);
            chenggongEffect = null;
        }
    }

    /// <summary>
    /// Lets the mediator replace the stored list; a body that is not a List&lt;object&gt; leaves it
    /// null, which makes HandleInheritVoFromList return early.
    /// </summary>
    internal void SetNewListData(object body)
    {
        newListData = body as List<object>;
    }
}

#region 镶嵌模块
/// <summary>
/// One slot cell in the inlay list: a draggable image over a grid background, an add button for
/// open empty slots, a name label, a lock label and a hint label for special slots. Clicks set the
/// static InlayWindow flags isInlayWating and isSpecial.
/// </summary>
public class InlayCell : DragListCell
{
    public DragImage dragImage;
    private UIAtlasSimpleBg imageBg;
    public CustomInlayButton addBtn;

    private UILabel openLabel;            //未開放等级
    private UILabel nameLabel;

    /// <summary>
    /// Set in setData; OnImageClick ignores clicks until it is present.
    /// </summary>
    private InlayData data;

    private UILabel tipLabel;

    protected override void createChildren()
    {
        GameObject dragObj = new GameObject();
        dragImage = dragObj.AddComponent<DragImage>();
        dragObj.name = "dragImage";
        dragObj.transform.parent = gameObject.transform;
        dragImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
        dragImage.setLocation(0, 0, 0);
        dragImage.setPackImageDepth(3);
        dragImage.cellType = 24;
        dragImage.onClick = OnImageClick;

        imageBg = UICreate.createUIAtlasSimpleBg(this.gameObject, UrlManager.ModuleAtlasPath("toolIcon", "single_grid", "uiatlas"), 0f, 0f,
            PackUtil.packBgSize, PackUtil.packBgSize, 0);
        imageBg.name = "imageBg";
        imageBg.depth = 2;

        addBtn = UICreate.createCustomInlayButton(gameObject, "addBtn", "add", "add", "",
            0, 0, OnPlusClick, "commonEquip");
        addBtn.setDepth(4);
        addBtn.setSize(40, 40);
        addBtn.gameObject.SetActive(false);

        nameLabel = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
        nameLabel.name = "nameLabel";
        nameLabel.pivot = UIWidget.Pivot.Center;
        nameLabel.transform.localPosition = new Vector3(0, -55, 0);
        nameLabel.depth = 3;

        openLabel = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
        openLabel.name = "openLabel";
        openLabel.pivot = UIWidget.Pivot.Center;
        openLabel.overflowMethod = UILabel.Overflow.ClampContent;
        openLabel.SetDimensions(70, 70);
        openLabel.transform.localPosition = new Vector3(0, 0, 0);
        openLabel.depth = 3;
        openLabel.gameObject.SetActive(false);

        tipLabel = UICreate.createLabel(gameObject, "[279A38]" + LanUtil.getValue("可镶嵌任意类型宝石"), 0, 0, 100, 30, 20);
        tipLabel.name = "tipLabel";
        tipLabel.pivot = UIWidget.Pivot.Center;
        tipLabel.overflowMethod = UILabel.Overflow.ClampContent;
        tipLabel.fontSize = 18;
        tipLabel.SetDimensions(100, 40);
        tipLabel.transform.localPosition = new Vector3(0, -65, 0);
        tipLabel.depth = 3;
        tipLabel.gameObject.SetActive(false);
    }

    /// <summary>
    /// Two-click flow: OnPlusClick sets isInlayWating, and the next click on a gem cell (type 2)
    /// sends sAddJewel with no source gem and this gem as destination, for the equipment in
    /// InlayWindow.currentVo, then sends InlayWating true and resets isSpecial. The waiting flag is
    /// cleared even when the clicked cell is not a gem. Outside waiting mode a click only records
    /// whether the slot is special.
    /// </summary>
    private void OnImageClick(GameObject go)
    {
        if (data == null)
            return;

        if (InlayWindow.isInlayWating)
        {
            InlayWindow.isInlayWating = false;

            if (data.type == 2)
            {
                Hashtable obj = new Hashtable();
                obj["operate"] = 1;
                obj["jewel_src_id"] = 0;
                obj["jewel_des_id"] = int.Parse(data.toolVo.id);
                obj["id"] = int.Parse(InlayWindow.currentVo.id);
                obj["des_bind"] = data.toolVo.bind;
                obj["type"] = InlayWindow.currentVo.packType;
                obj["index"] = InlayWindow.currentVo.index;
                obj["isSpecial"] = InlayWindow.isSpecial;
                AppFacade.getInstance().SendNotification(MsgNameClient.sAddJewel, obj);
                AppFacade.getInstance().SendNotification(MsgNameClient.InlayWating, true);
                InlayWindow.isSpecial = 0;
            }
        }
        else
        {
            if (data.type == 1)
            {
                // Cells whose parent is named inlayCell_7, inlayCell_8 or inlayCell_9 count as
                // special slots.
                if (go.transform.parent.name == "inlayCell_7" || go.transform.parent.name == "inlayCell_8" ||
                go.transform.parent.name == "inlayCell_9")
                    InlayWindow.isSpecial = 1;
                else
                    InlayWindow.isSpecial = 0;
            }
            else
            {
                // For gems, InlayWindow decides whether the current hole is special.
                InlayWindow.isSpecial = InlayWindow.instance.isSpecialHole();
            }
        }
    }

    /// <summary>
    /// Enters waiting mode so the next gem click inlays; the special flag follows the same
    /// parent-name rule as OnImageClick.
    /// </summary>
    private void OnPlusClick(GameObject go)
    {
        InlayWindow.isInlayWating = true;
        InlayWindow.isSpecial = 0;
        if (go.transform.parent.name == "inlayCell_7" || go.transform.parent.name == "inlayCell_8" ||
               go.transform.parent.name == "inlayCell_9")
            InlayWindow.isSpecial = 1;
        else
            InlayWindow.isSpecial = 0;

        AppFacade.getInstance().SendNotification(MsgNameClient.InlayWating, false);
    }

    /// <summary>
    /// Hides the add button and lock label, then shows at most one of them: for type 1, the lock
    /// text when closed and empty or the add button when open and empty; for other types, only the
    /// add button when open and empty. Type 1 hides the item count.
    /// </summary>
    protected override void setData(object obj)
    {
        base.setData(obj);
        data = obj as InlayData;

        addBtn.gameObject.SetActive(false);
        openLabel.gameObject.SetActive(false);
        dragImage.inlayType = data.type;
        dragImage.Value = data.toolVo;
        if (data.type == 1)//洗練石
        {
            dragImage.showItemCount = false;
            if (!data.isOpen && data.toolVo == null)
            {
                openLabel.gameObject.SetActive(true);
                // The lock text depends on list position: cell 5 shows a color name looked up by
                // openLvl, while cell 6 and the others show openLvl itself with different texts.
                if (cellSeqIndex == 5)
                    openLabel.text = string.Format(LanUtil.getValue(107657), ToolUtil.colorStr[data.openLvl]);
                else if (cellSeqIndex == 6)
                    openLabel.text = string.Format(LanUtil.getValue(107658), data.openLvl);
                else
                    openLabel.text = string.Format(LanUtil.getValue(107651), data.openLvl);
            }
            else if (data.isOpen && data.toolVo == null)
            {
                addBtn.gameObject.SetActive(true);
            }
        }
        else//寶石
        {
            dragImage.showItemCount = true;
            if (data.isOpen && data.toolVo == null)
            {
                addBtn.gameObject.SetActive(true);
            }
        }

        if (data.toolVo != null)
        {
            // Overwrites the tool's packType with the slot type.
            data.toolVo.packType = data.type;
            dragImage.counts = data.toolVo.counts;
            nameLabel.text = "[96613c]" + data.toolVo.name + "[-]";
            dragImage.mTranParent = data.tranParent;

            tipLabel.gameObject.SetActive(false);
        }
        else
        {
            dragImage.counts = 0;
            nameLabel.text = "[96613c]";
        }
    }

    /// <summary>
    /// Switches the cell between the special 78 by 78 background with its hint label and the
    /// standard grid; returns if the children are not built yet.
    /// </summary>
    public void ResetGrid(bool special)
    {
        if (dragImage == null || imageBg == null)
            return;

        dragImage.ResetGrid(special);
        if (special)
        {
            imageBg.Url = UrlManager.ModuleAtlasPath("commonEquip", "specialBg", "uiatlas");
            imageBg.SetDimensions(78, 78);
            if (tipLabel) tipLabel.gameObject.SetActive(true);
        }
        else
        {
            imageBg.Url = UrlManager.ModuleAtlasPath("toolIcon", "single_grid", "uiatlas");
            imageBg.SetDimensions(PackUtil.packBgSize, PackUtil.packBgSize);
        }
    }

    /// <summary>
    /// Releases the children and unloads the commonEquip atlas before the base cleanup.
    /// </summary>
    public override void clean()
    {
        if (dragImage != null)
        {
            dragImage.Clean();
            dragImage = null;
        }

        if (addBtn != null)
        {
            addBtn.dispose();
            addBtn = null;
        }
        if (imageBg != null)
        {
            imageBg.Clean();
            imageBg = null;
        }
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("commonEquip", "uiatlas"));
        base.clean();
    }
}

/// <summary>
/// Per-slot state given to InlayCell.setData: type 1 is handled as a refining stone and other types
/// as gems; openLvl fills the lock text; toolVo is null for an empty slot; tranParent goes to the
/// drag image.
/// </summary>
public class InlayData
{
    public ToolVO toolVo;
    public int type;
    public int openLvl;
    public bool isOpen;
    public Transform tranParent;
}
#endregion

#region 宝石嵌入命令
/// <summary>
/// Resolves InlayProxy once when constructed; the add, replace and remove notifications all forward
/// their body unchanged to sInlayEquip, so only the body differs between them here.
/// </summary>
public class InlayCommand : SimpleCommand
{
    private InlayProxy proxy;

    public InlayCommand()
    {
        proxy = Facade.RetrieveProxy(InlayProxy.NAME) as InlayProxy;
    }

    public override void Execute(INotification notification)
    {
        object body = notification.Body;
        string msgName = notification.Name;

        switch (msgName)
        {
            case MsgNameClient.sAddJewel:
                proxy.sInlayEquip(body);
                break;
            case MsgNameClient.sReplaceJewel:
                proxy.sInlayEquip(body);
                break;

            case MsgNameClient.sRemoveJewel:
                proxy.sInlayEquip(body);
                break;
        }
    }
}
#endregion

#region 宝石嵌入映射器
/// <summary>
/// Routes five notifications to InlayWindow: inlay replies, drag ends, equipment selection (passed
/// with false), the waiting flag sent by InlayCell, and pack updates, which rebuild the list. The
/// view property gives null if the component is not an InlayWindow.
/// </summary>
public class InlayMediator : Mediator
{
    public new const string NAME = "InlayMediator";

    public InlayMediator(object viewComponent)
        : base(NAME, viewComponent)
    {
    }

    public new InlayWindow view
    {
        get { return ViewComponent as InlayWindow; }
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> msgList = new List<string>();
        msgList.Add(MsgNameClient.rInlayEquip);
        msgList.Add(MsgNameClient.OnDragImageEnd);
        msgList.Add(MsgNameClient.TransEquipInfo);
        msgList.Add(MsgNameClient.InlayWating);
        msgList.Add(MsgNameClient.UpdatePackItem);
        return msgList;
    }

    public override void HandleNotification(INotification notification)
    {
        string msgName = notification.Name;
        object body = notification.Body;

        switch (msgName)
        {
            case MsgNameClient.rInlayEquip:
                view.rInlayEquip(body);
                break;

            case MsgNameClient.OnDragImageEnd:
                view.DragImageEnd((Hashtable)body);
                break;

            case MsgNameClient.TransEquipInfo:
                view.SetEquipData((EquipVO)body, false);
                break;
            case MsgNameClient.InlayWating:
                view.UpdateImageType((bool)body);
                break;
            case MsgNameClient.UpdatePackItem:
                view.SetListData();
                break;
        }
    }
}
#endregion
