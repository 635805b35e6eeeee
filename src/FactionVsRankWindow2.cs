/*
 * Score-ranking window. OnStart registers its mediator, sizes the window, builds six column
 * headers, a DragList of TopWarRankCell rows and a self-rank label, then sends sFactionScoreRank.
 * The reply fills the rows and the self-rank text through setData, and destroy unregisters the
 * mediator by its name.
 */
using AssemblyCSharp;
using Proto;
using System.Collections.Generic;

public class FactionVsRankWindow2:Window
{
	private DragList lstFaction;
	private UILabel lblRank;
	private Proto50401707 data;
	private FactionVsRankMediator2 mediator;

	protected override void OnStart ()
	{
		base.OnStart();
		mediator=new FactionVsRankMediator2(this);
		AppFacade.getInstance().RegisterMediator(mediator);
		setSize(792,564);
		setBGStyle("cellbg1");
		InitUI ();
	}
	
	private void InitUI ()
	{
		///设置标题的背景图片
		UICreate.createUISprite (content, "titleBg3", 396, 20).SetDimensions(528,40);
		UICreate.createLabel (content, "雄霸天下排行榜", 287, 17, 200, 50, 30);
		UICreate.createUISprite (content, "defaultBaseboard10",396, -240).SetDimensions(758,474);
		UICreate.createUISprite (content, "titleBg1", 396, -27).SetDimensions(740,35);
		UICreate.createUISprite (content, "defaultBaseboard6", 396, -260).SetDimensions(738,422);
		creaeLabel ("排名", 81, -30);
		creaeLabel ("玩家名", 200, -30);
		creaeLabel ("盟会名", 336, -30);
		creaeLabel ("战斗力", 468, -30);
		creaeLabel ("击杀人数", 600, -30);
		creaeLabel ("积分", 705, -30);
		lstFaction = new DragList (content,
			new UnityEngine.Vector4 (179, -192, 730, 408),
			DragList.Horizontal,"dragList");
		lstFaction.setCell<TopWarRankCell> (40, 725, 1, 1, 170, 0);
		lstFaction.setLocation (215, -70, -1);
		lstFaction.setBarVisible (false);
		// Takes a fresh popup depth, so the list draws above the window.
		lstFaction.depth=PopupUtil.getNewDepth();
		// The self-rank label starts as the localised format filled with an empty string, until
		// setData supplies self_rank.
		lblRank=UICreate.createLabel (content, string.Format(LanUtil.getValue (107260),""), 30, -493, 100, 30, 20);
		lblRank.fontSize=22;
		lblRank.effectStyle=UILabel.Effect.None;
		AppFacade.getInstance().SendNotification("sFactionScoreRank");
	}
	
	public void setData(Proto50401707 data)
	{
		// Uses the same localised format as the placeholder, now filled with the player's rank.
		lblRank.text=string.Format(LanUtil.getValue (107260),data.self_rank);
		List<object> ls = new List<object> ();
		for (int i = 0; i < data.rank_list.Count; i++) {
			ls.Add (data.rank_list [i]);
		}
		// The rows are copied into a List<object>, the form setListData takes; an empty ranking
		// leaves the list empty.
		lstFaction.setListData (ls);
	}

	/// <summary>
	/// Creates a centred header label at content position (x, y), with font size 22 and no label
	/// effect.
	/// </summary>
	private void creaeLabel(string title, int x, int y)
	{
		UILabel lbl = UICreate.createLabel (content, title, 0, 0, 100, 30, 20);
		lbl.fontSize=22;
		lbl.effectStyle=UILabel.Effect.None;
		lbl.pivot = UIWidget.Pivot.Center;
		lbl.transform.localPosition = new UnityEngine.Vector3 (x, y, 0);
	}

	public override void destroy ()
	{
		base.destroy();
		// Uses the mediator's own name, so it matches the one registered in OnStart.
		AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
	}
}
