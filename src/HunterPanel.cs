/*
 * Shows a hunting activity panel with three tabs (score, normal items, unrecovered items) and a
 * list filled from HunterPanelData.dic for the current tab. It also shows the player's own value
 * and name and an activity countdown. Switching tabs refreshes the list, the own-value row and the
 * tab highlight. Only Start, and outside SetSelfData calls that pass a time, reset the countdown
 * and register it on the default timer. OnDestroy removes the timer and clears the static
 * instance.
 */
using AssemblyCSharp;
using System;
using System.Collections.Generic;
using UnityEngine;

public class HunterPanel : MonoBehaviour
{
    private UISprite myBg;
    private UILabel lblLeftTime;
    private UILabel lblSelfText;
    private UILabel lblStone;
    private UILabel lblNickName;
    public static HunterPanel instance;
    private UILabel lblBig;
    private UISprite titleBg;
    private UISprite line;

    private TaskTabButton btnScore;//积分按钮
    private TaskTabButton btnTool;//普通道具
    private TaskTabButton btnBackTool;//未回收道具
    private DragList dragList;//列表
    /// <summary>
    /// Tab key: 0 normal items, 1 score (the default tab), 2 unrecovered items; it is also the key
    /// into HunterPanelData.dic.
    /// </summary>
    public int type = 1;
    /// <summary>
    /// Seconds left in the activity, counted down by CountDown.
    /// </summary>
    private long time = 0;

    private void Start()
    {
        instance = this;
        gameObject.AddComponent<UIPanel>().depth = 4;
        
        line = UICreate.createUISprite(gameObject, "bottomLight", 86, -207, null);
        line.SetDimensions(281, 10, 1);
        line.type = UISprite.Type.Sliced;

        titleBg = UICreate.createUISprite(gameObject, "titleBg5", 115, 17, null);
        titleBg.SetDimensions(281, 31, 1);
        titleBg.type = UISprite.Type.Sliced;

        myBg = UICreate.createUISprite(gameObject, "task_bg", 0, 0, null);
        myBg.pivot = UIWidget.Pivot.TopLeft; 
        myBg.SetDimensions(248, 305);
        myBg.transform.localPosition = new Vector3(0, 43);

        lblLeftTime = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
        lblLeftTime.pivot = UIWidget.Pivot.Center;
        lblLeftTime.transform.localPosition = new Vector3(115, 15, 0);
        lblLeftTime.gameObject.name = "lblLeftTime";
        lblLeftTime.fontSize = 20;

        lblSelfText = UICreate.createLabel(gameObject, "", 183, -241, 100, 30, 20);
        lblSelfText.gameObject.name = "lblSelfText";
        lblSelfText.pivot = UIWidget.Pivot.Left;
        lblSelfText.transform.localPosition = new Vector3(151f, -234f);

        lblNickName = UICreate.createLabel(gameObject, "", 68, -241, 100, 30, 20);
        lblNickName.gameObject.name = "lblNickName";
        lblNickName.pivot = UIWidget.Pivot.Left;
        lblNickName.transform.localPosition = new Vector3(22f, -234f);
        lblNickName.text = PlayerData.getInstance().data.nickname;

        btnScore = UICreate.create<TaskTabButton>(gameObject, 32, -21, 0);
        btnScore.text = "积分";
        btnScore.setSize(57, 42);
        btnScore.gameObject.name = "btnScore";
        btnScore.onClick = ClickBtn;
        btnTool = UICreate.create<TaskTabButton>(gameObject, 92, -21, 0);
        btnTool.text = "道具";
        btnTool.setSize(57, 42);
        btnTool.gameObject.name = "btnTool";
        btnTool.onClick = ClickBtn;
        btnBackTool = UICreate.create<TaskTabButton>(gameObject, 178, -21, 0);
        btnBackTool.text = "未回收道具";
        btnBackTool.setSize(112, 42);
        btnBackTool.gameObject.name = "btnBackTool";
        btnBackTool.onClick = ClickBtn;

        // The clip range is centre x, centre y, width and height; this is the small view, 148 high
        // around y -64.
        dragList = new DragList(gameObject, new Vector4(0, -64, 244, 148), DragList.Horizontal,"dragList");
        dragList.setCell<HunterPanelItem>(30, 240, 1, 1, 0, 0);
        dragList.setLocation(114, -64, 0);
        dragList.isHorizontalPage = false;
        dragList.depth = 10;
        dragList.refresh();
        // Dragging starts disabled to match the default score tab; SetType turns it on only for
        // the unrecovered tab.
        dragList.dragable(false);
        SetData();
        SetSelfData(HunterPanelData.time);
        SetBtnAlpha();
    }

