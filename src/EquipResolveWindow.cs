/*
 * Lets the player place up to ten pieces of equipment in slots, preview what resolving them would
 * yield, and send the resolve request. OnStart registers EquipResolveMediator and builds the UI.
 * InitUI reads section "12" of IntensifyConfig for the yield tables and lays out a 2×5 grid of
 * EquipImage slots, each with a hidden close button named after its slot index. Equipment enters
 * through PutIntoLeft or the one-key button and leaves through its close button, and removeEquip
 * keeps RefreshList from showing slotted pieces in the pack list. handleBtn sends s_ResolveEquip,
 * and rResolveItem empties the slots and opens ResolveResultWindow.
 */
using AssemblyCSharp;
using Proto;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// 装备回炉
public class EquipResolveWindow : Window
{
    //所有关于强化数据的配置
    private Dictionary<string, object> objData;

    /// <summary>
    /// Kept in step with the slots: placing a piece adds its index here and removing it takes the
    /// index out, so RefreshList can leave slotted pieces out of the pack list.
    /// </summary>
    private HashSet<int> removeEquip = new HashSet<int>(); //存放已经添加进来的道具索引
    private ButtonList buttonList;     //窗口上面的按钮
    public PlayerEquipPanel equipPanel;

    private UISprite bgSprite, bgSprite1; //窗口背景 还有分割线

    private Button oneKeyBtn, handleBtn;
    private UIEffect cuiLianEffect, chenggongEffect;
    private UILabel ruleLabel; // 强化规则标签
    private EquipImage resultImage; // 相关的装备 
    private UIAtlasSimpleBg previewSprite; // 预览背景
    private UILabel previewLb; // 预计产出名称
    private List<EquipImage> equipList;
    private CustomInlayButton closeBtn;
    private List<CustomInlayButton> btnList;
    private UISprite arrow;
    private List<IToolVO> packVoList;
    private List<IToolVO> bodyVoList;
    /// <summary>
    /// Static target for the first guide step; when it is null the EquipResolve guide is ended
    /// instead of shown, and destroy clears it.
    /// </summary>
    public static INewBieButton NonIntensifyCell;
    /// <summary>
    /// refine_item rows, read as [intensify level, item id, count]; rows with fewer than three
    /// values are skipped in the preview.
    /// </summary>
    private List<object> intensifyItems;
    /// <summary>
    /// lucky_item rows, read as [luck value, item id, count]; rows with fewer than three values are
    /// skipped.
    /// </summary>
    private List<object> lucklyItems;
    /// <summary>
    /// color_lvl_item rows, read as [part type 1 or 2, color, use level, item id, count, sixth
    /// value]; rows with fewer than six values are skipped.
    /// </summary>
    private List<object> otherItems;
    /// <summary>
    /// Item ids that seed resultDic. Any item id a row yields must appear here, because the preview
    /// adds with += and a missing key makes the Dictionary indexer throw. outPuts[7] is also read,
    /// so at least eight entries are needed.
    /// </summary>
    private List<object> outPuts;
    private UILabel goForge;

    private Dictionary<int, int> resultDic = new Dictionary<int, int>();//预计产出的字典数据 key 为道具id ，value为数量

