/*
 * Builds and drives a window for merging skill books: the player picks a target book, places
 * material books from the bag into up to ten slots, and sends the merge request. MixSkillWindow
 * draws the UI and redraws it from MixDataCenter, a lazily created singleton that holds the chosen
 * book id, the bag-side material list, the placed-material list and the count of locked slots.
 * Clicks flow one way: LeftItem and BottomItem cells call MixDataCenter.TakeOut or TakeIn, which
 * move one unit between the two lists and then call MixSkillWindow.instance.Refresh. Setting
 * MixDataCenter.ChooseId rebuilds both lists from the petSkill config and the bag, so a window
 * instance must exist before it is set. MixMixItem and MixSkillPanelItem lay out read-only book
 * icons in rows of five under a config title.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
using Proto;

/// <summary>
/// The constructor publishes itself through the static instance, which MixDataCenter uses for every
/// redraw; destroy clears it again.
/// </summary>
public class MixSkillWindow : Window
{
    /// <summary>
    /// Root container for every widget the window creates, offset by (-4, 40) so all child
    /// positions below are relative to it.
    /// </summary>
    private GameObject wurusai;

    public static MixSkillWindow instance;

    private DragList packDragList;
    private ToolImage toolSkillImage;
    //  合成按钮
    private Button mixBtn;
    //  规则Logo
    private UISprite spriteRule;
    //  显示技能名称
    private UILabel lblTool;
    //  需要合成书名称与需求数量
    private UILabel lblNeedTool;

    private List<BottomItem> bottomList;
    //  特效
    private List<GameObject> effectObjList;
    private GameObject effectObj;

    //  一组背包有关
    private GameObject manyGroup;
    //  当前选中的vo
    private ToolVO toolVO;

    /// <summary>
    /// NGUI hex colour codes indexed by an item's quality colour, used to tint the chosen book's
    /// name; a colour value outside 0 to 6 would throw.
    /// </summary>
    public static string[] QuasInt = new string[] { "000000", "ffffff", "07ff01", "0066ff", "ff45e7", "eb7c2b", "FF0000" };

    protected override void OnStart()
    {
        base.OnStart();
        setSize(988, 560);
        setBGStyle("defaultBaseboard0");
        InitUI();
    }

    /// <summary>
    /// Cleared when a merge request is sent so later clicks are ignored; it is public and nothing
    /// in this window sets it back to true.
    /// </summary>
    public bool canSend = true;

    public MixSkillWindow()
    {
        instance = this;
    }

    // 销毁函数
    public override void destroy()
    {
        // Hands the data and effect display back to PetSkillPanel, whose effect was turned off in
        // InitUI while this window is open.
        if (PetSkillPanel.instance != null) PetSkillPanel.instance.setData();
        if (PetSkillPanel.instance != null) PetSkillPanel.instance.SetEffect(true);
        base.destroy();
        instance = null;
        // Dropping the singleton makes the next MixDataCenter.Instance access build fresh, empty
        // lists, so no choice or placed materials carry over to the next opening.
        MixDataCenter.Instance = null;
    }

    private void InitUI()
    {
        wurusai = UICreate.createGameObject(gameObject, -4, 40, 0);
        if (PetSkillPanel.instance != null) PetSkillPanel.instance.SetEffect(false);

        lblTool = UICreate.createLabel(wurusai, "", 0, 0, 100, 30, 20);
        lblTool.pivot = UIWidget.Pivot.Center;
        lblTool.transform.localPosition = new Vector3(334, -236);

        lblNeedTool = UICreate.createYellowLabel1(wurusai, "", 0, 0, 100, 30, 20);
        lblNeedTool.transform.localPosition = new Vector3(411, -290);

        toolSkillImage = UICreate.create<ToolImage>(wurusai, 0f, 0f, 0f);
        toolSkillImage.transform.localPosition = new Vector3(334, -170, 0);
        toolSkillImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
        toolSkillImage.showBind = true;
        toolSkillImage.isCountLabelShow = true;
        toolSkillImage.cellType = CellType.Cell_Prop;
        toolSkillImage.can_click = false;
        toolSkillImage.setBoxColliderPro(Vector3.zero, new Vector3(100, 100, 1));
        toolSkillImage.setPackImageDepth(5);
        toolSkillImage.onClick = delegate(GameObject go)
        {
            // Clicking the chosen-book image asks the facade to open the MixSkillPanel module.
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("MixSkillPanel", 0, ModuleParam.ACTION_AUTO, null));
        };

        mixBtn = UICreate.createButton(wurusai, "合成", 331, -289, 125, 60, 24);
        mixBtn.setDepth(5);
        mixBtn.onClick = delegate(GameObject go)
        {
            // A full bag stops the merge silently, before the material check, so no alert is shown
            // in that case.
            if (PackListUtil.getInstance().isFull()) return;
            // CheckItem is true only when every unlocked slot holds a material; for example with
            // lockNum 4 exactly six materials must be placed.
            if (MixDataCenter.Instance.CheckItem())
            {
                if (MixDataCenter.Instance.ChooseId == "")
                    return;

                if (!canSend)
                    return;
                // The request carries the chosen book id and one id per placed material, in slot
                // order, both converted from strings to int; a non-numeric id would throw here.
                Proto11400512 proto = new Proto11400512();
                proto.skill_book_id = System.Convert.ToInt32(MixDataCenter.Instance.ChooseId);
                List<int> id = new List<int>();
                for (int i = 0; i < MixDataCenter.Instance.BottomDataList.Count; i++)
                {
                    id.Add(System.Convert.ToInt32(MixDataCenter.Instance.BottomDataList[i].id));
                }
                proto.material_id = id;

                // Cleared before sending so a double click cannot queue a second request.
                canSend = false;
                AppFacade.getInstance().SendNotification("sMixBook", proto);
            }
            else
            {
                OperateAlert.getInstance().show("材料不足");
            }
        };

        UISprite bgs4 = UICreate.createUISprite(wurusai, "defaultBaseboard1", 329, -202, null, null);
        bgs4.SetDimensions(600, 280);
        bgs4.depth = 1;
        bgs4.name = "bgs4";

        UISprite bgs5 = UICreate.createUISprite(wurusai, "defaultBaseboard3", 329, -464, null, null);
        bgs5.SetDimensions(600, 234);
        bgs5.depth = 1;
        bgs5.name = "bgs5";


        UISprite bgs6 = UICreate.createUISprite(wurusai, "defaultBaseboard10", 804, -321, null, null);
        bgs6.SetDimensions(330, 518);
        bgs6.depth = 1;
        bgs6.name = "bgs6";

        UISprite bgs7 = UICreate.createUISprite(wurusai, "defaultBaseboard3", 804, -310, null, null);
        bgs7.SetDimensions(316, 411);
        bgs7.depth = 2;
        bgs7.name = "bgs7";

        UISprite bgs8 = UICreate.createUISprite(wurusai, "titleBg7", 804, -86, null, null);
        bgs8.SetDimensions(309, 30);
        bgs8.depth = 3;
        bgs8.name = "bgs8";

        UILabel label3 = UICreate.createLabel(wurusai, "", 0, 0, 100, 30, 20);
        label3.pivot = UIWidget.Pivot.Center;
        label3.text = "放入合成材料";
        label3.transform.localPosition = new Vector3(332, -374, 0);
        label3.effectStyle = UILabel.Effect.None;
        label3.depth = 4;

        UISprite bgs9 = UICreate.createUISprite(wurusai, "titleBg7", 328, -374, null, null);
        bgs9.SetDimensions(331, 30);
        bgs9.depth = 3;
        bgs9.name = "bgs9";

        UILabel label4 = UICreate.createLabel(wurusai, "", 0, 0, 100, 30, 20);
        label4.pivot = UIWidget.Pivot.Center;
        label4.text = "我的背包";
        label4.transform.localPosition = new Vector3(804, -86, 0);
        label4.effectStyle = UILabel.Effect.None;
        label4.depth = 4;

        UILabel label5 = UICreate.createYellowLabel(wurusai, "label", 0, 0, 100, 30, 20);
        label5.pivot = UIWidget.Pivot.Center;
        label5.text = "选择需要合成的技能书";
        label5.transform.localPosition = new Vector3(338, -103, 0);
        label5.effectStyle = UILabel.Effect.None;
        label5.depth = 4;

        Button btnChongzhi = UICreate.createButton(wurusai, "一键放入", 804, -548, 107, 52, 24);
        btnChongzhi.onClick = OnClickBtn;
        btnChongzhi.FontSize = 20;
        btnChongzhi.setDepth(3);

        // Underlined rule link; the added 100x100 collider gives it a larger click area than the
        // text itself.
        UILabel lblRule = UICreate.CreateUnderlineLabel(wurusai, LanUtil.getValue(102428), 50, -320, onClickRule, 100, 30, 20);
        lblRule.depth = 4;
        lblRule.gameObject.AddComponent<BoxCollider>().size = new Vector3(100, 100, 1);

        //创建物品列表
        packDragList = new DragList(wurusai, new Vector4(0, -150, 300, 400), DragList.Horizontal, "dragList");
        // Right-hand bag list built from LeftItem cells; it takes a fresh popup depth so it draws
        // above the window's sprites.
        packDragList.setCell<LeftItem>(100, 300, 1, 1, 0f, 0);
        packDragList.setLocation(804, -160, 0);
        packDragList.setBarVisible(false);
        packDragList.depth = PopupUtil.getNewDepth();

        bottomList = new List<BottomItem>();
        effectObjList = new List<GameObject>();

        manyGroup = UICreate.createGameObject(wurusai, 328, -440, 0);
        // Creates the ten material slots in two rows of five, indexed row by row: slot 0 sits at x
        // -240 and slot 4 at x 240 in steps of 120, and slots 5 to 9 repeat this 90 units lower.
        // The slot index matches the position in bottomList and in MixDataCenter's placed list.
        for (int slotIndex = 0, i = 0; i < 2; i++)
        {
            for (int j = 0; j < 5; j++)
            {
                GameObject go = UICreate.createGameObject(manyGroup, -240 + j * 120, -i * 90, 0);
                BottomItem item = go.AddComponent<BottomItem>();
                bottomList.Add(item);
                item.Init();
                go.name = "item_" + slotIndex;
                slotIndex++;
            }
        }
    }

    private void OnClickBtn(GameObject go)
    {
        MixDataCenter.Instance.OneClick();
    }

    private void onClickRule(GameObject go)
    {
        TipsPanel.getInstance().ShowWindow(LanUtil.getValue(110801), LanUtil.getValue(110800), 425, 300, 20, 0, 0, true);
    }
    /// <summary>
    /// 刷新界面
    /// </summary>
    public void Refresh()
    {
        // toolVO stays null until a book is chosen, so before that only the lists are redrawn.
        if (toolVO != null)
        {
            // The name is wrapped in a colour tag picked from QuasInt by the book's quality
            // colour.
            lblTool.text = FontConfig.makeColorStr(toolVO.name, QuasInt[toolVO.color].ToString());

            Dictionary<string, object> json = ConfigManager.getInstance().getMiniJson("petSkill");
            // needName and needCount are parallel config arrays indexed by the chosen book's
            // Level, which GetNeed computes.
            string need = (JsonUtil.getMiniObject(json, "needName") as List<object>)[MixDataCenter.Instance.Level].ToString();
            string count = (JsonUtil.getMiniObject(json, "needCount") as List<object>)[MixDataCenter.Instance.Level].ToString();
            // The label is reset through changeNumLabel before the requirement text is appended to
            // it with +=.
            FontConfig.changeNumLabel(lblNeedTool, "", 20);
            lblNeedTool.text += string.Format("需要材料:[279A38]{0}x{1}[-]", need, count);
        }
        SetPackData();
        SetBottomData();
        // Springs the scroll list back to near its origin after each redraw, so a shrunken list
        // does not stay scrolled past its end.
        SpringPanel.Begin(packDragList.myDragScrollList.gameObject, new Vector3(1, 1, 0), 15);
    }

    /// <summary>
    /// 设置图片与价值显示
    /// </summary>
    public void SetChooseValue()
    {
        toolVO = new ToolVO();
        // Resolves the chosen id to a full item record; ChooseId's setter calls this before
        // GetNeed so the name is ready when Refresh runs.
        toolVO = MoreUtil.PackVo(MixDataCenter.Instance.ChooseId);
        toolSkillImage.Value = toolVO;
    }
    /// <summary>
    /// 设置底部按钮数据
    /// </summary>
    private void SetBottomData()
    {
        // Fills the ten slots in three bands: placed materials first, then empty slots up to the
        // unlocked count, then locked slots. With lockNum 4 and two materials placed, slots 0 and
        // 1 show items, 2 to 5 are empty and 6 to 9 are locked.
        List<ToolVO> tmpList = MixDataCenter.Instance.BottomDataList;
        CleanBottom();
        int i = 0;
        for (i = 0; i < tmpList.Count; i++)
        {
            BottomVO tmpVO = new BottomVO();
            tmpVO.count = tmpList[i].counts;
            tmpVO.ID = tmpList[i].id;
            tmpVO.index = i;
            bottomList[i].SetData(tmpVO);
        }
        // Reset to the count of placed items so the empty band starts directly after them.
        i = tmpList.Count;
        //设置空
        for (; i < 10 - MixDataCenter.Instance.lockNum; i++)
        {
            // ID "0" marks an empty slot, which BottomItem shows with the drop hint and ignores on
            // click.
            BottomVO tmpVO = new BottomVO();
            tmpVO.ID = "0";
            tmpVO.count = 0;
            tmpVO.index = i;
            bottomList[i].SetData(tmpVO);
        }
        //设置锁
        for (i = 10 - MixDataCenter.Instance.lockNum; i < 10; i++)
        {
            // ID "1" marks a locked slot; its clicks reach TakeIn but are turned away because the
            // index is past the unlocked range.
            BottomVO tmpVO = new BottomVO();
            tmpVO.ID = "1";
            tmpVO.count = 0;
            tmpVO.index = i;
            bottomList[i].SetData(tmpVO);
        }
    }

    private void CleanBottom()
    {
        for (int i = 0; i < bottomList.Count; i++)
        {
            BottomVO tmpVO = new BottomVO();
            tmpVO.ID = "0";
            tmpVO.count = 0;
            bottomList[i].SetData(tmpVO);
        }
    }

    /// <summary>
    /// 设置背包数据
    /// </summary>
    public void SetPackData()
    {
        List<System.Object> packageItemVOList = new List<System.Object>();
        List<ToolVO> tmpList = MixDataCenter.Instance.PackDataList;
        for (int i = 0; i < tmpList.Count; i++)
        {
            PackageItemVO tmp = new PackageItemVO();

            tmp.ID = tmpList[i].id;
            tmp.count = tmpList[i].counts;
            packageItemVOList.Add(tmp);
        }
        // With four or fewer entries the list is not draggable, since the visible area is treated
        // as holding four rows.
        if (tmpList.Count <= 4) packDragList.dragable(false);
        else packDragList.dragable(true);
        packDragList.setListData(packageItemVOList);
    }

    /// <summary>
    /// 播放特效
    /// </summary>
    public void PlayEffect()
    {
        // Removes the effect objects from any earlier merge before new ones load.
        for (int i = 0; i < effectObjList.Count; i++)
        {
            UnityEngine.Object.Destroy(effectObjList[i]);
        }

        // Requests one effect load per placed material and passes the slot index as the custom
        // parameter so the callback knows where to attach it.
        for (int i = 0; i < MixDataCenter.Instance.BottomDataList.Count; i++)
        {
            LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_CW_combine", "effects/pet"), loadCompelete, i, null, null, 2);
        }
    }
    /// <summary>
    /// 加载完成
    /// </summary>
    private void loadCompelete(LoadParam param)
    {
        // The load finishes asynchronously, so this returns without doing anything if the window
        // object is gone by then.
        if (transform == null) return;
        effectObj = GameObject.Instantiate(param.assetbundle.Load("GUI_CW_combine", typeof(GameObject))) as GameObject;
        // Parents the effect to the slot whose index came back in customParam, then resets scale,
        // rotation and position so it sits centred on that slot.
        effectObj.transform.parent = bottomList[(int)param.customParam].gameObject.transform;
        effectObj.transform.localScale = Vector3.one;
        effectObj.transform.eulerAngles = Vector3.zero;
        effectObj.transform.localPosition = new Vector3(0, 0, 0);
        effectObjList.Add(effectObj);
    }
}
//底部背包
#region Item
public class BottomItem : MonoBehaviour
{
    private ToolImage thingImage;
    /// <summary>
    /// 空物体物件 为0
    /// 锁物件 为 1
    /// 否则为背包物件 显示该物件
    /// </summary>
    private BottomVO myVO = null;
    private ToolVO toolVO = null;
    private UILabel lblTip;

    /// <summary>
    /// Must run once before SetData; it creates the icon and the collider that makes the whole slot
    /// clickable.
    /// </summary>
    public void Init()
    {
        thingImage = UICreate.create<ToolImage>(gameObject, 0f, 0f, 0f);
        thingImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
        thingImage.showBind = true;
        thingImage.showItemCount = false;
        thingImage.cellType = CellType.Cell_Prop;
        thingImage.setPackImageDepth(5);
        gameObject.AddComponent<BoxCollider>().size = new Vector3(100, 100, 1);
        UIEventListener.Get(gameObject).onClick = OnClickBtn;
    }

    /// <summary>
    /// 物件id
    /// 有多少个
    /// </summary>
    public void SetData(BottomVO vo)
    {
        // Lock and hint states are cleared first so a slot reused with a different ID never keeps
        // the previous state.
        myVO = vo;
        thingImage.LockTool(false);
        ShowTipLabel(false);
        // "0" and "1" are sentinel IDs for empty and locked slots; any other value is looked up as
        // a real item.
        if (vo.ID.Equals("0") || vo.ID.Equals("1"))
        {
            thingImage.Value = null;
            if (vo.ID.Equals("0"))
                ShowTipLabel(true);
            if (vo.ID.Equals("1"))
                thingImage.LockTool(true);
        }
        else
        {
            toolVO = new ToolVO();
            toolVO = MoreUtil.PackVo(vo.ID);
            toolVO.counts = vo.count;
            thingImage.Value = toolVO;
        }
    }

    public void OnClickBtn(GameObject go)
    {
        // Empty slots do nothing; locked and filled slots pass their index to TakeIn, which
        // rejects locked indexes.
        if (myVO == null || myVO.ID == "0") return;
        MixDataCenter.Instance.TakeIn(myVO.index, myVO.ID);
    }

    /// <summary>
    /// The hint label is created on first use and afterwards only shown or hidden.
    /// </summary>
    private void ShowTipLabel(bool isShow)
    {
        if (isShow)
        {
            if (lblTip == null)
            {
                lblTip = UICreate.createLabel(gameObject, "放入\n材料", 0, 0, 100, 30, 20);
                lblTip.pivot = UIWidget.Pivot.Center;
                lblTip.transform.localPosition = Vector3.zero;
                lblTip.depth = 5;
            }
            else lblTip.gameObject.SetActive(true);
        }
        else
        {
            if (lblTip != null) lblTip.gameObject.SetActive(false);
        }
    }
}
/// <summary>
/// Data for one material slot: ID is "0" for empty, "1" for locked, otherwise an item id; index is
/// the slot position passed back to TakeIn.
/// </summary>
public class BottomVO
{
    public string ID;
    public int count;
    public int index;
}
#endregion

//左侧背包部分
public class LeftItem : DragListCell
{
    private ToolImage thingImage;
    private UILabel lblName;
    private UILabel lblTip;
    private UISprite spriteBg;
    private ToolVO toolVO;
    private PackageItemVO myVO;
    /// <summary>
    /// onClick is set before base.createChildren runs so the base cell setup can pick it up.
    /// </summary>
    protected override void createChildren()
    {
        onClick = ClickBtn;
        base.createChildren();
        thingImage = UICreate.create<ToolImage>(gameObject, 0f, 0f, 0f);
        thingImage.transform.localPosition = new Vector3(-77, 0, 0);
        thingImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
        thingImage.showBind = true;
        thingImage.isCountLabelShow = true;
        thingImage.cellType = CellType.Cell_Prop;
        thingImage.setBoxColliderPro(Vector3.zero, new Vector3(100, 100, 1));
        thingImage.setPackImageDepth(5);

        spriteBg = UICreate.createUISprite(gameObject, "defaultBaseboard6", 0, 0, null, null);
        spriteBg.SetDimensions(287, 92);
        spriteBg.depth = 1;
        lblName = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
        lblName.pivot = UIWidget.Pivot.Center;
        lblName.transform.localPosition = new Vector3(44, 15, 0);
        lblName.depth = 5;

        lblTip = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
        lblTip.pivot = UIWidget.Pivot.Center;
        lblTip.transform.localPosition = new Vector3(44, -15, 0);
        lblTip.depth = 5;

        // Links the icon to the list's UIDraggablePanel three parents up so dragging on the icon
        // scrolls the list; this relies on that exact hierarchy depth.
        thingImage.gameObject.AddComponent<UIDragPanelContents>().draggablePanel = gameObject.transform.parent.parent.parent.GetComponent<UIDraggablePanel>();
    }

    protected override void setData(System.Object data)
    {
        base.setData(data);
        myVO = data as PackageItemVO;
        // ID "0" leaves the cell blank; otherwise the item is resolved, given the bag count and
        // labelled with its name and the "click to place" hint.
        if (myVO.ID.Equals("0"))
        {
            thingImage.Value = null;
            lblName.text = "";
        }
        else
        {
            toolVO = new ToolVO();
            toolVO = MoreUtil.PackVo(myVO.ID);
            toolVO.counts = myVO.count;
            thingImage.Value = toolVO;
            lblName.text = toolVO.name;
            lblTip.text = "点击放入";
        }
    }

    /// <summary>
    /// Moves one unit of this cell's item into the next free material slot.
    /// </summary>
    private void ClickBtn(GameObject go)
    {
        MixDataCenter.Instance.TakeOut(toolVO.id);
    }
}

//左侧背包部分
public class PackageItemVO
{
    public string ID;
    public int count;
}

//处理类
public class MixDataCenter
{
    /// <summary>
    /// Lazily created by Instance and reset to null when the window is destroyed.
    /// </summary>
    private static MixDataCenter mInstance;

    private string chooseId = "";
    /// <summary>
    /// 左侧数据列表
    /// </summary>
    private List<ToolVO> packDataList;
    /// <summary>
    /// 底部技能书数据列表
    /// </summary>
    private List<ToolVO> bottmList;
    /// <summary>
    /// 所有技能书列表
    /// </summary>
    private Dictionary<string, object> allSkillBook;
    /// <summary>
    /// 需要合成的技能书列表
    /// </summary>
    private List<string> needMixBook;
    /// <summary>
    /// 要锁住的格数
    /// </summary>
    public int lockNum = 0;
    /// <summary>
    /// 要合成的技能书等级
    /// </summary>
    public int Level = 0;
    /// <summary>
    /// 合成界面有多少组，目前是0到4共5组
    /// </summary>
    public int SkillBookLevelCount = 5;

    public List<string> textList;


    /// <summary>
    /// The getter creates the instance and its empty lists on first access; the setter exists so
    /// the window can drop the current state.
    /// </summary>
    public static MixDataCenter Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new MixDataCenter();
                mInstance.Init();
            }
            return mInstance;
        }
        set
        {
            mInstance = value;
        }
    }
    /// <summary>
    /// 返回 背包数据
    /// </summary>
    public List<ToolVO> PackDataList
    {
        get
        {
            return packDataList;
        }
    }
    /// <summary>
    /// 返回底部物品数据
    /// </summary>
    public List<ToolVO> BottomDataList
    {
        get
        {
            return bottmList;
        }
    }

    /// <summary>
    /// Setting the id triggers a full rebuild: the window's chosen-book image is updated, then
    /// GetNeed reloads the lists and redraws; MixSkillWindow.instance must not be null.
    /// </summary>
    public string ChooseId
    {
        get
        {
            return chooseId;
        }
        set
        {
            chooseId = value;
            MixSkillWindow.instance.SetChooseValue();
            GetNeed();
        }
    }

    private void Init()
    {
        packDataList = new List<ToolVO>();
        bottmList = new List<ToolVO>();
    }
    /// <summary>
    /// 物体底部显示
    /// </summary>
    /// <param name="id"></param>
    public void TakeOut(string id)
    {
        // When every unlocked slot is filled an alert is shown and nothing moves.
        if (bottmList.Count == (10 - lockNum))
        {
            OperateAlert.getInstance().show("超过限制");
        }
        else
        {
            // Finds the bag entry by id: with more than one unit its count drops by one and the
            // entry is also added to the placed list; with the last unit the entry is removed from
            // the bag list and added to the placed list.
            for (int i = 0; i < packDataList.Count; i++)
            {
                ToolVO vo = packDataList[i];
                if (vo.id == id)
                {
                    if (vo.counts > 1)
                    {
                        vo.counts = vo.counts - 1;
                        packDataList[i] = vo;
                        bottmList.Add(vo);
                    }
                    else
                    {
                        packDataList.Remove(vo);
                        bottmList.Add(vo);
                    }
                }
            }
            // Redraws only when something was allowed to move.
            MixSkillWindow.instance.Refresh();
        }
    }

    /// <summary>
    /// 放回去
    /// </summary>
    /// <param name="index"></param>
    /// <param name="id"></param>
    public void TakeIn(int index, string id)
    {
        // Indexes at or past the unlocked count are locked slots and are ignored.
        if (index >= (10 - lockNum)) return;
        bool isHave = false;
        // If the bag list already has an entry for this id its count goes up by one; otherwise the
        // placed entry itself is appended to the bag list.
        for (int i = 0; i < packDataList.Count; i++)
        {
            ToolVO vo = packDataList[i];
            if (id == vo.id)
            {
                vo.counts = vo.counts + 1;
                packDataList[i] = vo;
                isHave = true;
            }
        }
        if (!isHave)
        {
            packDataList.Add(bottmList[index]);
        }
        // The slot entry is removed after the bag side is updated, so later placed items shift
        // down one slot on the next redraw.
        bottmList.RemoveAt(index);
        MixSkillWindow.instance.Refresh();
    }

    public void GetNeed()
    {
        // With no chosen book nothing is rebuilt and both lists keep their contents.
        if (chooseId == "") return;
        Dictionary<string, object> json = ConfigManager.getInstance().getMiniJson("petSkill");

        allSkillBook = JsonUtil.getMiniObject(json, "AllSkillBook") as Dictionary<string, object>;
        needMixBook = new List<string>();

        // Both lists are cleared, so choosing a book or pressing one-click placement returns every
        // placed material to the bag.
        packDataList.Clear();
        bottmList.Clear();

        // AllSkillBook maps level keys ("0" to "4") to lists of book ids; Level becomes the key
        // whose list contains the chosen id, and if more than one list contains it the last key
        // visited wins.
        foreach (string key in allSkillBook.Keys)
        {
            List<object> bookIds = allSkillBook[key] as List<object>;
            for (int i = 0; i < bookIds.Count; i++)
            {
                if (ChooseId.Equals(bookIds[i].ToString()))
                {
                    Level = System.Convert.ToInt32(key);
                    break;
                }
            }
        }

        //锁数量等于 ： 开孔数 - 本技能所占格子数
        lockNum = 10 - JsonUtil.getInt(json, "SkillNeedCount." + Level);
        //需要合成的技能书加入
        for (int i = Level; i < SkillBookLevelCount; i++)
        {
            // Collects every book id from the chosen Level up to the top level except the chosen
            // book itself, comparing ids as integers, as allowed materials; for example a Level 2
            // choice accepts books of levels 2, 3 and 4. The unlocked slot count comes from
            // SkillNeedCount for that level, so a need of 6 gives lockNum 4.
            List<object> bookIds = allSkillBook[i.ToString()] as List<object>;
            for (int j = 0; j < bookIds.Count; j++)
            {
                if (System.Convert.ToInt32(chooseId) != System.Convert.ToInt32(bookIds[j].ToString()))
                {
                    needMixBook.Add(bookIds[j].ToString());
                }
            }
        }
        //需要合成进入背包
        for (int i = 0; i < needMixBook.Count; i++)
        {
            // Only allowed books the bag actually holds are listed on the bag side.
            ToolVO vo = PackListUtil.getInstance().getVoInBag(needMixBook[i]);
            if (vo.counts != 0)
                packDataList.Add(vo);
        }
        MixSkillWindow.instance.Refresh();
    }

    /// <summary>
    /// 一键放入 
    /// </summary>
    public void OneClick()
    {
        // GetNeed resets both lists first, so placement always starts from an empty set of slots.
        if (chooseId == "") return;
        GetNeed();
        // Places as many units as the bag holds, capped at the unlocked slot count; for example A
        // x2 and B x3 with six slots places five: A, A, B, B, B.
        int tmpNum = Mathf.Min(GetNum(), (10 - lockNum));
        //取出
        for (int i = 0; i < tmpNum; i++)
        {
            // Always takes the first bag entry; TakeOut removes an entry once its last unit is
            // placed, so the loop moves on to the next item by itself.
            TakeOut(packDataList[0].id);
        }
        MixSkillWindow.instance.Refresh();
    }

    /// <summary>
    /// Total units on the bag side, summed over every entry's count.
    /// </summary>
    public int GetNum()
    {
        int count = 0;
        for (int i = 0; i < packDataList.Count; i++)
        {
            ToolVO vo = packDataList[i];
            count += vo.counts;
        }
        return count;
    }
    /// <summary>
    /// 检查是否都有物品
    /// false 表示材料不全
    /// </summary>
    /// <returns></returns>
    public bool CheckItem()
    {
        // True only when the placed count equals the unlocked slot count exactly.
        bool result = false;
        if (bottmList.Count == (10 - lockNum))
            result = true;
        return result;
    }

    /// <summary>
    /// Builds textList with the requirement text of each slot-unlock level from 3 to 9 whose
    /// thresholds the current pet does not meet; it needs MountAndPetDataCenter.currentVO to be
    /// set.
    /// </summary>
    public void GetIndex()
    {
        textList = new List<string>();
        Dictionary<string, object> json = ConfigManager.getInstance().getMiniJson("petSkill");
        for (int i = 3; i < 10; i++)
        {
            List<object> needVO = JsonUtil.getMiniObject(json, "lock." + i + ".needNum") as List<object>;
            // needNum holds two thresholds, ability then growth; a level is left out of the list
            // only when the pet meets both.
            if (MountAndPetDataCenter.currentVO.beastAbility >= System.Convert.ToInt32(needVO[0].ToString())
                  && MountAndPetDataCenter.currentVO.beastGrowth >= System.Convert.ToInt32(needVO[1].ToString()))
                continue;
            textList.Add(JsonUtil.getMiniObject(json, "lock." + i + ".need") as string);
        }
    }

    public void Get()
    {
        ToolVO vo = PackListUtil.getInstance().getVoInBag("200001111");
        ToolVO vo2 = new ToolVO();
    }
}

class NeedVO
{
    private string id;
    private string count;
}

/// <summary>
/// Read-only book icon used in the book list; Init must run before SetData.
/// </summary>
public class MixMixItem : MonoBehaviour
{
    private ToolImage thingImage;
    private ToolVO toolVO;

    public void Init()
    {
        thingImage = UICreate.create<ToolImage>(gameObject, 0f, 0f, 0f);
        thingImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
        thingImage.showBind = true;
        thingImage.showItemCount = false;
        thingImage.cellType = CellType.CELLTYPE_MIJI;
        thingImage.setPackImageDepth(5);
        thingImage.can_click = true;

        // Links the icon to the UIDraggablePanel two parents up so dragging on it scrolls the
        // enclosing list.
        thingImage.gameObject.AddComponent<UIDragPanelContents>().draggablePanel = gameObject.transform.parent.parent.GetComponent<UIDraggablePanel>();
    }

    public void SetData(string id)
    {
        toolVO = new ToolVO();
        toolVO = MoreUtil.PackVo(id);
        thingImage.Value = toolVO;
    }
}

public class MixSkillPanelItem : MonoBehaviour
{
    private UILabel lblTitle;
    private UISprite spriteBg;
    private bool isChange = false;
    /// <summary>
    /// Builds one titled group: the title comes from the pet config's skillBook.title at
    /// titleIndex, then each id in the list becomes an icon on a grid of five per row. Icons sit at
    /// x = (column - 2) * 100, from -200 to 200, and y = -75 - row * 100; calling it again adds a
    /// second set of widgets.
    /// </summary>
    public void SetData(List<System.Object> list, int titleIndex)
    {
        System.Object titleConfig = JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("pet"), "skillBook.title");
        List<System.Object> titles = titleConfig as List<System.Object>;

#region UI
        lblTitle = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
        // skillBook.title needs an entry for every titleIndex passed in.
        lblTitle.text = titles[titleIndex].ToString();
        lblTitle.pivot = UIWidget.Pivot.Center;
        lblTitle.transform.localPosition = Vector3.zero;
        lblTitle.depth = 5;

        spriteBg = UICreate.createUISprite(gameObject, "titleBg1", 0, 0, null, null);
        spriteBg.SetDimensions(289, 30);
        spriteBg.depth = 2;
#endregion
        int length = list.Count;
        int fullRows = length / 5;
        int restCount = length % 5;
        int t = 0;
        //整数组的情况
        if (restCount == 0)
        {
            // When the count is a multiple of five, only full rows are laid out; for example 10
            // ids make rows 0 and 1.
            for (int i = 0; i < fullRows; i++)
            {
                for (int j = 0; j < 5; j++)
                {
                    GameObject go = UICreate.createGameObject(gameObject, 0, 0, 0);
                    go.transform.localPosition = new Vector3((j - 2) * 100, -75 - i * 100);
                    MixMixItem item = go.AddComponent<MixMixItem>();
                    item.Init();
                    item.SetData(list[t].ToString());
                    item.gameObject.name = "item_" + t;
                    t++;
                }
            }
        }//非整数的情况
        else
        {
            //先排整数
            int row = 0;
            for (int i = 0; i < fullRows; i++)
            {
                for (int j = 0; j < 5; j++)
                {
                    GameObject go = UICreate.createGameObject(gameObject, 0, 0, 0);
                    go.transform.localPosition = new Vector3((j - 2) * 100, -75 - i * 100);
                    MixMixItem item = go.AddComponent<MixMixItem>();
                    item.Init();
                    item.SetData(list[t].ToString());
                    item.gameObject.name = "item_" + t;
                    t++;
                }
            }
            //剩余的放这里
            row = fullRows;
            // Leftover ids go on the row after the full rows, starting at the left; for example
            // with 12 ids, items 10 and 11 go on row 2 at x -200 and -100.
            for (int j = 0; j < restCount; j++)
            {
                GameObject go = UICreate.createGameObject(gameObject, 0, 0, 0);
                go.transform.localPosition = new Vector3((j - 2) * 100, -75 - row * 100);
                MixMixItem item = go.AddComponent<MixMixItem>();
                item.Init();
                item.SetData(list[t].ToString());
                item.gameObject.name = "item_" + t;
                t++;
            }
        }
    }
}
