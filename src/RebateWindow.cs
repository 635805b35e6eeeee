/*
 * Shows the recharge-rebate activity panel. On start it registers a RebateMediator, builds a
 * background, close and charge buttons, three labels and a multiplier sprite, then sends
 * "sEnterRebateInfo". When the reply reaches SetEnterRebateInfo, the labels get the activity
 * period, the rebate count and the description, and setMuliple draws the multiplier as digit
 * sprites. The charge button closes this window and, when charging is enabled, reopens the pay
 * window.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Proto;
using AssemblyCSharp;

public class RebateWindow : Window
{
    /// <summary>
    /// Right edge from which setMuliple places digit sprites leftward, 30 units apart.
    /// </summary>
    private int mulPosX = 740;
    private UILabel activityDateLabel;
    private UILabel desLabel;
    private UILabel refreshDateLabel;
    private SimpleBg rebateBg;
    private CustomInlayButton closeBtn;
    private Button chargebutton;
    private UISprite multiple1;
    private PActTypeItem data;

	protected override void OnStart () {
        // Registered before the request so that the reply can reach this window.
        AppFacade.getInstance().RegisterMediator(new RebateMediator(this));
		setSize(978,510);		
		initUI();
        AppFacade.getInstance().SendNotification("sEnterRebateInfo");
    }

    public override void destroy()
    {
        if (rebateBg != null)
        {
            rebateBg = null;
        }
        if (closeBtn != null)
        {
            // Only closeBtn needs dispose; the other widgets are just dereferenced before
            // base.destroy.
            closeBtn.dispose();
            closeBtn = null;
        }
        if (multiple1 != null)
        {
            multiple1 = null;
        }
        activityDateLabel = null;
        desLabel = null;
        refreshDateLabel = null;
        AppFacade.getInstance().RemoveMediator("RebateMediator");
        base.destroy();
    }


    private void initUI()
    {
        // Hides the base window's background and close button, because this panel supplies its
        // own.
        base.bg.gameObject.SetActive(false);
		rebateBg = UICreate.createSimpleBg(base.gameObject, UrlManager.GetImagesPath("Rebate/bg_rebate.png"), 466, -313, 728, 422);

        rebateBg.depth = 0;
        rebateBg.name = "rebateBg";
        base.closeBtn.gameObject.SetActive(false);
		closeBtn = UICreate.createCustomInlayButton(content, "closeBtn","closeButton", "close_press", "", 830, -160, onCloseClick, "MyUISettings", true);
        closeBtn.setDepth(2);
       
        chargebutton = UICreate.createButton(content, LanUtil.getValue(110426), 702, -421, 124, 60, 24);
        chargebutton.effectStyle(UILabel.Effect.None, Color.white);
        chargebutton.name = "chargebutton";
        chargebutton.onClick = onChargeClick;
        chargebutton.setDepth(1);
        chargebutton.styleName = "Button4";

        // SetEnterRebateInfo replaces the texts set on these labels.
        activityDateLabel = UICreate.createLabel(content, "活动期间: 2016年10月1日00:00~10月10日00:00", 0, 0, 100, 30, 20);
        activityDateLabel.color = new Color(0.82f, 0.75f, 0.67f);
        activityDateLabel.fontSize = 18;
        activityDateLabel.depth = 2;
        activityDateLabel.name = "activityDate";
        activityDateLabel.pivot = UIWidget.Pivot.Left;
        activityDateLabel.transform.localPosition = new Vector3(401, -275, -100);

        desLabel = UICreate.createLabel(content, "活动内容: 在活动期间充值任意金额的元宝,活动内容: 在活动期间充值任意金额的元宝", 0, 0, 100, 30, 20);
        desLabel.color = new Color(0.82f, 0.75f, 0.67f);
        desLabel.fontSize = 22;
        desLabel.depth = 2;
        desLabel.name = "des";
        desLabel.pivot = UIWidget.Pivot.Left;
        desLabel.overflowMethod = UILabel.Overflow.ClampContent;
        desLabel.spacingY = 5;
        desLabel.width = 430;
        desLabel.height = 105;
        desLabel.transform.localPosition = new Vector3(382, -338, -100);

        refreshDateLabel = UICreate.createLabel(content, "返利次数:99次 (每日00:00刷新)", 0, 0, 100, 30, 20);
        refreshDateLabel.color = Color.green;
        refreshDateLabel.fontSize = 18;
        refreshDateLabel.depth = 2;
        refreshDateLabel.name = "reflushDate";
        refreshDateLabel.pivot = UIWidget.Pivot.Right;
        refreshDateLabel.transform.localPosition = new Vector3(613, -420, -100);
        // The "rebate%" sprite sits to the right of the digits that setMuliple places.
        multiple1 = UICreate.createUISprite(content, "rebate%", 754, -232, null, MyUISettings.number);
        multiple1.depth = 2;
    }

    /// <summary>
    /// 关闭窗口
    /// </summary>
    /// <param name="go"></param>
    private void onCloseClick(GameObject go)
    {
        AudioUtil.playClickBtnSound();
        destroy();
    }

    /// <summary>
    /// 充值
    /// </summary>
    /// <param name="go"></param>
    private void onChargeClick(GameObject go)
    {
        AudioUtil.playClickBtnSound();
        // The window is destroyed before the charge check, so it closes even when charging is off.
        destroy();

        if (MainWinUtil.isOpenCharge)
        {
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("PayWindow", 0, ModuleParam.ACTION_CLOSE, null));
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("PayWindow", 0, ModuleParam.ACTION_OPEN, null));
        }
        else
        {
            OperateAlert.getInstance().show(LanUtil.getValue("105709"));
        }
    }


    public void SetEnterRebateInfo(PActTypeItem data)
    {
        this.data = data;
        // Start and stop ticks use different TimeTransform formats. In both, the text from LanUtil
        // keys 24 and 25 is turned into a colon and removed.
        string startTime = TimeTransform.getInstance().transSeconds8(data.start_tick).Replace(LanUtil.getValue(24), ":").Replace(LanUtil.getValue(25), "");
        string stopTime = TimeTransform.getInstance().transSeconds10(data.stop_tick).Replace(LanUtil.getValue(24), ":").Replace(LanUtil.getValue(25), "");
        activityDateLabel.text = string.Format(LanUtil.getValue(111600), startTime, stopTime);
        // Reads reward_info[0].cond, which must have at least three values. cond[2] minus
        // sub_value is the count shown, so 5 and 2 give 3, and cond[0] equal to 1 adds the text of
        // key 111602.
        refreshDateLabel.text = string.Format(LanUtil.getValue(111601), data.reward_info[0].cond[2] - data.sub_value, data.reward_info[0].cond[0] == 1 ? LanUtil.getValue(111602) : "");
        desLabel.text = data.content;
        // cond[1] is the multiplier drawn by setMuliple.
        setMuliple(data.reward_info[0].cond[1]);
    }

    /// <summary>
    /// 设置充值倍数
    /// </summary>
    /// <param name="num"></param>
    private void setMuliple(long num)
    {
        // Draws the number right to left. The loop peels off the lowest digit nlen - 1 times and
        // places sprite rebateN at mulPosX - 30*i. The last remaining digit goes at mulPosX -
        // 30*nlen, or 28*nlen if it is 1. Example: 25 puts rebate5 at 710 and rebate2 at 680; 15
        // puts rebate1 at 684; a single digit 3 skips the loop and lands at 710.
        int nlen = num.ToString().Length;
        int c = (int)num;
        List<int> cs = new List<int>();
        for (int i = 1; i < nlen; i++)
        {
            int tc = c % 10;
            c /= 10;
            cs.Add(tc);
            multiple1 = UICreate.createUISprite(content, string.Format("rebate{0}",tc) , mulPosX - 30 * i, -232, null, MyUISettings.number);
            multiple1.depth = 2;

        }
        cs.Add(c);
        multiple1 = UICreate.createUISprite(content, string.Format("rebate{0}", c), mulPosX - (c == 1 ? 28 : 30) * nlen, -232, null, MyUISettings.number);
        multiple1.depth = 2;
    }
}