    public EquipResolveWindow()
    {
    }
    /// <summary>
    /// The mediator is registered before the UI is built. equipList and btnList must exist before
    /// InitUI fills them.
    /// </summary>
    protected override void OnStart()
    {
        base.OnStart();
        setSize(978, 510);
        AppFacade.getInstance().RegisterMediator(new EquipResolveMediator(this));
        equipList = new List<EquipImage>();
        btnList = new List<CustomInlayButton>();
        InitUI();
    }
    private void InitUI()
    {
        objData = (JsonUtil.getMiniObject(IntensifyConfig.getConfig(), "12") as Dictionary<string, object>);

        intensifyItems = JsonUtil.getMiniObject(objData, "refine_item") as List<object>;
        lucklyItems = JsonUtil.getMiniObject(objData, "lucky_item") as List<object>;
        otherItems = JsonUtil.getMiniObject(objData, "color_lvl_item") as List<object>;
        outPuts = JsonUtil.getMiniObject(objData, "outPuts") as List<object>;

        GameObject barBoj1 = new GameObject();
        buttonList = barBoj1.AddComponent<ButtonList>();
        barBoj1.name = "ButtonList";
        barBoj1.layer = content.layer;
        barBoj1.transform.parent = content.transform;
        buttonList.setType(6, "EquipResolve");

        bgSprite = UICreate.createUISprite(imageContain.gameObject, "defaultBaseboard1", 348, -330);
        bgSprite.SetDimensions(626, 466);
        bgSprite.name = "bgSprite";
        bgSprite.depth = 0;

        bgSprite1 = UICreate.createUISprite(bgSprite.gameObject,
            "defaultBaseboard12", 0, 15);
        bgSprite1.SetDimensions(600, 420);
        bgSprite1.name = "bgSprite1";
        bgSprite1.depth = 0;

        //初始化装备格子
        for (int i = 0, j = 0; i < 2; i++)
        {
            // Builds ten slots, in two rows of five, numbered by j across both rows. For example,
            // slot 0 sits at (130, -120) and slot 9 at (570, -220).
            for (int n = 0; n < 5; n++)
            {
                GameObject resultObj = new GameObject();
                resultImage = resultObj.AddComponent<EquipImage>();
                resultObj.name = "resultImage_" + j;
                resultObj.layer = content.layer;
                resultObj.transform.parent = content.transform;
                resultImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
                resultImage.setLocation(130 + (n * 110), -120 - (i * 100), 0);
                resultImage.setPackImageDepth(3);
                resultImage.cellType = CellType.Cell_Prop;//设置成强化才能右键装备
                resultImage.showItemCount = false;
                equipList.Add(resultImage);

                // OnCloseClick parses this name back into a slot index, so it must stay the plain
                // slot number.
                closeBtn = UICreate.createCustomInlayButton(
                    resultImage.gameObject, j.ToString(),//命名防止装备的时候关闭按钮会一起跟着修改
                    "closeBtn", "closeBtn", "", 40, 40,
                    OnCloseClick, "commonEquip", true);

                closeBtn.setSize(40, 40);
                closeBtn.setDepth(10);
                // Hidden until a piece of equipment occupies the slot.
                closeBtn.gameObject.SetActive(false);
                closeBtn.onClick = OnCloseClick;
                btnList.Add(closeBtn);
                j++;
            }
        }

        arrow = UICreate.createUISprite(content,
            "rightArrow", 360, -305);
        arrow.transform.localEulerAngles = new Vector3(0, 0, -90);
        arrow.SetDimensions(70, 60);
        arrow.name = "arrow";
        arrow.depth = 1;

        // 预览
        previewLb = UICreate.createYellowLabel(content,
            LanUtil.getValue("107561"), 300, -439);
        previewLb.depth = 3;
        previewLb.name = "preview";
        previewSprite = UICreate.createUIAtlasSimpleBg(content, 
            UrlManager.ModuleAtlasPath("toolIcon", "single_grid", "uiatlas"), 
            354, -380, PackUtil.packBgSize, PackUtil.packBgSize);
        previewSprite.setDepth(2);

        previewLb = UICreate.createLabel(previewSprite.gameObject,
            LanUtil.getValue("107564"), -22, -3);
        previewLb.overflowMethod = UILabel.Overflow.ResizeHeight;
        previewLb.spacingX = 5;
        previewLb.spacingY = 5;
        previewLb.SetDimensions(50, 50);
        previewLb.depth = 3;
        previewLb.name = "previewLb";
        // The collider and listener make the preview square clickable; OnPreviewClick then builds
        // the yield text.
        BoxCollider boxCollider = previewSprite.gameObject.AddComponent<BoxCollider>();
        boxCollider.center = Vector2.zero;
        boxCollider.size = new Vector3(PackUtil.packBgSize, PackUtil.packBgSize);
        UIEventListener lis = previewSprite.gameObject.AddComponent<UIEventListener>();
        lis.onClick += OnPreviewClick;

        equipPanel = UICreate.create<PlayerEquipPanel>(content, 0, 0, 0);
        equipPanel.name = "PlayerequipPanel";

        equipPanel.showType = 2;
        equipPanel.selectIndex = 0;
        // This static type is copied by RefreshList into every EquipListData it sends.
        PlayerEquipPanel.type = HandleType.Resolve;
        equipPanel.transform.parent = content.transform;
        equipPanel.transform.localPosition = new Vector3(680, -55, 0);

        oneKeyBtn = UICreate.createButton(content, "button", 0, 0, 125, 60);
        oneKeyBtn.setText(LanUtil.getValue("107553"));
        oneKeyBtn.name = "oneKeyBtn";
        oneKeyBtn.setSize(125, 60);
        oneKeyBtn.setLocation(200, -440, -10);
        oneKeyBtn.setDepth(2);
        // Both buttons share onBtnClick, which tells them apart by GameObject name, so the names
        // "oneKeyBtn" and "handleBtn" must stay as set.
        oneKeyBtn.onClick = onBtnClick;
        handleBtn = UICreate.createButton(content, "button", 0, 0, 125, 60);
        handleBtn.setText(LanUtil.getValue("107550"));
        handleBtn.name = "handleBtn";
        handleBtn.setSize(125, 60);
        handleBtn.setLocation(514, -440, -10);
        handleBtn.setDepth(2);
        handleBtn.onClick = onBtnClick;

        ruleLabel = UICreate.CreateUnderlineLabel(content, LanUtil.getValue(100582),
            60, -495,OnTipsClick, 100, 30, 20);
        ruleLabel.name = "ruleLabel";
        ruleLabel.depth = 3;
        goForge = UICreate.createYellowLabel(content, LanUtil.getValue (107409), 0, 0);
        goForge.name = "goForge";
        goForge.pivot = UIWidget.Pivot.Center;
        goForge.transform.localPosition = new Vector3(584, -495);
        goForge.gameObject.AddComponent<HreflLabel>();
        goForge.depth = 3;

        // The guide starts after 0.7 seconds; destroy cancels this invoke if the window closes
        // first.
        Invoke("checkNewBie", 0.7f);
    }
    /// <summary>
    /// Runs one guide step per call and reads NewBieUtil.curGuideStep before advancing it. Step 0
    /// points at NonIntensifyCell and calls back into this method. Step 1 stores this method in
    /// NewBieUtil.callBack, which ResolveResultWindow's label guide calls, and points at handleBtn.
    /// Step 2 resets the step to 0 and points at the close button, continuing with GuideUpgrade.
    /// </summary>
    private void checkNewBie()
    {
        if (NewBieUtil.IsGuiding("EquipResolve"))
        {
            if (NonIntensifyCell == null)
            {
                NewBieUtil.GuideOver();
            }
            else
            {
                switch (NewBieUtil.curGuideStep++)
                {
                    case 0:
                        NewBieVo vo = NewBieUtil.ShowGuiding(NonIntensifyCell, checkNewBie, 1, 0.01F);
                        // Moves the guide marker 82 units to the right of the cell.
                        vo.x += 82;
                        break;
                    case 1:
                        NewBieUtil.callBack = checkNewBie;
                        NewBieUtil.ShowGuiding(handleBtn, null, 1);
                        break;
                    case 2:
                        NewBieUtil.curGuideStep = 0;
                        NewBieUtil.ShowGuiding(base.closeBtn, NewBieUtil.GuideUpgrade, 0);
                        break;
                }
            }
        }
    }
    /// <summary>
    /// 回炉展示预览界面
    /// </summary>
    /// <param name="go"></param>
    private void OnPreviewClick(GameObject go)
    {
        // Every output id restarts at zero, so each click recomputes the yield from the current
        // slots.
        resultDic.Clear();
        for (int i = 0; i < outPuts.Count; i++)
        {
            resultDic[Convert.ToInt32(outPuts[i])] = 0;
        }
        string tips = LanUtil.getValue("107565");
        int equipLength = 0;//有几件装备
        bool otherEquip = false;
        for (int i = 0; i < equipList.Count; i++)
        {
            if (equipList[i].Value == null) continue;
            equipLength++;
            // Item id 205910001 collects the sysPrice of each slotted piece, so it must be among
            // outPuts.
            resultDic[205910001] += (equipList[i].Value as EquipVO).sysPrice;//系统回收价
            // Example: a piece at intensifyLevel 3 with a row [3, 1001, 2] adds 2 to
            // resultDic[1001]. Every matching row counts, not only the first.
            for (int j = 0; j < intensifyItems.Count; j++)//强化系数
            {
                List<object> consume = intensifyItems[j] as List<object>;
                if(consume.Count<3) continue;
                if ((equipList[i].Value as EquipVO).intensifyLevel == Convert.ToInt32(consume[0]))
                {
                    resultDic[Convert.ToInt32(consume[1])] += Convert.ToInt32(consume[2]);
                }
            }
            for (int k = 0; k < lucklyItems.Count; k++)//祝福系数
            {
                List<object> lucky = lucklyItems[k] as List<object>;
                if(lucky.Count<3) continue;
                // The same rule, keyed on luckValue instead of intensifyLevel.
                if ((equipList[i].Value as EquipVO).luckValue == Convert.ToInt32(lucky[0]))
                {
                    resultDic[Convert.ToInt32(lucky[1])] += Convert.ToInt32(lucky[2]);
                }
            }
            int type;

            // Weapons and clothes count as type 1 and every other part as type 2, which is
            // compared with the first value of a color_lvl_item row.
            if (ToolUtil.getEquipsPart(equipList[i].Value.id) == ToolUtil.PART_WEAPON || ToolUtil.getEquipsPart(equipList[i].Value.id) == ToolUtil.PART_CLOTH) type = 1;
            else type = 2;
            for (int l = 0; l < otherItems.Count; l++)//颜色等级系数
            {
                List<object> other = otherItems[l] as List<object>;
                if(other.Count<6) continue;

                // A row applies only when both color and use_lvl match the piece.
                if ((equipList[i].Value as EquipVO).color == Convert.ToInt32(other[1]) && (equipList[i].Value as EquipVO).use_lvl == Convert.ToInt32(other[2]))
                {
                    // The yield is added only when the row's sixth value is at least 100 and its
                    // type matches. Otherwise, a row whose item id equals outPuts[7], or whose
                    // color is 4, sets otherEquip, which lets the zero entry below be listed.
                    if (Convert.ToInt32(other[5]) >= 100 && type == Convert.ToInt32(other[0]))
                    {
                        resultDic[Convert.ToInt32(other[3])] += Convert.ToInt32(other[4]);
                    }
                    else if (Convert.ToInt32(other[3]) == Convert.ToInt32(outPuts[7]) || Convert.ToInt32(other[1]) == 4)//如果产出紫金品质
                    {
                        otherEquip = true;//说明只用回收紫金装备涅槃水可以是0
                    }
                }
            }
        }
        // With no slot filled, the tip is the config's "preview" string instead of a yield list.
        if (equipLength == 0) tips = JsonUtil.getString(objData, "preview");
        else
        {

            // Lists each output with a positive total as "name*count、". The key enumerated last is
            // also listed, with text 107566, when its total is zero or less and otherEquip is set.
            for (int i = 0; i < resultDic.Keys.Count; i++)
            {
                int key = resultDic.Keys.ToArray()[i];
                if (i == resultDic.Keys.Count - 1 && resultDic[key] <= 0 && otherEquip)
                {
                    tips += LanUtil.getValue(107566)+"、";
                }
                else if (resultDic[key] > 0)
                {
                    tips += MoreUtil.getVoById(key.ToString()).name
                   + "*" + resultDic[key] + "、";
                }
            }
            // Cuts the text at the last "、", removing the trailing separator.
            tips = tips.Substring(0, tips.LastIndexOf("、"));
        }
        TipsPanel.getInstance().ShowWindow(tips, "", 340, 220, 20);
    }
    /// <summary>
    /// 强化规则提示
    /// </summary>
    /// <param name="go"></param>
    private void OnTipsClick(GameObject go)
    {
        // The tip is shown only when the config has a non-empty "rule" string.
        string tips = JsonUtil.getString(objData, "rule");
        if(!string.IsNullOrEmpty(tips)) TipsPanel.getInstance().ShowWindow(tips,LanUtil.getValue(107406), 380, 300, 20);
    }
    
