/*
 * Base for one ranking tab. It lays out five column titles and a scrolling DragList of
 * HunterRankBaseItem rows, then pages through the ranking by sending sGetHunterRank with the
 * subclass's type. init builds everything once. Scrolling to the end calls callBack for the next
 * page, the window passes each reply to SetData, and KillPage undoes a page advance when the
 * window drops a reply.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;

public class HunterRankBasePanel : MonoBehaviour, ITabbed {

    /// <summary>
    /// These are the x positions of the five title labels, so GetName must return at least five
    /// entries.
    /// </summary>
    private int[] position = new int[] { 93, 258, 438, 606, 769 };

    private DragList dragList;

    private UISprite titleBg;

    private UILabel titleLabel;

    /// <summary>
    /// Starts at 1 and is overwritten by each reply's page number in SetData.
    /// </summary>
    private int currentPage = 1;

    private int totalPages;

    protected virtual string[] GetName() {
        return new string[] { "排名", "角色名", "等级", "战力","其他"};
    }

    void Start1() {
        for(int i = 0; i < 5; i++) {
            titleLabel = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30, 20);
            titleLabel.depth = NGUITools.CalculateNextDepth(gameObject);
            titleLabel.name = "name " + i;
            titleLabel.gameObject.transform.localPosition = new Vector3(position[i], -33, 0);
            titleLabel.text = GetName()[i];
            titleLabel.color = Color.white;
            titleLabel.effectStyle = UILabel.Effect.None;
        }
        titleBg = UICreate.createUISprite(gameObject, "titleBg7", 463, -31);
        titleBg.SetDimensions(937, 36);
        titleBg.depth = 2;
        dragList = new DragList(gameObject, new Vector4(211, -173, 882, 364), DragList.Horizontal, "dragList");
        dragList.setCell<HunterRankBaseItem>(56, 882, 1, 1,215);
        dragList.setLocation(243, -71);
        dragList.isNeedToLoadNextData = true;
        dragList.autoRefreshNextPageCallBack = callBack;
        // This reads HunterRankWindow.Instance, so the panel must be initialised while that window
        // is alive.
        dragList.depth = HunterRankWindow.Instance.getParentDepth() + 1;
        dragList.onComplete = OnComplete;

        Proto10403004 pMsg = new Proto10403004();
        pMsg.type = GetIndex();
        pMsg.page = 1;
        AppFacade.getInstance().SendNotification("sGetHunterRank", pMsg);
    }

    /// <summary>
    /// With currentPage 1 and totalPages 3, this requests page 2. Once currentPage passes
    /// totalPages, it shows a message instead and sends nothing.
    /// </summary>
    void callBack() {
        currentPage++;
        if(currentPage <= totalPages) {
            Proto10403004 pMsg = new Proto10403004();
            pMsg.type = GetIndex();
            pMsg.page = currentPage;
            AppFacade.getInstance().SendNotification("sGetHunterRank", pMsg);
        } else {
            OperateAlert.getInstance().show(LanUtil.getValue(100715));
        }
    }

    protected virtual int GetIndex() {
        return 1;
    }
    /// <summary>
    /// The list springs back to its origin only after a first page, so appended pages keep the
    /// scroll position.
    /// </summary>
    void OnComplete(GameObject go) {
        if(currentPage == 1)
            SpringPanel.Begin(dragList.myDragScrollList.gameObject, new Vector3(0, 0, 0), 15);
    }

    public void KillPage() {
        currentPage--;
    }

    public void SetData(Proto50403004 pData) {
        if (dragList == null)return;
        List<object> dataList = new List<object>();
        for(int i = 0; i < pData.rank_info.Count; i++) {
            dataList.Add(pData.rank_info[i]);
        }
        currentPage = pData.page;
        totalPages = pData.page_amount;
        // Page 1 replaces the list, and later pages are appended to it.
        if(currentPage == 1) {
            dragList.setListData(dataList);
        } else {
            dragList.addNewData(dataList);
        }
        dragList.refresh();
    }

    bool isCreate = false;

    public virtual void init() {
        if (!isCreate)
        {
            Start1();
            isCreate = true;
        }
    }

    public virtual void dispose() {
    }
    public virtual bool isCreated() {
        return false;
    }
    public virtual string getTitle() {
        return "";
    }

    public virtual string getEnglishTitle() {
        return "";
    }
}
