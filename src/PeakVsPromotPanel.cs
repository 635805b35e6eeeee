/*
 * Shows the promotion-stage side panel, laid out like the knockout panel. Start creates a
 * top-right icon and labels, and setData turns a Proto80101507 message into round text. A
 * per-second check counts left_tick down and removes the panel once FuBenUtil.isPeakPromot returns
 * false. A message that arrives before Start is stored and replayed there. The displayed countdown
 * is clamped at zero, but left_tick itself keeps falling.
 */
using UnityEngine;
using Proto;
using AssemblyCSharp;

public class PeakVsPromotPanel : MonoBehaviour
{
    public static PeakVsPromotPanel instance;

    UILabel lblName;
    UILabel lblTips1;
    UILabel lblTips2;
    UILabel lblLeft;
    UILabel lblExp;
    UILabel lblAlert;

    CustomInlayButton iconBtn;
    /// <summary>
    /// Holds the last message given to setData. check decrements its left_tick every second.
    /// </summary>
    Proto80101507 data;

    public PeakVsPromotPanel()
    {
        instance = this;
    }
    // Use this for initialization
    void Start()
    {
        // The icon hangs off MainPanel.topRight, outside this panel, and OnDestroy destroys it
        // explicitly.
        iconBtn = MainWinUtil.getInlayIcon(MainPanel.topRight, "100000045", "icon_100000045", "click_Mask", "", 75, 75, -228, -50, true);
        iconBtn.depth = 5;
        iconBtn.setText("晋级赛", true);
        iconBtn.onClick = open;

        UISprite spr = UICreate.createUISprite(gameObject, "task_bg", 10, 48);
        spr.SetDimensions(232, 276, 1);
        spr.depth = -1;

        UICreate.createUISprite(gameObject, "titleBg5", 8, 158).SetDimensions(234, 31);

        lblName = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
        lblName.pivot = UIWidget.Pivot.Center;
        lblName.transform.localPosition = new Vector3(16f, 158, 0);
        lblName.text = JsonUtil.getString(ConfigManager.getInstance().getMiniJson("scene"), PlayerData.getInstance().data.sceneId + ".name"); ;

        lblTips1 = UICreate.createNormalLabel(gameObject, "", -80, 88, 200, 30, 20);
        lblTips1.color = Color.green;

        lblTips2 = UICreate.createNormalLabel(gameObject, "", -80, 57, 200, 30, 20);
        lblTips2.color = Color.yellow;

        lblLeft = UICreate.createNormalLabel(gameObject, "", -80, 26, 200, 30, 20);
        lblLeft.color = Color.red;

        UISprite cBtn = UICreate.createUISprite(gameObject, "button_middle", -12, -56, onRecord);
        cBtn.SetDimensions(100, 35);
        UICreate.createYellowLabel(cBtn.gameObject, "我的战绩", -40, 0);

        // Fills the labels from a message that arrived before they existed.
        if (data != null)
            setData(data);

        // As in the knockout panel, the countdown always runs, whatever the enrollment state.
        InvokeRepeating("check", 1, 1);
    }

    public void setData(Proto80101507 data)
    {
        this.data = data;
        // A null lblTips1 means Start has not built the labels yet. The message is kept for the
        // replay in Start.
        if (lblTips1 != null)
        {
            // Both lines are formatted first and then overridden. A count of 0 blanks its line and
            // 2 switches it to the final-match wording. For example, promot_turns 8 gives the
            // 8-team text, while 2 gives the final text.
            lblTips1.text = string.Format("正在进行{0}强比赛", data.promot_turns);
            lblTips2.text = string.Format("您的战队未进入{0}强", data.stop_turns);
            if (data.promot_turns == 0)
                lblTips1.text = "";
            if (data.stop_turns == 0)
                lblTips2.text = "";
            if (data.promot_turns == 2)
                lblTips1.text = "正在进行冠军赛";
            if (data.stop_turns == 2)
                lblTips2.text = "未能进入冠军赛";
        }
    }
    private void check()
    {
        if (data != null)
        {
            // The decrement comes before the display, so a left_tick of 10 shows 9 on the first
            // tick.
            data.left_tick--;
            // is_start 1 chooses the remaining-time prefix; any other value chooses the next-match
            // countdown prefix.
            if (data.is_start == 1)
                lblLeft.text =  "剩余时间:"+TimeTransform.getInstance().transSeconds5(Mathf.Max(data.left_tick, 0));
            else
                lblLeft.text = "下局比赛倒计时:" + TimeTransform.getInstance().transSeconds5(Mathf.Max(data.left_tick, 0));
        }
        // The icon shows only while sceneId is 70201; this is rechecked every second.
        iconBtn.gameObject.SetActive(PlayerData.getInstance().data.sceneId == 70201);
        // On leaving the promotion instance, the panel destroys itself and sends chatOpenClose
        // with 0.
        if (!FuBenUtil.isPeakPromot())
        {
            iconBtn.gameObject.SetActive(false);
            GameObject.Destroy(gameObject);
            AppFacade.getInstance().SendNotification("chatOpenClose", 0);
        }
    }


    private void open(GameObject g)
    {
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("peakVS"));
    }

    private void onRecord(GameObject g)
    {
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("peakVsRecord"));
    }

    void OnDestroy()
    {
        iconBtn.gameObject.SetActive(false);
        GameObject.Destroy(iconBtn.gameObject);
        instance = null;
    }

}
