/*
 * Renders one row of the cross-server ranking: rank, name, value, and two scrolling reward lists.
 * setData fills the labels. For each list, it walks every award bracket in the activity info and
 * collects the items of each bracket whose begin-to-end range contains this row's rank. Daily
 * items go to the narrow list on the right and final items to the wider one.
 */
using System.Collections.Generic;
using Proto;
using PureMVC.Patterns;
using UnityEngine;
using AssemblyCSharp;

public class SpanRankListCell : MonoBehaviour
{
	/// <summary>
	/// The first cell to start computes this once, and every cell's lists share it afterwards.
	/// </summary>
	public static int dragListDepth = -1;  // 有所有的奖励面板使用这个显示
	
	private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();

	private UILabel lblRanking;
	private UILabel lblName;
	private UILabel lblRecharge;
	private DragList finalAwards;
	private DragList dailyAwards;
	private Dictionary<string, object> config;
	private ToolImage itemImage;
	
	void Start()
	{
		if (dragListDepth == -1) {
			dragListDepth = PopupUtil.getNewDepth ();
		}
		
		lblRanking = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30, 20);
		lblRanking.effectStyle = UILabel.Effect.None;
		lblRanking.name = "lblRanking";
		
		lblName = UICreate.createLabel(this.gameObject, "", 40, 0, 100, 30, 20);
		lblName.effectStyle = UILabel.Effect.None;
		lblName.name = "lblName";
		lblName.alignment = NGUIText.Alignment.Center;
		lblName.SetDimensions (150, 30);
		lblName.overflowMethod = UILabel.Overflow.ShrinkContent;
		
		lblRecharge = UICreate.createLabel(this.gameObject, "", 207, 0, 100, 30, 20);
		lblRecharge.effectStyle = UILabel.Effect.None;
		lblRecharge.name = "lblRecharge";
		
		finalAwards = new DragList(gameObject, new Vector4(231,0,470,84), DragList.Vertical, "dragList");
		finalAwards.setCell<SpanRankListItem>(75,85,1,1,38);
		finalAwards.setLocation(332, -5);
		finalAwards.isHorizontalPage = false;
		finalAwards.setBarVisible(false);
		finalAwards.depth = dragListDepth;
		
		dailyAwards = new DragList(gameObject, new Vector4(67,1,142,82), DragList.Vertical, "dragList");
		dailyAwards.setCell<SpanRankListItem>(75,85,1,1,38);
		dailyAwards.setLocation(800, -5);
		dailyAwards.isHorizontalPage = false;
		dailyAwards.setBarVisible(false);
		dailyAwards.depth = dragListDepth;

		itemImage = UICreate.create<ToolImage>(this.gameObject, 0, 0, 0);
		itemImage.name = "itemImage";
		itemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
		itemImage.setLocation(0, 0, 0);
		itemImage.ShowSingleGrid = false;
		itemImage.showItemCount = false;
		itemImage.cellType = CellType.Cell_Prop;
		itemImage.setPackImageDepth(2);
	}
	void OnDestroy()
	{
		
	}
	
	internal void setData(ProtoTravelClientRank data, ProtoTravelAct info)
	{
		lblRanking.text = data.rank.ToString ();
		lblName.text = data.name;
		// A value of 0 leaves the column blank.
		lblRecharge.text = data.value == 0 ? "" : data.value.ToString ();
		setItemImage(info, data.rank);
		setDragList (info, data.rank);
	}
	
	/// <summary>
	/// Builds the daily-award list. Rank 3 against brackets 1–1 and 2–5 takes items from 2–5 only,
	/// and overlapping brackets would each add their items. The list scrolls only when it holds
	/// more than two items.
	/// </summary>
	private void setItemImage(ProtoTravelAct info, int ranking)
	{
		List<object> source = new List<object> ();
		ToolVO vo;
		foreach (ProtoTravelAward award in info.awards_info) {
			if (ranking >= award.begin && ranking <= award.end) {
				foreach(ProtoItem item in award.daily_award) {
					vo = new ToolVO ();
					vo.id = item.id + "";
					// vo is replaced by what PackVo returns for the id, so index, count and bind
					// are copied onto the returned object afterwards.
					vo = MoreUtil.PackVo(vo.id);
					vo.index = item.index;
					vo.counts = item.amount;
					vo.bind = item.bind;
					source.Add (vo);
				}
			}
		}
		dailyAwards.setListData (source);
		dailyAwards.uiDPanel.enabled = (source.Count > 2);
	}
	
	/// <summary>
	/// Uses the same bracket matching for final awards; this wider list scrolls only when it holds
	/// more than five items.
	/// </summary>
	private void setDragList(ProtoTravelAct info, int ranking)
	{
		List<object> source = new List<object> ();
		ToolVO vo;
		foreach (ProtoTravelAward award in info.awards_info) {
			if (ranking >= award.begin && ranking <= award.end) {
				foreach(ProtoItem item in award.final_award) {
					vo = new ToolVO ();
					vo.id = item.id + "";
					vo = MoreUtil.PackVo(vo.id);
					vo.index = item.index;
					vo.counts = item.amount;
					vo.bind = item.bind;
					source.Add (vo);
				}
			}
		}
		finalAwards.setListData (source);
		finalAwards.uiDPanel.enabled = (source.Count > 5);
	}
}
