/*
 * Shows the knockout-stage side panel. Start builds a top-right shortcut icon and a column of
 * labels. setData fills the labels from the latest Proto80101506 message, and a once-per-second
 * check counts that message's left_tick down. The same check removes the panel when
 * FuBenUtil.isPeakEliminate returns false. A message that arrives before Start is stored and
 * replayed once the labels exist. The live panel is exposed through the static instance, which the
 * constructor sets and OnDestroy clears.
 */
using UnityEngine;
using Proto;
using AssemblyCSharp;

public class PeakVsEliminatePanel : MonoBehaviour
{

    public static PeakVsEliminatePanel instance;

    UILabel lblName;
    UILabel lblTips;
    UILabel lblLeft;
    UILabel lblExp;
    UILabel lblAlert;
    UILabel lblLeftTime;
    UILabel lblLeftSet;

    CustomInlayButton iconBtn;
    /// <summary>
    /// Holds the last message given to setData. check decrements its left_tick in place, so the
    /// countdown state lives here and not in the labels.
    /// </summary>
    Proto80101506 data;

	public PeakVsEliminatePanel()
	{
		instance = this;
	}
	// Use this for initialization
	void Start ()
    {
        // The icon is parented to MainPanel.topRight rather than to this panel, so OnDestroy has
        // to hide and destroy it separately.
        iconBtn = MainWinUtil.getInlayIcon(MainPanel.topRight, "100000044", "icon_100000044", "click_Mask", "", 75, 75, -228, -50, true);
        iconBtn.depth = 5;
        iconBtn.setText("淘汰赛", true);
        iconBtn.onClick = open;


        UISprite spr = UICreate.createUISprite(gameObject, "task_bg", 10, 48);
        spr.SetDimensions(232, 276, 1);
        spr.depth = -1;

        UICreate.createUISprite(gameObject, "titleBg5", 15, 158).SetDimensions(216, 31);

        lblName = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
        lblName.pivot = UIWidget.Pivot.Center;
        lblName.transform.localPosition = new Vector3(16f, 158, 0);
        lblName.text = JsonUtil.getString(ConfigManager.getInstance().getMiniJson("scene"), PlayerData.getInstance().data.sceneId + ".name"); ;

        lblTips = UICreate.createNormalLabel(gameObject, "", -80, 100, 200, 30, 20);
        lblTips.color = Color.yellow;

        lblLeft = UICreate.createNormalLabel(gameObject, "", -80, 73, 200, 30, 20);
        lblLeft.color = Color.green;

        lblAlert = UICreate.createNormalLabel(gameObject, "您的战队已被淘汰", -80, 44, 200, 30, 20);
        lblAlert.color = Color.red;
        lblAlert.gameObject.SetActive(false);

        // This label sits at the same spot as lblAlert. setData and check only show it while
        // lblAlert is inactive, so at most one of the two is visible.
        lblLeftTime = UICreate.createNormalLabel(gameObject, "", -80, 44, 200, 30, 20);
        lblLeftTime.color = Color.red;

        lblLeftSet = UICreate.createNormalLabel(gameObject, "", -80, 19, 200, 30, 20);
        lblLeftSet.color = Color.red;
        lblLeftSet.gameObject.SetActive(PeakVSData.isEnroll);

        UISprite cBtn = UICreate.createUISprite(gameObject, "button_middle", -12, -56, onRecord);
        cBtn.SetDimensions(100, 35);
        UICreate.createYellowLabel(cBtn.gameObject, "我的战绩", -40, 0);

        // setData may have run while the labels were still null; replaying it here fills them.
        if (data != null)
            setData(data);

        // Every team runs the per-second check; without it the panel never checks
        // whether the player left the stage.
        InvokeRepeating("check", 1, 1);
        if (!PeakVSData.isEnroll)
            lblAlert.text = "您的战队未报名";
    }

    public void setData(Proto80101506 data)
    {
        this.data = data;
        // lblTips is created in Start, so a null value means Start has not run yet; the message is
        // still kept for the replay.
        if (lblTips != null)
        {
            lblTips.text = string.Format("输{0}场即被淘汰", data.knock_max_loss);
            lblLeft.text = string.Format("已输场次{0}/{1}",data.knock_loss_times, data.knock_max_loss);
            lblLeftSet.text = "剩余战队:" + data.left_knock_team;
            // The alert shows when the loss count equals the maximum (for example 3 of 3) or when
            // the team is not enrolled.
            lblAlert.gameObject.SetActive(data.knock_loss_times == data.knock_max_loss ||  !PeakVSData.isEnroll);
            lblLeftTime.gameObject.SetActive(!lblAlert.gameObject.activeSelf && data.left_tick != 0);
        }
    }

    private void check()
    {
        // Trace with left_tick 2: it shows 2 and becomes 1, then shows 1 and becomes 0, then shows
        // 0 (label hidden because the value is not above 0) and becomes -1. After that this branch
        // is skipped.
        if (data != null && data.left_tick > -1)
        {
            lblLeftTime.text = "下轮匹配倒计时:" + TimeTransform.getInstance().transSeconds5(data.left_tick);
            lblLeftTime.gameObject.SetActive(data.left_tick > 0 && !lblAlert.gameObject.activeSelf);
            data.left_tick--;
        }
        // Visibility is re-evaluated every second: the icon shows only while sceneId is 70101.
        iconBtn.gameObject.SetActive(PlayerData.getInstance().data.sceneId == 70101);
        // On leaving the knockout instance, the panel destroys itself and sends chatOpenClose with
        // 0. The resulting OnDestroy also disposes of the icon.
        if (!FuBenUtil.isPeakEliminate())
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
