/*
 * Shows the activities window: a horizontal list of activities on the left and a scrolling detail
 * pane on the right with description, award rows and action buttons. On late start it registers an
 * ActivityMediator and sends "sGetActivityListInfo". setListData sorts and filters the activity
 * list before handing it to the DragList. setActDetail resets the detail scroll, highlights and
 * scrolls to the chosen cell, and shows a text or image header. It then calls continueDetail,
 * which stacks the award rows, the description and the buttons downward using the shared running
 * offset detailY. Each widget built per detail is tracked so removeDetail can tear it down before
 * the next one.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;

public class ActivityWindow : Window
{

    /// <summary>
    /// Sentinel 99999999 means no activity is preselected; any other value is sent as
    /// "clickActivityList" by selectDefaultItem, and destroy resets it to the sentinel.
    /// </summary>
    public static int activityId = 99999999;
    public static ActivityWindow instance;

    /// <summary>
    /// Vertical gap in pixels added between stacked detail blocks; doubled (6) under the text or
    /// image header.
    /// </summary>
    private int lineGap = 3;
    /// <summary>
    /// Cells per visible page of the activity list, used by the page scroll maths in setActDetail
    /// and the award height step in continueDetail.
    /// </summary>
    private int perLineitem = 4;
    /// <summary>
    /// Running vertical offset of the next block in the detail pane; it starts at 0 and only grows
    /// more negative as blocks are stacked, and canDragableIfFits reads its final value.
    /// </summary>
    private float detailY = 0f;//活动框的高度
	private ActivityMediator mediator;
    private Dictionary<string, object> objData;
    private DragList dragList;
    private ScrollContainer scontainer;//活动模块
    private Dictionary<string,object> currConfig;//当前活动详情
    private List<object> awardList;//奖励列表
    private UILabel infoText;//活动详情扩展文字
    private Image infoImage;//活动详情扩展图片
    private UIPanel awardPanel;//活动奖励panel
    /// <summary>
    /// Holds every per-detail widget, including the buttons created on the window content, so
    /// removeDetail can dispose all of them when another activity is chosen.
    /// </summary>
    private List<MonoBehaviour> awardImageArr;//活动内容组

    private UILabel detailText;//详情活动文字
    private Vector2 textSize;

    /// <summary>
    /// Starts as placeholder items from initUI and is replaced by the server list in setListData;
    /// refreshListData updates its items in place.
    /// </summary>
    private List<object> currList;
    private UIAtlasSimpleBg titleImage;
    private UISprite bgImage;
    private UISprite allImage;
    private TileList tempTileList;
    private Dictionary<string, object> tempConfig;

    /// <summary>
    /// The static instance is set at construction, so it always refers to the most recently created
    /// window.
    /// </summary>
    public ActivityWindow()
    {
        instance = this;
    }

    protected override void OnStart()
    {
        initUI();
        
    }

    protected override void OnLaterStart()
    {
        base.OnLaterStart();
        // The mediator is registered before "sGetActivityListInfo" is sent, and destroy later
        // removes it by MediatorName.
        mediator = new ActivityMediator(this);
        AppFacade.getInstance().RegisterMediator(mediator);
        AppFacade.getInstance().SendNotification("sGetActivityListInfo");
    }

    public override void show()
    {
        ActivityUtil.isFirstOpen = true;
        base.show();
    }

    public override void destroy()
    {
        // Resets the static preselection and the first-open flag so the next opening starts
        // without a pending selection.
        activityId = 99999999;
        ActivityUtil.isFirstOpen = false;
        // removeDetail must run while awardImageArr still holds the per-detail widgets; the list
        // is only nulled after that.
        removeDetail();
        awardImageArr = null;
        if (titleImage != null)
        {
            titleImage.Clean();
            titleImage = null;
        }
        if (bgImage != null)
        {
            bgImage = null;
        }
        if (dragList != null)
        {
            dragList.dispose();
            dragList = null;
        }
        AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("activity", "uiatlas"));
        base.destroy();
    }

    /// <summary>
    /// Builds the fixed layout: the background, the scroll container for details, and the activity
    /// DragList. Detail widgets are not built here but in addDetail, which the container calls
    /// through onComplete.
    /// </summary>
    protected void initUI()
    {
        setSize(978, 510);//修改窗口大小
        gameObject.name = "activity";
        // When no activity config is loaded, the method returns before any widget is built, so the
        // list and detail container exist only once the config is present.
        if (ActivityConfig.getConfig() == null) return;
        objData = ActivityConfig.getConfig();
       
        allImage = UICreate.createUISprite(content, 
                                           "defaultBaseboard10", 
                                           499f, 
                                           -278f, 
                                           null, null);

        allImage.name = "allImage";
        allImage.SetDimensions(933, 476);

        //右侧底图
        UISprite titleRightImage = UICreate.createUISprite(content, "defaultBaseboard12", 720f, -250f, null, null); 
        titleRightImage.SetDimensions(468, 400);
        titleRightImage.depth = 1;

        //活动详情的滚动模块
        scontainer = UICreate.createScrollContainer(content);
        scontainer.dragable = true;
        scontainer.setLocation(546f, -45f, 0f);
        scontainer.setSize(434, 380);
        // addDetail runs when the scroll container finishes building, and it creates the infoText,
        // infoImage and detailText labels that setActDetail needs.
        scontainer.onComplete = addDetail;
        scontainer.setDepth(getParentDepth() + 2);

        //活动列表
        dragList = new DragList(
            content,
            new Vector4(182f, -222f, 455f, 456f),
            DragList.Horizontal, "dragList");
        dragList.setCell<ActivityListCell>(110, 375, 
            1, 1, 187f, 
            -50);//设置列表格子
        dragList.setLocation(76, -54, -1);//设置列表位置
        dragList.isHorizontalPage = false;
        dragList.setBarVisible(false);
        dragList.depth = getParentDepth() + 1;

        // Seven placeholder items, each with index 100000001 and state 1, fill currList until
        // setListData replaces it with the server list.
        currList = new List<object>();
        for (int i = 1; i <= 7; i++)
        {
            ActivityListVO vo = new ActivityListVO();
			vo.index = 100000001;
			vo.state = 1;
            currList.Add(vo);
        }

        scontainer.showBar(false);
    }

    /// <summary>
    /// Creates the reusable widgets inside the scroll content; infoText, infoImage and detailText
    /// stay alive across details and are only hidden or shown, while the award widgets are rebuilt
    /// each time.
    /// </summary>
    private void addDetail(GameObject gameobject)//初始化content里的组件
    {
        scontainer.setBarLocation(new Vector3(340f, -190f, 0f));//设置活动滚动条的位置

        //----------------初始化infoText
        infoText = UICreate.createLabel(scontainer.content.gameObject, "", 0, -32, 100, 30, 20);
        infoText.name = "infoText";
        infoText.pivot = UIWidget.Pivot.TopLeft;
        infoText.multiLine = true;
        infoText.overflowMethod = UILabel.Overflow.ShrinkContent;
        infoText.transform.localPosition = new Vector3(0f, -20f, 0f);
        infoText.SetDimensions(340, 80);
        infoText.spacingY = 5;
        infoText.gameObject.SetActive(false);
        infoText.depth = 2;
        infoText.effectStyle = UILabel.Effect.None;

        //----------------初始化infoImage
        infoImage = UICreate.createImage(scontainer.content.gameObject, "", 0, 0, 1, 1);
        // The detail pane's layout goes on in actImageComplete once an image header has loaded.
        infoImage.onLoadComplete = actImageComplete;
        infoImage.gameObject.SetActive(false);
        
        //------------------初始化awardPanel
        awardPanel = NGUITools.AddChild<UIPanel>(scontainer.content.gameObject);
        awardPanel.name = "awardPanel";
        awardPanel.transform.localPosition = new Vector3(42f, 120f, 0f);
        awardPanel.transform.localScale = Vector3.one;
        awardPanel.depth = getParentDepth() + 2;

        awardImageArr = new List<MonoBehaviour>();
        //-------------------初始化detailText
        detailText = UICreate.createLabel(scontainer.content.gameObject, "", 0, 0, 100, 30, 20);
        detailText.name = "detailText";
        detailText.pivot = UIWidget.Pivot.TopLeft;
        detailText.multiLine = true;
        // ResizeHeight lets the label grow with the description, and its height then moves detailY
        // down in continueDetail.
        detailText.overflowMethod = UILabel.Overflow.ResizeHeight;
        detailText.SetDimensions(392, 300);
        detailText.gameObject.SetActive(false);
        detailText.spacingY = 5;
        detailText.effectStyle = UILabel.Effect.None;
    }

    /// <summary>
    /// Expects a Hashtable with a "list" of ActivityListVO. The four filters keep only states 0 to
    /// 3 whose player level fits the config's display range, so other items are dropped. The rest
    /// are ordered state 2, then 0, then 1, then 3, each group keeping its original order. For
    /// example, states [3,1,2,0] become [2,0,1,3].
    /// </summary>
    public void setListData(object data)
    {
        Hashtable body = data as Hashtable;
        // currList keeps the full unfiltered list, so refreshListData and onEnterActivity still
        // see activities hidden by the level filter.
        currList = body["list"] as List<object>;
        List<object> tempOpenList = new List<object>();//尚未开启的
        List<object> tempCommingList = new List<object>();//未开始的活动放一块
        List<object> tempShowingList = new List<object>();//进行中的隔开
        List<object> tempFinishList = new List<object>();//已结束的
        tempOpenList = currList.FindAll(findActStatus0);
        tempCommingList = currList.FindAll(findActStatus1);
        tempShowingList = currList.FindAll(findActStatus2);
        tempFinishList = currList.FindAll(findActStatus3);
        List<object> comingAndShowing = new List<object>();//进行中的放在最前边
        for (int i = 0; i < tempShowingList.Count; i++)
        {
            comingAndShowing.Add(tempShowingList[i]);
        }
        for (int i = 0; i < tempOpenList.Count; i++)
        {
            comingAndShowing.Add(tempOpenList[i]);
        }
        for (int i = 0; i < tempCommingList.Count; i++)
        {
            comingAndShowing.Add(tempCommingList[i]);
        }
        for (int i = 0; i < tempFinishList.Count; i++)
        {
            comingAndShowing.Add(tempFinishList[i]);
        }
        dragList.setListData(comingAndShowing);
        
        //临时添加定时器
        Invoke("selectDefaultItem", 0.5f);
    }

    public void selectDefaultItem()
    {
        if (activityId != 99999999)
            AppFacade.getInstance().SendNotification("clickActivityList", activityId);
    }

    /// <summary>
    /// Copies state, isFlashing and currTimes from each refreshed VO onto the currList item with
    /// the same index, then rebuilds the shown list through setListData. Refreshed items with no
    /// match are ignored, and the first match wins.
    /// </summary>
    public void refreshListData(object data)
    {
        Hashtable body = data as Hashtable;
        List<ActivityListVO> refreshList = body["refreshList"] as List<ActivityListVO>;
        ActivityListVO newVo, oldVo;
        for (int i = 0; i < refreshList.Count; i++)
        {
            newVo = refreshList[i];
            for (int j = 0; j < currList.Count; j++)
            {
                oldVo = currList[j] as ActivityListVO;
                if (oldVo.index == newVo.index)
                {
                    oldVo.state = newVo.state;
                    oldVo.isFlashing = newVo.isFlashing;
                    oldVo.currTimes = newVo.currTimes;
                    break;
                }
            }
        }

        body = new Hashtable();
        body["list"] = currList;
        setListData(body);
    }


    /// <summary>
    /// Rebuilds the list from currList without new data, using the same sort and filter as
    /// setListData.
    /// </summary>
    private void setUI()
    {
        Hashtable body = new Hashtable();
        body["list"] = currList;
        setListData(body);
    }

    /// <summary>
    /// Loads the config for actID, resets the detail scroll to the top, highlights and scrolls to
    /// the matching list cell, clears the previous detail, then shows either the image header or
    /// the text header before continueDetail.
    /// </summary>
    public void setActDetail(int actID)//对详情初始化
    {
        // Asks for qualification data when this is the activity stored in
        // TowardsWelkinVO.activityId; setJoinBtn can later update the join button text from
        // TowardsWelkinVO.isCanJoin.
        if (actID == TowardsWelkinVO.activityId)
            AppFacade.getInstance().SendNotification("s_GetTowardsWelikinQulify");
        currConfig = (JsonUtil.getMiniObject(objData, actID.ToString()) as Dictionary<string, object>);
        detailY = 0;
        // Resets the content position, clip region, clip offset, spring target and collider
        // together, so a new detail starts unscrolled even if the previous one was dragged.
        scontainer.content.transform.localPosition = new Vector3(0f, 0f, 0f);
        scontainer.content.baseClipRegion = new Vector4(171f, -205f,
                                                        scontainer.w, scontainer.h);
        scontainer.content.clipOffset = Vector2.zero;
        scontainer.content.transform.localScale = Vector3.one;
        scontainer.spritepanel.target = Vector3.zero;
        BoxCollider boxcollider = scontainer.content.GetComponent<BoxCollider>();
        boxcollider.center = new Vector3(171f, -200f, 0f);
        boxcollider.size = new Vector3(scontainer.w, scontainer.h);

        //定位并切换背景色
        int tempIndex = 0;
        tempTileList = dragList.getTileList;
        ActivityListCell cell;
        for(int i = 0; i<tempTileList.cellList.Count; i++)
        {
            cell = tempTileList.cellList[i] as ActivityListCell;
            if(actID!=cell.index)
            {
                cell.showLightBg(false);
            }
            else
            {
                cell.showLightBg(true);
                tempIndex = i;
            }
        }
        // Scrolls the list to the selected cell. Indices 0 to 3 spring to y 0. Otherwise page =
        // index / 4 + 1; for index 5 that gives page 2, and with at least 8 cells the target is y
        // 440. With fewer cells, for example 6, it springs to 110 * (6 - 4) = 220.
        if (tempIndex <= 3)
        {
            SpringPanel.Begin(dragList.uiPanel.gameObject, new Vector3(1f, 0, -1),
                15f);
        }
        else
        {
            int page = tempIndex / perLineitem + 1;
            if (tempTileList.cellList.Count >= page * perLineitem)
            {
                SpringPanel.Begin(dragList.uiPanel.gameObject,
                           new Vector3(1f, 440 * (page - 1), -1),
                           15f);
            }
            else
            {
                SpringPanel.Begin(dragList.uiPanel.gameObject,
                           new Vector3(1f, 110 * (tempTileList.cellList.Count - perLineitem), -1),
                           15f);
            }
            
        }

        // Must run before the new widgets are created, or the old award rows and buttons would
        // stack on top of them.
        removeDetail();
        if (JsonUtil.getInt(currConfig, "infoType") == 1)//图片
        {
            infoImage.gameObject.SetActive(true);
            infoText.gameObject.SetActive(false);
            // When the image already holds this URL, no new load completes, so the handler is
            // called directly to continue the layout.
            if (infoImage.Url == UrlManager.GetImagesPath("activity/" + JsonUtil.getInt(currConfig, "activity_id") + ".png"))
                actImageComplete(infoImage.gameObject);
            else
                infoImage.Url = UrlManager.GetImagesPath("activity/" + JsonUtil.getInt(currConfig, "activity_id") + ".png");
        }
        else//文本
        {
            //显示正文
            infoImage.gameObject.SetActive(false);
            infoText.gameObject.SetActive(true);
            infoText.text = currConfig["infoDesc"].ToString();
            // Puts the award block below the text header. For example, an 80 px label at scale 1
            // gives detailY = -80 - 6 - 17 = -103.
            detailY = -infoText.height * infoText.transform.localScale.y - lineGap * 2 - 17f;
            continueDetail();
        }
        
        
    }
    /// <summary>
    /// Sizes and places the image at its texture size and then continues the layout below it. A
    /// 300x200 texture is placed at (155, -105) and sets detailY to -200 - 6 = -206.
    /// </summary>
    private void actImageComplete(GameObject gameObject)
    {
        infoImage.setSize(infoImage.MainTexture.width, infoImage.MainTexture.height);
        infoImage.setLocation(infoImage.MainTexture.width / 2 + 5, -infoImage.MainTexture.height / 2 - 5, 0);
        detailY = -infoImage.MainTexture.height - lineGap * 2;
        continueDetail();
        

    }
    /// <summary>
    /// Stacks the per-detail content below the header at detailY: an award row for each award_list
    /// entry, a title row, the description, then the buttons. Finally it enables dragging only when
    /// the content is taller than the view.
    /// </summary>
    private void continueDetail()
    {
        //显示奖励
        awardList = (JsonUtil.getMiniObject(currConfig, "award_list") as List<object>);
        if (awardList != null)
        {
            UILabel titleDesc;
            List<object> objList;
            UILabel awardText;
            UISprite leftTitleBG = null;
            UISprite rightTitleBG = null;

            // Every award widget is parented to this root, and removeDetail destroys it through
            // awardRoots.
            GameObject root = UICreate.createGameObject(scontainer.content.gameObject, 0, 12f, 0);//该父亲节点主要是为了物流特效时候使用
            awardRoots.Add(root);

            leftTitleBG = UICreate.createUISprite(root, "titleBg7", 172f, -99f, null, null);
            leftTitleBG.SetDimensions(496, 30);
            leftTitleBG.depth = 0;
            leftTitleBG.gameObject.name = "infoTitle";
            
            rightTitleBG = UICreate.createUISprite(root, "titleBg7", 187f, -99f, null, null);
            rightTitleBG.SetDimensions(496, 30);
            rightTitleBG.depth = 0;
            rightTitleBG.gameObject.name = "infoTitle";
            
            awardImageArr.Add(leftTitleBG);
            for (int i = 0; i < awardList.Count; i++)
            {
                // Each award_list entry is a list of item rows, and SetDragList reads each row as
                // [item id, count, bind].
                objList = (JsonUtil.getMiniObject(awardList, i.ToString()) as List<object>);
                awardText = UICreate.createLabel(root, "", 0, (int)detailY, 100, 30, 20);
                awardText.name = "awardLabel";
                awardText.pivot = UIWidget.Pivot.TopLeft;
                awardText.multiLine = true;
                awardText.overflowMethod = UILabel.Overflow.ResizeHeight;
                awardText.pivot = UIWidget.Pivot.Center;
                awardText.transform.localPosition = new Vector3(182f, -105f, 0f);
                awardText.SetDimensions(340, 40);
                awardText.fontSize = 20;
                awardText.spacingY = 4;
                awardText.spacingY = 7;

                // With zero award_Desc entries the label is empty, with one the same text is used
                // for every award row, and with more, row i uses entry i.
                int InfoCount = 0;
                InfoCount = (JsonUtil.getMiniObject(currConfig, "award_Desc") as List<object>).Count;
                switch (InfoCount)
                {
                    case 0:
                        awardText.text = "";
                        break;
                    case 1:
                        awardText.text = JsonUtil.getString(currConfig, "award_Desc.0");
                        break;
                    default:
                        awardText.text = JsonUtil.getString(currConfig, "award_Desc." + i);
                        break;
                }

                awardText.pivot = UIWidget.Pivot.Top;
                awardText.transform.localPosition = new Vector3(182f, -90f, 0f);

                // Moves detailY down by the label's scaled height plus lineGap before the item
                // list is placed under it.
                detailY -= awardText.height * awardText.transform.localScale.y + lineGap;
                awardImageArr.Add(awardText);

                #region 特定物品dratList
                //创建列表面板
                CreateDratList(root, lineGap, Mathf.CeilToInt(detailY));
                SetDragList(objList);//设置物品列表
                // With perLineitem 4, the integer division 3 / 4 is 0, so each item row takes 55 *
                // 1 + 3 + 20 = 78 px.
                detailY -= 55 * (3 / perLineitem + 1) + lineGap + 20f;
                #endregion
            }

            #region 奖品一栏
            titleDesc = UICreate.createLabel(root, LanUtil.getValue("110558"), 0, 0, 100, 30, 20);
            titleDesc.gameObject.name = "titleshow";
            titleDesc.transform.localPosition = new Vector3(130f, detailY - 22f);
            titleDesc.fontSize = 20;
            // The right title background moves below the last award row, next to the titleDesc
            // label at detailY - 22.
            rightTitleBG.gameObject.transform.localPosition = new Vector3(172f,
                                                                            detailY - 20f, 0f);
            awardImageArr.Add(titleDesc);
            awardImageArr.Add(rightTitleBG);
            #endregion
        }
        // The description label sits at the final detailY, and its resized height is then added to
        // detailY.
        detailText.transform.localPosition = new Vector3(-12f, detailY, 0f);
        detailText.gameObject.SetActive(true);
        detailText.text = currConfig["actDesc"].ToString();
        detailY -= detailText.height * detailText.transform.localScale.y + lineGap;
		
        //显示加入按钮
        addEnterBtn();
        //显示报名活动按钮
        if (Convert.ToInt32(currConfig["activity_id"]) == 100000002)
        {
            addRankBtn();
        }
        //set content's scroll
        scontainer.dragContent.enabled = canDragableIfFits();
    }

    //创建列表面板
    private DragList packDragList;
    private List<DragList> packDragLists = new List<DragList>();
    private List<GameObject> awardRoots = new List<GameObject>();
    /// <summary>
    /// Creates a vertical DragList for one award row and tracks it in packDragLists for disposal.
    /// The lineGap and detailY parameters shadow the fields. With lineGap 3, the list's y is
    /// detailY - 27; for example, -100 gives -127.
    /// </summary>
    public void CreateDratList(GameObject parent, int lineGap, int detailY)
    {
        packDragList = new DragList(parent, new Vector4(128f, 0f, 345f, 100f),
            DragList.Vertical, "dragList");
        packDragLists.Add(packDragList);
        packDragList.setCell<ActivityItem>(100, 80, 1, 1, 0, 0);//设置列表格子
        packDragList.setLocation(37, detailY - 40 - lineGap + 16, 0);//设置列表位置
        packDragList.setBarVisible(false);
        packDragList.depth = PopupUtil.getNewDepth();
    }

    //设置列表 格式：物品ID-----第1行 0：1           ------第2行的1，2，3表示格式
    public void SetDragList(List<object> dataList)
    {
        List<object> tempDataList = new List<object>();
        for (int i = 0; i < dataList.Count; i++)
        {
            //物品ID
            int index = JsonUtil.getInt(dataList, i + ".0");

            ToolVO vo = MoreUtil.PackVo(index.ToString());
            //物品数量
            vo.counts = JsonUtil.getInt(dataList, i + ".1");
            //是否绑定
            vo.bind = JsonUtil.getInt(dataList, i + ".2");
            tempDataList.Add(vo);
        }
        packDragList.setListData(tempDataList);
    }


    /// <summary>
    /// Enables dragging only when -(detailY + 21) reaches 362. A detailY of -300 gives 279, so
    /// dragging is off; -400 gives 379, so it is on.
    /// </summary>
    private bool canDragableIfFits()//判断是否需要拖动
    {
        bool dragable = true;
        if (-(detailY + 21f) < 362f)
            dragable = false;
        return dragable;
    }

    private Button joinBtn;
    /// <summary>
    /// Creates the join button for the current detail, changes its text for 100000007, and adds an
    /// exchange button for 100000049 or 100000050. Every button goes into awardImageArr, so it is
    /// removed when another detail is shown.
    /// </summary>
    private void addEnterBtn()
    {
        joinBtn = UICreate.createButton(content.gameObject, LanUtil.getValue(101122), 725,
            -477, 105, 52, 24);
        joinBtn.FontSize = 20;
        if (Convert.ToInt32(currConfig["activity_id"]) == 100000007)
        {
            joinBtn.setText(LanUtil.getValue(104817));
        }

        Button sourceBtn;
        if (Convert.ToInt32(currConfig["activity_id"]) == 100000049)
        {  
            sourceBtn = UICreate.createButton(content.gameObject, LanUtil.getValue("荣誉兑换"),
            868, -484,
            105, 52, 24);
            sourceBtn.FontSize = 20;
            sourceBtn.onClick = onOpenShop;
            awardImageArr.Add(sourceBtn);
        }
        if (Convert.ToInt32(currConfig["activity_id"]) == 100000050)
        {

            sourceBtn = UICreate.createButton(content.gameObject, LanUtil.getValue("战勋兑换"),
            868, -484,
            105, 52, 24);
            sourceBtn.FontSize = 20;
            sourceBtn.onClick = onOpenMedalShop;
            awardImageArr.Add(sourceBtn);
        }
        joinBtn.setLocation(725, -484, -1);
        joinBtn.onClick = onEnterActivity;
        joinBtn.setDepth(3);
        awardImageArr.Add(joinBtn);
    }

    private Button rankBtn;
    /// <summary>
    /// Enabled only when the activity's entry in ActivityUtil.actList has state 3; onOpenRanking
    /// checks the same state again on click.
    /// </summary>
    private void addRankBtn()
    {
        rankBtn = UICreate.createButton(content.gameObject, LanUtil.getValue(101123),
            565, -477, 
            105, 52, 24);
        rankBtn.setLocation(565, -484, -1);
        rankBtn.FontSize = 20;
        rankBtn.onClick = onOpenRanking;
        if (ActivityUtil.actList[Convert.ToInt32(currConfig["activity_id"])].state == 3)
        {
            rankBtn.enable = true;
        }
        else
        {
            rankBtn.enable = false;
        }
        awardImageArr.Add(rankBtn);
    }

    //跳转到指定的地方
    private void onEnterActivity(GameObject go)
    {
        // Entry is blocked with an alert when the current activity's item in currList has a state
        // other than 1 or 2. Items 100000044, 45, 47, 48 and 51 skip this check, and 100000031 is
        // never blocked.
        int activityID = Convert.ToInt32(currConfig["activity_id"]);
        foreach (ActivityListVO vo in currList)
        {
            if (vo.index == 100000044 ||
                vo.index == 100000045 ||
                vo.index == 100000047 ||
                vo.index == 100000048 ||
                vo.index == 100000051)//无双榜跳过限制
            {
                continue;
            }
            else if (vo.index != 100000031 && vo.index == activityID && vo.state != 2 && vo.state != 1)
            {
                OperateAlert.getInstance().show(LanUtil.getValue(110229));
                return;
            }
        }

        // Each activity id maps to a notification, a window or an auto-route; ids not listed do
        // nothing. Some cases also close this window with destroy.
        switch (activityID)
        {
            case 100000001:
                AppFacade.getInstance().SendNotification("sClickActivity", 100000001);
                break;
            case 100000002:
                AppFacade.getInstance().SendNotification("sClickActivity", 100000002);
                break;
            case 100000005:
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("factionProtect", 0, ModuleParam.ACTION_OPEN));
                break;
            case 100000006:
                AppFacade.getInstance().SendNotification("sClickActivity", 100000006);
                break;
            case 100000049:
                AppFacade.getInstance().SendNotification("sClickActivity", 100000049);
                break;
            case 100000007:
                FactionHegemontRankWindow.getInstance().show();
                break;
            case 100000004:
                AppFacade.getInstance().SendNotification("sClickActivity", 100000004);
                break;
            case 100000019:
                // When TowardsWelkinVO.isOpen is false, only an alert is shown and the window
                // stays open.
                if (TowardsWelkinVO.isOpen)
                {
                    if (TowardsWelkinVO.isCanJoin)
                        AppFacade.getInstance().SendNotification("s_EnterTowardsWelkin");
                    else
                        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("TowardsWelkinWindow"));
                    destroy();
                }
                else
                {
                    OperateAlert.getInstance().show(LanUtil.getValue(101121));
                    return;
                }
                break;
            case 100000020:
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("FECarInfoWindow"));
                break;
            case 100000030:
                AppFacade.getInstance().SendNotification("sEnterTopWar");
                break;
            case 100000031://无双榜
                WorldMapUtil.endPoint = new AutoRouteVO() { action = RolePlayer.NPC_TALK, thingId = 803040101, sceneId = 10500, absolute = new Vector2(5804, 2322) };
                WorldMapUtil.moveTo(WorldMapUtil.endPoint);
                break;
            case 100000034://攻城战
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("factionsiegeaction", 0, ModuleParam.ACTION_OPEN));
                break;
            case 100000038:
                BossMainWindow.currentSelect = 4;
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("BossMainWindow"));
                break;
            case 100000035:
                BossMainWindow.currentSelect = 1;
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("BossMainWindow"));
                break;
            case 100000040:
                // In the main city only an alert is shown; otherwise a transfer notification is
                // sent with the fixed scene and position.
                if(FuBenUtil.isMainCity()) OperateAlert.getInstance().show(LanUtil.getValue(110230));
                else AppFacade.getInstance().SendNotification("sTransferNewBie", new BaseVo() { sceneId = 10400, posX = 5050, posY = 4745 });
                break;
            case 100000042:
                AppFacade.getInstance().SendNotification("sClickActivity", 100000042);
                break;
            case 100000043:
                AppFacade.getInstance().SendNotification("sKillPeople");
                break;
            case 100000044://新无双
            case 100000045:
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("peakVS"));
                destroy();
                break;
            case 100000047:
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("Hunter"));
                break;
            case 100000048:
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("factionVS"));
                break;
            case 100000050:
                AppFacade.getInstance().SendNotification("sClickActivity", 100000050);
                break;
            case 100000051:
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("SpanLadder"));
                break;
            case 100000053:
                WorldMapUtil.endPoint = new AutoRouteVO() { action = RolePlayer.NPC_TALK, thingId = 801040023, sceneId = 10400, absolute = new Vector2(1335, 5540) };
                WorldMapUtil.moveTo(WorldMapUtil.endPoint);
                break;
            case 100000054:
                AppFacade.getInstance().SendNotification("sClickActivity", 100000054);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 进入王者帮战的排行榜界面
    /// </summary>
    /// <param name="go"></param>
    private void onOpenRanking(GameObject go)
    {
        //当前仅只有王者帮战有活动界面
        if (Convert.ToInt32(currConfig["activity_id"]) == 100000002)
        {
            if (ActivityUtil.actList[Convert.ToInt32(currConfig["activity_id"])].state == 3)
            {
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("factionWarWindow"));
            }
            else
            {
                OperateAlert.getInstance().show(LanUtil.getValue(101124));
            }
        }
    }

    /// <summary>
    /// 打开商城界面
    /// </summary>
    /// <param name="go"></param>
    private void onOpenShop(GameObject go)
    {
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("HonorShop"));
    }

    /// <summary>
    /// 打开商城界面 战勋兑换
    /// </summary>
    /// <param name="go"></param>
    private void onOpenMedalShop(GameObject go)
    {
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("MedalShop"));
    }

    /// <summary>
    /// Tears down all per-detail widgets: the award DragLists, every MonoBehaviour in awardImageArr
    /// and the award roots. Safe to call repeatedly, since each collection is emptied or disposed.
    /// </summary>
    private void removeDetail()
    {
        // The dispose calls run over the tracked lists, which are empty before the first detail is
        // shown or when an activity has no award_list.
        foreach (DragList list in packDragLists) list.dispose();
        packDragLists.Clear();
        packDragList = null;
        DestoryUtil.disposeMonoBehaviour(awardImageArr);
        foreach (GameObject r in awardRoots) GameObject.Destroy(r);
        awardRoots.Clear();
    }

    /// <summary>
    /// Filter for setListData: keeps state 0 items whose player level lies within the config's
    /// display_lvl_low and display_lvl_top, both inclusive. The other three filters differ only in
    /// the state they match.
    /// </summary>
    private bool findActStatus0(object vo)
    {
        // Stores the lookup in the shared tempConfig field, which each filter call overwrites.
        tempConfig = JsonUtil.getMiniObject(objData, (vo as ActivityListVO).index.ToString()) as Dictionary<string, object>;
        if ((vo as ActivityListVO).state == 0)
        {
            if (PlayerData.getInstance().data.lvl >= JsonUtil.getInt(tempConfig, "display_lvl_low") && PlayerData.getInstance().data.lvl <= JsonUtil.getInt(tempConfig, "display_lvl_top"))
                return true;
            else return false;
        }
        else
            return false;
    }

    /// <summary>
    /// Same level-range test as findActStatus0, for state 1.
    /// </summary>
    private bool findActStatus1(object vo)
    {
        tempConfig = JsonUtil.getMiniObject(objData, (vo as ActivityListVO).index.ToString()) as Dictionary<string, object>;
        if ((vo as ActivityListVO).state == 1)
        {
            if (PlayerData.getInstance().data.lvl >= JsonUtil.getInt(tempConfig, "display_lvl_low") && PlayerData.getInstance().data.lvl <= JsonUtil.getInt(tempConfig, "display_lvl_top"))
                return true;
            else return false;
        }
        else
            return false;
    }

    /// <summary>
    /// Same level-range test, for state 2, the group placed first in the list.
    /// </summary>
    private bool findActStatus2(object vo)
    {
        tempConfig = JsonUtil.getMiniObject(objData, (vo as ActivityListVO).index.ToString()) as Dictionary<string, object>;
        if ((vo as ActivityListVO).state == 2)
        {
            if (PlayerData.getInstance().data.lvl >= JsonUtil.getInt(tempConfig, "display_lvl_low") && PlayerData.getInstance().data.lvl <= JsonUtil.getInt(tempConfig, "display_lvl_top"))
                return true;
            else return false;
        }
        else
            return false;
    }

    /// <summary>
    /// Same level-range test, for state 3, the group placed last.
    /// </summary>
    private bool findActStatus3(object vo)
    {
        tempConfig = JsonUtil.getMiniObject(objData, (vo as ActivityListVO).index.ToString()) as Dictionary<string, object>;
        if ((vo as ActivityListVO).state == 3)
        {
            if (PlayerData.getInstance().data.lvl >= JsonUtil.getInt(tempConfig, "display_lvl_low") && PlayerData.getInstance().data.lvl <= JsonUtil.getInt(tempConfig, "display_lvl_top"))
                return true;
            else return false;
        }
        else
            return false;
    }


    //===================================================================================
    internal void setJoinBtn()
    {
        if (joinBtn != null)
        {
            if (!TowardsWelkinVO.isCanJoin)
                joinBtn.setText(LanUtil.getValue(101125));
            else
                joinBtn.setText(LanUtil.getValue(101122));
        }


    }

  
}
