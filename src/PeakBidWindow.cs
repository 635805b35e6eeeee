/*
 * Betting window for a match between two teams. It registers its mediator on start and removes it
 * by name on destroy. setData is expected twice: the first call fills the left team and the second
 * fills the right. setBidList labels three amount buttons, and clicking a team panel or an amount
 * moves the matching highlight. The bid button checks the player's copper before a confirm dialog
 * sends the round, the chosen team id and the amount.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;
using UnityEngine;

public class PeakBidWindow:Window
{
	private Button btnBid;
	private PeakTeamTitle teamTitle1;
	private PeakTeamTitle teamTitle2;
	private PeakMemberCell teamCell1;
	private PeakMemberCell teamCell2;
	private UISprite btn1;
	private UISprite btn2;
	private UISprite btn3;
	private UISprite select_bg;
	private UISprite select_bg2;
	private GameObject container;
	/// <summary>
	/// Chosen team id; set to the first team on its first setData call and changed by clicking a
	/// panel.
	/// </summary>
	private long selectTeam = 0;
	/// <summary>
	/// Chosen bet amount, parsed from the name of the selected amount button.
	/// </summary>
	private int copper = 0;
	private PeakVsBidMediator mediator;
	/// <summary>
	/// data1 is the left team and data2 the right; both must be set before onClick or onBid can
	/// read them.
	/// </summary>
	private Proto50101510 data1, data2;
	/// <summary>
	/// Round number sent with the bid; set through setTurns.
	/// </summary>
	private int turns;
	protected override void OnStart ()
	{
		initUI ();
		mediator = new PeakVsBidMediator (this);
		AppFacade.getInstance ().RegisterMediator (mediator);
	}

	private void initUI ()
	{
		setSize (901, 571);
		base.bg.depth = -1;
		setBGStyle ("defaultBaseboard0");
	    UISprite bg = UICreate.createUISprite(content, "defaultBaseboard10", 450f, -202f, null, null);
	    bg.SetDimensions(858, 375); 

        // Both team panels share onClick, which tells them apart by x position.
        UISprite bg1 = UICreate.createUISprite (content, "defaultBaseboard6",  200f, -202f, onClick, null);
        bg1.SetDimensions(335, 357);
        UISprite bg2 = UICreate.createUISprite (content, "defaultBaseboard6", 700f, -202f, onClick, null);
        bg2.SetDimensions(335, 357);

        UISprite nametitle = UICreate.createUISprite (content, "titleBg1", 450f, 14f, null, null);
	    nametitle.SetDimensions(300, 33);

	    UILabel label = UICreate.createLabel(content, LanUtil.getValue(111738) + LanUtil.getValue(111739), 400, 14, 100, 30, 26);
	    label.depth = 2;

	    UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("peakVS", "opponent", "uiatlas"), 450, -200, 1, 1, 0).depth = 1;
	    UISprite cutline = UICreate.createUISprite(content.gameObject, "cutoffRule", 200, -115, null, null);
	    cutline.SetDimensions(316, 2);
	    cutline.depth = 3;
        cutline = UICreate.createUISprite(content.gameObject, "cutoffRule", 700, -115, null, null);
        cutline.SetDimensions(316, 2);
	    cutline.depth = 3;
	    UICreate.createYellowLabel(content, LanUtil.getValue(111738) + LanUtil.getValue(111740) + ":", 160, -410, 150, 30, 24);
		container = UICreate.createGameObject (content, 0, 0, 0);
		// The member cells sit on their own panel three depths above the window, so they draw over
		// the backgrounds.
		container.AddComponent<UIPanel>().depth = getParentDepth() + 3;
	    
		teamTitle1 = UICreate.create<PeakTeamTitle> (container, 86, -71, 0);
		teamTitle2 = UICreate.create<PeakTeamTitle> (container, 590, -71, 0);
		teamCell1 = UICreate.create<PeakMemberCell> (container, 86, -162, 0);
		teamCell1.isLeader = true;
		teamCell2 = UICreate.create<PeakMemberCell> (container, 590, -162, 0);
		
		select_bg = UICreate.createUISprite (content, "cellSelect",  200, -202, null, null);
		select_bg.depth = 1;
		select_bg.SetDimensions (340, 365);
		select_bg2 = UICreate.createUISprite (content, "cellSelect", 322, -413, null, null);
		select_bg2.SetDimensions (104, 60);
		select_bg2.depth = 1;
		// Scaled to 0.8 in y, so the 60-high highlight draws 48 high around the 40-high amount
		// buttons.
		select_bg2.transform.localScale = new Vector3 (1, 0.8f, 1);
		
		btn1 = UICreate.createUISprite (content, "button_middle", 322, -413, onSelect, null);
		btn1.SetDimensions (100, 40);
		// This label is each amount button's first child; setBidList reaches it through
		// GetChild(0).
		UICreate.createYellowLabel (btn1.gameObject, "", -31, 0, 100, 30, 21);
		btn2 = UICreate.createUISprite (content, "button_middle", 450, -413, onSelect, null);
		btn2.SetDimensions (100, 40);
		UICreate.createYellowLabel (btn2.gameObject, "", -31, 0, 100, 30, 21);
		btn3 = UICreate.createUISprite (content, "button_middle", 572, -413, onSelect, null);
		btn3.SetDimensions (100, 40);
		UICreate.createYellowLabel (btn3.gameObject, "", -31, 0, 100, 30, 21);
		
		btnBid = UICreate.createButton (content, LanUtil.getValue (111738), 450, -464, 100, 57,24);
		btnBid.onClick = onBid;
	}

	public void setData (Proto50101510 data)
	{
		// Only a null data1 marks the first call; a third call overwrites data2 and creates more
		// member cells.
		if (data1 == null) {
			data1 = data;
			selectTeam = data.team_id;
			teamTitle1.setData (data);
			// teamer_list needs at least one member; the second and third members get cells
			// created at fixed rows when present.
			teamCell1.setData (data.teamer_list [0]);
			if (data.teamer_list.Count > 1)
				UICreate.create<PeakMemberCell> (container, 90, -246, 0).setData (data.teamer_list [1]);
			if (data.teamer_list.Count > 2)
				UICreate.create<PeakMemberCell> (container, 90, -331, 0).setData (data.teamer_list [2]);
		} else {
			data2 = data;
			teamTitle2.setData (data);
			teamCell2.setData (data.teamer_list [0]);
			if (data.teamer_list.Count > 1)
				UICreate.create<PeakMemberCell> (container, 590, -246, 0).setData (data.teamer_list [1]);
			if (data.teamer_list.Count > 2)
				UICreate.create<PeakMemberCell> (container, 590, -331, 0).setData (data.teamer_list [2]);
		}
	}

	public void setBidList (List<int> list)
	{
		// The list needs at least three amounts; each is stored in its button's name so onSelect
		// can parse it back.
		btn1.name = list [0].ToString ();
		btn1.transform.GetChild (0).GetComponent<UILabel> ().text = btn1.name;
		btn2.name = list [1].ToString ();
		btn2.transform.GetChild (0).GetComponent<UILabel> ().text = btn2.name;
		btn3.name = list [2].ToString ();
		btn3.transform.GetChild (0).GetComponent<UILabel> ().text = btn3.name;
		// Preselects the first amount, so copper holds list[0] as soon as the amounts arrive.
		onSelect (btn1.gameObject);
	}
	void onClick (GameObject g)
	{
		select_bg.transform.localPosition = g.transform.localPosition;
		// x 450 lies between the left panel (200) and right panel (700) centres, so only the right
		// panel maps to data2.
		if (g.transform.localPosition.x > 450)
			selectTeam = data2.team_id;
		else
			selectTeam = data1.team_id;
	}

	void onSelect (GameObject g)
	{
		// The highlight is raised one unit to line up with the button.
		select_bg2.transform.localPosition = g.transform.localPosition + new Vector3 (0, 1, 0);
		copper = int.Parse (g.name);
	}

	void onBid (GameObject g)
	{
        // Free copper and bound copper together must cover the amount; only then does the confirm
        // dialog show, with bid as its callback.
        if (PlayerData.getInstance().data.moneyData.copper + PlayerData.getInstance().data.moneyData.bind_coppper < copper)
            OperateAlert.getInstance().show("铜钱不足");
        else
		MyAlert.getInstance ().showWindow (string.Format ("[1a251b]是否下注[24b003]{0}[-]战队[24b003]{1}[-]铜钱?[-]", selectTeam == data1.team_id ? data1.team_name : data2.team_name, copper), bid, "");
	}

	void bid ()
	{
		// The payload order is round, team id, amount.
		AppFacade.getInstance ().SendNotification ("sPeakBid", new List<object> () { turns,
			selectTeam, copper });
	}

	public void setTurns (int turns)
	{
		this.turns = turns;
	}

	public override void destroy ()
	{
		base.destroy ();
		// Removed by name, so this string must match the name the mediator registers under.
		AppFacade.getInstance ().RemoveMediator ("PeakVsBidMediator");
	}
}
