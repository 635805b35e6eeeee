/*
 * Renders one equipment item carried inside a FlauntVO as a detail panel built from NGUI widgets.
 * initComponet creates every widget once and sets isCreate. setDatas deserializes the item message
 * into an EquipVO, fills the texts and lays the sections out top to bottom by moving the shared
 * cursor containMAXHeight down by each label's printed height. If data arrives before the widgets
 * exist, setDatas keeps the data and the window, and initComponet replays the call when it
 * finishes. Content deeper than defaultHeight is clipped inside a draggable inner panel that the
 * up and down buttons spring between its ends. The owning FlauntWindow's background is then sized
 * to the final height.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
public class FlauntMountEquip : BasePanel
{

    /// <summary>
    /// Set only at the end of initComponet; while it is false, setDatas just stores its arguments
    /// and defers.
    /// </summary>
    public bool isCreate = false;
    /// <summary>
    /// Raised by a deferred setDatas call and consumed by initComponet, which then calls setDatas
    /// again with thisvo and flawin.
    /// </summary>
    private bool isWaiting = false;
    private UISprite bgSprite;
    private UISprite nameBg;
    private UILabel itemCareerLabel;
    private UILabel itemNameText;
    private UILabel itemPartText;
    private UILabel itemLvlText;
    private ToolImage itemImage;
    /// <summary>
    /// Top offset. setDatas subtracts it before layout starts, and the clip and collider geometry
    /// subtract it from the content height.
    /// </summary>
    private int startY = 145; 
    private UIPanel uiPanel;
    private BoxCollider bc;
    private UIDraggablePanel dragPanel;

    private UILabel itemGradeText;
    private UILabel itemProText;
    private UILabel itemSuperProText;
    private UILabel itemWashLabel;
    private UILabel itemInlayLabel;

    private UILabel itemPriceText;

    private UISprite moneySprite;
    private UISprite separatorSprite2;
    private UISprite separatorSprite3;
    private UISprite separatorSprite4;
    private UISprite separatorSprite6;
    /// <summary>
    /// Running vertical cursor, negative downward, in the local space of this object and its inner
    /// panel. setDatas moves it down from whatever value it currently holds.
    /// </summary>
    public int containMAXHeight = 0;
    /// <summary>
    /// Held only between a deferred setDatas call and its replay; the end of setDatas clears it.
    /// </summary>
    private FlauntVO thisvo = null;

    /// <summary>
    /// Depth beyond which the content scrolls. It also becomes the cursor depth used to size the
    /// clip region, the price row and the background.
    /// </summary>
    private int defaultHeight = 595;
    /// <summary>
    /// Absolute content depth plus 3. The down button uses it to compute how far the inner panel
    /// must move.
    /// </summary>
    private int maxHeight = 0;

    private GameObject go;
    private double equipScore;

    private CustomInlayButton downBtn;
    private CustomInlayButton upBtn;
    private FlauntWindow flawin;

    /// <summary>
    /// Unity calls Start once before the first frame, so the widgets exist before any deferred data
    /// is replayed.
    /// </summary>
    void Start()
    {
        this.initComponet();
    }

    /// <summary>
    /// Widgets are created in a fixed order and mostly placed at the origin; setDatas positions the
    /// variable-height ones later.
    /// </summary>
    public void initComponet()
    {
        nameBg = UICreate.createUISprite(this.gameObject, "titleBg8", 179, -32, null, null);
        nameBg.SetDimensions(291, 30);
        nameBg.name = "nameBg";
        nameBg.depth = 0;
        bgSprite = UICreate.createUISprite(this.gameObject, "defaultBaseboard10", 0, 0, null, null);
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
        // Field go keeps the icon's holder object; OnBtnClick's parameter of the same name hides
        // this field inside that method.
        go = UICreate.createGameObject(this.gameObject); 
        itemImage = go.AddComponent<ToolImage>();
        go.name = "itemImage";
        itemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
        itemImage.setLocation(68, -96, 0);
        itemImage.setPackImageDepth(2);
        itemImage.showItemCount = false;
        itemImage.enable = false;

        itemCareerLabel = UICreate.createYellowLabel(this.gameObject, LanUtil.getValue(110290), 0, 0, 100, 30, 20);
        itemCareerLabel.transform.localPosition = new Vector3(157 - 36, -73);
        itemCareerLabel.name = "itemCareerLabel";
        itemCareerLabel.depth = 2;
        itemLvlText = UICreate.createYellowLabel(this.gameObject, "", 0, 0, 100, 30, 20);
        itemLvlText.transform.localPosition = new Vector3(157 - 36, -97);
        itemLvlText.name = "itemLvlText";
        itemLvlText.depth = 2;

        itemPartText = UICreate.createYellowLabel(this.gameObject, "", 0, 0, 100, 30, 20);
        itemPartText.transform.localPosition = new Vector3(157 - 36, -120);
        itemPartText.name = "itemPartText";
        itemPartText.depth = 2;
        // Separate panel with a fresh depth from PopupUtil. The attribute sections are parented to
        // it, so only they can be clipped and dragged while the header stays fixed.
        uiPanel = UICreate.createGameObject(this.gameObject).AddComponent<UIPanel>();
        uiPanel.name = "UIPanel";
        uiPanel.depth = PopupUtil.getNewDepth();

        itemGradeText = UICreate.createLabel(uiPanel.gameObject, "", 0, 0, 100, 30, 20);
        itemGradeText.pivot = UIWidget.Pivot.TopLeft;
        // ResizeHeight with a width of 300 and a height of 0 lets the label grow downward to fit
        // its text. setDatas reads printedSize.y from it to advance the cursor.
        itemGradeText.overflowMethod = UILabel.Overflow.ResizeHeight;
        itemGradeText.SetDimensions(300, 0);
        itemGradeText.spacingY = 4;
        itemGradeText.name = "itemGradeText";

        separatorSprite2 = UICreate.createUISprite(uiPanel.gameObject, "cutoffRule2", 0, 0, null, null);
        separatorSprite2.SetDimensions(300, 3);
        separatorSprite2.name = "separatorSprite2";
        UISprite titleBg = UICreate.createUISprite(separatorSprite2.gameObject, "titleBg1", 0, -19, null, null);
        titleBg.SetDimensions(237, 30);
        titleBg.name = "title";
        UILabel title = UICreate.createNormalLabel(titleBg.gameObject, "基础属性", 0, 0, 237, 30, 20);
        title.pivot = UIWidget.Pivot.Center;
        title.transform.localPosition = new Vector3(0, -1);

        itemProText = UICreate.createLabel(uiPanel.gameObject, "", 0, 0, 100, 30, 20);
        itemProText.pivot = UIWidget.Pivot.TopLeft;
        itemProText.overflowMethod = UILabel.Overflow.ResizeHeight;
        itemProText.SetDimensions(300, 0);
        itemProText.spacingY = 4;
        itemProText.name = "itemProText";

        separatorSprite3 = UICreate.createUISprite(uiPanel.gameObject, "titleBg1", 0, 0, null, null);
        separatorSprite3.SetDimensions(237, 30);
        separatorSprite3.gameObject.SetActive(false);
        separatorSprite3.name = "separatorSprite3";
        // The title label object is reused for each section heading; each one becomes a child of
        // its own title sprite.
        title = UICreate.createNormalLabel(separatorSprite3.gameObject, "极品属性", 0, 0, 237, 30, 20);
        title.pivot = UIWidget.Pivot.Center;
        title.transform.localPosition = new Vector3(0, -1);
        itemSuperProText = UICreate.createLabel(uiPanel.gameObject, "", 0, 0, 100, 30, 20);
        itemSuperProText.pivot = UIWidget.Pivot.TopLeft;
        itemSuperProText.overflowMethod = UILabel.Overflow.ResizeHeight;
        itemSuperProText.SetDimensions(300, 0);
        itemSuperProText.spacingY = 4;
        itemSuperProText.name = "itemSuperProText";
        itemSuperProText.gameObject.SetActive(false);

        separatorSprite6 = UICreate.createUISprite(uiPanel.gameObject, "titleBg1", 0, 0, null, null);
        separatorSprite6.SetDimensions(237, 30);
        separatorSprite6.name = "separatorSprite6";
        separatorSprite6.gameObject.SetActive(false);
        title = UICreate.createNormalLabel(separatorSprite6.gameObject, "洗练属性", 0, 0, 237, 30, 20);
        title.pivot = UIWidget.Pivot.Center;
        title.transform.localPosition = new Vector3(0, -1);
        itemWashLabel = UICreate.createLabel(uiPanel.gameObject, "", 0, 0, 100, 30, 20);
        itemWashLabel.pivot = UIWidget.Pivot.TopLeft;
        itemWashLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
        itemWashLabel.SetDimensions(300, 0);
        itemWashLabel.spacingY = 4;
        itemWashLabel.name = "itemWashLabel";
        itemWashLabel.gameObject.SetActive(false);

        separatorSprite4 = UICreate.createUISprite(uiPanel.gameObject, "titleBg1", 0, 0, null, null);
        separatorSprite4.SetDimensions(237, 30);
        separatorSprite4.name = "separatorSprite4";
        separatorSprite4.gameObject.SetActive(false);
        title = UICreate.createNormalLabel(separatorSprite4.gameObject, "镶嵌属性", 0, 0, 237, 30, 20);
        title.pivot = UIWidget.Pivot.Center;
        title.transform.localPosition = new Vector3(0, -1);
        itemInlayLabel = UICreate.createLabel(uiPanel.gameObject, "", 0, 0, 100, 30, 20);
        itemInlayLabel.pivot = UIWidget.Pivot.TopLeft;
        itemInlayLabel.SetDimensions(300, 0);
        itemInlayLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
        itemInlayLabel.spacingY = 4;
        itemInlayLabel.name = "itemInlayLabel";
        itemInlayLabel.gameObject.SetActive(false);



        // Both buttons start hidden at the same place. setDatas shows and moves them only when the
        // content overflows. They share OnBtnClick, which tells them apart by GameObject name.
        downBtn = UICreate.createCustomInlayButton(this.gameObject, "downBtn", "down", "down", "", 945, -90, OnBtnClick, "MyUISettings", true);
        downBtn.setDepth(2);
        downBtn.gameObject.SetActive(false);
        upBtn = UICreate.createCustomInlayButton(this.gameObject, "upBtn", "up", "up", "", 945, -90, OnBtnClick, "MyUISettings", true);
        upBtn.setDepth(2);
        upBtn.gameObject.SetActive(false);



        itemPriceText = UICreate.createYellowLabel(this.gameObject, "", 0, 0, 100, 30, 20);
        itemPriceText.pivot = UIWidget.Pivot.TopLeft;
        itemPriceText.name = "itemPriceText";
        moneySprite = UICreate.createMoneyIcon(this.gameObject, 1, 0, 0, -0.01f);
        moneySprite.gameObject.SetActive(false);
        // The flag is set before the replay so that the replayed setDatas runs its layout instead
        // of deferring again.
        isCreate = true;
        if (isWaiting)
        {
            isWaiting = false;
            setDatas(thisvo, flawin);
        }
    }


    /// <summary>
    /// Springs the inner panel with strength 15. Down moves it up by maxHeight minus defaultHeight
    /// to reveal the bottom; for example, 803 minus 595 gives 208. Up returns it to zero.
    /// </summary>
    private void OnBtnClick(GameObject go)
    {

        if (go.name == "downBtn")
            SpringPanel.Begin(uiPanel.gameObject, new Vector3(0, maxHeight - defaultHeight), 15.0f);
        else
            SpringPanel.Begin(uiPanel.gameObject, Vector3.zero, 15.0f);


    }

    /// <param name="data">装备的数据结构</param>
    public void setDatas(FlauntVO data,FlauntWindow fw )
    {
        FlauntVO vo = data;
        // A null argument returns before anything is stored, so it neither defers nor replays.
        if (null == vo) return;
        thisvo = vo;
        flawin = fw;
        if (false == isCreate)
        {
            // The arguments are already stored, so initComponet can replay this exact call.
            isWaiting = true;
            return;
        }
        // On a first call from 0, the cursor starts at -145 and the grade label is placed there.
        containMAXHeight -= startY;
        Proto.Proto10001 bag = AssemblyCSharp.MsgUtil.unSerialize(vo.msg, typeof(Proto.Proto10001)) as Proto.Proto10001;
        // The item template is looked up by item_id. The instance fields from the message (bind
        // status, refine level and jewels) are then written over it.
        EquipVO tempVO = MoreUtil.equip(bag.item_id.ToString()) as EquipVO;
        tempVO.bind = bag.bind_status;
        tempVO.intensifyLevel = bag.refine_level;
        tempVO.jewel_list = bag.jewel_lists;
        tempVO.specialJewel = bag.special_jewels;
        // Must run before the super, wash and isWashed checks below, which read superInfo and
        // washInfo built from the message.
        this.SetEquipWashInfo(tempVO, bag);
        itemImage.Value = tempVO;

        itemCareerLabel.text = LanUtil.getValue(110921);
        // The part name key is 110909 plus the mount-equipment part number.
        itemPartText.text = LanUtil.StringProfile(LanUtil.getValue(100557), LanUtil.getValue(110909 + MountEquipUtil.getPart(tempVO.id)));
        itemNameText.text = ToolUtil.getEquipItemName(tempVO);
        itemLvlText.text = LanUtil.getValue("100546") + tempVO.use_lvl;
        // Levels above 1000 are split into two numbers for format key 107538; for example, 2015
        // gives 2 and 15.
        if (tempVO.use_lvl > 1000)
            itemLvlText.text = LanUtil.getValue("100546") + string.Format(LanUtil.getValue(107538), tempVO.use_lvl / 1000, tempVO.use_lvl % 1000);

        itemGradeText.transform.localPosition = new Vector3(32, containMAXHeight);
        int part = ToolUtil.getEquipsPart(tempVO.id);
        EquipVO orgVO = null;
        double orgscore = 0;
        // Looks for an item the player already wears in the same part. Finding one selects the
        // append branch below.
        if (PlayerData.getInstance().data.equipList.TryGetValue(part, out orgVO))
        {
            orgscore = IntensifyUtil.GetForce(orgVO);
        }
        equipScore = IntensifyUtil.GetForce(tempVO);
        if (orgVO != null)
        {
           
            // With an equipped item the score line is appended, without a closing color tag.
            // Otherwise the text is replaced and the tag closed.
            itemGradeText.text += LanUtil.StringProfile("[643a1f]", LanUtil.getValue(105452), ((int)equipScore).ToString());
        }
        else
        {
          
            itemGradeText.text = LanUtil.StringProfile("[643a1f]", LanUtil.getValue(105452), ((int)equipScore).ToString(), "[-]");
        }


        // Weapons get a second grade line showing luckValue.
        if (part == ToolUtil.PART_WEAPON)
        {
            itemGradeText.text += "\n[643a1f]" + LanUtil.getValue(107034) + tempVO.luckValue;
        }
        // Moves the cursor by the printed height less 3. For example, a 50-high label moves the
        // cursor from -145 to -192.
        containMAXHeight -= (int)itemGradeText.printedSize.y - 3;
        // Separators are centred at x 183; the base attribute title hangs 19 below this one.
        separatorSprite2.transform.localPosition = new Vector3(183, containMAXHeight);
        // The 40 clears that title bar before the base attribute text.
        containMAXHeight -= 40;
        itemProText.text = equipDetail(tempVO);
        itemProText.transform.localPosition = new Vector3(32, containMAXHeight);
        containMAXHeight -= (int)itemProText.printedSize.y - 10;

       
        // The extra attribute section is shown only when the first entry has a non-zero value.
        // Each line reads name:value followed by the configured min–max range.
        if (tempVO.superInfo.Count > 0 && tempVO.superInfo[0].currPro != 0)
        {
            separatorSprite3.transform.localPosition = new Vector3(183, containMAXHeight);
            containMAXHeight -= 20;
            itemSuperProText.gameObject.SetActive(true);
            itemSuperProText.text = "[643a1f]";
            separatorSprite6.gameObject.SetActive(true);
            for (int i = 0; i < tempVO.superInfo.Count; i++)
            {
                EquipWashGroupVO washVO = tempVO.superInfo[i];
                itemSuperProText.text += IntensifyUtil.switchProStringToName(washVO.attribute_type) + ":" + washVO.currPro + "（" + washVO.minPro + "-" + washVO.maxPro + "）";
                if (i < tempVO.superInfo.Count - 1)
                    itemSuperProText.text += "\n";
            }
            itemSuperProText.transform.localPosition = new Vector3(32, containMAXHeight);
            // A 14 gap follows the text, then the wash title sprite. That sprite is activated only
            // inside this block.
            containMAXHeight -= (int)itemSuperProText.printedSize.y + 14;
            separatorSprite6.transform.localPosition = new Vector3(183, containMAXHeight);
            containMAXHeight -= 20;
        }

        
        // Wash values print two per line. Entries at odd indexes end the line, and even ones are
        // padded by getSpaceByStr. Indexes count skipped non-positive entries, so skips can shift
        // the pairing.
        if (tempVO.isWashed())
        {
            itemWashLabel.gameObject.SetActive(true);
            itemWashLabel.transform.localPosition = new Vector3(32, containMAXHeight);
            itemWashLabel.text = "[643a1f]";
            for (int i = 0; i < tempVO.washInfo.currWashInfo.Count; i++)
            {
                EquipWashGroupVO washVO = tempVO.washInfo.currWashInfo[i];
                if (washVO.currPro <= 0)
                    continue;
                itemWashLabel.text += IntensifyUtil.switchProStringToName(washVO.attribute_type) + ":" + washVO.currPro;

                if ((i % 2) != 0)
                    itemWashLabel.text += "\n";
                else
                    itemWashLabel.text += this.getSpaceByStr(washVO.currPro.ToString());

            }
            // With an even count the last printed entry normally ends in a newline already
            // included in printedSize, so the cursor moves less (-10) than for an odd count (+13).
            if ((tempVO.washInfo.currWashInfo.Count % 2) == 0)
                containMAXHeight -= (int)itemWashLabel.printedSize.y - 10;
            else
                containMAXHeight -= (int)itemWashLabel.printedSize.y + 13;
        }


       
        // Each inlaid jewel line is its tool name followed by every proList pair. Element 0 of a
        // pair is the attribute key and element 1 is its value.
        if (tempVO.jewel_list.Count > 0)
        {
            separatorSprite4.gameObject.SetActive(true);
            separatorSprite4.transform.localPosition = new Vector3(183, containMAXHeight);
            containMAXHeight -= 20;
            itemInlayLabel.gameObject.SetActive(true);
            itemInlayLabel.transform.localPosition = new Vector3(32, containMAXHeight);
            itemInlayLabel.text = "[643a1f]";
            for (int i = 0; i < tempVO.jewel_list.Count; i++)
            {
                ToolVO tempToolVO = MoreUtil.getVoById(tempVO.jewel_list[i].obj_id.ToString());
                itemInlayLabel.text += tempToolVO.name + "     ";
                for (int j = 0; j < tempToolVO.proList.Count; j++)
                {
                    List<object> obj = tempToolVO.proList[j] as List<object>;
                    itemInlayLabel.text += IntensifyUtil.switchProStringToName(obj[0].ToString()) + "：" + obj[1];
                }
                if (i < tempVO.jewel_list.Count - 1)
                    itemInlayLabel.text += "\n";
            }
            containMAXHeight -=(int)itemInlayLabel.printedSize.y;
        }

        //如果没有镶嵌，但有附属属性。
        if (tempVO.jewel_list.Count <= 0&&tempVO.specialJewel.Count> 0 )
        {

            containMAXHeight -= 5;
            itemInlayLabel.gameObject.SetActive(true);
            itemInlayLabel.transform.localPosition = new Vector3(30, containMAXHeight);
            itemInlayLabel.text = LanUtil.getValue(107032);
            containMAXHeight -= 24;
           
           
        }

        //附属属性
        for (int i = 0; i < tempVO.specialJewel.Count; i++)
        {
            if (tempVO.specialJewel[i].obj_id != 0)
            {
                ToolVO tempToolVO = MoreUtil.getVoById(tempVO.specialJewel[i].obj_id.ToString());
                itemInlayLabel.text += "\n" + tempToolVO.name + "     ";
                for (int j = 0; j < tempToolVO.proList.Count; j++)
                {
                    List<object> obj = tempToolVO.proList[j] as List<object>;
                    itemInlayLabel.text += IntensifyUtil.switchProStringToName(obj[0].ToString()) + "：" + obj[1];
                }
                containMAXHeight -= 24;
            }
        }



        // Measured before the overflow branch can reset the cursor, so the down button still
        // reaches the real bottom.
        maxHeight = DataUtils.absInt(containMAXHeight) + 3;


        // Example: cursor -700. The collider is centred at y -(700+145)/2 = -422 with height 555.
        // The cursor then resets to -595, giving a clip centre of -370 and a height of 450.
        if (DataUtils.absInt(containMAXHeight) > defaultHeight)
        {

            downBtn.gameObject.SetActive(true);
            upBtn.gameObject.SetActive(true);

            uiPanel.clipping = UIDrawCall.Clipping.SoftClip;
            int st_x = fw.w / 2;
            int st_y = -(DataUtils.absInt(containMAXHeight) + startY) / 2; ;
            int st_h = DataUtils.absInt(containMAXHeight) - startY;
            int st_w = fw.w;
            // The collider covers the whole content so drags anywhere on it reach
            // UIDragPanelContents.
            bc = uiPanel.gameObject.AddComponent<BoxCollider>();

            bc.center = new Vector3(st_x, st_y);
            bc.size = new Vector3(st_w - 20, st_h);
            // After this reset, everything below (clip, price row, window and background size) is
            // laid out for a 595-deep view instead of the full content.
            containMAXHeight = -defaultHeight;
            st_x = fw.w / 2;
            st_y = -(DataUtils.absInt(containMAXHeight) + startY) / 2; ;
            st_h = DataUtils.absInt(containMAXHeight) - startY;
            st_w = fw.w;
            uiPanel.baseClipRegion = new Vector4(st_x, st_y, st_w, st_h);
            dragPanel = uiPanel.gameObject.AddComponent<UIDraggablePanel>();
            // A zero x scale limits dragging to the vertical axis.
            dragPanel.scale = new Vector3(0, 1, 0);
            uiPanel.gameObject.AddComponent<UIDragPanelContents>();


        }
        // The price row sits 10 below the content (or below the clipped view) with the buttons
        // beside it.
        containMAXHeight -= 10;

        itemPriceText.transform.localPosition = new Vector3(32, containMAXHeight - 7);

        downBtn.setLocation(270, containMAXHeight - 18, -10);
        upBtn.setLocation(305, containMAXHeight - 17, -10);
        // A positive sysPrice shows the sale price and the money icon chosen by sellMoneyType;
        // otherwise text 105502 is shown and the icon hidden.
        if (tempVO.sysPrice > 0)
        {
            itemPriceText.text = LanUtil.getValue(105501) + "    " + tempVO.sysPrice;
            moneySprite.spriteName = "money_" + tempVO.sellMoneyType;
            moneySprite.MakePixelPerfect();
            moneySprite.transform.localPosition = new Vector3(32 + 65, containMAXHeight - 10 - 7, 0);
            moneySprite.gameObject.SetActive(true);
        }
        else
        {
            itemPriceText.text = LanUtil.getValue(105502);
            moneySprite.gameObject.SetActive(false);
        }
        // The 35 leaves room for the price row. The background is 43 narrower than the window and
        // 85 shorter than the total depth.
        containMAXHeight -= 35;
        fw.setBGsize(DataUtils.absInt(containMAXHeight));
        bgSprite.SetDimensions(fw.w - 43, DataUtils.absInt(containMAXHeight) - 85);
        // Both stored arguments are dropped, so a later initComponet cannot replay this data.
        flawin = null;
        thisvo = null;

    }

    /// <summary>
    /// 装备详细属性
    /// </summary>
    private string equipDetail(ToolVO tempVO)
    {
        // Anything that is not an EquipVO yields an empty string.
        EquipVO equipVo = tempVO as EquipVO;
        string proStr = "";//基础属性
        if (null == equipVo) return "";

        // Each of the seven stats adds a line only when it is positive: a green name and a white
        // value, each line ending in a newline.
        if (equipVo.attack_min > 0)
        {
            proStr = proStr + "[00ff00]" + IntensifyUtil.switchProStringToName("attack") + "：[-][ffffff]" + equipVo.attack_min + "[-]\n";
        }
        if (equipVo.defence_min > 0)
        {
            proStr = proStr + "[00ff00]" + IntensifyUtil.switchProStringToName("defence") + "：[-][ffffff]" + equipVo.defence_min + "[-]\n";
        }
        if (equipVo.hp > 0)
        {
            proStr = proStr + "[00ff00]" + IntensifyUtil.switchProStringToName("health") + "：[-][ffffff]" + equipVo.hp + "[-]\n";
        }
        if (equipVo.hit > 0)
        {
            proStr = proStr + "[00ff00]" + IntensifyUtil.switchProStringToName("hit") + "：[-][ffffff]" + equipVo.hit + "[-]\n";
        }
        if (equipVo.dodge > 0)
        {
            proStr = proStr + "[00ff00]" + IntensifyUtil.switchProStringToName("dodge") + "：[-][ffffff]" + equipVo.dodge + "[-]\n";
        }
        if (equipVo.crit > 0)
        {
            proStr = proStr + "[00ff00]" + IntensifyUtil.switchProStringToName("crit") + "：[-][ffffff]" + equipVo.crit + "[-]\n";
        }
        if (equipVo.toughness > 0)
        {
            proStr = proStr + "[00ff00]" + IntensifyUtil.switchProStringToName("toughness") + "：[-][ffffff]" + equipVo.toughness + "[-]\n";
        }
        return proStr;

    }

    /// <summary>
    /// 是否升级时的增加的属性
    /// </summary>
    private String equipDetail(ToolVO tempVO, String pro)
    {

        // For one attribute key pro, returns the colored difference between the two configured
        // values at index intensifyLevel - 1 for the item's part, or an empty string.
        EquipVO equipVo = tempVO as EquipVO;

        String proStr = "";

        // Nothing is read without the intensify config, and the result is then empty.
        if ((IntensifyConfig.getConfig() != null))
        {
            IntensifyUtil.getProString();

            Dictionary<string, object> cfg = JsonUtil.getMiniObject(IntensifyConfig.getConfig(), "1") as Dictionary<string, object>;

            int count = (JsonUtil.getMiniObject(cfg, "refine_result") as List<object>).Count;

            
            for (int i = 0; i < count; i++)
            {
                // Rows of refine_result match on equip_part; every matching row is scanned, and
                // break leaves only the inner loop.
                if (JsonUtil.getInt(cfg, "refine_result." + i + ".equip_part") == equipVo.part)
                {
                    Dictionary<string, object> ShuXingMoLei = JsonUtil.getMiniObject(cfg, "refine_result." + i) as Dictionary<string, object>;

                    // The table is indexed by part - 1, so parts are expected to start at 1.
                    List<string> shuXingArray = IntensifyUtil.intensifyProArray[equipVo.part - 1];

                    for (int j = 0; j < shuXingArray.Count; j++)
                    {
                        int orginalValue;
                        // At refine level 0 both values are 0, the difference is 0 and nothing is
                        // added. Example: values 120 and 150 give "+30" in color 1f9fbb.
                        if (equipVo.intensifyLevel != 0)
                            orginalValue = JsonUtil.getInt(ShuXingMoLei, shuXingArray[j] + "." + (equipVo.intensifyLevel - 1) + ".0");
                        else
                            orginalValue = 0;
                        int currentValue;
                        if (equipVo.intensifyLevel != 0)
                            currentValue = JsonUtil.getInt(ShuXingMoLei, shuXingArray[j] + "." + (equipVo.intensifyLevel - 1) + ".1");
                        else
                            currentValue = 0;

                        if (shuXingArray[j] == pro)
                        {
                            if (DataUtils.absInt(orginalValue - currentValue) == 0)
                            {
                                break;
                            }
                            else
                            {
                                proStr += HtmlUtil.Color("+" + DataUtils.absInt(orginalValue - currentValue), "1f9fbb");
                                break;
                            }
                        }

                    }

                }
            }
        }
        return proStr;
    }

    /// <summary>
    /// Pads a string to a rough column width. Lengths 1 to 10 get progressively fewer trailing
    /// spaces; any other length is returned unchanged.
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
    /// Padding placed after the first value of each wash pair; shorter values get more spaces so
    /// the second column lines up roughly. Lengths of 0, or 6 and more, get the default padding.
    /// </summary>
    private string getSpaceByStr(string str)
    {
        string returnStr = "          ";
        if (str.Length == 1)
        {
            returnStr = "             ";
        }
        else if (str.Length == 2)
        {
            returnStr = "           ";
        }
        else if (str.Length == 3)
        {
            returnStr = "         ";
        }
        else if (str.Length == 4)
        {
            returnStr = "       ";
        }
        else if (str.Length == 5)
        {
            returnStr = "      ";
        }
        return returnStr;
    }


    /// <summary>
    /// Replaces the item's washInfo and superInfo with fresh objects built from the message. Each
    /// entry copies the attribute type, color, current value, lock index and maximum.
    /// </summary>
    private void SetEquipWashInfo(EquipVO equip, Proto.Proto10001 data)
    {
        equip.washInfo = new EquipWashInfo();
        equip.washInfo.processValue = data.base_polish.process_value;
        for (int i = 0; i < data.base_polish.cur_polish_info.equip_polish_info.Count; i++)
        {
            EquipWashGroupVO info = new EquipWashGroupVO();
            info.attribute_type = data.base_polish.cur_polish_info.equip_polish_info[i].attr_type;
            info.color = data.base_polish.cur_polish_info.equip_polish_info[i].color;
            info.currPro = data.base_polish.cur_polish_info.equip_polish_info[i].cur_value;
            info.index = data.base_polish.cur_polish_info.equip_polish_info[i].lock_index;
            info.maxPro = data.base_polish.cur_polish_info.equip_polish_info[i].max_value;
            equip.washInfo.currWashInfo.Add(info);
        }
        // Single-polish entries go to singleWashInfo, and each batch group becomes its own list in
        // batchWashInfo, in message order.
        for (int i = 0; i < data.base_polish.single_polish_info.equip_polish_info.Count; i++)
        {
            EquipWashGroupVO info = new EquipWashGroupVO();
            info.attribute_type = data.base_polish.single_polish_info.equip_polish_info[i].attr_type;
            info.color = data.base_polish.single_polish_info.equip_polish_info[i].color;
            info.currPro = data.base_polish.single_polish_info.equip_polish_info[i].cur_value;
            info.index = data.base_polish.single_polish_info.equip_polish_info[i].lock_index;
            info.maxPro = data.base_polish.single_polish_info.equip_polish_info[i].max_value;
            equip.washInfo.singleWashInfo.Add(info);
        }
        for (int i = 0; i < data.base_polish.batch_polish_info.Count; i++)
        {
            List<EquipWashGroupVO> list = new List<EquipWashGroupVO>();
            for (int j = 0; j < data.base_polish.batch_polish_info[i].equip_polish_info.Count; j++)
            {
                EquipWashGroupVO info = new EquipWashGroupVO();
                info.attribute_type = data.base_polish.batch_polish_info[i].equip_polish_info[j].attr_type;
                info.color = data.base_polish.batch_polish_info[i].equip_polish_info[j].color;
                info.currPro = data.base_polish.batch_polish_info[i].equip_polish_info[j].cur_value;
                info.index = data.base_polish.batch_polish_info[i].equip_polish_info[j].lock_index;
                info.maxPro = data.base_polish.batch_polish_info[i].equip_polish_info[j].max_value;
                list.Add(info);
            }
            equip.washInfo.batchWashInfo.Add(list);
        }
        equip.superInfo = new List<EquipWashGroupVO>();
        for (int i = 0; i < data.extras_attr.equip_polish_info.Count; i++)
        {
            EquipWashGroupVO info = new EquipWashGroupVO();
            info.attribute_type = data.extras_attr.equip_polish_info[i].attr_type;
            info.color = data.extras_attr.equip_polish_info[i].color;
            info.currPro = data.extras_attr.equip_polish_info[i].cur_value;
            info.index = data.extras_attr.equip_polish_info[i].lock_index;
            // Extra attribute ranges come from config entry 13 under ex_proper_data, keyed by
            // attribute type, as a [min, max] list. Without a list, minPro and maxPro stay at
            // their defaults.
            List<object> levList = JsonUtil.getMiniObject(IntensifyConfig.getConfig(), "13.ex_proper_data." + info.attribute_type) as List<object>;
            if (levList != null)
            {
                info.minPro = Convert.ToInt32(levList[0]);
                info.maxPro = Convert.ToInt32(levList[1]);
            }
            equip.superInfo.Add(info);
        }
    }
}