    private void OnCloseClick(GameObject go)
    {
        // The slot index comes from the button name set in InitUI. The button is visible only
        // while its slot holds equipment, so Value is expected to be set here.
        int index = int.Parse(go.name);

        if (removeEquip.Contains((equipList[index].Value as EquipVO).index))
        {
            removeEquip.Remove((equipList[index].Value as EquipVO).index);
        }

        equipList[index].Value = null;
        btnList[index].gameObject.SetActive(false);
        // isRefreshData becomes true only once the last slot is emptied; PutIntoLeft sets it back
        // to false.
        PlayerEquipPanel.isRefreshData = !IsHasData();
        RefreshList();
    }
    /// <summary>
    /// 放入回收装备
    /// </summary>
    /// <param name="body">装备VO</param>
    internal void PutIntoLeft(object body)
    {
        EquipVO vo = body as EquipVO;
        int length = equipList.Count;
        // Fills the first empty slot. With all ten slots full the piece is not placed, though the
        // flag and the list refresh still run.
        for (int i = 0; i < length; i++)
        {
            if (equipList[i].Value == null)
            {
                equipList[i].Value = vo;
                btnList[i].gameObject.SetActive(true);
                // vo.index is added only when the piece is actually placed, so RefreshList keeps
                // showing pieces that found no slot.
                removeEquip.Add(vo.index);
                break;
            }
        }
        PlayerEquipPanel.isRefreshData = false;
        RefreshList();
    }
    private void onBtnClick(GameObject go)
    {
        int length = 0;
        switch (go.name)
        {
            // Empties every slot, then refills from the sorted pack list, skipping mount
            // equipment, until all ten slots are filled or the list runs out.
            case "oneKeyBtn":
                length = equipList.Count;
                for (int i = 0; i < length; i++)
                {
                    equipList[i].Value = null;
                    btnList[i].gameObject.SetActive(false);
                }
                 
                removeEquip.Clear();
                // EquipSort orders ascending, so the lowest color, level and part are slotted
                // first.
                List<object> data = ReSortEquip();
                int count=0;
                for (int i = 0; i < data.Count; i++)
                {
                    if (i > data.Count - 1)
                    {
                        break;
                    }
                    else if (ToolUtil.isMountEquip((data[i] as EquipVO).id))
                    {
                        continue;
                    }
                    equipList[count].Value = data[i] as EquipVO;
                    btnList[count].gameObject.SetActive(true);
                    removeEquip.Add((data[i] as EquipVO).index);
                    count++;                       
                    // count reaching length means every slot is filled.
                    if (count > length - 1)
                    {
                        break;
                    }
                }
                RefreshList();
                break;
            case "handleBtn"://回炉
                length = equipList.Count;
                // With no equipment slotted, an alert is shown and nothing is sent.
                if (!IsHasData())
                {
                    OperateAlert.getInstance().show(LanUtil.getValue(107554));
                    return;
                }
                // The first filled slot whose piece is enhanced, washed or blessed decides the
                // confirmation text, checked in that order per piece. Confirming calls SendOnMsg,
                // and the guide is ended either way.
                for (int i = 0; i < length; i++)
                {
                    if (equipList[i].Value == null) continue;
                    if ((equipList[i].Value as EquipVO).intensifyLevel > 0)
                    {
                        MyAlert.getInstance().showWindow(LanUtil.getValue("107558"),
                            SendOnMsg);
                        NewBieUtil.GuideOver();
                        return;
                    }
                    else if ((equipList[i].Value as EquipVO).isWashed())//有洗炼属性的话弹框
                    {
                        MyAlert.getInstance().showWindow(LanUtil.getValue("107559"),
                            SendOnMsg);
                        NewBieUtil.GuideOver();
                        return;
                    }
                    else if ((equipList[i].Value as EquipVO).luckValue > 0)//有祝福值的话弹框
                    {
                        MyAlert.getInstance().showWindow(LanUtil.getValue("107560"),
                            SendOnMsg);
                        NewBieUtil.GuideOver();
                        return;
                    }
                }
                // Reached only when no slotted piece needed a confirmation.
                SendOnMsg();
                break;
        }
    }
    /// <summary>
    /// Splits the slotted equipment by packType: 1 goes to bodyEquip, 2 goes to packEquip, and
    /// other values are left out. Fresh lists are built on each call and sent in a Hashtable with
    /// s_ResolveEquip.
    /// </summary>
    private void SendOnMsg()
    {
        if (bodyVoList != null) bodyVoList.Clear();
        if (packVoList != null) packVoList.Clear();

        bodyVoList = new List<IToolVO>();
        packVoList = new List<IToolVO>();

        for (int i = 0; i < equipList.Count; i++)
        {
            if (equipList[i].Value == null) continue;
            if (equipList[i].Value.packType == 1)
            {
                bodyVoList.Add(equipList[i].Value);
            }
            else if (equipList[i].Value.packType == 2)
            {
                packVoList.Add(equipList[i].Value);
            }
        }
        Hashtable body = new Hashtable();
        body["bodyEquip"] = bodyVoList;
        body["packEquip"] = packVoList;
        AppFacade.getInstance().SendNotification("s_ResolveEquip", body);
    }
    /// <summary>
    /// 刷新list
    /// </summary>
    private void RefreshList()
    {
        // Builds the equipment panel's list from pack equipment whose index is not in removeEquip
        // and that is not mount equipment. Each piece is wrapped in EquipListData tagged with
        // PlayerEquipPanel.type, then sent as GET_EQUIP_ON_PACK.
        List<object> data = new List<object>();
        List<object> _tempList = PackListUtil.getInstance().GetEquipOnPack();
        int len = _tempList.Count;
        for (int i = 0; i < len; i++)
        {
            EquipVO vo=_tempList[i] as EquipVO;
            if (!removeEquip.Contains(vo.index))
            {
                EquipListData eld = new EquipListData();
                eld.equipVo = _tempList[i] as EquipVO;
                eld.type = PlayerEquipPanel.type;
                if(!ToolUtil.isMountEquip(eld.equipVo.id)) data.Add(eld);
            }

        }
        AppFacade.getInstance().SendNotification("GET_EQUIP_ON_PACK", data);
    }
    /// <summary>
    /// 装备分类
    /// </summary>
    /// <returns></returns>
    private List<object> ReSortEquip()
    {
        // Sorts the list returned by GetEquipOnPack with EquipSort and returns that same list
        // object.
        List<object> data = PackListUtil.getInstance().GetEquipOnPack();
        data.Sort(EquipSort);
        return data;
    }
    /// <summary>
    /// 装备排序  //颜色>等级>类型
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <returns></returns>
    private int EquipSort(object x, object y)
    {
        // Orders ascending by color, then use_lvl, then equipment part. For example, color 3 comes
        // before color 4 at any level, and on equal color and level the lower part value comes
        // first. Returns 0 only when all three match.
        if ((x as EquipVO).color != (y as EquipVO).color)
        {
            if ((x as EquipVO).color > (y as EquipVO).color) return 1;
            else if ((x as EquipVO).color == (y as EquipVO).color) return 0;
            else return -1;
        }
        else if ((x as EquipVO).use_lvl != (y as EquipVO).use_lvl)
        {
            if ((x as EquipVO).use_lvl > (y as EquipVO).use_lvl) return 1;
            else if ((x as EquipVO).use_lvl == (y as EquipVO).use_lvl) return 0;
            else return -1;
        }
        else if (ToolUtil.getEquipsPart((x as EquipVO).id) != ToolUtil.getEquipsPart((y as EquipVO).id))
        {
            if (ToolUtil.getEquipsPart((x as EquipVO).id) > ToolUtil.getEquipsPart((y as EquipVO).id)) return 1;
            else if (ToolUtil.getEquipsPart((x as EquipVO).id) == ToolUtil.getEquipsPart((y as EquipVO).id)) return 0;
            else return -1;
        }
        else return 0;
    }
    /// <summary>
    /// 判断回炉区是否有数据
    /// </summary>
    /// <returns></returns>
    private bool IsHasData()
    {
        // True once any slot holds equipment; used before sending and to set isRefreshData.
        int length = 0;
        for (int i = equipList.Count, j = 0; j < i; j++)
        {
            if (equipList[j].Value != null)
            {
                length++;
            }
        }
        return length > 0;
    }
    /// <summary>
    /// Disposes the equipment panel, the slots and their close buttons, then clears the static
    /// NonIntensifyCell and any pending guide invoke. It sets isRefreshData back to true before the
    /// base class runs its own teardown.
    /// </summary>
    public override void destroy()
    {
        if (equipPanel != null)
        {
            equipPanel.dispose();
            equipPanel = null;
        }
        if (resultImage != null)
        {
            resultImage.Clean();
            resultImage = null;
        }
        if (equipList != null)
        {
            int length = equipList.Count;
            for (int i = 0; i < length; i++)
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
            int lenth = btnList.Count;
            for (int i = 0; i < lenth; i++)
            {
                btnList[i].dispose();
                btnList[i] = null;
            }
            btnList.Clear();
            btnList = null;
        }
        if (arrow != null)
        {
            arrow = null;
        }
        if (removeEquip != null)
        {
            removeEquip.Clear();
            removeEquip = null;
        }
        NonIntensifyCell=null;
        CancelInvoke("checkNewBie");
        PlayerEquipPanel.isRefreshData = true;
        AppFacade.getInstance().RemoveMediator("Mediator");
        base.destroy();
    }

    /// <summary>
    /// Handles the resolve result. Expects a List&lt;ProtoItem&gt;, empties every slot and
    /// removeEquip, refreshes the equipment panel, and passes the returned items to
    /// ResolveResultWindow.
    /// </summary>
    internal void rResolveItem(object obj)
    {
        int length = equipList.Count;
        for (int i = 0; i < length; i++)
        {
            equipList[i].Value = null;
            btnList[i].gameObject.SetActive(false);
        }
        removeEquip.Clear();
        equipPanel.RefreshData();
        List<ProtoItem> resultData = obj as List<ProtoItem>;
        List<object> data = new List<object>();
        for (int i = 0; i < resultData.Count; i++)
        {
            // Each ToolVO is looked up by item id; its counts, bind and index are then set from
            // the proto item.
            ToolVO vo = MoreUtil.getVoById(resultData[i].id.ToString());
            vo.counts = resultData[i].amount;
            vo.bind = resultData[i].bind;
            vo.index = resultData[i].index;
            data.Add(vo);
        }
        ResolveResultWindow.getInstance().showWindow(data);
    }
}
