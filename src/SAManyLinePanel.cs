/*
 * Shows an activity's time and content header, a remark line and a scrolling list of reward rows.
 * setData either patches one changed draw flag in place or rebuilds the whole list, comparing
 * against the shared ServingActivityUtil.currActivityData to decide which. For first_type 1041 the
 * list uses text-link cells and also holds back_drop_act entries. setActivityInfo builds the
 * remark from optional config format strings and refreshes the labels when they exist.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
using Proto;

public class SAManyLinePanel : BasePanel {
    /// <summary>
    /// Used only as the info label's initial text when OnStart creates it.
    /// </summary>
    private string activityInfo = "";
	private string remark = "";

    private UILabel lblRemark;
    private UILabel lblActivityInfo;
	private UISprite activityInfoBg;

	private DragList dragList;
    
	/// <summary>
	/// The last activity record given to setData; OnStart fills the time label only if it is
	/// already set.
	/// </summary>
	private Proto.PActTypeItem data;

	protected override void OnStart(){
        activityInfoBg = UICreate.createUISprite(gameObject, "boardFrame", 572, -110);
        activityInfoBg.SetDimensions(764, 105);
        activityInfoBg.depth = 1;

        // Gives the info area its own panel with soft clipping, so label content outside the 770
        // by 142 region is cut off.
        UIPanel panel = activityInfoBg.gameObject.AddComponent<UIPanel>();
        panel.renderQueue = UIPanel.RenderQueue.StartAt;
        panel.startingRenderQueue = 3400;
        panel.depth = 60;
        panel.clipping = UIDrawCall.Clipping.SoftClip;
        panel.baseClipRegion = new Vector4(0, 0, 770, 142);

        lblActivityInfo = UICreate.createLabel(activityInfoBg.gameObject, activityInfo, 0, 0, 100, 30, 20);
        lblActivityInfo.fontSize = 20;
        lblActivityInfo.pivot = UIWidget.Pivot.TopLeft;
        lblActivityInfo.transform.localPosition = new Vector3(-357, 36);
        // ShrinkContent scales the text down to fit the 714 by 80 box instead of letting it
        // overflow.
        lblActivityInfo.overflowMethod = UILabel.Overflow.ShrinkContent;
        lblActivityInfo.SetDimensions(714, 80);
        lblActivityInfo.name = "lblActivityInfo";
        lblActivityInfo.effectStyle = UILabel.Effect.None;
        lblActivityInfo.depth = 2;

        if (data != null)
        {
            ServingActivityUtil.tickTimeLabel(lblActivityInfo, LanUtil.getValue(108200), data, LanUtil.getValue(108201) + data.content, LanUtil.getValue(108208));
        }

        lblRemark = UICreate.createLabel(activityInfoBg.gameObject, remark, 0, 0, 100, 30, 20);
        lblRemark.fontSize = 20;
        lblRemark.pivot = UIWidget.Pivot.Right;

        lblRemark.effectStyle = UILabel.Effect.None;
        lblRemark.name = "lblRemark";
        lblRemark.depth = 2;
        lblRemark.transform.localPosition = new Vector3(357, -24);

        // The reward list; setData may swap its cell type before filling it.
        dragList = new DragList(gameObject, new Vector4(-2, -130, 766, 380), DragList.Horizontal);
        dragList.setCell<SAAwardListItem>(130, 760, 1, 1);
        dragList.setLocation(572, -242);
        dragList.setBarLocation(642, -232);
        dragList.depth = 35;
        dragList.autoShowAndHideEffect(15, 90);

	}

    public override void setData(object obj)
    {
		data = obj as Proto.PActTypeItem;
        // Fast path: the list already has cells, the shared current activity has the same
        // act_index, and the type is not 1041. Only the draw flag of a changed row is updated; the
        // list is not rebuilt.
        if (dragList.getTileList != null && dragList.getTileList.cellList.Count > 0 && ServingActivityUtil.currActivityData != null && ServingActivityUtil.currActivityData.act_index == data.act_index && data.first_type != 1041)
        {
            // Cells and reward_info entries are matched by position i, so reward_info needs at
            // least as many entries as there are cells.
            for (int i = 0; i < dragList.getTileList.cellList.Count; ++i)
            {
                SAAwardListItem item = dragList.getTileList.cellList[i] as SAAwardListItem;
                if (item.data != null && item.data.draw_flag != data.reward_info[i].draw_flag)
                {
                    item.data.draw_flag = data.reward_info[i].draw_flag;
                    item.setData();
                    // Stops at the first mismatch, so one call refreshes at most one row; if rows
                    // 2 and 4 both changed, only row 2 is updated now.
                    break;
                }
            }
            setActivityInfo();
        }
        else
        {
            // When switching to a different activity, the scroll panel springs back to its zero
            // position so the new list starts from the beginning.
            if (ServingActivityUtil.currActivityData != null && ServingActivityUtil.currActivityData.act_index != data.act_index)
                SpringPanel.Begin(dragList.uiDPanel.gameObject, Vector3.zero, 5f);
            // Stored before the rebuild so the next setData can compare act_index against it and
            // take the fast path.
            ServingActivityUtil.currActivityData = data;
            setActivityInfo();
            List<object> list = new List<object>();
            for (int i = 0; i < data.reward_info.Count; ++i)
            {
                list.Add(data.reward_info[i]);
            }
            // For 1041 the rows are the reward entries followed by back_drop_act; for example, 2
            // rewards and 3 back-drop entries give 5 text-link cells.
            if (data.first_type == 1041)
            {
                dragList.setCell<SATextLinkItem>(130, 760, 1, 1);
                for (int i = 0; i < data.back_drop_act.Count; i++)
                    list.Add(data.back_drop_act[i]);
            }
            else
            {
                dragList.setCell<SAAwardListItem>(130, 760, 1, 1);
            }
            // An empty list is passed before the real one, so the list is reset before it is
            // refilled, even when the cell type is unchanged.
            dragList.setListData(new List<object>());
            dragList.setListData(list);
            // Dragging is enabled only for more than 3 rows: 3 rows stay fixed and 4 rows scroll.
            dragList.uiDPanel.enabled = list.Count > 3;
        }
    }

    /// <summary>
    /// Forwards the cooldown only to SAAwardListItem cells; other cell types such as SATextLinkItem
    /// are skipped.
    /// </summary>
    internal void coolDown()
    {
        List<ListCell> list = dragList.getTileList.cellList;
        foreach (var item in list)
        {
            if (item is SAAwardListItem) (item as SAAwardListItem).coolDown();
        }
    }

    /// <summary>
    /// Builds the remark from config in order: "remark" sets it, "comment" appends to it, and
    /// "update_tick" appends the formatted tick when it is non-zero. Each value is wrapped in
    /// [ffb400]...[-] colour markup, and a null config leaves the remark empty.
    /// </summary>
    private void setActivityInfo()
    {
        Dictionary<string, object> config = ServingActivityConfig.getActivity() ?? new Dictionary<string, object>();
        remark = "";
        if (config.ContainsKey("remark")) remark = string.Format(config["remark"] as string, "[ffb400]" + data.sub_value + "[-]");
        if (config.ContainsKey("comment")) remark += string.Format(config["comment"] as string, "[ffb400]" + data.second_sub + "[-]");
        if (config.ContainsKey("update_tick") && data.update_tick != 0) remark = remark + (config["update_tick"] as string) + TimeTransform.getInstance().transSeconds10(data.update_tick);

        // Each label is skipped while null; the remark field still keeps the text, and OnStart
        // uses it as lblRemark's initial text.
        if (lblActivityInfo != null)
        {
            ServingActivityUtil.tickTimeLabel(lblActivityInfo, LanUtil.getValue(108200), data, LanUtil.getValue(108201) + data.content, LanUtil.getValue(108208));
        }
        if (lblRemark != null) lblRemark.text = remark;
    }

    public override void dispose()
    {
    }
}
