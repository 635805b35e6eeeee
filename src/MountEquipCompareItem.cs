/*
 * Builds one equipment card inside a CompareWindow and lays it out from top to bottom.
 * initComponet creates every sprite, label and button once, and setDatas fills them and places
 * each visible section below the one before it. Layout uses containMAXHeight as a running y cursor
 * that goes more negative with each section; its final value sizes both the background and the
 * window through setBGsize. If setDatas is called before the widgets exist, it stores its
 * arguments and sets isWaiting, and initComponet replays the call at its end. When the content is
 * taller than defaultHeight, the section panel is clipped and made draggable so it scrolls, and
 * the card height is capped.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using AssemblyCSharp;

public class MountEquipCompareItem : BasePanel
{
    
    /// <summary>
    /// Set to true only at the end of initComponet; setDatas checks it to know whether the widgets
    /// it writes to exist yet.
    /// </summary>
    public bool isCreate = false;
    /// <summary>
    /// True while a setDatas call is waiting for initComponet; thisvo and Comparewin hold that
    /// call's arguments until it is replayed.
    /// </summary>
    private bool isWaiting = false;

    /**********    部件    **********/

    //背景
    private UISprite bgSprite;
    //名字背景
    private UISprite nameBg;
    //职业
    private UILabel itemCareerLabel;
    //名字
    private UILabel itemNameText;
    //部位
    private UILabel itemPartText;
    //等级
    private UILabel itemLvlText;
    //图标
    private ToolImage itemImage;

    /// <summary>
    /// Child panel that holds the grade, base, super, wash and inlay sections, so clipping and
    /// dragging affect only them; the header, price row and buttons stay on this object.
    /// </summary>
    private UIPanel uiPanel;
    private BoxCollider bc;
    private UIDraggablePanel dragPanel;

    private UILabel itemGradeText;
    private UILabel itemProText;
    private UILabel itemSuperProText;
    private UILabel itemWashLabel;
    private UILabel itemInlayLabel;
    private UILabel itemPriceText;
    //价格货币图标
    private UISprite moneySprite;

    //分隔线
    private UISprite separatorSprite1;
    private UISprite separatorSprite2;
    private UISprite separatorSprite3;
    private UISprite separatorSprite4;
    private UISprite separatorSprite5;
    private UISprite separatorSprite6;
    private UISprite dressOnSprite;

    /// <summary>
    /// Height of the fixed header above the sections. It is subtracted before layout starts and is
    /// used again for the collider and clip-region sizes.
    /// </summary>
    private int startY = 145;

    /// <summary>
    /// Content height beyond which the sections scroll and the card's cursor is capped at
    /// -defaultHeight.
    /// </summary>
    private int defaultHeight = 595;
    private int maxHeight = 0;

    /// <summary>
    /// Running y cursor, negative downward. setDatas starts from the field's current value, which
    /// is 0 unless a caller sets it first.
    /// </summary>
    public int containMAXHeight;
    private ToolVO thisvo;

    /// <summary>
    /// setDatas fills this with the data cast to EquipVO, then uses it at once. ProType and the
    /// suit helpers read it later, so they depend on setDatas having run.
    /// </summary>
    private EquipVO tempVO;

    private GameObject go;

    private double equipScore = 0;

    private CustomInlayButton downBtn;
    private CustomInlayButton upBtn;

    private CompareWindow Comparewin;

    /// <summary>
    /// Unity calls Start before the first frame, so a setDatas call made earlier than this is
    /// deferred.
    /// </summary>
    void Start()
    {
        initComponet();
    }

    /// <summary>
    /// Widgets that belong to optional sections are created hidden, and most are created at the
    /// origin; setDatas shows and positions them.
    /// </summary>
    public void initComponet()
    {
        nameBg = UICreate.createUISprite(this.gameObject, "titleBg8", 179, -32, null);
        nameBg.SetDimensions(291, 30);
        nameBg.name = "nameBg";
        nameBg.depth = 0;
        //背景

        bgSprite = UICreate.createUISprite(this.gameObject, "defaultBaseboard10", 0, 0, null);
        bgSprite.pivot = UIWidget.Pivot.TopLeft;
        bgSprite.transform.localPosition = new Vector3(21, -50);
        bgSprite.name = "bg";
        bgSprite.depth = 0;

        itemNameText = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30, 20);
        itemNameText.fontSize = 22;
        itemNameText.alignment = NGUIText.Alignment.Center;
        itemNameText.pivot = UIWidget.Pivot.Center;
        itemNameText.transform.localPosition = new Vector3(183, -34, 0);
        itemNameText.name = "itemNameText";
        itemNameText.depth = 1;

        go = UICreate.createGameObject(this.gameObject, 0, 0, 0);
        itemImage = go.AddComponent<ToolImage>();
        go.name = "itemImage";
        itemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
        itemImage.setLocation(68, -96, 0);
        itemImage.setPackImageDepth(2);
        itemImage.showItemCount = false;
        itemImage.enable = false;

        itemCareerLabel = UICreate.createYellowLabel(this.gameObject, LanUtil.getValue(110290), 0, 0, 100, 30, 20);
        itemCareerLabel.transform.localPosition = new Vector3(121, -73, 0);
        itemCareerLabel.name = "itemCareerLabel";
        itemCareerLabel.depth = 2;

        itemLvlText = UICreate.createYellowLabel(this.gameObject, "", 0, 0, 100, 30, 20);
        itemLvlText.transform.localPosition = new Vector3(121, -97, 0);
        itemLvlText.name = "itemLvlText";
        itemLvlText.depth = 2;

        //部位
        itemPartText = UICreate.createYellowLabel(this.gameObject, "", 0, 0, 100, 30, 20);
        itemPartText.transform.localPosition = new Vector3(121, -120, 0);
        itemPartText.name = "itemPartText";
        itemPartText.depth = 2;

        //是否穿戴
        dressOnSprite = UICreate.createUISprite(this.gameObject, "dressOn", 275, -90, null);
        dressOnSprite.depth = 5;
        dressOnSprite.name = "dressOnSprite";

        uiPanel = UICreate.createGameObject(this.gameObject, 0, 0, 0).AddComponent<UIPanel>();
        uiPanel.name = "UIPanel";

        uiPanel.depth = PopupUtil.getNewDepth();

        itemGradeText = UICreate.createLabel(uiPanel.gameObject, "", 0, 0, 100, 30, 20);
        itemGradeText.pivot = UIWidget.Pivot.TopLeft;
        // ResizeHeight with width 300 and height 0 lets the label wrap and grow, so setDatas can
        // read printedSize.y to know how far to move the cursor.
        itemGradeText.overflowMethod = UILabel.Overflow.ResizeHeight;
        itemGradeText.SetDimensions(300, 0);
        itemGradeText.spacingY = 4;
        itemGradeText.name = "itemGradeText";

        //分割线-基础属性
        separatorSprite2 = UICreate.createUISprite(uiPanel.gameObject, "cutoffRule2", 0, 0, null);
        separatorSprite2.SetDimensions(300, 3);
        separatorSprite2.name = "separatorSprite2";
        UISprite s2titleBg = UICreate.createUISprite(separatorSprite2.gameObject, "titleBg1", 0, -19, null);
        s2titleBg.SetDimensions(237, 30);
        s2titleBg.name = "title";
        UILabel s2titlebgLabel = UICreate.createNormalLabel(s2titleBg.gameObject, "基础属性", 0, 0, 237, 30, 20);
        s2titlebgLabel.pivot = UIWidget.Pivot.Center;
        s2titlebgLabel.transform.localPosition = new Vector3(0f, -1f, 0f);

        //基础属性
        itemProText = UICreate.createYellowLabel(uiPanel.gameObject, "", 0, 0, 100, 30, 20);
        itemProText.pivot = UIWidget.Pivot.TopLeft;
        itemProText.overflowMethod = UILabel.Overflow.ResizeHeight;
        itemProText.SetDimensions(300, 0);
        itemProText.spacingY = 4;
        itemProText.name = "itemProText";

        // Title bar for the super-attribute section. It stays hidden unless setDatas finds a
        // nonzero first super entry.
        separatorSprite3 = UICreate.createUISprite(uiPanel.gameObject, "titleBg1", 0, 0, null);
        separatorSprite3.SetDimensions(237, 30);
        separatorSprite3.gameObject.SetActive(false);
        separatorSprite3.name = "separatorSprite3";
        UILabel s3TitleBgLabel = UICreate.createNormalLabel(separatorSprite3.gameObject, "极品属性", 0, 0, 237, 30, 20);
        s3TitleBgLabel.pivot = UIWidget.Pivot.Center;
        s3TitleBgLabel.transform.localPosition = new Vector3(0f, -1f, 0f);
        itemSuperProText = UICreate.createLabel(uiPanel.gameObject, "", 0, 0, 100, 30, 20);
        itemSuperProText.pivot = UIWidget.Pivot.TopLeft;
        itemSuperProText.overflowMethod = UILabel.Overflow.ResizeHeight;
        itemSuperProText.SetDimensions(300, 0);
        itemSuperProText.spacingY = 4;
        itemSuperProText.name = "itemSuperProText";
        itemSuperProText.gameObject.SetActive(false);

        //分割线-洗练属性

        separatorSprite6 = UICreate.createUISprite(uiPanel.gameObject, "titleBg1", 0, 0, null);
        separatorSprite6.SetDimensions(237, 30);
        separatorSprite6.name = "separatorSprite6";
        separatorSprite6.gameObject.SetActive(false);
        UILabel s6titleBgLabel = UICreate.createNormalLabel(separatorSprite6.gameObject, "洗练属性", 0, 0, 237, 30, 20);
        s6titleBgLabel.pivot = UIWidget.Pivot.Center;
        s6titleBgLabel.transform.localPosition = new Vector3(0f, -1f, 0f);
        itemWashLabel = UICreate.createLabel(uiPanel.gameObject, "", 0, 0, 100, 30, 20);
        itemWashLabel.pivot = UIWidget.Pivot.TopLeft;
        itemWashLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
        itemWashLabel.SetDimensions(300, 0);
        itemWashLabel.spacingY = 4;
        itemWashLabel.name = "itemWashLabel";
        itemWashLabel.gameObject.SetActive(false);

        //分割线-镶嵌属性
        separatorSprite4 = UICreate.createUISprite(uiPanel.gameObject, "titleBg1", 0, 0, null);
        separatorSprite4.SetDimensions(237, 30);
        separatorSprite4.name = "separatorSprite4";
        separatorSprite4.gameObject.SetActive(false);
        UILabel s4TitleBgLabel = UICreate.createNormalLabel(separatorSprite4.gameObject, "镶嵌属性", 0, 0, 237, 30, 20);
        s4TitleBgLabel.pivot = UIWidget.Pivot.Center;
        s4TitleBgLabel.transform.localPosition = new Vector3(0f, -1f, 0f);
        itemInlayLabel = UICreate.createLabel(uiPanel.gameObject, "", 0, 0, 100, 30, 20);
        itemInlayLabel.pivot = UIWidget.Pivot.TopLeft;
        itemInlayLabel.SetDimensions(300, 0);
        itemInlayLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
        itemInlayLabel.spacingY = 4;
        itemInlayLabel.name = "itemInlayLabel";
        itemInlayLabel.gameObject.SetActive(false);

        // Both buttons start at the same spot and hidden. setDatas shows them only when the
        // content overflows, and then moves them beside the price row.
        downBtn = UICreate.createCustomInlayButton(this.gameObject, "downBtn", "down", "down", "", 945, -90, OnBtnClick, "MyUISettings", true);
        downBtn.setDepth(2);
        downBtn.gameObject.SetActive(false);
        upBtn = UICreate.createCustomInlayButton(this.gameObject, "upBtn", "up", "up", "", 945, -90, OnBtnClick, "MyUISettings", true);
        upBtn.setDepth(2);
        upBtn.gameObject.SetActive(false);

        //价格
        itemPriceText = UICreate.createYellowLabel(this.gameObject, "", 0, 0, 100, 30, 20);
        itemPriceText.pivot = UIWidget.Pivot.TopLeft;
        itemPriceText.name = "itemPriceText";
        // The currency icon stays hidden until setDatas sees a positive sysPrice.
        moneySprite = UICreate.createMoneyIcon(this.gameObject, 1, 0, 0, -0.01f);
        moneySprite.gameObject.SetActive(false);
        isCreate = true;
        // Replays a setDatas call that arrived before the widgets existed, using the stored
        // arguments.
        if (isWaiting)
        {
            isWaiting = false;
            setDatas(thisvo, this.Comparewin);
        }
    }


    private void OnBtnClick(GameObject go)
    {
    }

    /// <summary>
    /// Fills the card from data and sizes fw to fit. data must be an EquipVO, because the cast
    /// result is dereferenced at once, and fw must be non-null. Each section is placed at the
    /// current cursor, and the cursor then drops by the section's printed height plus spacing.
    /// </summary>
    public void setDatas(ToolVO data, CompareWindow fw)
    {
        this.thisvo = data;
        this.Comparewin = fw;

        // Widgets do not exist yet, so the arguments are kept and initComponet calls back here.
        if (!isCreate)
        {
            isWaiting = true;
            return;
        }
        // When the cursor starts at 0, this puts the first section at y = -145, just below the
        // header.
        containMAXHeight -= startY;
        tempVO = data as EquipVO;
        itemImage.Value = tempVO;
        //职业
        itemCareerLabel.text = LanUtil.getValue(110921);
        //部位
        itemPartText.text = LanUtil.StringProfile(LanUtil.getValue(100557), LanUtil.getValue(110909 + MountEquipUtil.getPart(data.id)));
        //名称
        itemNameText.text = ToolUtil.getEquipItemName(tempVO);
        //等级
        itemLvlText.text = LanUtil.getValue("100546") + tempVO.use_lvl.ToString();

        itemGradeText.transform.localPosition = new Vector3(32, containMAXHeight, 0);
        equipScore = 0;
        // part is used only to decide whether the luck line is added for weapons.
        int part = ToolUtil.getEquipsPart(tempVO.id);
        equipScore = IntensifyUtil.GetForce(tempVO);
        // The score is truncated to an int for display. The text is wrapped in an NGUI color tag
        // that the trailing [-] closes.
        itemGradeText.text = LanUtil.StringProfile("[643a1f]", LanUtil.getValue(105452), ((int)equipScore).ToString(), "[-]");
        if (part == ToolUtil.PART_WEAPON)
        {
            itemGradeText.text += "\n[643a1f]" + LanUtil.getValue(107034) + tempVO.luckValue + "";
        }
        // Example: a grade label printed 50 high moves the cursor from -145 to -192, because 50 -
        // 3 = 47. The separator goes there, and the base attributes start 40 lower, at -232.
        containMAXHeight -= (int)itemGradeText.printedSize.y - 3;
        separatorSprite2.transform.localPosition = new Vector3(183, containMAXHeight, 0);
        containMAXHeight -= 40;

        itemProText.text = equipDetail(tempVO);
        itemProText.transform.localPosition = new Vector3(32, containMAXHeight, 0);

        // Subtracting the printed height minus 10 lets the next section start 10 pixels inside the
        // base text's box. That text always ends with a newline from equipDetail.
        containMAXHeight -= (int)itemProText.printedSize.y - 10;
        // Shown only when the list is non-empty and its first entry has a nonzero current value.
        // Each line reads "name:current（min-max）", with newlines between entries but not after the
        // last.
        if (tempVO.superInfo.Count > 0 && tempVO.superInfo[0].currPro != 0)
        {

            separatorSprite3.transform.localPosition = new Vector3(183, containMAXHeight, 0);
            containMAXHeight -= 20;
            itemSuperProText.gameObject.SetActive(true);
            itemSuperProText.text = "[643a1f]";
            separatorSprite3.gameObject.SetActive(true);
            for (int i = 0; i < tempVO.superInfo.Count; i++)
            {
                EquipWashGroupVO vo = tempVO.superInfo[i];

                itemSuperProText.text += IntensifyUtil.switchProStringToName(vo.attribute_type) + ":" + vo.currPro + "（" + vo.minPro + "-" + vo.maxPro + "）";

                if (i < tempVO.superInfo.Count - 1) itemSuperProText.text += "\n";
            }
            itemSuperProText.transform.localPosition = new Vector3(32, containMAXHeight, 0);
            containMAXHeight -= (int)itemSuperProText.printedSize.y + 14;
        }
        // Requires both isWashed and a nonzero first currWashInfo entry, so currWashInfo must be
        // non-empty when isWashed is true.
        if (tempVO.isWashed())
        {
            if (tempVO.washInfo.currWashInfo[0].currPro != 0)
            {
                separatorSprite6.gameObject.SetActive(true);
                separatorSprite6.transform.localPosition = new Vector3(183, containMAXHeight, 0);
                containMAXHeight -= 20;
                itemWashLabel.gameObject.SetActive(true);
                itemWashLabel.transform.localPosition = new Vector3(32, containMAXHeight, 0);
                itemWashLabel.text = "[643a1f]";
                // Entries with currPro <= 0 are skipped. Values are set two per row: an odd index
                // i ends the row, and an even index is padded by getSpaceByStr. The pairing
                // follows i, not the number of entries shown.
                for (int i = 0; i < tempVO.washInfo.currWashInfo.Count; i++)
                {
                    EquipWashGroupVO vo = tempVO.washInfo.currWashInfo[i];
                    if (vo.currPro <= 0) continue;
                    itemWashLabel.text += IntensifyUtil.switchProStringToName(vo.attribute_type) + ":" + vo.currPro;
                    if (i % 2 != 0) itemWashLabel.text += "\n";
                    else itemWashLabel.text += getSpaceByStr(vo.currPro.ToString());
                }
                // The spacing depends on whether the list count is even or odd. Example: with a
                // printed height of 60, an even count moves the cursor 50 and an odd count moves
                // it 73.
                if (tempVO.washInfo.currWashInfo.Count % 2 == 0) containMAXHeight -= (int)itemWashLabel.printedSize.y - 10;
                else containMAXHeight -= (int)itemWashLabel.printedSize.y + 13;
            }
        }
        // Each socketed jewel is looked up by obj_id through MoreUtil.getVoById. Its name is
        // followed by each proList entry, which is read as a List<object> of attribute key then
        // value.
        if (tempVO.jewel_list.Count > 0)
        {
            separatorSprite4.gameObject.SetActive(true);
            separatorSprite4.transform.localPosition = new Vector3(183, containMAXHeight, 0);
            containMAXHeight -= 20;
            itemInlayLabel.gameObject.SetActive(true);
            itemInlayLabel.transform.localPosition = new Vector3(32, containMAXHeight, 0);
            itemInlayLabel.text = "[643a1f]";
            for (int a = 0; a < tempVO.jewel_list.Count; a++)
            {
                ToolVO b = MoreUtil.getVoById(tempVO.jewel_list[a].obj_id.ToString());
                itemInlayLabel.text += b.name + "     ";
                for (int c = 0; c < b.proList.Count; c++)
                {
                    List<object> d = b.proList[c] as List<object>;
                    itemInlayLabel.text += IntensifyUtil.switchProStringToName(d[0].ToString()) + "："
                     + d[1];
                }
                if (a < tempVO.jewel_list.Count - 1) itemInlayLabel.text += "\n";
            }
            containMAXHeight -= (int)itemInlayLabel.printedSize.y;
        }
        // When there are no normal jewels but special slots exist, the label shows a fixed text at
        // x 30 and takes 5 + 24 pixels.
        if (tempVO.jewel_list.Count <= 0 && tempVO.specialJewel.Count > 0)//自然孔
        {
            containMAXHeight -= 5;
            itemInlayLabel.gameObject.SetActive(true);
            itemInlayLabel.transform.localPosition = new Vector3(30, containMAXHeight, 0);
            itemInlayLabel.text = LanUtil.getValue(107032);
            containMAXHeight -= 24;
        }
        // Special jewels with a nonzero obj_id are appended to the inlay label on new lines. Each
        // one moves the cursor a fixed 24, whatever its printed height.
        for (int a = 0; a < tempVO.specialJewel.Count; a++)
        {
            if (tempVO.specialJewel[a].obj_id != 0)
            {
                ToolVO b = MoreUtil.getVoById(tempVO.specialJewel[a].obj_id.ToString());
                itemInlayLabel.text += "\n" + b.name + "     ";
                for (int c = 0; c < b.proList.Count; c++)
                {
                    List<object> d = b.proList[c] as List<object>;
                    itemInlayLabel.text += IntensifyUtil.switchProStringToName(d[0].ToString()) + "："
                     + d[1];
                }
                containMAXHeight -= 24;
            }
        }
        // Absolute content height plus 3.
        maxHeight = DataUtils.absInt(containMAXHeight) + 3;
        // Example: a cursor at -800 overflows 595. The collider covers the full content, centered
        // at (w/2, -(800+145)/2 = -472) with size (w-20, 655). After the cursor is capped to -595,
        // the clip region is (w/2, -370, w, 450), so only the visible window is drawn.
        if (DataUtils.absInt(containMAXHeight) > defaultHeight)
        {
            downBtn.gameObject.SetActive(true);
            upBtn.gameObject.SetActive(true);

            //设置裁剪区域
            uiPanel.clipping = UIDrawCall.Clipping.HardClip;

            int a = fw.w / 2;
            int b = -(DataUtils.absInt(containMAXHeight) + startY) / 2;
            int c = DataUtils.absInt(containMAXHeight) - startY;
            int d = fw.w;

            bc = uiPanel.gameObject.AddComponent<BoxCollider>();
            bc.center = new Vector3(a, b);
            bc.size = new Vector3(d - 20, c);

            containMAXHeight = -defaultHeight;

            a = fw.w / 2;
            b = -(DataUtils.absInt(containMAXHeight) + startY) / 2;
            c = DataUtils.absInt(containMAXHeight) - startY;
            d = fw.w;
            uiPanel.baseClipRegion = new Vector4(a, b, d, c);
            // scale Vector3.up limits dragging to the vertical axis. UIDragPanelContents on the
            // collider's object passes drags to the draggable panel.
            dragPanel = uiPanel.gameObject.AddComponent<UIDraggablePanel>();
            dragPanel.scale = Vector3.up;
            uiPanel.gameObject.AddComponent<UIDragPanelContents>();
        }
        // The price row and buttons go below the cursor, which is the capped value when the
        // content overflowed.
        containMAXHeight -= 10;
        itemPriceText.transform.localPosition = new Vector3(32, containMAXHeight - 7, 0);

        downBtn.setLocation(270, containMAXHeight - 18, -10);
        upBtn.setLocation(305, containMAXHeight - 17, -10);

        // With a positive price, the icon's sprite name comes from sellMoneyType and the icon is
        // placed beside the value. Otherwise a fixed text is shown and the icon is hidden.
        if (data.sysPrice > 0)
        {
            itemPriceText.text = LanUtil.getValue(105501) + "    " + data.sysPrice;
            moneySprite.spriteName = "money_" + data.sellMoneyType;
            moneySprite.MakePixelPerfect();
            moneySprite.transform.localPosition = new Vector3(97, containMAXHeight - 17, 0);
            moneySprite.gameObject.SetActive(true);
        }
        else
        {
            itemPriceText.text = LanUtil.getValue(105502);
            moneySprite.gameObject.SetActive(false);
        }
        // Reserves 35 pixels for the price row. Example: a final cursor of -630 sizes the window
        // at 630 and the background at 545 high, since the background starts at y -50.
        containMAXHeight -= 35;
        fw.setBGsize(DataUtils.absInt(containMAXHeight));

        bgSprite.SetDimensions(fw.w - 43, DataUtils.absInt(containMAXHeight) - 85);

        // Clears the stored arguments once they have been applied.
        this.Comparewin = null;
        this.thisvo = null;
    }

    /// <summary>
    /// Builds one line for each of seven base stats that is above zero, in a fixed order. Every
    /// line ends with a newline, and data that is not an EquipVO yields "".
    /// </summary>
    private string equipDetail(ToolVO tempVO)
    {
        EquipVO tempequip = tempVO as EquipVO;
        string propertyString = "";

        if (tempequip == null) return "";

        if (tempequip.attack_min > 0)
        {
            propertyString += "[ffffff]" + IntensifyUtil.switchProStringToName("attack") + "：[-][ffffff]" + tempequip.attack_min + "[-]\n";
        }
        if (tempequip.defence_min > 0)
        {
            propertyString += "[ffffff]" + IntensifyUtil.switchProStringToName("defence") + "：[-][ffffff]" + tempequip.defence_min + "[-]\n";
        }
        if (tempequip.hp > 0)
        {
            propertyString += "[ffffff]" + IntensifyUtil.switchProStringToName("health") + "：[-][ffffff]" + tempequip.hp + "[-]\n";
        }
        if (tempequip.hit > 0)
        {
            propertyString += "[ffffff]" + IntensifyUtil.switchProStringToName("hit") + "：[-][ffffff]" + tempequip.hit + "[-]\n";
        }
        if (tempequip.dodge > 0)
        {
            propertyString += "[ffffff]" + IntensifyUtil.switchProStringToName("dodge") + "：[-][ffffff]" + tempequip.dodge + "[-]\n";
        }
        if (tempequip.crit > 0)
        {
            propertyString += "[ffffff]" + IntensifyUtil.switchProStringToName("crit") + "：[-][ffffff]" + tempequip.crit + "[-]\n";
        }
        if (tempequip.toughness > 0)
        {
            propertyString += "[ffffff]" + IntensifyUtil.switchProStringToName("toughness") + "：[-][ffffff]" + tempequip.toughness + "[-]\n";
        }

        return propertyString;
    }

    /// <summary>
    /// Looks up config entry "1" and its refine_result array, and keeps the entries whose
    /// equip_part matches this item's part. For attribute pro at row intensifyLevel - 1, it reads
    /// values .0 and .1 and returns their difference as "+n" through HtmlUtil.Color. Example: 120
    /// and 150 give "+30". Level 0 or equal values give "".
    /// </summary>
    private string equipDetail(ToolVO tempVO, string pro)
    {
        EquipVO tempequip = tempVO as EquipVO;
        Dictionary<string, object> dbc;
        string propertyString = "";
        if (IntensifyConfig.getConfig() != null)
        {
            IntensifyUtil.getProString();
            dbc = (JsonUtil.getMiniObject(IntensifyConfig.getConfig(), "1") as Dictionary<string, object>);
            List<object> Lop = (JsonUtil.getMiniObject(dbc, "refine_result") as List<object>);
            int size = Lop.Count;
            for (int i = 0; i < size; i++)
            {
                if (JsonUtil.getInt(dbc, "refine_result." + i + ".equip_part") == tempequip.part)
                {
                    Dictionary<string, object> smallDic = JsonUtil.getMiniObject(dbc, "refine_result." + i) as Dictionary<string, object>;
                    // intensifyProArray is indexed by part - 1, so the part must be at least 1.
                    List<string> tempProArray = IntensifyUtil.intensifyProArray[tempequip.part - 1];

                    for (int k = 0; k < tempProArray.Count; k++)
                    {
                        int oldValue;
                        if (tempequip.intensifyLevel == 0)
                        {
                            oldValue = 0;
                        }
                        else
                        {
                            oldValue = JsonUtil.getInt(smallDic, tempProArray[k] + "." + (tempequip.intensifyLevel - 1) + ".0");
                        }
                        int newValue;
                        if (tempequip.intensifyLevel == 0)
                        {
                            newValue = 0;
                        }
                        else
                        {
                            newValue = JsonUtil.getInt(smallDic, tempProArray[k] + "." + (tempequip.intensifyLevel - 1) + ".1");
                        }
                        if (tempProArray[k] == pro)
                        {
                            if (DataUtils.absInt(oldValue - newValue) == 0)
                            {
                                break;
                            }
                            propertyString += HtmlUtil.Color("+" + DataUtils.absInt(oldValue - newValue), "1f9fbb");

                            break;
                        }
                    }

                }

            }

        }


        return propertyString;
    }
    /// <summary>
    /// Pads a string with spaces so the text after it lines up. Shorter strings get longer runs:
    /// length 1 gets the most and length 10 the fewest. Length 0 or more than 10 comes back
    /// unchanged.
    /// </summary>
    private string get3LengthStrByStr(string str)
    {
        if (str.Length == 1)
        {
            return str + "                   ";
        }
        else if (str.Length == 2)
        {
            return str + "                 ";
        }
        else if (str.Length == 3)
        {
            return str + "                ";
        }
        else if (str.Length == 4)
        {
            return str + "              ";
        }
        else if (str.Length == 5)
        {
            return str + "            ";
        }
        else if (str.Length == 6)
        {
            return str + "          ";
        }
        else if (str.Length == 7)
        {
            return str + "        ";
        }
        else if (str.Length == 8)
        {
            return str + "      ";
        }
        else if (str.Length == 9)
        {
            return str + "   ";
        }
        else if (str.Length == 10)
        {
            return str + "  ";
        }

        return str;
    }

    /// <summary>
    /// Returns the gap after a left-column wash value so the right column lines up. Lengths 1 to 5
    /// get shorter runs as they grow, and any other length gets the default run.
    /// </summary>
    private string getSpaceByStr(string str)
    {
        string value = "          ";
        if (str.Length == 1)
        {
            value = "             ";
        }
        else if (str.Length == 2)
        {
            value = "           ";
        }
        else if (str.Length == 3)
        {
            value = "         ";
        }
        else if (str.Length == 4)
        {
            value = "       ";
        }
        else if (str.Length == 5)
        {
            value = "      ";
        }
        return value;
    }

    /// <summary>
    /// Property-type name for the current item's part; it reads tempVO, so setDatas must have run.
    /// </summary>
    private string ProType { get { return IntensifyUtil.GetPropertyNameByPart(ToolUtil.getEquipsPart(tempVO.id)); } }

    /// <summary>
    /// Walks part indexes from 1 up to partLabel.Length - 1 and lists every part whose property
    /// type matches this item's. Highlighted parts use QuasIntLight[color], and the others use the
    /// [7f7f7f] tag.
    /// </summary>
    private string AllEquipSameWithThis(int color)
    {
        string str = "";
        for (int i = 1; i < ToolUtil.partLabel.Length; i++)
        {
            if (IntensifyUtil.GetPropertyNameByPart(i) == ProType)
            {
                // For packType 1, every matching part is highlighted when upper_is_suit is 1 or
                // the suit count is 6. Otherwise a part is highlighted only when the equipped item
                // in that slot meets the suit conditions.
                if (tempVO.packType == 1)
                {
                    if (tempVO.suitInfo.upper_is_suit == 1 || tempVO.suitInfo.count == 6)
                    {
                        str += FontConfig.makeColorStr(ToolUtil.partLabel[i], ToolUtil.QuasIntLight[color]) + " ";
                    }
                    else
                    {
                        if (PlayerInfoUtil.equipList.ContainsKey(i))
                        {
                            EquipVO equip = PlayerInfoUtil.equipList[i];
                            // Example: with suit level 40 and a nonzero is_min_level, an equipped
                            // level-45 item qualifies; with is_min_level 0, only exactly level 40
                            // qualifies. Color must also be at least 4 and match the suit color,
                            // and use_lvl must be at least 20.
                            if (equip.color >= 4 && equip.use_lvl >= 20 && equip.color == tempVO.suitInfo.color && (tempVO.suitInfo.is_min_level != 0 ? equip.use_lvl >= tempVO.suitInfo.level : equip.use_lvl == tempVO.suitInfo.level))
                            {
                                str += FontConfig.makeColorStr(ToolUtil.partLabel[i], ToolUtil.QuasIntLight[color]) + " ";
                            }
                            else
                            {
                                str += "[7f7f7f]" + ToolUtil.partLabel[i] + "[-] ";
                            }

                        }
                        else
                        {
                            str += "[7f7f7f]" + ToolUtil.partLabel[i] + "[-] ";
                        }
                    }
                }
                else
                {
                    // For other pack types, only this item's own part is highlighted.
                    if (i == ToolUtil.getEquipsPart(tempVO.id))
                        str += FontConfig.makeColorStr(ToolUtil.partLabel[i], ToolUtil.QuasIntLight[color]) + " ";
                    else
                        str += "[7f7f7f]" + ToolUtil.partLabel[i] + "[-] ";
                }
            }
        }
        return str;
    }

    /// <summary>
    /// Builds suit-bonus text from config, where entry i holds an attribute key at i.0 and a value
    /// at i.1. Entry 0 is the 3-piece flat bonus and entry 1 is the 6-piece percent bonus. Each is
    /// colored [f313ec] when active or [7f7f7f] when not, depending on which branch the suit info
    /// selects.
    /// </summary>
    private string SetSuitPro(List<object> config)
    {
        string str = "";

        if (config == null) return "";
        for (int i = 0; i < config.Count; i++)
        {
            if (tempVO.suitInfo.upper_is_suit == 0 && tempVO.suitInfo.count < 6)
            {
                if (i == 0)
                {
                    str += (tempVO.suitInfo.count >= 3 ? "[f313ec]" : "[7f7f7f]") + string.Format(LanUtil.getValue(100562), 3) + "  " + IntensifyUtil.switchProStringToName(JsonUtil.getString(config, i + ".0")) + "+" + JsonUtil.getFloat(config, i + ".1") + "[-]";
                }
                else if (i == 1)
                {
                    str += (tempVO.suitInfo.count >= 6 ? "[f313ec]" : "[7f7f7f]") + string.Format(LanUtil.getValue(100562), 6) + "  " + IntensifyUtil.switchProStringToName(JsonUtil.getString(config, i + ".0")) + "+" + JsonUtil.getFloat(config, i + ".1") + "%[-]";
                }
            }
            else if (tempVO.suitInfo.upper_is_suit == 1)
            {
                if (i == 0)
                {
                    str += "[7f7f7f]" + string.Format(LanUtil.getValue(100562), 3) + "  " + IntensifyUtil.switchProStringToName(JsonUtil.getString(config, i + ".0")) + "+" + JsonUtil.getFloat(config, i + ".1") + "[-]" + LanUtil.getValue("108154");
                }
                else if (i == 1)
                {
                    str += "[f313ec]" + string.Format(LanUtil.getValue(100562), 6) + "  " + IntensifyUtil.switchProStringToName(JsonUtil.getString(config, i + ".0")) + "+" + JsonUtil.getFloat(config, i + ".1") + "%[-]";
                }
            }
            else if (tempVO.suitInfo.count == 6)
            {
                if (i == 0)
                {
                    str += "[f313ec]" + string.Format(LanUtil.getValue(100562), 3) + "  " + IntensifyUtil.switchProStringToName(JsonUtil.getString(config, i + ".0")) + "+" + JsonUtil.getFloat(config, i + ".1") + "[-]";
                }
                else if (i == 1)
                {
                    str += "[f313ec]" + string.Format(LanUtil.getValue(100562), 6) + "  " + IntensifyUtil.switchProStringToName(JsonUtil.getString(config, i + ".0")) + "+" + JsonUtil.getFloat(config, i + ".1") + "%[-]";
                }



            }
            // Entries past index 1 add only a line break. A null config returns "".
            if (i < config.Count - 1) str += "\n";

        }
        return str;
    }
}
