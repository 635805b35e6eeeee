/*
 * Shows past ladder history entries from a Proto50102006 message as rows of SLHistoryListCell in a
 * scrolling DragList, or a no-data message when no message is set. showWindow stores the message,
 * shows the window and calls setData. OnStart also calls setData once the list exists, so a
 * message stored before the UI was built still appears. getInstance hands out one shared window.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;
using Proto;

public class SLHistoryWindow : Window
{
    private static SLHistoryWindow instance;
    private UILabel lblTips;
    private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();
    private Proto50102006 data;
    private DragList rankingList;
    private UILabel lblNoData;

    protected override void OnStart()
    {
        base.OnStart();
        this.setBGStyle("cellbg1");
        this.setSize(630, 381);

        UILabel title = UICreate.createLabel(this.content, LanUtil.getValue(112350), 280, 23, 100, 30, 20);
        title.depth = 3;
        title.effectStyle = UILabel.Effect.Shadow;

        this.lblNoData = UICreate.createLabel(this.content, "", 240, -143, 100, 30, 20);
        this.lblNoData.effectStyle = UILabel.Effect.None;
        this.lblNoData.fontSize = 30;

        //标题遮罩
        UISprite titleBg1 = UICreate.createUISprite(this.content, "titleBg3", 320f, 24f);
        titleBg1.SetDimensions(358, 34);

        //标题遮罩
        titleBg1 = UICreate.createUISprite(this.content, "titleBg1", 315f, -14f);
        titleBg1.SetDimensions(605, 34);

        //奖励区域遮罩
        UISprite defaultBaseboard6 = UICreate.createUISprite(this.content, "defaultBaseboard6", 315f, -153f);
        defaultBaseboard6.SetDimensions(608, 314);

        //底部提示
        this.lblTips = UICreate.createLabel(this.content, LanUtil.getValue(112351), 40, -16, 100, 30, 20);
        this.lblTips.depth = 1;

        this.rankingList = new DragList(
            this.gameObject,
            new Vector4(265, -118, 606, 276),
            DragList.Horizontal,
            "dragList");
        this.rankingList.setCell<SLHistoryListCell>(40, 600, 1, 7, 270, 0);
        this.rankingList.setLocation(46, -105);
        this.rankingList.isHorizontalPage = false;
        this.rankingList.setBarVisible(false);
        this.rankingList.depth = PopupUtil.getNewDepth();

        this.setData();
    }

    public override void destroy()
    {
        // Each tracked background is cleaned and its slot nulled, then the list is emptied before
        // the base window is destroyed.
        for (int i = 0; i < this.cleanList.Count; i++)
        {
            if (this.cleanList[i] != null)
                this.cleanList[i].Clean();
            this.cleanList[i] = null;
        }
        this.cleanList.Clear();
        base.destroy();
    }

    //显示窗口
    internal void showWindow(Proto50102006 msg)
    {
        this.data = msg;
        this.show();
        // This call does nothing until OnStart has created the list; OnStart then fills the list
        // itself.
        this.setData();
    }

    private void setData()
    {
        if (this.rankingList == null)
        {
            return;
        }
        if (this.data == null)
        {
            // A null message sets the no-data text and leaves the list unchanged. This method
            // never clears that text when data arrives later.
            this.lblNoData.text = LanUtil.getValue(112354);
        }
        else
        {
            List<object> list = new List<object>();
            // Entries are copied as plain objects because setListData takes object rows. A null
            // history produces an empty list, which clears the rows.
            if (this.data != null && this.data.history != null)
            {
                for (int i = 0; i < this.data.history.Count; i++)
                {
                    list.Add(this.data.history[i]);
                }
            }

            this.rankingList.setListData(list);
        }
    }

    //工厂方法
    public static SLHistoryWindow getInstance()
    {
        // The window is created once under the window root and reused afterwards.
        if (instance == null)
        {
            instance = UICreate.create<SLHistoryWindow>(DataUtils.getWindowUIGo);
            instance.name = "SLHistoryWindow";
        }
        return instance;
    }
}
