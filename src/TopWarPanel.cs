/*
 * Builds the side panel for the tower activity: current stats, a floor target, tips, a time left,
 * and rule and rank buttons. Start creates the widgets and asks for fresh data with
 * "sGetTopWarInfo". SetData then fills the labels from the server message. GoNextFloorTip drives a
 * countdown label that lives under the bottom-middle UI root, outside this object, which is why
 * OnDestroy removes it separately.
 */
using UnityEngine;
using System;
using Proto;
using AssemblyCSharp;

/// <summary>
/// 爬塔活动引导窗口
/// </summary>
public class TopWarPanel : MonoBehaviour
{
    /// <summary>
    /// Set in the constructor, so it points at the most recently constructed panel.
    /// </summary>
    public static TopWarPanel instance;

    //背景
    private UISprite bg;
    //标题-登天塔
    private UILabel title;
    //当前信息
    private UILabel currentInfo;
    //分割线
    private UISprite cutoff;
    //目标信息
    private UILabel targetLabel;
    //Tips
    private UILabel tipsLable;
    //剩余时间
    private UILabel timeLabel;
    //玩法按钮
    private Button ruleBtn;
    //排行榜按钮
    private Button rankBtn;

    /// <summary>
    /// Its length sets how many times OnDestroy calls RemoveBroadcast, which is three.
    /// </summary>
    private String[] radio = new String[] { "5005", "5006", "5007" };

    //目标字符串
    private String targetStr;

    //剩余时间
    int leftTime;

    UILabel goNextLabel;
    /// <summary>
    /// The last countdown value passed to GoNextFloorTip; it is 0 when Start first formats the
    /// label.
    /// </summary>
    int nextTime;

    public TopWarPanel()
    {
        instance = this;
    }

    /// <summary>
    /// All widgets are created here, so SetData checks each one for null in case data arrives
    /// earlier.
    /// </summary>
    void Start()
    {
        bg = UICreate.createUISprite(this.gameObject, "defaultBaseboard8", 0, 0);
        bg.pivot = UIWidget.Pivot.TopLeft;
        bg.SetDimensions(237, 360);
        bg.name = "Bg";
        bg.transform.localPosition = new Vector3(10, 25);

        bg = UICreate.createUISprite(this.gameObject, "defaultBaseboard15", 0, 0);
        bg.pivot = UIWidget.Pivot.TopLeft;
        bg.transform.localPosition = new Vector3(17, -45);
        bg.SetDimensions(225, 244);


        UICreate.createUISprite(this.gameObject, "bottomLight", 125, -278).SetDimensions(150, 20);

        UICreate.createUISprite(this.gameObject, "titleBg5", 128, 9);
        //标题
        title = UICreate.createLabel(this.gameObject, LanUtil.getValue(107250), 0, 0, 100, 30, 20);
        title.pivot = UIWidget.Pivot.Center;
        title.fontSize = 20;
        title.depth = 2;
        title.transform.localPosition = new Vector3(120, 7, 0);
        title.name = "TitleLabel";

        //当前信息
        currentInfo = UICreate.createLabel(this.gameObject, "", 23, -110 + 15, 100, 30, 20);
        currentInfo.color = new Color32(255, 223, 45, 255);
        currentInfo.depth = 2;
        currentInfo.name = "currentInfoLabel";
        cutoff = UICreate.createUISprite(this.gameObject, "separate", 129, -140);
        cutoff.SetDimensions(220, 2);
        cutoff.depth = 2;
        cutoff.name = "cutoff1";

        //目标信息
        targetLabel = UICreate.createLabel(this.gameObject, targetStr, 23, -171, 100, 30, 20);
        // The label is built from targetStr, so target text that SetData stored before Start still
        // appears.
        targetLabel.name = "targetLabel";
        targetLabel.depth = 2;
        targetLabel.spacingY = 3;
        cutoff = UICreate.createUISprite(this.gameObject, "separate", 129, -218 + 15);
        cutoff.SetDimensions(220, 2);
        cutoff.depth = 2;
        cutoff.name = "cutoff2";

        //消息
        tipsLable = UICreate.createLabel(this.gameObject, "", 23, -246 + 15, 100, 30, 20);
        tipsLable.name = "tipsLable";
        tipsLable.depth = 2;
        cutoff = UICreate.createUISprite(this.gameObject, "separate", 129, -276 + 20);
        cutoff.SetDimensions(220, 2);
        cutoff.depth = 2;
        cutoff.name = "cutoff3";

        //剩余时间
        timeLabel = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30, 20);
        timeLabel.fontSize = 20;
        timeLabel.color = Color.red;
        timeLabel.depth = 2;
        timeLabel.transform.localPosition = new Vector3(23, -270);
        timeLabel.name = "timeLabel";

        ruleBtn = UICreate.createButton(this.gameObject, LanUtil.getValue(107256), 78, -312, 80, 40, 20);
        ruleBtn.styleName = "Button2";
        ruleBtn.name = "ruleBtn";
        ruleBtn.setDepth(2);
        ruleBtn.onClick = OnBtnClick;

