/*
 * Shows the prize pool as a horizontal drag list of item icons, built from the static prizeList
 * that scratchCardProxy fills from the preview reply. The list is read once, when the window
 * starts, and each item id is shown only once.
 */
using AssemblyCSharp;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 奖池预览界面
/// </summary>
public class prizeListPreviewWindow : Window
{
	List<object> toolList1 = new List<object>();

	public const int numPerLine = 6;

	List<string> list_id = new List<string>();

	int line;

	public static List<ToolVO> prizeList = new List<ToolVO>();

	UILabel lblTitle;
	UISprite titleBg;
	UISprite bg;

	DragList dragList;

	protected override void OnStart()
	{
		updateReaderQ(3400);
		initUI();
	}

	void initData()
	{
		List<object> dataList = new List<object>();
		for(int i=0;i < prizeList.Count;i ++)
		{
			// The first occurrence of an id wins: prize ids A, B, A yield two cells, A with the
			// first A's bind and then B.
			if(!(list_id.Contains(prizeList[i].id)))
			{
				list_id.Add(prizeList[i].id);
				ToolVO tool = new ToolVO();
				tool = MoreUtil.getVoById(prizeList[i].id);
				if(tool != null)
				{
					tool.bind = prizeList[i].bind;
					// counts is zeroed on the fresh VO; a null lookup result is still added as an
					// entry.
					tool.counts = 0;
				}
				dataList.Add(tool);
			}

		}
		dragList.setListData(dataList);
	}

	void initUI()
	{
		setBGStyle("cellbg1");
		this.setSize(625, 440);
		lblTitle = UICreate.createLabel(content, "", 264, 22, 100, 30, 20);
		lblTitle.text = LanUtil.getValue(110424);
		lblTitle.fontSize = 24;
		lblTitle.effectStyle = UILabel.Effect.None;
		lblTitle.depth = 2;

		titleBg = UICreate.createUISprite(content, "titleBg7", 312, 24);
		titleBg.SetDimensions(360, 33);
		titleBg.depth = 1;

		bg = UICreate.createUISprite(content, "defaultBaseboard10", 312, -187);
		bg.SetDimensions(603, 380);

		dragList = new DragList(content, new Vector4(243, -133, 608, 378), DragList.Horizontal, "dragList");
		dragList.setCell<prizeListPreviewCell>(98, 98, 6, 1, 0f, 0);
		dragList.setLocation(66, -57, -1);
		dragList.setBarVisible(false);
		dragList.depth = this.getParentDepth() + 1;

		initData();
	}

	public override void destroy()
	{
		dragList.dispose();
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("treasure", "uiatlas"));
		base.destroy();
	}
}
