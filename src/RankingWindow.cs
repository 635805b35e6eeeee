/*
 * Runs a ranking screen with category tabs from the rank config, a paged list of ranked rows, the
 * player's own record, a model of the selected entry, and send-flower and add-friend buttons.
 * OnStart builds the widgets and schedules the tab list. OnLaterStart registers a RankingMediator
 * and requests rank type 1 through "sGetRankList". Replies land in setDatas, which replaces or
 * appends rows, while setModel rebuilds the model and sets the role that both buttons act on.
 * Paging reuses the same notification, and destroy resets the shared RankDataCenter selection.
 */
using AssemblyCSharp;
using Proto;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RankingWindow : Window
{

    /// <summary>
    /// Built with this window in OnLaterStart and removed by name in destroy.
    /// </summary>
    private RankingMediator mediator;

    /// <summary>
    /// Scrolling list of ranked rows. setDatas fills or replaces it, AddNewDatas extends it, and
    /// newDataCallBack asks for its next page.
    /// </summary>
    private DragList dragList;
    /// <summary>
    /// Category tab list, filled by delaySetImageList from the config "type" entries.
    /// </summary>
    private DragList titleDragList;

    /// <summary>
    /// isCreate turns true at the end of initUI. Until then show only sets isWaiting, and initUI
    /// calls show again once the widgets exist.
    /// </summary>
    private bool isCreate;
    private bool isWaiting;

    /// <summary>
    /// Rank config from RankDataCenter, read with keys such as "&lt;rankType&gt;.name",
    /// "&lt;rankType&gt;.proName" and "&lt;rankType&gt;.modelPath".
    /// </summary>
    private Dictionary<string, object> configData;

    private UILabel titleLal;

    private UISprite rightBgImage;

    /// <summary>
    /// Row showing the player's own record; setDatas sets it and destroy cleans it.
    /// </summary>
    private RankingListCell myHangInfo;

    // 模型显示面板
    public RankModelPanel modelPanel;

    // 强制身后的特效存在
    public static bool IsRanking = false;

    public static GameObject rankWindow = null;

    private UISprite modelBg;
    private UISprite titleBg;
    private UISprite titleBgB;
    private UISprite bgSprite;
    private UISprite myrankBg;
    /// <summary>
    /// Role whose model is shown and the target of both buttons. Only setModel sets it, and only
    /// for role rankings; it stays 0 until then.
    /// </summary>
    private long currRoleId;
    private UISprite itembg1;
    private UISprite itembg2;
    private UIAtlasSimpleBg sendFlower;
    private UIAtlasSimpleBg beFriend;
    private UIAtlasSimpleBg highlight1;
    private UIAtlasSimpleBg highlight2;
    private GameObject IconObj;

    public static RankingWindow instance;
    /// <summary>
    /// Container, offset 8 units down, that holds the backgrounds, title, buttons and ranking list.
    /// </summary>
    private GameObject wulusai;
    /// <summary>
    /// Rank type of the last non-empty reply. An empty reply clears the list only when its type
    /// differs from this.
    /// </summary>
    private int type;

    public RankingWindow()
    {
        // Static handle to the most recently constructed window.
        instance = this;
    }

    protected override void OnStart()
    {
        isModel = true;
		setSize(978, 510);		
        initUI();
        IsRanking = true;
        this.gameObject.transform.localScale = Vector3.one;
        // delaySetImageList runs by name through Invoke 0.1 seconds later, after initUI has
        // created titleDragList.
        Invoke("delaySetImageList", 0.1f);
    }

    protected override void OnLaterStart()
    {
        base.OnLaterStart();

        // 请求数据
        Hashtable param = new Hashtable();
        // The first request is rank type 1 with isFirstTime 0; page requests in newDataCallBack
        // send 1.
        param.Add("rankType", 1);
        param.Add("isFirstTime", 0);

        // The mediator is built with this window and registered before the request is sent.
        mediator = new RankingMediator(this);
        AppFacade.getInstance().RegisterMediator(mediator);
        AppFacade.getInstance().SendNotification("sGetRankList", param);
    }

    protected void initUI()
    {

        configData = RankDataCenter.getConfig();

        GameObject container = UICreate.createGameObject(content);
        // myHangInfo uses the same cell type as the list rows and is placed below the list.
        myHangInfo = container.AddComponent<RankingListCell>();
        myHangInfo.transform.localPosition = new Vector3(600, -480, -2);

        wulusai = UICreate.createGameObject(content, 0, -8); 
        modelBg = UICreate.createUISprite(wulusai, "defaultBaseboard9", 273, -325);
        modelBg.depth = 1;
        modelBg.SetDimensions(457, 363);
        modelBg.name = "ModelBg";

        bgSprite = UICreate.createUISprite(wulusai, "defaultBaseboard10", 500, -324);
        bgSprite.SetDimensions(929, 382);
        bgSprite.name = "BgSprite";

        titleBg = UICreate.createUISprite(wulusai, "titleBg1", 732, -164);
        titleBg.SetDimensions(446, 30);
        titleBg.depth = 1;
        titleBg.name = "TitleBg";

        titleBgB = UICreate.createUISprite(wulusai, "titleBg3", 732, -480);
        titleBgB.SetDimensions(358, 36);
        titleBgB.depth = 1;

        rightBgImage = UICreate.createUISprite(wulusai, "defaultBaseboard6", 732, -324);
        rightBgImage.name = "rightBg";
        rightBgImage.SetDimensions(450, 360);

        titleLal = UICreate.createLabel(wulusai, LanUtil.getValue("100381"), 0, 0, 100, 30, 20);
        titleLal.transform.localPosition = new Vector3(544, -164, 0);
        titleLal.name = "TitleLabel";

        IconObj = UICreate.createGameObject(wulusai);
        // Each button is a 1x1 atlas icon over an 80x80 backing sprite at the same spot. The
        // depths put the backing at 2, the icon at 3 and the highlight at 4.
        sendFlower = UICreate.createUIAtlasSimpleBg(IconObj, UrlManager.ModuleAtlasPath("ranking", "send_flower"), 102, -445, 1, 1);
        sendFlower.depth = 3;
        highlight1 = UICreate.createUIAtlasSimpleBg(IconObj, UrlManager.ModuleAtlasPath("achievement", "listHighLight"), 102, -448, 85, 85);
        highlight1.depth = 4;

        itembg1 = UICreate.createUISprite(IconObj, "hangBtnNormal", 102, -445);
        itembg1.SetDimensions(80, 80);
        itembg1.depth = 2;
        itembg1.gameObject.AddComponent<UIButtonScale>();

        // The collider takes its size from the 80x80 backing sprite, so the whole button face
        // reacts to clicks even though the icon itself is 1x1.
        BoxCollider boxCollider = sendFlower.gameObject.AddComponent<BoxCollider>();
        boxCollider.size = new Vector3(itembg1.width, itembg1.height);
        UIEventListener.Get(boxCollider.gameObject).onClick = SendFlower;


        beFriend = UICreate.createUIAtlasSimpleBg(IconObj, UrlManager.ModuleAtlasPath("ranking", "be_friend"), 440, -445, 1, 1);
        beFriend.depth = 3;
        highlight1 = UICreate.createUIAtlasSimpleBg(IconObj, UrlManager.ModuleAtlasPath("achievement", "listHighLight"), 440, -448, 85, 85);
        highlight1.depth = 4;

        itembg2 = UICreate.createUISprite(IconObj, "hangBtnNormal", 440, -445);
        itembg2.SetDimensions(80, 80);
        itembg2.depth = 2;
        itembg2.gameObject.AddComponent<UIButtonScale>();

        boxCollider = beFriend.gameObject.AddComponent<BoxCollider>();
        boxCollider.size = new Vector3(itembg2.width, itembg2.height);
        UIEventListener.Get(boxCollider.gameObject).onClick = BeFriend;

        dragList = new DragList(wulusai, new Vector4(176, -111, 436, 280), DragList.Horizontal, "dragList");
        dragList.setCell<RankingListCell>(54, 436, 1, 1, 172);
        dragList.setLocation(558, -215, -1);
        dragList.setBarVisible(false);
        // The Delegate.Combine below keeps any handler already on onDragFinished and adds
        // OnDragFinish to it.
        UIDraggablePanel scrollPanel = dragList.uiDPanel;

        // 列表拖动后检查当前列表是否超出
        scrollPanel.onDragFinished = Delegate.Combine(scrollPanel.onDragFinished, new UIDraggablePanel.OnDragFinished(OnDragFinish)) as UIDraggablePanel.OnDragFinished;

        // 滑动翻页
        dragList.isNeedToLoadNextData = true;
        // newDataCallBack is the paging hook; it asks the server for more rows of the selected
        // rank type.
        dragList.autoRefreshNextPageCallBack = newDataCallBack;

		// The tab list is parented to content, not to wulusai, and stays empty until
		// delaySetImageList fills it.
		titleDragList = new DragList(content, new Vector4(413, -6, 920, 106), DragList.Vertical, "titleDragList");
		titleDragList.setCell<RankImageCell>(99, 106, 1, 1, 0, -4);
		titleDragList.setLocation(85, -82, -1);
		titleDragList.setBarLocation(769, -100, -2);
		titleDragList.setBarVisible(false);

        UISprite playerBottomBg = UICreate.createUISprite(wulusai, "playerBg", 260, -445);
        playerBottomBg.SetDimensions(187, 62);
        playerBottomBg.name = "PlayerBottomBg";
        playerBottomBg.depth = 4;

        UICreate.createSimpleBg(base.gameObject, UrlManager.GetImagesPath("others/view_bg.png"), 260, -380).depth = 3;

        // 妖魔的模型
        modelPanel = content.AddComponent<RankModelPanel>();
        modelPanel.name = "Model";
        isCreate = true;

        // Replays a show call that arrived before the widgets existed.
        if (isWaiting)
        {
            isWaiting = false;
            show();
        };

        // Raises both lists and the title one step above the parent's depth.
        dragList.depth = getParentDepth() + 1;
        titleDragList.depth = getParentDepth() + 1;
        titleLal.depth = getParentDepth() + 1;
    }

    // 点击后加好友
    private void BeFriend(GameObject go)
    {
        // Players below level 2 get no response from the button.
        if (PlayerData.getInstance().data.lvl < 2)
            return;
        // currRoleId comes from the last setModel call for a role ranking.
        FriendUtil.addTo(currRoleId, FriendUtil.TYPE_GOODFRIEND);
    }

    // 送花
    private void SendFlower(GameObject go)
    {
        // Sending flowers to oneself only shows a notice.
        if (currRoleId == PlayerData.getInstance().data.roleId){
            OperateAlert.getInstance().show(LanUtil.getValue(110077));
        } else {
            // Hides the rank model before the flower window opens. The chosen target is passed on
            // through MarryUtil.selectedUserId.
            if (RankModelPanel.instance != null) RankModelPanel.instance.SetModelVisible(false);
            MarryUtil.selectedUserId = currRoleId;
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("chooseFlowerWindow", 0, ModuleParam.ACTION_AUTO, null));
        }
    }

    // 列表拖动后检查当前列表是否超出
    private void OnDragFinish()
    {
        // 超过底部， 则回弹
        if (dragList.uiPanel.transform.localPosition.y <= -250)
            SpringPanel.Begin(dragList.uiPanel.gameObject, Vector3.one, 15);
    }

    // 延迟加载列表， 防止游戏卡死
    private void delaySetImageList()
    {
        // Expects configData to hold a "type" list of ids. Each id becomes a tab with its
        // "<id>.name" text and integer index; for example, id "3" gives the name from "3.name" and
        // index 3.
        List<object> list = JsonUtil.getMiniObject(configData, "type") as List<object>;

        List<object> listR = new List<object>();

        for (int i = 0, len = list.Count; i < len; i++)
        {
            Hashtable item = new Hashtable();
            item.Add("name", JsonUtil.getString(configData, list[i] + ".name"));
            item.Add("index", Convert.ToInt32(list[i]));
            listR.Add(item);
        };

        titleDragList.setListData(listR);
        listR = null;
    }

    /**
     * 自动下翻时， 取下一页数据
     * */
    private void newDataCallBack()
    {
        // Pages use the currently selected tab's rank type rather than the stored type field, with
        // isFirstTime 1.
        Hashtable param = new Hashtable();
        param.Add("rankType", RankDataCenter.currentSelectedImage);
        param.Add("isFirstTime", 1);
        AppFacade.getInstance().SendNotification("sGetRankList", param);
    }

    public override void show()
    {
        base.show();
        // isHaveModel is set on every show, before the creation check.
        isHaveModel = true;
        if (!isCreate)
        {
            isWaiting = true;
        }
        else
        {
            // The scale is reset to one each time an already built window is shown again.
            this.gameObject.transform.localScale = Vector3.one;
        };
    }

    public override void destroy()
    {
		// Unloads the atlas textures of the flower icon and the highlight sprite before the
		// references are dropped.
		if (sendFlower != null && sendFlower.atlas != null)
			Resources.UnloadAsset(sendFlower.atlas.texture);
		if (highlight1 != null && highlight1.atlas != null)
			Resources.UnloadAsset(highlight1.atlas.texture);
        rankWindow = null;
        // dispose is called without a null check, so destroy expects initUI to have run.
        dragList.dispose();
        dragList = null;
        titleDragList.dispose();
        titleDragList = null;
        IsRanking = false;

        // 移除模型
        modelPanel.disposeAll();

        // 清理自己的排行榜数据
        myHangInfo.clean();

        if (titleBg != null)
        {
            titleBg = null;
        }
        if (bgSprite != null)
        {
            bgSprite = null;
        }
        if (myrankBg != null)
        {
            myrankBg = null;
        }
        if (modelBg != null)
        {
            modelBg = null;
        }
        if (beFriend != null)
        {
            beFriend.Clean();
            beFriend = null;
        }
        if (sendFlower != null)
        {
            sendFlower.Clean();
            sendFlower = null;
        }
        // Resets the shared selection in RankDataCenter to null and -1, so a later ranking window
        // does not start with this one's selected tab or row.
        RankDataCenter.currentSelectedIndexCell = null;
        RankDataCenter.currentSelectedImageCell = null;
        RankDataCenter.currentSelectedImage = -1;
        RankDataCenter.currentSelectedIndex = -1;
        // The mediator and the ranking atlas resource are released before base.destroy tears down
        // the window.
        AppFacade.getInstance().RemoveMediator("RankingMediator");
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("ranking", "uiatlas"));
        base.destroy();

    }


    // 接受到数据
    public void setDatas(object obj)
    {
        // Expects a Hashtable with "list", "rankType", "dataType" and "rankRecord" entries.
        Hashtable hash = obj as Hashtable;
        if ((hash["list"] as List<object>).Count <= 0 || (hash["list"] as List<object>) == null)
        {
            // An empty reply shows a notice and hides the buttons until setModel shows them again.
            OperateAlert.getInstance().show(LanUtil.getValue("100382"));
            IconObj.SetActive(false);
            // Rows are cleared only when the empty reply is for a different rank type than the
            // last non-empty one. Example: with type 1 listed, an empty next page of type 1 leaves
            // the rows in place. Switching to type 3 with no entries clears the list, the model
            // and the own-record row.
            if (type != (int)hash["rankType"])
            {
                dragList.setListData(hash["list"] as List<object>);
                modelPanel.setMountOrPetModel("", "");
                myHangInfo.mySelfSetData(null, (int)hash["rankType"]);
            }
        }
        else
        {
            // Only non-empty replies update type.
            type =(int)hash["rankType"];
            int dataType = (int)hash["dataType"];
            // 设置自己的信息
            myHangInfo.mySelfSetData(hash["rankRecord"] as ProtoRankRecord, (int)hash["rankType"]);
            // 设置标题
            titleLal.text = JsonUtil.getString(configData, (int)hash["rankType"] + ".proName");
            LanUtil.ChangeToLabel(titleLal, content);
            // dataType 1 appends a page; any other value replaces the list.
            if (dataType == 1)
            {
                AddNewDatas(hash["list"] as List<object>);
            }
            else
            {
                // Setting an empty list first clears the old rows before the new ones are set.
                dragList.setListData(new List<object>());
                dragList.setListData(hash["list"] as List<object>);
            }
        }
    }
    public void AddNewDatas(List<object> arr)
    {
        // Null or empty pages are ignored and leave the scale untouched.
        if (arr != null && arr.Count > 0)
        {
            this.gameObject.transform.localScale = Vector3.one;
            dragList.addNewData(arr);
        }; 
    }

    // 设置模型 
    public void setModel(Proto50100702 vo)
    {
        // The config value "<rank_type>.modelPath" decides the model kind, and the buttons are
        // visible only for "roles".
        string modelStr = JsonUtil.getString(configData, vo.rank_type + ".modelPath");
        IconObj.gameObject.SetActive(modelStr == "roles");
        // Any other modelPath value leaves the model panel as it was.
        switch (modelStr)
        {
        case "roles":
                // Only role rankings change currRoleId.
                currRoleId = vo.role_id;
                UsData usData = new UsData();
            usData.gender = vo.sex;
            usData.career = vo.career;


            usData.srcCid = AnUtil.getUserCId(vo.career, vo.sex);
            usData.category = "roles";
            usData.nickname = "";
            usData.hp = 1;
            usData.kind = AnKind.USER;
            usData.wingId = vo.top_wing_id;
            usData.wingLvl = vo.top_wing_level;	// 翅膀等级
            usData.allIntensifyLvl = vo.equip_refine_view_index;  // 炼化总等级
            usData.masterpiece = vo.fairy_act;
            usData.spoorId = vo.spoor_id;
            usData.IsUI = true;
            // Equipment slots with id 0 are skipped. Armor and weapon go to equipList, fashion
            // items go to fashionList, and only the weapon carries its refine level.
            if (vo.clothes != 0)
            {
                EquipVO vo3 = new EquipVO();
                vo3 = vo3.getInstanceEquipVo(vo3, vo.clothes + "");
                usData.equipList.Add(ToolUtil.PART_CLOTH, vo3);
            };
            if (vo.weapon != 0)
            {
                EquipVO vo2 = new EquipVO();
                vo2 = vo2.getInstanceEquipVo(vo2, vo.weapon + "");
                vo2.intensifyLevel = vo.weapon_refine_lvl;
                usData.equipList.Add(ToolUtil.PART_WEAPON, vo2);
            };

            if (vo.fashion_clothes != 0)
            {
                EquipVO vo4 = new EquipVO();
                vo4 = vo4.getInstanceEquipVo(vo4, vo.fashion_clothes + "");
                usData.fashionList.Add(ToolUtil.PART_CLOTH, vo4);
            };
            if (vo.fashion_weapon != 0)
            {
                EquipVO vo2 = new EquipVO();
                vo2 = vo2.getInstanceEquipVo(vo2, vo.fashion_weapon + "");
                usData.fashionList.Add(ToolUtil.PART_WEAPON, vo2);
            };
                    modelPanel.setPeopleModel(usData);
                    break;

        case "mounts":
                // Rank type 4 shows vo.mounter; every other type with the mount path shows
                // vo.pet_sort.
                if (vo.rank_type == 4)
                    modelPanel.setMountOrPetModel("mounts", vo.mounter + "");
                else
                    modelPanel.setMountOrPetModel("mounts", vo.pet_sort + "");
                break;

        };
    }
}