    private void SetType(bool isBig) 
    {
        // Springs the scroll view back to its origin, so the new clip range starts at the top.
        SpringPanel.Begin(dragList.myDragScrollList.gameObject, Vector3.zero, 15);
        if (isBig)
        {
            // The large view is 206 high, centred at -93, so it spans y 10 to -196. It keeps the
            // small view's top edge (-64 + 74 = 10) and extends downward.
            dragList.updateClipRange(new Vector4(0, -93, 244, 206));
            dragList.dragable(true);
        }
        else
        {
            dragList.updateClipRange(new Vector4(0, -64, 244, 148));
            dragList.dragable(false);
        }
    }

    public void ShowBigLabel() 
    {
        lblBig = UICreate.createLabel(MainPanel.topMiddle, "", 0, -200, 100, 30, 20);
        lblBig.fontSize = 30;
        lblBig.pivot = UIWidget.Pivot.Center;
        lblBig.text = "你对宝物的饥渴，使你造成的伤害增加30%！";
        lblBig.color = Color.yellow;
        // Unity destroys the label component after 10 seconds.
        Destroy(lblBig, 10);
    }

    private void ClickBtn(GameObject go)
    {
        string _name = go.name;
        switch (_name)
        {
            case "btnScore":
                type = 1;
                SetType(false);
                break;
            case "btnTool":
                type = 0;
                SetType(false);
                break;
            case "btnBackTool":
                type = 2;
                SetType(true);
                break;
            default:
                break;
        }
        // Refresh order: list, then own value without touching the countdown, then the tab
        // highlight.
        SetData();
        // Passing false keeps the running time and avoids registering CountDown again.
        SetSelfData(0,false);
        SetBtnAlpha();
    }

    public void SetData()
    {
        List<object> templist;
        // If the dictionary has no list for this tab, the list keeps what it showed before.
        if (HunterPanelData.dic.TryGetValue(type,out templist))
        {
            dragList.setListData(templist);
        }
    }

    private void ShowLabel(bool isShow)
    {
        line.gameObject.SetActive(isShow);
        lblSelfText.gameObject.SetActive(isShow);
        lblNickName.gameObject.SetActive(isShow);
    }

    private void SetBtnAlpha()
    {
        btnScore.select = false;
        btnTool.select = false;
        btnBackTool.select = false;
        switch (type)
        {
            case 0:
                btnTool.select = true;
                break;
            case 1:
                btnScore.select = true;
                break;
            case 2:
                btnBackTool.select = true;
                break;
            default:
                break;
        }
    }

    public void SetSelfData(long tempTime,bool isUpateTime = true)
    {
        // A time is stored, and CountDown registered on the default timer, only when isUpateTime
        // is true.
        if(isUpateTime)time = tempTime;
        switch (type)
        {
            case 1:
                lblSelfText.text = HunterPanelData.score.ToString();
                ShowLabel(true);
                break;
            case 0:
                lblSelfText.text = HunterPanelData.count.ToString();
                ShowLabel(true);
                break;
            case 2:
                // The unrecovered tab hides the own-value row, the nickname and the line.
                ShowLabel(false);
                break;
            default:
                break;
        }
        if(isUpateTime)
        FrameTimerManager.getTimer("default").add(1, 0, CountDown, null);
    }

    private void CountDown()
    {
        // With time 3, the label shows 2, 1, 0 over three ticks; the next tick finds 0 and removes
        // the timer.
        if (time>0)
        {           
            time--;
            lblLeftTime.text = string.Format("活动剩余时间:{0}", TimeTransform.getInstance().transSeconds6((int)time));   
        }
        else
        {
            FrameTimerManager.getTimer("default").remove(CountDown);
        }
    }

    private void OnDestroy()
    {
        FrameTimerManager.getTimer("default").remove(CountDown);
        instance = null;
    }
}
