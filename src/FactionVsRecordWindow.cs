/*
 * Shows the player's league match record as a scrolling list, with an eliminated notice. OnStart
 * builds the UI first and only then registers FactionVsRecordMediator, so that the list and the
 * notice exist before any data is forwarded. initUI ends by sending "sFactionMyRecord" with the
 * current area id. setData takes a Proto50401709 and loads its rank_list into the list, one row
 * per FactionRecordListCell. destroy unregisters the mediator by its name string.
 */
using UnityEngine;
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using AssemblyCSharp;

public class FactionVsRecordWindow:Window {
	private DragList lblRecord;
	private UILabel lblResult;
	private FactionVsRecordMediator mediator;
	
	
	protected override void OnStart ()
	{
		initUI ();
		mediator = new FactionVsRecordMediator (this);
		AppFacade.getInstance().RegisterMediator(mediator);
	}
	private void initUI()
	{
		setSize (700, 358);
		base.bg.depth = -1;
		setBGStyle ("defaultBaseboard0");
		content.transform.localPosition = new Vector3 (11, -50, 0);

		UICreate.createUISprite (content, "defaultBaseboard10", 340, -130, null, null).SetDimensions (658, 252);
		UICreate.createUISprite (content, "defaultBaseboard6", 340, -145, null, null).SetDimensions (640, 202);
		
		UICreate.createUISprite (content, "titleBg1", 335, -24, null, null).SetDimensions (574, 32);
		UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("factionVS", "title_bg", "uiatlas"), 340, 16, 1, 1).SetDimensions(280, 33);
		UICreate.createNormalLabel (content, "盟会战绩", 292, 27, 100, 26, 25);
		CreaeLabel("场次",140, -25);
		CreaeLabel("对手",333, -25);
		CreaeLabel("结果",538, -25);
		lblResult = UICreate.createNormalLabel (content, "您的战队已被淘汰", 248, -266, 230, 30, 24);
		lblResult.color = Color.red;
		lblResult.gameObject.SetActive (false);

		// The DragList lives on the window's own gameObject rather than on content, so it is
		// positioned with setLocation and not by content's offset.
		lblRecord = new DragList (base.gameObject, new Vector4 (15, -60, 638, 198), DragList.Horizontal, "dragList");
		lblRecord.setCell<FactionRecordListCell> (70, 627, 1, 1);
		lblRecord.setLocation (333, -135);
		// The list is drawn one depth step above PopupUtil.z.
		lblRecord.depth = PopupUtil.z + 1;

		// The request is sent as soon as the layout exists.
		AppFacade.getInstance ().SendNotification ("sFactionMyRecord", FactionVSData.areaId);
	}

	/// <summary>
	/// set label common styles
	/// </summary>
	/// <param name="title">Title.</param>
	/// <param name="x">The x coordinate.</param>
	/// <param name="y">The y coordinate.</param>
	private void CreaeLabel(string title, int x, int y)
	{
		UILabel label = UICreate.createLabel (content, title, 0, 0, 100, 30, 20);
		label.effectStyle = UILabel.Effect.None;
		label.pivot = UIWidget.Pivot.Center;
		label.transform.localPosition = new Vector3(x, y);
	}

	/// <summary>
	/// Sets the data.
	/// </summary>
	/// <param name="data">Data.</param>
	public void setData(Proto.Proto50401709  data)
	{
		// DragList.setListData takes a List<object>, so the typed rank entries are copied over one
		// by one. An empty rank_list gives an empty list.
		List<object> all = new List<object> ();
		for (int i = 0; i < data.rank_list.Count; i++) {
			all.Add(data.rank_list[i]);		
		}
		lblRecord.setListData (all);
		// Dragging is switched on only when there are more than two rows. With two or fewer, the
		// list stays fixed.
		lblRecord.dragable((all.Count > 2));
		//如果是被淘汰的盟会，显示对应文字
		//1 表示result 淘汰 
		lblResult.gameObject.SetActive (data.flag == 1);
	}

	public override void destroy ()
	{
		base.destroy ();

		AppFacade.getInstance().RemoveMediator("FactionVsRecordMediator");
	}
}
