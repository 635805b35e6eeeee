/*
 * Base window for the activity categories. Subclasses set type before OnStart, which builds the
 * left button list and five sub-panels, then sends "sGetActivityPanelInfo" with type. The
 * responses come back through setActivityButtonsInfo, which fills the buttons and requests the
 * first activity, and through setPanelInfo, which routes an activity by first_type to exactly one
 * visible sub-panel. rDrawActivityAward and showButtonsTips update the button tip markers matched
 * by act_index.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;
using UnityEngine;

public class ServingActivityBaseWindow: Window {

    public static int currButtonCount = 0;

    /// <summary>
    /// Set by the subclass before base.OnStart; it indexes the title names array, so it must be 0
    /// to 5, and it is the payload of the panel-info request.
    /// </summary>
    public int type;
    private UISprite rightBg;
    private UISprite up;
    private UISprite titleBg;
    private UILabel title;
    private UISprite decorate;
    private DragList dragList;

    private SANoLinePanel noLinePanel;//无数值活动
    private SAOneLinePanel oneLinePanel;//一行数值
    private SACollectionPanel collectionPanel;//集合池
    private SAManyLinePanel manyLinePanel;//一行数值带下拉活动
    private SAManyCollectionPanel manyCollectionPanel;//集合池下拉


    private CustomInlayButton closeBtn;

    protected override void OnStart()
    {
        base.bg.spriteName = "defaultBaseboard2";
        // The UI is built before the request is sent, so the response handlers find the list and
        // panels in place.
        initUI();
        AppFacade.getInstance().SendNotification("sGetActivityPanelInfo", type);
        PopupUtil.z = 100;
    }

    private void initUI()
    {
        setSize(978, 550);
        //如果多个活动界面放在同一活动界面里,开始时要隐藏
        noLinePanel = UICreate.create<SANoLinePanel>(content, 0, 80);
        noLinePanel.name = "oneLinePanel";
        noLinePanel.gameObject.SetActive(false);
        oneLinePanel = UICreate.create<SAOneLinePanel>(content, 0, 80);
        oneLinePanel.name = "oneLinePanel";
        oneLinePanel.gameObject.SetActive(false);
        collectionPanel = UICreate.create<SACollectionPanel>(content, 0, 80);
        collectionPanel.name = "oneLinePanel";
        collectionPanel.gameObject.SetActive(false);
        manyLinePanel = UICreate.create<SAManyLinePanel>(content, 0, 80);
        manyLinePanel.name = "manyLinePanel";
        // manyLinePanel and manyCollectionPanel are not hidden here and stay visible until the
        // first setPanelInfo call.
        manyCollectionPanel = UICreate.create<SAManyCollectionPanel>(content, 0, 80);
        manyCollectionPanel.name = "manyCollectionPanel";
        
        // The base close button is hidden and replaced by a custom one whose click calls destroy.
        base.closeBtn.gameObject.SetActive(false);

        closeBtn = UICreate.createCustomInlayButton(content, "closeBtn", "closeButton", "closeButton", "",
            975, 40, onCloseClick, "MyUISettings", true);
        closeBtn.setDepth(10);

        titleBg = UICreate.createUISprite(content, "title", 496, 56);
        // Parented to manyLinePanel, so this background shows and hides with that panel.
        rightBg = UICreate.createUISprite(manyLinePanel.gameObject, "defaultBaseboard1", 572, -370);
        rightBg.SetDimensions(764, 388);

        decorate = UICreate.createUISprite(content, "decorate", 72, -60);

        string[] names = new string[] { "", "开服活动", "合服活动", "跨服活动", "日常活动", "节日活动" };
        // The title comes from names[type]; type 4 shows the fifth entry, and a type above 5
        // throws IndexOutOfRangeException.
        title = UICreate.createYellowLabel(content, names[type], 496, 56, 100, 30, 20);

        title.depth = 3;
        title.pivot = UIWidget.Pivot.Center;
        title.transform.localPosition = new Vector2(496, 52);
        title.fontSize = 26;

        // Left-hand list of activity buttons, one SAButtonListItem per activity.
        dragList = new DragList(gameObject, new Vector4(-2, -192, 168, 460), DragList.Horizontal);
        dragList.setLocation(105, -64, 0);
        dragList.setCell<SAButtonListItem>(65, 168, 1, 1);
        dragList.depth = PopupUtil.getNewDepth();
    }

    private void onCloseClick(GameObject go)
    {
        destroy();
    }

    void Update()
    {
    }

    /// <summary>
    /// Drops the widget references and disposes only the custom close button before base.destroy.
    /// </summary>
    public override void destroy()
    {
        if (titleBg != null)
        {
            titleBg = null;
        }
        if (rightBg != null)
        {
            rightBg = null;
        }

        if (closeBtn != null)
        {
            closeBtn.dispose();
            closeBtn = null;
        }

        if (title != null)
        {
            title = null;
        }

        base.destroy();
    }

    internal void rDrawActivityAward(Proto51400008 msg)
    {
        // Sums obj_value over the reward entries and shows the tip when the total is positive;
        // values 0, 0 and 2 show it, all zeros hide it.
        int temp = 0;
        for (int i = 0; i < msg.reward_info.Count; i++)
            temp += msg.reward_info[i].obj_value;
        setButtonTips(msg.act_index, temp > 0);
    }


    internal void setActivityButtonsInfo(Proto51400009 msg)
    {
        List<object> list = new List<object>();
        for (int i = 0; i < msg.act_list.Count; i++)
        {
            list.Add(msg.act_list[i]);
        }
        //没有活动的话 把oneLinePanel关了
        if(list.Count == 0)
        {
            oneLinePanel.gameObject.SetActive(false);
            return;
        }
        dragList.setListData(list);
        // Dragging is enabled only for more than 7 buttons.
        dragList.uiDPanel.enabled = msg.act_list.Count > 7;
        // For a first activity of type 1041, the message entry's act_index is overwritten with
        // 1041 before the open request is sent.
        if (msg.act_list[0].first_type == 1041) msg.act_list[0].act_index = 1041;
        AppFacade.getInstance().SendNotification("sOpenActivity", msg.act_list[0].act_index);
    }

    /// <summary>
    /// The tip is refreshed from reward_count, then the data goes to one panel by first_type: 1017,
    /// 1043 or 1046 to noLine (0), 1014 or 1015 to oneLine (1), 1032 to collection (2), 1047 to
    /// manyCollection (4), and anything else to manyLine (3). The local type hides the field of the
    /// same name.
    /// </summary>
    internal void setPanelInfo(Proto.PActTypeItem data)
    {
        setButtonTips(data.act_index, data.reward_count > 0);
       
        int type;
        
        if (data.first_type == 1017 || data.first_type == 1043 || data.first_type == 1046)
        {
            type = 0;
            noLinePanel.setData(data);
        }
        else if (data.first_type == 1014 || data.first_type == 1015)
        {
            type = 1;
            oneLinePanel.setData(data);
        }
        else if (data.first_type == 1032)
        {
            type = 2;
            collectionPanel.setData(data);
        }
        else if (data.first_type == 1047)
        {
            type = 4;
            manyCollectionPanel.setData(data);
        }
        else
        {
            type = 3;
            manyLinePanel.setData(data);
        }
        // Activation comes after setData, and exactly one of the five panels is left active.
        noLinePanel.gameObject.SetActive(type == 0);
        oneLinePanel.gameObject.SetActive(type == 1);
        collectionPanel.gameObject.SetActive(type == 2);
        manyLinePanel.gameObject.SetActive(type == 3);
        manyCollectionPanel.gameObject.SetActive(type == 4);
    }

    public void coolDown()
    {
        // Only the many-line panel gets the cooldown, and only while it is active.
        if (manyLinePanel.gameObject.activeSelf) manyLinePanel.coolDown();
    }

    internal void showButtonsTips(List<int> actIndexList)
    {
        for (int i = 0; i < actIndexList.Count; ++i) setButtonTips(actIndexList[i], true);
    }
    
    /// <summary>
    /// Scans the buttons for the first whose data has this act_index and stops there; when nothing
    /// matches, nothing changes.
    /// </summary>
    private void setButtonTips(int act_index, bool show)
    {
        for (int i = 0; i < dragList.getTileList.cellList.Count; ++i)
        {
            SAButtonListItem item = dragList.getTileList.cellList[i] as SAButtonListItem;
            if (item.data != null && item.data.act_index == act_index)
            {
                item.ShowTips(show);
                break;
            }
        }
    }
}
