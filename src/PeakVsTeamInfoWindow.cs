/*
 * Popup for one team: a title plus up to three member cells under a child UIPanel. The leader cell
 * is made in initUI. The second and third cells are created inside setData, but only when the list
 * holds them.
 */
using UnityEngine;
using Proto;
using AssemblyCSharp;

public class PeakVsTeamInfoWindow : Window
{
	private PeakTeamTitle teamTitle;
	private PeakMemberCell teamCell1;
	private GameObject container;
	private PeakVsTeamInfoMediator mediator;
	
	protected override void OnStart ()
	{
		initUI();
		mediator = new PeakVsTeamInfoMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);
	}
	
	private void initUI(){
		setSize(375,435);
		base.bg.depth = -1;
		setBGStyle("defaultBaseboard0");
		UICreate.createUISprite(content,"defaultBaseboard10",187f,-168f).SetDimensions(332,372);
		UICreate.createUISprite(content,"defaultBaseboard6",187f,-168).SetDimensions(315,357);
		UISprite line = UICreate.createUISprite(content.gameObject,"cutoffRule",196f,-80f);
		line.SetDimensions(316,2);
		line.depth = 3;
		
		container = UICreate.createGameObject(content, -6, 34);
		// The container's own panel draws three levels above the parent, so the cells render over
		// the backgrounds.
		UIPanel panel = container.AddComponent<UIPanel>();
		panel.depth = getParentDepth() + 3;
		
		teamTitle = UICreate.create<PeakTeamTitle>(container,86, -71);
		teamCell1 =UICreate.create<PeakMemberCell>(container,86,-162);
		teamCell1.isLeader = true;
		
	}
	
	/// <summary>
	/// teamer_list must hold at least one entry. Each call creates new cells for the second and
	/// third members rather than reusing earlier ones.
	/// </summary>
	public void setData(Proto50101510 data){
		teamTitle.setData(data);
		teamCell1.setData(data.teamer_list[0]);
		if(data.teamer_list.Count > 1)
			UICreate.create<PeakMemberCell>(container,86,-246).setData(data.teamer_list[1]);
		if(data.teamer_list.Count > 2)
			UICreate.create<PeakMemberCell>(container,86, -331).setData(data.teamer_list[2]);
		
	}
	
	public override void destroy ()
	{
		base.destroy ();
		AppFacade.getInstance().RemoveMediator("PeakVsTeamInfoMediator");
	}
}
