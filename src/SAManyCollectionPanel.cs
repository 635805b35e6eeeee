/*
 * Shows a collection activity with many reward entries as a scrolling list of SACollectionListItem
 * rows, or SATextLinkItem rows for first_type 1041, below an info box with the activity time,
 * description and remark. When the same activity is shown again, setData refreshes the existing
 * rows in place. Otherwise it rebuilds the list and publishes the activity as
 * ServingActivityUtil.currActivityData, which the collection rows read when they claim. Because
 * setData may run before OnStart, its label updates are guarded, and OnStart fills the info label
 * from any data already stored.
 */
using UnityEngine;
using Proto;
using System.Collections.Generic;
using AssemblyCSharp;

public class SAManyCollectionPanel : BasePanel
{
	private string activityInfo = "";
	private string remark = "";
	private UILabel lblRemark;
    private UILabel lblActivityInfo;
	private UISprite activityInfoBg;
    private DragList dragList;
    private PActTypeItem data;
    protected override void OnStart()
    {
        activityInfoBg = UICreate.createUISprite(gameObject, "boardFrame", 572, -110);
        activityInfoBg.SetDimensions(764, 105);
        activityInfoBg.depth = 1;
        // The info box gets its own soft-clipped panel of 770 by 142, drawn from render queue 3400
        // at depth 60, so its text is clipped to that region.
        UIPanel uiPanel = activityInfoBg.gameObject.AddComponent<UIPanel>();
        uiPanel.renderQueue = UIPanel.RenderQueue.StartAt;
        uiPanel.startingRenderQueue = 3400;
        uiPanel.depth = 60;
        uiPanel.clipping = UIDrawCall.Clipping.SoftClip;
        uiPanel.baseClipRegion = new Vector4(0, 0, 770, 142);
        
		lblActivityInfo = UICreate.createLabel (activityInfoBg.gameObject, activityInfo, 0, 0, 100, 30, 20);
        lblActivityInfo.fontSize = 18;
        lblActivityInfo.pivot = UIWidget.Pivot.TopLeft;
		lblActivityInfo.transform.localPosition = new Vector3 (-357, 36);
        lblActivityInfo.overflowMethod = UILabel.Overflow.ShrinkContent;
        lblActivityInfo.SetDimensions(714, 80);
		lblActivityInfo.name = "lblActivityInfo";
		lblActivityInfo.effectStyle = UILabel.Effect.None;
        lblActivityInfo.depth = 2;
        if (data != null)
        {
            ServingActivityUtil.tickTimeLabel(lblActivityInfo, LanUtil.getValue(108200), data,
                LanUtil.getValue(108201) + data.content, LanUtil.getValue(108208));

        }
        lblRemark = UICreate.createLabel(activityInfoBg.gameObject, remark, 0, 0, 100, 30, 20);
        lblRemark.fontSize = 18;
        lblRemark.pivot = UIWidget.Pivot.Right;
		lblRemark.effectStyle = UILabel.Effect.None;
		lblRemark.name = "lblRemark";
        lblRemark.depth = 2;
        lblRemark.transform.localPosition = new Vector3(357, -24);

        dragList = new DragList(gameObject, new Vector4(-2, -130, 766, 388), DragList.Horizontal, "dragList");
        dragList.setCell<SACollectionListItem>(130, 760, 1, 1, 0);
        dragList.setLocation(572, -242, -1);
        dragList.setBarLocation(642, -232, -1);
        dragList.depth = 35;
        dragList.autoShowAndHideEffect(15, 90, 0);
        
    }
    public override void setData(object obj)
     {
        data = obj as PActTypeItem;
        // An in-place refresh needs existing cells, the same act_index as the shared current
        // activity, and a type other than 1041. Each cell that already holds data gets reward_info
        // at its own index and re-applies it without a rebuild, so reward_info must have at least
        // as many entries as there are such cells.
        if (dragList.getTileList != null && dragList.getTileList.cellList.Count > 0
            && ServingActivityUtil.currActivityData!=null 
            && ServingActivityUtil.currActivityData.act_index == data.act_index
            && data.first_type != 1041)
        {
            for (int i = 0; i < dragList.getTileList.cellList.Count; i++)
            {
                SACollectionListItem item = dragList.getTileList.cellList[i] as SACollectionListItem;
                if (item.data != null)
                {
                    item.data = data.reward_info[i];
                    item.setData();
                }
            }
            setActivityInfo();
        }
        else
        {
            // Switching to a different activity springs the list back to its origin at strength 5.
            if (ServingActivityUtil.currActivityData!=null 
            && ServingActivityUtil.currActivityData.act_index != data.act_index)
                SpringPanel.Begin(dragList.uiDPanel.gameObject, Vector3.zero, 5);
            ServingActivityUtil.currActivityData = data;
            setActivityInfo();
            List<object> list = new List<object>();
            for (int i = 0; i < data.reward_info.Count; i++)
            {
                list.Add(data.reward_info[i]);
            }
            // For type 1041 the rows switch to SATextLinkItem, and the back_drop_act entries
            // follow the reward_info entries in the same list.
            if (data.first_type == 1041)
            {
                dragList.setCell<SATextLinkItem>(130, 760, 1, 1, 0);
                for (int i = 0; i < data.back_drop_act.Count; i ++ )
                    list.Add(data.back_drop_act[i]);
            }
            else
            {
                dragList.setCell<SACollectionListItem>(130, 760, 1, 1, 0);
            }
            // The list is set empty before the real data is applied.
            dragList.setListData(new List<object>());
            dragList.setListData(list);
            // Dragging is enabled only when there are more than three rows.
            dragList.uiDPanel.enabled = list.Count > 3;
        }
    }
    internal void coolDown()
    {
        // Forwards to every row of type SACollectionListItem and skips other cell types.
        List<ListCell> items = dragList.getTileList.cellList;
        foreach (ListCell item in items)
        {
            if (item is SACollectionListItem)
                (item as SACollectionListItem).coolDown();
        }
    }

	private void setActivityInfo ()
	{
		// A missing config clears remark but returns before the label is updated, so the old text
		// stays.
		Dictionary<string, object> config = ServingActivityConfig.getActivity ();
		remark = "";
		if (config == null)
			return;
		//活动奖励说明
        if (config.ContainsKey("remark"))
            remark = string.Format(config["remark"] as string, "[ffb400]" + data.sub_value + "[-]");
        if (config.ContainsKey("comment"))
            remark += string.Format(config["comment"] as string, "[ffb400]" + data.second_sub + "[-]");
        if (config.ContainsKey("update_tick") && data.update_tick != 0)
            remark += (config["update_tick"] as string) + TimeTransform.getInstance().transSeconds10(data.update_tick);
        //显示活动基本信息
        if (lblActivityInfo != null)
        {
            ServingActivityUtil.tickTimeLabel(lblActivityInfo, LanUtil.getValue(108200), data,
                LanUtil.getValue(108201) + data.content, LanUtil.getValue(108208));
        }
        if (lblRemark != null) lblRemark.text = remark;
    }

	public override void dispose ()
	{
	}

}
