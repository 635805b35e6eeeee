/*
 * Builds the two scrolling equipment lists, worn gear and bag gear, for an equipment panel whose
 * active mode is the static PlayerEquipPanel.type. GetEquipOnBody and GetEquipOnPack filter the
 * player's items by that mode, wrap each in an EquipListData, broadcast the result as
 * "SendEquipList" and return it. EquipOnBody and EquipOnPack pass that list on in their own
 * notification from init, and RefreshData feeds it into a DragList whose rows are EquipListCell.
 * Selection is shared through the static selectIndex and selectCell: cells read them in setData to
 * pick a starting selection and write them when clicked. OnStart, run from Start, must create the
 * DragList before RefreshData can show anything.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// One row of the list: createChildren builds its widgets once, setData fills them from an
/// EquipListData, and clicks are reported through notifications.
/// </summary>
public class EquipListCell : DragListCell
{
    private UISprite cellBg;
    private UISprite cellFrame;
    private EquipImage equipImage;
    private UILabel nameLabel;
    private UILabel tipLabel;
    private UISprite signSprite;
    /// <summary>
    /// Item shown by this row, replaced on each setData; onAllClick and setData read its type to
    /// pick which notification to send.
    /// </summary>
    private EquipListData listData;
    private UISprite shieldSprite;
	
	protected override void createChildren()
	{
        // Every click on the row goes to onAllClick.
        this.onClick = this.onAllClick;
		base.createChildren();
        this.cellBg = UICreate.createUISprite(this.gameObject, "chooseBlank", 80 + 2.5f, 0, null); 
        this.cellBg.SetDimensions(260, 100);
        this.cellBg.name = "cellBg";
        // Depths layer the row: background 0, labels and sign 2, item image 3, shield 5, selection
        // frame 6, so the frame draws above everything else.
        this.cellBg.depth = 0;
        this.cellFrame = UICreate.createUISprite(this.gameObject, "cellSelect", 80 + 2.5f, 0, null); 
        this.cellFrame.depth = 6;
        this.cellFrame.SetDimensions(256, 100);
        this.cellFrame.name = "cellFrame";
        // The frame stays hidden until selected(true).
        this.cellFrame.gameObject.SetActive(false);

        // Overlay that setData shows only when the item's career differs from the player's.
        this.shieldSprite = UICreate.createUISprite(this.gameObject, "itemSelect", 80 + 2.5f, 0, null); 
        this.shieldSprite.SetDimensions(260, 100);
        this.shieldSprite.name = "shieldSprite";
        this.shieldSprite.depth = 5;
        this.shieldSprite.gameObject.SetActive(false);

        // The item image sits on its own child GameObject so that clean() can release it
        // separately.
        GameObject gridObj = new GameObject();
        this.equipImage = gridObj.AddComponent<EquipImage>();
        gridObj.name = "equipImage";
        gridObj.transform.parent = this.transform;
        this.equipImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
        this.equipImage.setLocation(0, 0, 0);
        this.equipImage.setPackImageDepth(3);
        // The image shows no effect, no single-grid frame and no count label.
        this.equipImage.showEffect = false;
        this.equipImage.ShowSingleGrid = false;
        this.equipImage.isCountLabelShow = false;
        

        this.nameLabel = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30);
        this.nameLabel.depth = 2;
        this.nameLabel.pivot = UIWidget.Pivot.Center;
        this.nameLabel.name = "nameLabel";
        this.nameLabel.transform.localPosition = new Vector3(120, 20);

        // The tip text comes from language key 100583 and setData never changes it.
        this.tipLabel = UICreate.createLabel(this.gameObject, LanUtil.getValue(100583), 78, -22, 100, 30);
        this.tipLabel.depth = 2;
        this.tipLabel.name = "tipLabel";

        this.signSprite = UICreate.createUISprite(this.gameObject, "tipsIcon", 195, 35, null);
        this.signSprite.SetDimensions(20, 20);
        this.signSprite.name = "signSprite";
        this.signSprite.depth = 2;
        // Hidden until setData decides, per handle type, whether to show it.
        this.signSprite.gameObject.SetActive(false);
	}

    /// <summary>
    /// Clears selectIndex to -1 so that later list fills do not select by index, deselects the
    /// previous cell and selects this one. Wash mode sends "sEquipWashInfo" with is_batch 0 and the
    /// item. Every other mode sends "TransEquipInfo" with the item.
    /// </summary>
    private void onAllClick(GameObject go)
    {
        PlayerEquipBase.selectIndex = -1;
        if (PlayerEquipBase.selectCell != null)
        {
            PlayerEquipBase.selectCell.selected(false);
        }
        PlayerEquipBase.selectCell = this;
        this.selected(true);
        if (this.listData.type == HandleType.Wash)
        {
            Hashtable table = new Hashtable();
            table["is_batch"] = 0;
            table["item"] = this.listData.equipVo;
            AppFacade.getInstance().SendNotification("sEquipWashInfo", table);
        }
        else
            AppFacade.getInstance().SendNotification("TransEquipInfo", this.listData.equipVo);
    }
    /// <summary>
    /// Selection rule for the modes listed below. When selectIndex is -1, only the first row filled
    /// while selectCell is null takes the selection and announces its item as "TransEquipInfo".
    /// Later rows see a non-null selectCell and skip. When selectIndex is set, the row whose item
    /// index equals it takes over selectCell. Resolve, Inherit and Quenching never select here.
    /// </summary>
    protected override void setData(object data)
    {
        base.setData(data);
        this.listData = data as EquipListData;
        // Data that is not an EquipListData leaves the widgets as they were.
        if (this.listData == null)
            return;
        if (this.listData.type == HandleType.Intensify 
            || this.listData.type == HandleType.Upgrade 
            || this.listData.type == HandleType.Wash 
            || this.listData.type == HandleType.Inlay
            || this.listData.type == HandleType.ToOrange
            || this.listData.type == HandleType.Bind
            || this.listData.type == HandleType.ToFine
			|| this.listData.type == HandleType.ToGold)
        {
            if(PlayerEquipBase.selectIndex == -1)
            {
                if (PlayerEquipBase.selectIndex == -1 && PlayerEquipBase.selectCell == null)
                {
                    PlayerEquipBase.selectCell = this;
                    this.selected(true);
                    AppFacade.getInstance().SendNotification("TransEquipInfo", this.listData.equipVo);
                }
            }
            else
            {
                if (listData.equipVo != null && listData.equipVo.index == PlayerEquipBase.selectIndex)
                {
                    PlayerEquipBase.selectCell = this;
                    this.selected(true);
                    AppFacade.getInstance().SendNotification("TransEquipInfo", this.listData.equipVo);
                }
            }
        }
        this.equipImage.cellType = CellType.Cell_Prop;
        this.equipImage.Value = this.listData.equipVo;
        // Example: a player of one career sees the shield over every item made for another career.
        this.shieldSprite.gameObject.SetActive(listData.equipVo.career != PlayerData.getInstance().data.career);
        string equipName = ToolUtil.getEquipItemName(this.listData.equipVo);
        nameLabel.text = ToolUtil.ChangeEquipItemName(equipName, 4);

        // The sign shows only in Intensify, Upgrade and Inlay modes, based on the panel's checks.
        // In other modes it keeps its previous state.
        if (this.listData.type == HandleType.Intensify)
            this.signSprite.gameObject.SetActive(PlayerEquipPanel.IsCanIntensify(listData.equipVo));
        else if (this.listData.type == HandleType.Upgrade)
            this.signSprite.gameObject.SetActive(PlayerEquipPanel.IsCanUpgrade(listData.equipVo));
        else if (this.listData.type == HandleType.Inlay)
            this.signSprite.gameObject.SetActive(PlayerEquipPanel.isCanInlay(listData.equipVo));
        else if (this.listData.type == HandleType.Resolve && NewBieUtil.IsGuiding("EquipResolve"))
        {
            // While the "EquipResolve" guide runs, the first item with intensify level 0 in a row
            // with cellSeqIndex of 3 or less is recorded for the resolve window. Once recorded, it
            // is not replaced.
            if (listData.equipVo.intensifyLevel == 0 && EquipResolveWindow.NonIntensifyCell == null)
            {
                if(this.cellSeqIndex <= 3)
                    EquipResolveWindow.NonIntensifyCell = this;
            }
        }
    }
	
	public override void selected(bool s)
	{
        base.selected(s);
        // The frame is toggled only after createChildren has built the widgets.
        if (this.cellBg)
        {
            this.cellFrame.gameObject.SetActive(s);
        }
	}
	
	public override void clean()
	{
		base.clean();
		// The null check makes a second clean call skip the image.
		if(this.equipImage != null)
		{
            this.equipImage.Clean();
            this.equipImage = null;
		}
	}
}

/// <summary>
/// Pairs an item with the mode that was active when the list was built, so that each row knows
/// which rules apply to it.
/// </summary>
public class EquipListData
{
    public EquipVO equipVo;
    public HandleType type;
}

public class PlayerEquipBase : MonoBehaviour, ITabbed
{
    public DragList dragList;
    protected UILabel noDataLabel;
    public List<object> equipList = new List<object>();
    /// <summary>
    /// Item index to select on the next list fill, or -1 to select the first filled row. Clicks
    /// reset it to -1. selectCell is the one selected row shared by every list.
    /// </summary>
    public static int selectIndex = -1;
    public static EquipListCell selectCell;
    // Use this for initialization
    void Start()
    {
        this.transform.localScale = Vector3.one;
        OnStart();
    }
    public virtual void OnStart()
    {

        // Creates the list and the label only if they are missing, so repeated OnStart calls keep
        // the existing ones.
        if (this.dragList == null)
        {
            this.dragList = new DragList(this.gameObject, new Vector4(80, -150, 280, 404), DragList.Horizontal, "dragList");
            this.dragList.setCell<EquipListCell>(110, 270, 1, 1, 82);
            this.dragList.setLocation(55, -67, -2);
            this.dragList.setBarVisible(false);
			this.dragList.depth = PopupUtil.getNewDepth();
            // A nonzero PlayerEquipPanel.listDepth overrides the newly allocated depth. dispose
            // resets it to 0.
            if(PlayerEquipPanel.listDepth != 0)
                this.dragList.depth = PlayerEquipPanel.listDepth;
        }

        if (this.noDataLabel == null)
        {
            // Hidden until RefreshData finds an empty list in a mode that uses it.
            this.noDataLabel = UICreate.createYellowLabel(gameObject, LanUtil.getValue("100568"), 17, -210, 100, 30);
            this.noDataLabel.fontSize = 24;
            this.noDataLabel.name = "noDataLabel";
            this.noDataLabel.gameObject.SetActive(false);
            this.noDataLabel.depth = PopupUtil.getNewDepth();
        }
    }

    /// <summary>
    /// True when right is a different object from left with the same part and career. The same
    /// instance gives false, even though its fields match.
    /// </summary>
    public bool isCanPut(EquipVO left, EquipVO right)
    {
        if (right != left && right.part == left.part && right.career == left.career)
            return true;
        return false;
    }
    /// <summary>
    /// Outside Inherit mode every item passes. In Inherit mode with no base item chosen, an item
    /// passes if its intensify level is at least 1, its luck is at least 1, or it is washed. Once a
    /// base is chosen, only items that fit it pass, excluding the item already picked to inherit.
    /// </summary>
    public bool isCanInheritShow(EquipVO vo)
    {
        bool canShow = true;
        if (PlayerEquipPanel.type == HandleType.Inherit)
        {
            if (EquipInheritWindow.baseVo != null)
            {
                if (EquipInheritWindow.inheritVo == null)
                    canShow = isCanPut(EquipInheritWindow.baseVo, vo);
                else
                    canShow = isCanPut(EquipInheritWindow.baseVo, vo) && EquipInheritWindow.inheritVo != vo;
            }
            else
                canShow = (vo.intensifyLevel >= 1 || vo.luckValue >= 1) || vo.isWashed();
        }
        return canShow;
    }
    /// <summary>
    /// In Quenching mode an item passes only if use_lvl is above 10: 10 fails and 11 passes. Every
    /// other mode passes.
    /// </summary>
    public bool isCanQuenching(EquipVO vo)
    {
        bool canQuench = true;
        if (PlayerEquipPanel.type == HandleType.Quenching)
        {
            canQuench = vo.use_lvl > 10;
        }
        return canQuench;
    }
    public virtual void init()
    {

    }
    /// <summary>
    /// Resetting listDepth to 0 makes the next list allocate a fresh depth in OnStart.
    /// </summary>
    public virtual void dispose()
    {
        if (this.dragList != null)
        {
            this.dragList.dispose();
            this.dragList = null;
        }
        PlayerEquipPanel.listDepth = 0;
    }
    /// <summary>
    /// Refreshes rows in place after one item changes. Each row whose item has the given packType
    /// and index gets a new item and setValue. Type 1 reloads from the table GetEquipOnBody reads,
    /// and type 2 from the pack list. If the item is no longer there, the row keeps its old data.
    /// </summary>
    public virtual void UpdateEquip(int type,int index)
    {
        if (this.dragList == null)
            return;
        EquipListData listData;
        int max = this.dragList.getTileList.cellList.Count;
        for (int i = 0; i < max;i++)
        {
            // The row's existing EquipListData is updated and handed back to it, not replaced.
            listData = this.dragList.getTileList.cellList[i].data as EquipListData;
            if (listData.equipVo.packType == type && listData.equipVo.index == index)
            {
                if(type == 1)
                {
                    if (PlayerInfoUtil.equipList.ContainsKey(index))
                    {
                        EquipVO vo = PlayerInfoUtil.equipList[index];
                        listData.equipVo = vo;
                        this.dragList.getTileList.cellList[i].setValue(listData);
                    }
                }
                else if(type == 2)
                {
                    List<object> packEquips = PackListUtil.getInstance().GetEquipOnPack();
                    for (int j = 0, m = packEquips.Count; j < m; j++)
                    {
                        if ((packEquips[j] as ToolVO).index == index)
                        {
                            listData.equipVo = packEquips[j] as EquipVO;
                            this.dragList.getTileList.cellList[i].setValue(listData);
                            // Only the first pack item with that index is used.
                            break;
                        }
                    }
                }               
            }
        }
    }
    #region 数据操作
    //身上装备
    public List<object> GetEquipOnBody()
    {
        // Slots 1 through 12 are checked in order, and empty slots are skipped. Each item must
        // pass the inherit filter, must not be mount equipment, and must pass the check for the
        // active mode. Bind mode keeps only unbound items. The shared equipList is cleared and
        // refilled, so the returned list is the same object, and the next Get call empties it
        // again.
        this.equipList.Clear();
        for (int i = 1; i <= 12; i++)
        {
            if (PlayerInfoUtil.equipList.ContainsKey(i))
            {
                if (!isCanInheritShow(PlayerInfoUtil.equipList[i]))
                    continue;
                if (ToolUtil.isMountEquip(PlayerInfoUtil.equipList[i].id))
                    continue;
                if (PlayerEquipPanel.type == HandleType.Upgrade && !UpgradeEquipWindow.isCanUpgrade(PlayerInfoUtil.equipList[i]))
                    continue;
                if (PlayerEquipPanel.type == HandleType.ToOrange && !PlayerEquipPanel.isCanToOrange(PlayerInfoUtil.equipList[i]))
                    continue;
                if (PlayerEquipPanel.type == HandleType.ToFine && !PlayerEquipPanel.isCanToFine(PlayerInfoUtil.equipList[i]))
                    continue;
                if (PlayerEquipPanel.type == HandleType.Wash && !EquipWashWindow.isCanWash(PlayerInfoUtil.equipList[i]))
                    continue;
                if (PlayerEquipPanel.type == HandleType.Bind)
                {
                    if (PlayerInfoUtil.equipList[i].bind != ToolUtil.UN_BIND)
                        continue;
                }
                if (PlayerEquipPanel.type == HandleType.ToGold && !PlayerEquipPanel.isCanToGold(PlayerInfoUtil.equipList[i]))
                    continue;
                EquipListData listData = new EquipListData();
                listData.equipVo = PlayerInfoUtil.equipList[i];
                listData.type = PlayerEquipPanel.type;
                this.equipList.Add(listData);
            }
        }
        // Only Bind lists are re-sorted. Other modes keep slot order.
        if (PlayerEquipPanel.type == HandleType.Bind)
            this.equipList.Sort(EquipSort);
        AppFacade.getInstance().SendNotification("SendEquipList", equipList);
        return this.equipList;
    }
    //背包装备
    public List<object> GetEquipOnPack()
    {
        // Uses the same filters as GetEquipOnBody, over the pack list. In Bind mode the item must
        // also match the player's career.
        this.equipList.Clear();
        List<object> packEquips = PackListUtil.getInstance().GetEquipOnPack();
        for (int i = 0; i < packEquips.Count; i++)
        {
            if (!isCanInheritShow(packEquips[i] as EquipVO))
                continue;
            if (ToolUtil.isMountEquip((packEquips[i] as EquipVO).id))
                continue;
            if (PlayerEquipPanel.type == HandleType.Bind)
            {
                if ((packEquips[i] as EquipVO).bind != ToolUtil.UN_BIND || (packEquips[i] as EquipVO).career != PlayerData.getInstance().data.career )
                    continue;
            }
            if (PlayerEquipPanel.type == HandleType.Upgrade && !UpgradeEquipWindow.isCanUpgrade(packEquips[i] as EquipVO))
                continue;
            if (PlayerEquipPanel.type == HandleType.ToOrange && !PlayerEquipPanel.isCanToOrange(packEquips[i] as EquipVO))
                continue;
            if (PlayerEquipPanel.type == HandleType.ToFine && !PlayerEquipPanel.isCanToFine(packEquips[i] as EquipVO))
                continue;
            if (PlayerEquipPanel.type == HandleType.Wash && !EquipWashWindow.isCanWash(packEquips[i] as EquipVO))
                continue;
            if (PlayerEquipPanel.type == HandleType.Resolve && NewBieUtil.IsGuiding("EquipResolve"))
            {
                // During the resolve guide an item with use_lvl 19 is dropped and one with use_lvl
                // 20 is kept.
                if((packEquips[i] as EquipVO).use_lvl < 20)
                    continue;
            }
            if (PlayerEquipPanel.type == HandleType.ToGold && !PlayerEquipPanel.isCanToGold(packEquips[i] as EquipVO))
                continue;
            EquipListData listData = new EquipListData();
            listData.equipVo = packEquips[i] as EquipVO;
            listData.type = PlayerEquipPanel.type;
            this.equipList.Add(listData);
        }
        if (PlayerEquipPanel.type == HandleType.Bind)
            this.equipList.Sort(EquipSort);
        AppFacade.getInstance().SendNotification("SendEquipList", equipList);
        return this.equipList;
    }
    public virtual void RefreshData(List<object> voList)
    {
        // The given list becomes equipList, replacing the one the Get methods fill.
        this.equipList = voList;
        // For resolve, the list is first set to empty so the following set rebuilds every cell.
        // This call is skipped when dragList is null.
        if (PlayerEquipPanel.type == HandleType.Resolve && this.dragList != null)
        {
            this.dragList.setListData(new List<object>());
        }
        if (this.dragList != null)
            this.dragList.setListData(voList);
        // The no-data label is used only in ToOrange, ToFine, ToGold and Bind modes, and only when
        // the list is non-null and empty. A null or non-empty list hides it.
        if (PlayerEquipPanel.type == HandleType.ToOrange)
            this.noDataLabel.gameObject.SetActive(voList == null || voList.Count > 0 ? false : true);
        if (PlayerEquipPanel.type == HandleType.ToFine)
        {
            // ToFine and ToGold restyle the label as left-aligned, 20-point text, 209 wide and
            // growing in height, and replace its text.
            this.noDataLabel.gameObject.transform.localPosition = new Vector3(38, -210);
            this.noDataLabel.alignment = NGUIText.Alignment.Left;
            this.noDataLabel.fontSize = 20;
            this.noDataLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
            this.noDataLabel.SetDimensions(209, 60);
            this.noDataLabel.text = "[1A251B]无符合精炼条件的装备50级或以上的橙色装备可精炼成[-][ff0000]红色装备[-]";
            this.noDataLabel.gameObject.SetActive(voList == null || voList.Count > 0 ? false : true);
            this.noDataLabel.color = Color.white;
        }
		
		if (PlayerEquipPanel.type == HandleType.ToGold)
        {
            this.noDataLabel.gameObject.transform.localPosition = new Vector3(38, -210);
            this.noDataLabel.alignment = NGUIText.Alignment.Left;
            this.noDataLabel.fontSize = 20;
            this.noDataLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
            this.noDataLabel.SetDimensions(209, 60);
            this.noDataLabel.text = "[1A251B]无符合淬炼条件的装备80级或以上的红色色装备可淬炼成[-][fcff00]金色装备[-]";
            this.noDataLabel.gameObject.SetActive(voList == null || voList.Count > 0 ? false : true);
            this.noDataLabel.color = Color.white;
        }
        if (PlayerEquipPanel.type == HandleType.Bind)
        {
            // Bind mode keeps the default styling and changes only the text.
            this.noDataLabel.text = "当前无未绑定的装备";
            this.noDataLabel.gameObject.SetActive(voList == null || voList.Count > 0 ? false : true);
        }
    }
    /// <summary>
    /// Orders items in descending order by IntensifyUtil.GetForce, then by color, then by the part
    /// derived from the item id. Items equal on all three compare as 0. Example: force 500 against
    /// 300 returns -1, so the 500 item comes first.
    /// </summary>
    private int EquipSort(object a,object b)
    {
        a = (a as EquipListData).equipVo;
        b = (b as EquipListData).equipVo;
        if (IntensifyUtil.GetForce(a as EquipVO) != IntensifyUtil.GetForce(b as EquipVO))
        {
            if (IntensifyUtil.GetForce((a as EquipVO)) > IntensifyUtil.GetForce(b as EquipVO))
                return -1;
            else if (IntensifyUtil.GetForce((a as EquipVO)) == IntensifyUtil.GetForce(b as EquipVO))
                return 0;
            else
                return 1;
        }
        else if ((a as EquipVO).color != (b as EquipVO).color)
        {
            if ((a as EquipVO).color > (b as EquipVO).color)
                return -1;
            else if ((a as EquipVO).color == (b as EquipVO).color)
                return 0;
            else
                return 1;
        }
        else if (ToolUtil.getEquipsPart((a as EquipVO).id) != ToolUtil.getEquipsPart((b as EquipVO).id))
        {
            if (ToolUtil.getEquipsPart((a as EquipVO).id) > ToolUtil.getEquipsPart((b as EquipVO).id))
                return -1;
            else if (ToolUtil.getEquipsPart((a as EquipVO).id) == ToolUtil.getEquipsPart((b as EquipVO).id))
                return 0;
            else
                return 1;
        }
        return 0;
    }
    #endregion
    /// <summary>
    /// Always true.
    /// </summary>
    public bool isCreated()
    {
        return true;
    }

    /// <summary>
    /// Empty in the base class. EquipOnBody and EquipOnPack return their own titles.
    /// </summary>
    public virtual string getTitle()
    {
        return "";
    }

    public virtual string getEnglishTitle()
    {
        return "";
    }
}
/// <summary>
/// Worn-gear tab. It names its GameObject "EquipOnBody" before the list is built, and init sends
/// the filtered worn list as "GET_EQUIP_ON_BODY".
/// </summary>
public class EquipOnBody : PlayerEquipBase
{
    public override void OnStart()
    {
        this.gameObject.name = this.getEnglishTitle();
        base.OnStart();
    }
    public override void RefreshData(List<object> voList)
    {
        base.RefreshData(voList);
    }
    public override void UpdateEquip(int type, int index)
    {
        base.UpdateEquip(type, index);
    }
    public override void init()
    {
        base.init();
        // In Resolve mode the list is rebuilt only when PlayerEquipPanel.isRefreshData is set.
        if (PlayerEquipPanel.type == HandleType.Resolve && !PlayerEquipPanel.isRefreshData)
            return; 
        AppFacade.getInstance().SendNotification("GET_EQUIP_ON_BODY", GetEquipOnBody());
    }

    public override void dispose()
    {
        base.dispose();
    }

    public override string getEnglishTitle()
    {
        return "EquipOnBody";
    }

    public override string getTitle()
    {
        return LanUtil.getValue(110451);
    }
}
/// <summary>
/// Bag-gear tab. It names its GameObject "EquipOnPack", and init sends the filtered bag list as
/// "GET_EQUIP_ON_PACK".
/// </summary>
public class EquipOnPack : PlayerEquipBase
{
    public override void OnStart()
    {
        this.gameObject.name = this.getEnglishTitle();
        base.OnStart();
    }
    public override void RefreshData(List<object> voList)
    {
        base.RefreshData(voList);
    }
    public override void init()
    {
        base.init();
        // Same Resolve guard as EquipOnBody.init.
        if (PlayerEquipPanel.type == HandleType.Resolve && !PlayerEquipPanel.isRefreshData)
            return; 
        AppFacade.getInstance().SendNotification("GET_EQUIP_ON_PACK", GetEquipOnPack());
    }
    public override void UpdateEquip(int type, int index)
    {
        base.UpdateEquip(type, index); 
    }
    public override void dispose()
    {
        base.dispose();
    }

    public override string getEnglishTitle()
    {
        return "EquipOnPack";
    }

    public override string getTitle()
    {
        return LanUtil.getValue(110452);
    }
}
