/*
 * Builds a read-only preview window of three item groups taken from the treasure config: purple
 * equipment, jewels and props. initData reads the config lists and resolves each id to a VO.
 * Purple equipment is kept only when it matches the player's career and is keyed by use level;
 * jewels and props all go under key 0. It also finds how many rows the largest group needs. initUI
 * uses that row count to offset the drag list cells. The setData coroutine then wraps each group
 * with its row count, indent and tool type. It shows the first group at once and appends the other
 * two a few frames later.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using System;
using AssemblyCSharp;

public class TreasurePreview : Window {

    /// <summary>
    /// Row counts round up, for example 13 items give (13 + 6 - 1) / 6 = 3 rows.
    /// </summary>
    public const int numPerLine = 6;

    private int line;
    private UILabel lblTitle;
    private UISprite titleBg;
    private UISprite bg;
    private DragList dragList;

    private List<string> toolTypes;

    private Dictionary<string, List<object>> toolDic;

    private List<ToolType> typeList;

    /// <summary>
    /// The order here must match the tempList indices 0 to 2 filled in initData, because setData
    /// pairs them by index.
    /// </summary>
    public TreasurePreview() {
        List<ToolType> lst = new List<ToolType>();
        lst.Add(ToolType.Purple);
        lst.Add(ToolType.Jewel);
        lst.Add(ToolType.Prop);
        this.typeList = lst;
    }

    protected override void OnStart() {
        updateReaderQ(3400);
        // initData must run before initUI and setData, because initUI reads line and setData reads
        // tempList.
        initData();
        initUI();
        StartCoroutine(setData());
    }

    private void initData() {
        toolTypes = new List<string>();
        toolTypes.Add("purple");
        toolTypes.Add("jewel");
        toolTypes.Add("prop");

        toolDic = new Dictionary<string, List<object>>();
        foreach(string tool in toolTypes) {
            // A key missing from the config gives a null list, and the loop below skips it.
            List<object> toolList = JsonUtil.getMiniObject(TreasureUtil.getConfig(), tool) as List<object>;
            toolDic.Add(tool, toolList);
        }

		// Index 0 holds purple items, 1 holds jewels and 2 holds props, matching the case branches
		// below.
		tempList = new List<TreasureListData>();
		for(int i=0;i<3;i++)
			tempList.Add(new TreasureListData());
		foreach(var dic in toolDic) {
			if(dic.Value == null)
				continue;
			switch(dic.Key) {
				case "purple":
					foreach(var obj in dic.Value) {
						EquipVO vo = MoreUtil.getVoById(obj.ToString()) as EquipVO;
						// Only equipment for the current player's career is kept, grouped by
						// use_lvl, so one group can hold several level keys.
						if(vo.career == PlayerData.getInstance().data.career) {
							if(!tempList[0].voDic.ContainsKey(vo.use_lvl))
								tempList[0].voDic[vo.use_lvl] = new List<ToolVO>();
							tempList[0].voDic[vo.use_lvl].Add(vo);
						}
					}
					break;
				case "jewel":
					for(int i=0; i<dic.Value.Count; i++) {
						PropsVO vo = MoreUtil.getVoById(dic.Value[i].ToString()) as PropsVO;
						// Jewels and props have no level grouping, so they share the single key 0.
						if(!tempList[1].voDic.ContainsKey(0))
							tempList[1].voDic[0] = new List<ToolVO>();
						tempList[1].voDic[0].Add(vo);
					}
					break;
				case "prop":
					for(int i=0; i<dic.Value.Count; i++) {
						PropsVO vo = MoreUtil.getVoById(dic.Value[i].ToString()) as PropsVO;
						if(!tempList[2].voDic.ContainsKey(0))
							tempList[2].voDic[0] = new List<ToolVO>();
						tempList[2].voDic[0].Add(vo);
					}
					break;
			}
		}
		// line is the row count of the largest group. For counts 13, 4 and 7, the largest is 13,
		// so line = (13 + 5) / 6 = 3.
		line = (Math.Max(Math.Max(getCount(tempList[0]), getCount(tempList[1])), getCount(tempList[2])) + numPerLine - 1) / numPerLine;
    }

	private List<TreasureListData> tempList;

    private void initUI(){
        this.setBGStyle("defaultBaseboard0");
        this.setSize(735, 582);
        this.lblTitle = UICreate.createLabel(this.content, LanUtil.getValue(110424), 330, 14, 100, 30, 20);
        this.lblTitle.fontSize = 24;
        this.lblTitle.effectStyle = UILabel.Effect.None;
        this.lblTitle.depth = 2;

        titleBg = UICreate.createUISprite(content, "titleBg7", 380, 15);
        titleBg.SetDimensions(350, 31);
        titleBg.depth = 1;
        bg = UICreate.createUISprite(content, "defaultBaseboard10", 367, -258);
        bg.SetDimensions(690, 505);

		dragList = new DragList(content, new Vector4(169, -158, 686, 505), DragList.Horizontal, "dragList");
        // The last argument shifts cells by the shared row count, for example 77 - 45 * 3 = -58
        // when line is 3.
        this.dragList.setCell<TreasureListCell>(680, 600, 1, 1, 175, 77 - 45 * line);
        dragList.setLocation(195, -101);
        dragList.isHorizontalPage = false;
        this.dragList.setBarVisible(false);
        dragList.depth = this.getParentDepth() + 1;
        dragList.isNeedToLoadNextData = true;
    }

    public override void destroy() {
        this.dragList.dispose();
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("treasure", "uiatlas"));
        base.destroy();
    }

    public IEnumerator setData() {
        List<object> data = new List<object>();
        List<object> listData = new List<object>();
        for(int i=0;i<3;i++) {
            listData.Add(new TreasureListData());
            (listData[i] as TreasureListData).voDic = this.tempList[i].voDic;

            int indent = 0;
            for(int j=i;j>0;j--) {
                indent += this.line - (getCount(listData[j-1]) + numPerLine - 1)/numPerLine;
            }

            (listData[i] as TreasureListData).indent = indent;
            (listData[i] as TreasureListData).line = (getCount(listData[i]) + numPerLine - 1) / numPerLine;
            (listData[i] as TreasureListData).type = this.typeList[i];
        }

		// Only the first group is shown at once. The remaining two are appended through addNewData
		// after three frames.
		data.Add(listData[0]);
		// Removing by reference drops the first element, leaving groups 1 and 2 in order.
		listData.Remove(listData[0]);
		this.dragList.setListData(data);
		for(int i=0;i<3;i++) {
			yield return null;
		}
		this.dragList.addNewData(listData);
    }

    /// <summary>
    /// Counts every item across all keys of the group's voDic.
    /// </summary>
    private int getCount(object listData) {
        int sum = 0;
        foreach(var keyValue in (listData as TreasureListData).voDic) {
            sum += keyValue.Value.Count;
        }
        return sum;
    }
}
