/*
 * Shows another league's details: name, total power, server and leader at the top, with a
 * scrolling member list below. initUI builds the static frame, the four name backgrounds, the
 * column headers and the DragList. OtherFactionInfoMediator then calls setData with a
 * Proto50401710. setData writes the four values into new labels placed on the backgrounds and
 * loads item_list into the list, where OtherFactionListCell draws each row.
 */
using UnityEngine;
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using AssemblyCSharp;
using Proto;

public class OtherFactionInfoWindow : Window
{
	private DragList lstFaction;
	UILabel lblName;
	UILabel lblBattle;
	UILabel lblServer;
	UILabel lblLeader;
	/// <summary>
	/// These four backgrounds serve as parents for the value labels that setData creates, and their
	/// order matches: name, power, server, leader.
	/// </summary>
	UIAtlasSimpleBg bg1 , bg2 , bg3 , bg4;


	private OtherFactionInfoMediator mediator;
	protected override void OnStart ()
	{
		initUI ();
		mediator = new OtherFactionInfoMediator (this);
		AppFacade.getInstance().RegisterMediator(mediator);
	}
	private void initUI()
	{
		
		setSize (700, 490);
		setBGStyle ("defaultBaseboard0");

		UICreate.createUISprite (content, "defaultBaseboard10", 347, -239, null, null).SetDimensions (656, 360);
		UICreate.createUISprite (content, "defaultBaseboard6", 348, -259, null, null).SetDimensions (640, 307);
		UICreate.createUISprite (content, "titleBg1", 348, -83, null, null).SetDimensions (640, 32);

		UILabel lb1 = UICreate.createYellowLabel1 (content, "盟会名称", 30, 10, 96, 24, 24);
		UILabel lb2 = UICreate.createYellowLabel1 (content, "总战力", 378, 10, 72, 24, 24);
		UILabel lb3 = UICreate.createYellowLabel1 (content, "服务器", 55, -36, 72, 24, 24);
		UILabel lb4 = UICreate.createYellowLabel1 (content, "盟  主", 388, -36, 62, 24, 24);

		bg1 = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("factionVS", "name_bg", "uiatlas"), 223, 11, 1, 1);
		bg1.depth = 0;
		bg1.setSize (190, 42);

		bg2 = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("factionVS", "name_bg", "uiatlas"), 545, 11, 1, 1);
		bg2.depth = 0;
		bg2.setSize (190, 42);

		bg3 = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("factionVS", "name_bg", "uiatlas"), 223, -35, 1, 1);
		bg3.depth = 0;
		bg3.setSize (190, 42);
		
		bg4 = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("factionVS", "name_bg", "uiatlas"), 545, -35, 1, 1);
		bg4.depth = 0;
		bg4.setSize (190, 42);
		creaeLabel ("名字", 128, -84);
		creaeLabel ("等级", 300, -84);
		creaeLabel ("职业", 430, -84);
		creaeLabel ("战斗力", 566, -84);
		// Like the other list windows, the DragList is attached to the window's gameObject rather
		// than to content, and setLocation positions it.
		lstFaction = new DragList (base.gameObject, new Vector4 (-12, -128, 635, 305), DragList.Horizontal, "dragList");
		// Rows are 48 high and 635 wide, which matches the cell's 623-wide divider.
		lstFaction.setCell<OtherFactionListCell> (48, 635, 1, 1);
		lstFaction.setLocation (358, -182);
		lstFaction.depth = PopupUtil.z + 1;

	}

	/// <summary>
	/// set label common styles
	/// </summary>
	/// <param name="title">Title.</param>
	/// <param name="x">The x coordinate.</param>
	/// <param name="y">The y coordinate.</param>
	private void creaeLabel(string title, int x, int y)
	{
		UILabel label = UICreate.createLabel (content, title, 0, 0, 100, 30, 20);
		label.effectStyle = UILabel.Effect.None;
		label.pivot = UIWidget.Pivot.Center;
		label.transform.localPosition = new Vector3(x, y);
	}

	public void setData(Proto.Proto50401710 data)
	{
        // The value labels are created here rather than in initUI, as children of each background
        // at x -88. Null strings become "" before display.
        lblName = UICreate.createLabel(bg1.gameObject, data.name??"", -88, 0, 100, 30, 20);

    // string.Concat turns the numeric total_force into its text form.
    lblBattle = UICreate.createLabel(bg2.gameObject, string.Concat(data.total_force), -88, 0, 100, 30, 20);

    lblServer = UICreate.createLabel(bg3.gameObject, data.server_prev??"", -88, 0, 100, 30, 20);

    lblLeader = UICreate.createLabel(bg4.gameObject, data.league_leader??"", -88, 0, 100, 30, 20);
		

		// setListData takes a List<object>, so the items are copied over. Each one must be a
		// ProtoLeagueMember, because OtherFactionListCell casts rows to that type.
		List<object> all = new List<object> ();
		for (int i = 0; i < data.item_list.Count; i++) {
			all.Add(data.item_list[i]);
		}
		lstFaction.setListData (all);
	}

	public override void destroy ()
	{
		base.destroy ();
		AppFacade.getInstance().RemoveMediator("OtherFactionInfoMediator");
	}
}