        rankBtn = UICreate.createButton(this.gameObject, LanUtil.getValue(107257), 175, -312, 80, 40, 20);
        rankBtn.styleName = "Button2";
        rankBtn.name = "rankBtn";
        rankBtn.setDepth(2);
        rankBtn.onClick = OnBtnClick;

        // Parented to the shared bottom-middle root rather than to this panel, so destroying the
        // panel does not remove it.
        goNextLabel = UICreate.createLabel(DataUtils.getBottomMiddleGo, "", 0, 0, 100, 30, 20);
        goNextLabel.name = "goNextLabel";
        goNextLabel.pivot = UIWidget.Pivot.Center;
        goNextLabel.effectStyle = UILabel.Effect.Outline;
        goNextLabel.fontSize = 30;
        goNextLabel.depth = 2;
        // A separate UIPanel at depth 200 draws the countdown above ordinary UI.
        goNextLabel.gameObject.AddComponent<UIPanel>().depth = 200;
        goNextLabel.effectColor = new Color(1f, 0.5f, 0f);
        goNextLabel.text = string.Format(LanUtil.getValue(107263), nextTime);
        goNextLabel.transform.localPosition = new Vector3(0, 150, -250);
        goNextLabel.gameObject.SetActive(false);
        // TopWarCommand maps this notification to the proxy's sGetTopWarInfo request.
        AppFacade.getInstance().SendNotification("sGetTopWarInfo");
    }
    /// <summary>
    /// Dispatches on the GameObject name, so the names set in Start must match these cases.
    /// </summary>
    void OnBtnClick(GameObject go)
    {
        string name = go.name;
        switch (name)
        {
            case "ruleBtn":
                FirstTipDialog.Show(40006);
                break;
            case "rankBtn":
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("TopWarRankWindow"));
                break;
        }
    }
    /// <summary>
    /// 设置数据
    /// </summary>
    public void SetData(Proto50401302 data)
    {
        // Formats floor, rank, exploit and total kills into one line.
        if (this.currentInfo != null)
            this.currentInfo.text = string.Format(LanUtil.getValue(107251), data.cur_floor, data.my_rank, data.my_exploit, data.total_kill);
        //第一层
        if (data.cur_floor == 1)
        {
            // Floor 1 shows only kill progress, for example "3/10" for 3 of 10 kills, with a
            // leading newline.
            targetStr = "\n" + string.Format(LanUtil.getValue(107252), data.cur_kill_player + "/" + data.floor_kill_player);
        }
        //2-4层
        else if (data.cur_floor > 1 && data.cur_floor < 5)
        {
            // Floors 2 to 4 combine kill progress with times-killed progress.
            targetStr = LanUtil.StringProfile(string.Format(LanUtil.getValue(107252), data.cur_kill_player + "/" + data.floor_kill_player), LanUtil.StringProfile(string.Format(LanUtil.getValue(107254), data.cur_bekill_amount + "/" + data.bekill_amount)));
        }
        //第五层
        else if (data.cur_floor == 5)
        {
            // Floor 5 uses two fixed texts plus times-killed progress. Any other floor keeps the
            // previous targetStr.
            targetStr = LanUtil.StringProfile(LanUtil.getValue(107264), LanUtil.getValue(107253), LanUtil.StringProfile(string.Format(LanUtil.getValue(107254), data.cur_bekill_amount + "/" + data.bekill_amount)));
        }
        if (this.targetLabel != null)
        {
            this.targetLabel.text = targetStr;
        }

        if (this.tipsLable != null)
            this.tipsLable.text = string.Format(LanUtil.getValue(107255), data.per_sec, data.per_exploit);

        this.leftTime = data.left_tick;
        if (this.timeLabel != null)
        {
            // Zero or negative time shows the fixed ended text; otherwise the seconds are
            // formatted into the countdown string.
            if (this.leftTime <= 0)
            {
                this.timeLabel.text = LanUtil.getValue(107261);
            }
            else
            {
                this.timeLabel.text = string.Format(LanUtil.getValue(101001), TimeTransform.getInstance().transSeconds5(this.leftTime));
            }
        }
    }

    /// <summary>
    /// Shows the label with the given count. When the count reaches 1, it schedules the label to
    /// hide after one second.
    /// </summary>
    public void GoNextFloorTip(int time)
    {
        nextTime = time;


        if (goNextLabel != null)
        {
            goNextLabel.gameObject.SetActive(true);
            goNextLabel.text = string.Format(LanUtil.getValue(107263), nextTime);
            // The IsInvoking check keeps a repeated call with 1 from queuing a second hide.
            if (!IsInvoking("OnTimer1") && nextTime == 1)
                Invoke("OnTimer1", 1);
        }
    }

    void OnTimer1()
    {
        if (goNextLabel != null)
            goNextLabel.gameObject.SetActive(false);
    }

    /// <summary>
    /// Cancels a pending hide before destroying the label it would touch.
    /// </summary>
    void OnDestroy()
    {
        CancelInvoke("OnTimer1");
        if (goNextLabel != null)
            Destroy(goNextLabel.gameObject);

        // Calls RemoveBroadcast once for each radio entry; the strings themselves are not passed.
        for (int i = 0; i < radio.Length; i++)
        {
            Broadcast.Instance.RemoveBroadcast();
        }
    }
}
