/*
 * Window listing the player's bids. OnStart builds the frame and a horizontal DragList of
 * MyBidListCell2 rows, requests the data with sFactionMyBidInfo and registers a mediator whose
 * rFactionMyBidInfo reply fills the list through setData; destroy removes that mediator.
 */
using AssemblyCSharp;
using System.Collections.Generic;
using Proto;
public class FactionVsMyBidWindow:Window
{
	private DragList lstRound;
	private FactionVsMyBidMediator mediator;
	protected override void OnStart()
	{
		initUI ();
		mediator=new FactionVsMyBidMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);
	}

	void initUI()
	{
		setSize(635, 300);
		base.bg.depth = -1;
		setBGStyle("defaultBaseboard0");
		
		UICreate.createUISprite(content, "defaultBaseboard10", 635 / 2, -126, null, null).SetDimensions(585, 215);
		UICreate.createUISprite(content, "defaultBaseboard6", 635 / 2, -144, null, null).SetDimensions(563, 161); 
		UICreate.createUISprite(content, "titleBg1", 635/2, -41, null, null).SetDimensions(534, 33);
		UICreate.createUIAtlasSimpleBg(content,UrlManager.ModuleAtlasPath("factionVS","title_bg"),635/2,14).SetDimensions(280,33);
		
		UICreate.createNormalLabel (content, "我的下注",215+55,25,100,26,25);
		UICreate.createNormalLabel (content, "场次",85,-33);
		UICreate.createNormalLabel (content, "下注详情",415-60,-33);
		
		lstRound = new DragList (
			gameObject,
			new UnityEngine.Vector4 (0, -70, 562, 160),
			DragList.Horizontal, "dragList");
		lstRound.setCell<MyBidListCell2> (32, 562, 1, 1, 0, -6);
		lstRound.setLocation (318, -125);
		// Places the list one level above the current popup depth.
		lstRound.depth=PopupUtil.z+1;
		AppFacade.getInstance().SendNotification("sFactionMyBidInfo");
	}

	public void setData(List<ProtoTravelPeakBet> data)
	{
		// Copies the typed bets into a List<object>, the form setListData takes; an empty input
		// leaves the list empty.
		List<object> lst = new List<object> ();
		for(int i = 0 ; i < data.Count;++i)
		{
			lst.Add (data [i]);
		}
		lstRound.setListData (lst);
	}
	
	public override void destroy ()
	{
		base.destroy ();
		// Removes the mediator by its name string, so a closed window no longer receives bid
		// replies.
		AppFacade.getInstance().RemoveMediator("FactionVsMyBidMediator");
	}
}
