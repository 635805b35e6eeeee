/*
 * Handles activities with a single reward and no list: a time and content label, a remark and one
 * action button that depends on reward_info[0].draw_flag. setData records the activity as the
 * shared current one, loads its config and refreshes the widgets. refreshLabelText does nothing
 * until OnStart has built the widgets and set isCreate, and OnStart then calls it itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
using Proto;

public class SANoLinePanel : BasePanel {
    private string activityInfo;

	private Proto.PActTypeItem data;
    
    private UILabel lblActivityInfo;
    
	private UISprite activityInfoBg;
	
    private Button btnOperate;

    /// <summary>
    /// Activity config from ServingActivityConfig; the "getway", "remark" and "link" entries are
    /// read from it.
    /// </summary>
    private Dictionary<string, object> config;

    /// <summary>
    /// Set at the end of OnStart; until then refreshLabelText returns early because the labels and
    /// button do not exist yet.
    /// </summary>
    private bool isCreate = false;

    private UILabel lblRemark;

    protected override void OnStart(){

        activityInfoBg = UICreate.createUISprite(gameObject, "boardFrame", 574, -308);
        activityInfoBg.SetDimensions(768, 500);
        activityInfoBg.depth = 2;

        lblActivityInfo = UICreate.createLabel(activityInfoBg.gameObject, "", 0, 0, 100, 30, 20);
        lblActivityInfo.overflowMethod = UILabel.Overflow.ShrinkContent;
        lblActivityInfo.SetDimensions(725, 400);
        lblActivityInfo.name = "lblActivityInfo";
        lblActivityInfo.effectStyle = UILabel.Effect.None;
        lblActivityInfo.depth = 3;
        lblActivityInfo.pivot = UIWidget.Pivot.TopLeft;
        lblActivityInfo.transform.localPosition = new Vector3(-362, 237);

        lblRemark = UICreate.createLabel(activityInfoBg.gameObject, "", -362, -173, 100, 30, 20);
        lblRemark.fontSize = 20;
        lblRemark.effectStyle = UILabel.Effect.None;
        lblRemark.name = "lblRemark";
        lblRemark.depth = 3;

        btnOperate = UICreate.createButton(gameObject, "", 852, -497, 125, 60, 24);
        btnOperate.name = "btnOperate";
        btnOperate.styleName = "Button4";
        btnOperate.makeTitle();
        btnOperate.setSize(124, 60);
        btnOperate.setDepth(3);
        btnOperate.onClick = onBtnClick;

        isCreate = true;

        refreshLabelText();
	}
	
    /// <summary>
    /// A draw_flag of 0 sends a claim request with the activity index, the reward index and the
    /// item count of its reward set. A flag of 2 closes the popups and opens the module named by
    /// config "link". Any other flag does nothing, and refreshLabelText has already disabled the
    /// button for those.
    /// </summary>
    private void onBtnClick(GameObject go) {
        if (data.reward_info[0].draw_flag == 0)
        {
            Hashtable ht = new Hashtable();
            // setData has set the shared current activity to this same data, so this is
            // data.act_index.
            ht["act_index"] = ServingActivityUtil.currActivityData.act_index;
            ht["reward_index"] = data.reward_info[0].index;
            ht["reward_count"] = data.reward_info[0].reward_set.Count;
            AppFacade.getInstance().SendNotification("sGetActivityAward", ht);
        }
        else if (data.reward_info[0].draw_flag == 2)
        {
            // dispose closes all popup windows before the module is opened.
            dispose();
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam(config["link"] as string, 0, ModuleParam.ACTION_AUTO, null));
        }
    }

    public override void setData(object obj)
    {
		data = obj as Proto.PActTypeItem;
		ServingActivityUtil.currActivityData = data;
        config = ServingActivityConfig.getActivity();
        setActivityLabel();
	}

	public override void dispose() {
        PopupUtil.closeAllWin();
        base.dispose();
	}

    private void setActivityLabel()
    {
        // Builds the start-stop time and content text into activityInfo, then refreshes the
        // widgets.
        string startTime = TimeTransform.getInstance().transSeconds10(data.start_tick);
        string stopTime = TimeTransform.getInstance().transSeconds10(data.stop_tick);
        activityInfo = LanUtil.getValue(108200) + startTime + "-" + stopTime + "\n";
        activityInfo = activityInfo + LanUtil.getValue(108201) + data.content;
        refreshLabelText();
    }

    private void refreshLabelText()
    {
        if (!isCreate) return;
        ServingActivityUtil.tickTimeLabel(lblActivityInfo, LanUtil.getValue(108200), data, LanUtil.getValue(108201) + data.content, "");

        // Flag 2 shows the config "getway" text and leaves the button's enabled state as it was.
        // Any other flag reads text key 110060 plus the flag (flag 1 reads 110061), and only flag
        // 0 leaves the button enabled.
        if (data.reward_info[0].draw_flag == 2)
        {
            btnOperate.setText(config["getway"] as string);
        }
        else
        {
            btnOperate.setText(LanUtil.getValue(110060 + data.reward_info[0].draw_flag));
            btnOperate.enable = data.reward_info[0].draw_flag == 0;
        }
        // Written only when config has "remark", with second_sub filling the format; otherwise the
        // label keeps its previous text.
        if (config.ContainsKey("remark")) lblRemark.text = string.Format(config["remark"] as string, data.second_sub);
    }
}
