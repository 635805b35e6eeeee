/*
 * Worth-ranking window. OnStart builds a frame with column headers and a DragList of
 * FactionRankListCell rows, asks for the ranking of FactionVSData.areaId with sFactionWorthRank,
 * and registers the mediator whose reply calls setData. The list is set to load further data, and
 * refreshCallBack sends another request.
 */
using AssemblyCSharp;
using System.Collections.Generic;
using Proto;
public class FactionVsRankWindow:Window
{
	private DragList lstRank;
	private FactionVsRankMediator mediator;
	protected override void OnStart()
	{
		initUI ();
		mediator=new FactionVsRankMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);
	}

	void initUI()
	{
		setSize (615, 458);
		base.bg.depth = -1;
		setBGStyle("defaultBaseboard0");
		
		UICreate.createUISprite(content, "defaultBaseboard10",307, -206).SetDimensions(581, 373);
		UICreate.createUISprite(content, "defaultBaseboard6",307, -224).SetDimensions(563, 322); 
		UICreate.createUISprite(content, "titleBg1", 307, -41).SetDimensions(563,33);
		UICreate.createUIAtlasSimpleBg(content,UrlManager.ModuleAtlasPath("factionVS","title_bg"),307,14,280,33);
		
		UICreate.createNormalLabel (content, "身价排行",155+100,25,100,26,25);
		UICreate.createNormalLabel (content, "身价名次",65,-33);
		UICreate.createNormalLabel (content, "盟会",220,-33);
		UICreate.createNormalLabel (content, "总战斗力",332,-33);
		UICreate.createNormalLabel (content, "身价",496,-33);
		
		lstRank = new DragList (
			gameObject,
			new UnityEngine.Vector4 (0, -141, 565, 321),
			DragList.Horizontal, "dragList");
		lstRank.setCell<FactionRankListCell> (32, 562, 1, 1, 0, 0);
		lstRank.setLocation (308, -134);
		// Turns on the list's load-next behaviour; setAutoRefreshPos gives it a position.
		lstRank.isNeedToLoadNextData=true;
		lstRank.setAutoRefreshPos(211, -421);
		// Places the list one level above the current popup depth.
		lstRank.depth=PopupUtil.z+1;
		AppFacade.getInstance().SendNotification("sFactionWorthRank",FactionVSData.areaId);
	}

	public void setData(Proto50401708 data)
	{
		List<object> lst = new List<object> ();
		for(int i = 0 ; i < data.rank_list.Count;++i)
		{
			lst.Add (data.rank_list [i]);
		}
		lstRank.setListData (lst);
		// Dragging is on only with more than nine rows; for example, 9 rows stay fixed and 10 rows
		// can scroll.
		lstRank.dragable(lst.Count>9);
	}

	public void refreshCallBack()
	{
		// Requests the ranking again, passing 1 as the argument.
		AppFacade.getInstance().SendNotification("sFactionWorthRank",1);
	}
	
	public override void destroy ()
	{
		base.destroy ();
		// Unregisters the mediator, so a later reply does not reach a closed window.
		AppFacade.getInstance().RemoveMediator("FactionVsRankMediator");
	}
}
