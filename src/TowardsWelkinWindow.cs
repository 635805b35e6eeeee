/*
 * Shows the betting view for one attacker at a time, with arrows and page markers to move between
 * attackers. OnStart registers the mediator, builds the widgets and asks for vote info with id 0
 * and isClose 0. SetData later reads TowardsWelkinVO.data, sizes the markers to the attacker id
 * list and fills a one-cell list with that VoteData. Paging through SetPage sends a fresh request
 * for the chosen attacker id. destroy releases the list and markers, then sends the isClose 1
 * request before unregistering the mediator.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;

/// <summary>
/// 投注界面
/// </summary>

public class TowardsWelkinWindow : Window
{

    private TowardsWelkinMediator mediator;
    private UISprite bg;
    private UISprite leftBtn;
    private UISprite rightBtn;
    private DragList dragList;
    private List<object> dataList;
    private GameObject MailPagePrb;
    private List<GameObject> pageList;
    public int pageCount;
    public int pageIndex ;
    private UILabel tipsLabel;
    /// <summary>
    /// Stays false until an arrow is pressed; while it is false, SetData may auto-advance to the
    /// next attacker.
    /// </summary>
    private bool isClick = false;
    public static TowardsWelkinWindow instance =null;
	/// <summary>
	/// Each construction overwrites instance, so it points at the latest window; destroy does not
	/// clear it.
	/// </summary>
	public TowardsWelkinWindow() { instance = this; } 

    protected override void OnStart()
    {
		
		mediator = new TowardsWelkinMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);
        this.setSize(978, 510);
        dataList = new List<object>();
        pageList = new List<GameObject>();
        z = 485;
        InitUI();
        Hashtable _hashtable = new Hashtable();
        // The id is boxed as a long (0L) to match the other senders of s_GetVotePanelInfo.
        _hashtable["id"] =0L;
        _hashtable["isClose"] = 0;
        AppFacade.getInstance().SendNotification("s_GetVotePanelInfo",_hashtable);
        PopupUtil.SetTransparentBgZ(490);
    }

    private void InitUI()
    {
        bg = UICreate.createUISprite(gameObject, "defaultBaseboard10", 501, -322f, null, null);
        bg.type = UISprite.Type.Sliced;
        bg.depth = 0;
        bg.SetDimensions(936,468);
        bg.name = "bg";
        leftBtn = UICreate.createUISprite(content, "left_Arrow", 58f, -230, OnArrowClick, null);
        leftBtn.name = "leftBtn";
        leftBtn.depth = 2;
        rightBtn = UICreate.createUISprite(content, "right_Arrow", 945, -230, OnArrowClick, null);
        rightBtn.name = "rightBtn";
        rightBtn.depth = 2;
        dragList = new DragList(content, new Vector4(76f, -196f, 1000, 500f), DragList.Vertical, "VoteList");
        dragList.setCell<VoteCell>(400, 900, 1, 1, 0f, -160);
        dragList.setLocation(400,-58, -1);
        dragList.setBarVisible(false);
        dragList.depth = PopupUtil.getNewDepth();
        tipsLabel = UICreate.createYellowLabel(content,LanUtil.getValue(107588),625, -517, 100, 30, 20);
        tipsLabel.depth = 2;
        tipsLabel.fontSize = 20;
        tipsLabel.name = "tipsLabel";
    }

    /// <summary>
    /// Both arrows share this handler and are told apart by the names set in InitUI, so renaming a
    /// sprite stops its arrow working. Moving past either end shows an alert and clamps the index.
    /// For example, with 3 pages at index 2, right gives 3, which is clamped back to 2, and
    /// SetPage(2) still resends the request.
    /// </summary>
    private void OnArrowClick(GameObject go)
    {
        isClick = true;
        switch (go.name)
        {
            case "leftBtn":
                pageIndex--;
                if (pageIndex < 0)
                {
                    OperateAlert.getInstance().show(LanUtil.getValue(107589));
                    pageIndex = 0;
                }
                SetPage(pageIndex);
                break;
            case "rightBtn":
                pageIndex++;
                if (pageIndex > pageCount-1)
                {
                    OperateAlert.getInstance().show(LanUtil.getValue(107590));
                    pageIndex = pageCount-1;
                }
                SetPage(pageIndex);
                break;
        }
    }

    public void SetPage(int index)
    {
        // An out-of-range index falls back to page 0, not to the nearest end. attackIdList must be
        // non-empty here, or the lookup throws.
        if (index> pageCount-1 ||index<0)
        {
            index = 0;
        }
        Hashtable _hashtable = new Hashtable();
        _hashtable["id"] = TowardsWelkinVO.data.attackIdList[index];
        _hashtable["isClose"] = 0;
        AppFacade.getInstance().SendNotification("s_GetVotePanelInfo", _hashtable);
        // pageIndex is set before ResetPagePrb so the requested page is the one highlighted.
        pageIndex = index;
        ResetPagePrb();
    }

    /// <summary>
    /// 创建进攻者Page
    /// </summary>
    private void CreatePage()
    {
        //Gird的容器
        GameObject parent = UICreate.createGameObject(content, 487f,-515, 0f);
        parent.name = "pages";
        UIGrid _grid = parent.AddComponent<UIGrid>();
        _grid.cellWidth = 30;
        _grid.cellHeight = 30;
        _grid.pivot = UIWidget.Pivot.Center;
        string obj = "itemPage";

        // A new grid container is created on every call. The old container is found as the parent
        // of the first marker and destroyed along with all its markers.
        if (pageList.Count > 0)
        {
            GameObject.Destroy(pageList[0].transform.parent.gameObject);
            pageList.Clear();
        }

        for (int i = 0; i < pageCount; i++)
        {
            this.MailPagePrb = PrefabsUtil.getMailPagePrefab();
            this.MailPagePrb.transform.parent = parent.transform;

            // x grows by 35 per marker: the first marker sits at 250 and the second at 285.
            this.MailPagePrb.transform.localPosition = new Vector3(215 + (pageList.Count + 1) * 35, -435, 0);
            this.MailPagePrb.transform.localScale = Vector3.one;
            this.MailPagePrb.name = LanUtil.StringProfile(obj, i.ToString());

            pageList.Add(this.MailPagePrb);

        }
    }

    private void ResetPagePrb()
    {
        for (int i = 0; i < pageCount; i++)
        {
            // Assumes pageList holds at least pageCount markers, each with a MailPagePrb
            // component; only the marker at pageIndex is set as chosen.
            MailPagePrb _pagePrb = pageList[i].GetComponent<MailPagePrb>();
            if (i == pageIndex)
            {
                _pagePrb.setChoose(true);
            }
            else
                _pagePrb.setChoose(false);
        }
    }


    /// <summary>
    /// 所有投票页面是一个界面，所以使用顶层数据构建DragList
    /// </summary>
    public void SetData()
    {
        // dataList always holds exactly one entry, the current VoteData, so the list shows a
        // single cell.
        dataList = new List<object>();
        dataList.Add(TowardsWelkinVO.data);
        //攻者数破壳时期没有数据，要加验证
        if ( TowardsWelkinVO.data != null  && TowardsWelkinVO.data.attackData != null && TowardsWelkinVO.data.attackData.roleId == 0)
        {
            // An attacker roleId of 0 closes the window and shows an alert instead of drawing.
            destroy();
            OperateAlert.getInstance().show(LanUtil.getValue(107591));
        }
        else
        {
            // pageCount follows attackIdList. The arrows are hidden when it is 0, and the markers
            // are rebuilt only when the count changes.
            pageCount = TowardsWelkinVO.data.attackIdList.Count;
            leftBtn.gameObject.SetActive(pageCount > 0);
            rightBtn.gameObject.SetActive(pageCount > 0);
            if (pageList.Count != pageCount)
            {
                CreatePage();
            }
            // When state is 1 and there was no manual paging, it steps to the next attacker, which
            // sends a new request; pageIndex 2 or the last attacker stops this chain.
            if (TowardsWelkinVO.data.state == 1 && !isClick && pageIndex < 2 && pageIndex < pageCount - 1)
            {
                SetPage(pageIndex = pageIndex + 1);
            }
            else
            {
                // Without auto-advance, the current page is highlighted and the list is filled.
                ResetPagePrb();
                dragList.setListData(dataList);
            }
        }



    }
    
    public override void destroy() 
    {
        // isClick is reset so that paging can auto-advance again on the next open. The isClose 1
        // request is sent before the mediator is removed, and both the activity and mount atlases
        // are unloaded.
        base.destroy();
        isClick = false;
        if (dragList!=null)
        {
            dragList.dispose();
            dragList = null;
        }
        if (pageList != null && pageList.Count>0)
        {
            int _Length = pageList.Count;
            for (int i = 0; i < _Length; i++)
            {
                GameObject.Destroy(pageList[i]);
            }
            pageList.Clear();
            pageList = null;
        }
        Hashtable _hashtable = new Hashtable();
        _hashtable["id"] = 0L;
        _hashtable["isClose"] = 1;
        AppFacade.getInstance().SendNotification("s_GetVotePanelInfo", _hashtable);
        AppFacade.getInstance().RemoveMediator(mediator.MediatorName); 
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("TowardsWelkin","uiatlas"));
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("mount","uiatlas"));
    }
}
