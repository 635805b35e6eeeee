/*
 * Routes compound-shop requests from notifications to CompoundProxy and builds the list cells for
 * compoundable items. Execute passes the notification body to the proxy method with the same name.
 * All cells share one selection through the static CompoundWindow.selectCell. When a cell is bound
 * or clicked, it sends "CompoundItemClick" with the selected cell's CompoundData, and
 * CompoundMediator forwards that to the window.
 */
using UnityEngine;
using AssemblyCSharp;
using PureMVC.Patterns;
using PureMVC.Interfaces;
using Proto;
using System.Collections.Generic;

public class CompoundCommand:SimpleCommand
{
	/// <summary>
	/// The proxy is looked up once, in the constructor, so it must already be registered with the
	/// facade; otherwise the as-cast leaves it null and Execute throws.
	/// </summary>
	CompoundProxy proxy;
	public CompoundCommand ()
	{
		proxy = Facade.RetrieveProxy(CompoundProxy.NAME) as CompoundProxy;
	}
	
	public override void Execute (INotification notification)
	{
		object body = notification.Body;
		string name = notification.Name;
		// Names other than the two cases below are ignored. For sGetCompoundInfo the body must be
		// a boxed int, or the cast throws.
		switch (name) {
						case "sGetCompoundInfo":
				proxy.sGetCompoundInfo((int)body);
								break;
						case "sCompoundItem":
				proxy.sCompoundItem(body);
				break;
						default:
								break;
				}
	}
}

public class CompoundItemCell:DragListCell{

	UISprite cellBg;
	UISprite cellBg1;
	ToolImage toolImage;
	UILabel nameLabel;
	CompoundData data;
	ToolVO vo;
	UISprite numBg;
	UILabel numLabel;
	List<ProtoPairObj> needItem = new List<ProtoPairObj>();

	protected override void createChildren ()
	{
		onClick = this.onAllClick;
		base.createChildren ();
		needItem = new List<ProtoPairObj>();
		cellBg = UICreate.createUISprite (gameObject, "chooseBlank", 82.5f, 0, null, null);
		cellBg.SetDimensions (265, 106);
		cellBg.name = "cellBg";
		cellBg.depth = 0;
		cellBg1 = UICreate.createUISprite (gameObject, "cellSelect", 82.5f, 0, null, null);
		cellBg1.SetDimensions (265, 106);
		cellBg1.name = "cellBg";
		cellBg1.depth = 0;
		// cellBg1 is the selection overlay. It starts hidden and selected() toggles it.
		cellBg1.gameObject.SetActive (false);
		
		GameObject go2 = new GameObject ();
		toolImage = go2.AddComponent<ToolImage>();
		go2.name = "toolImage";
		go2.transform.parent = this.transform;
		toolImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
		toolImage.setLocation(5, 0, 0);
		toolImage.setPackImageDepth (3);
		toolImage.showItemCount = false;
		
		//名称
		nameLabel = UICreate.createLabel (gameObject, "", 0, 0, 100, 30, 20);
		nameLabel.depth = 2;
		nameLabel.pivot = UIWidget.Pivot.Center;
		nameLabel.name = "nameLabel";
		nameLabel.transform.localPosition = new Vector3 (118, 0);

		numBg = UICreate.createUISprite(gameObject, "numBg", 192, 20);
		numBg.depth=3;
		numBg.SetDimensions (25,25);
		numBg.gameObject.SetActive(false);
		numBg.name="Num";

		numLabel=UICreate.createLabel(numBg.gameObject,"",0,0,100,30,20);
		numLabel.pivot=UIWidget.Pivot.Center;
		numLabel.depth=4;
		numLabel.transform.localPosition =new Vector3(0,-1,0);
		numLabel.name="numLabel";
	}
	
	void onAllClick (GameObject go)
	{
		// Keeps a single selection: the previous cell is deselected before this one becomes
		// CompoundWindow.selectCell, and then its data is broadcast so the window refreshes.
		if (CompoundWindow.selectCell != null) {
			CompoundWindow.selectCell.selected (false);
		}
		CompoundWindow.selectCell = this;
		this.selected (true);
		AppFacade.getInstance ().SendNotification ("CompoundItemClick", data);
	}
	
	protected override void setData (object obj)
	{
		// Passes obj, so the base class holds the same value as this cell.
		base.setData (obj);
		data = obj as CompoundData;
		// The first cell bound while nothing is selected becomes the selection, so a freshly
		// filled list starts with an item chosen.
		if (CompoundWindow.selectCell == null)
		{
			CompoundWindow.selectCell = this;
			this.selected (true);
		}
		// Sent on every bind with the selected cell's data, not this cell's, so binding five cells
		// refreshes the same item five times.
		AppFacade.getInstance ().SendNotification ("CompoundItemClick", CompoundWindow.selectCell.data);
		toolImage.cellType = CellType.Cell_Prop;
		vo = MoreUtil.getVoById (data.id.ToString ());
		vo.bind = data.bind;
		toolImage.Value = vo;
		string name = ToolUtil.getItemNameWithColor(vo);
		nameLabel.text = ToolUtil.ChangeEquipItemName(name, 4);

		// Holds the same list instance as data, not a copy.
		needItem = data.needItem;

		numLabel.text = data.count.ToString();
		// The count badge shows only for a positive count: 3 shows "3", while 0 or below hides it.
		numBg.gameObject.SetActive (data.count <= 0 ? false : true);
	}
	
	public override void selected (bool s)
	{
		base.selected (s);
		if (cellBg) {
			cellBg1.gameObject.SetActive (s);
		}
	}
	
	public override void clean ()
	{
		base.clean ();
		if (toolImage != null) {
			toolImage.Clean ();
			toolImage = null;
		}
	}
}

/// <summary>
/// Plain data for one compoundable item. needItem starts as an empty list, so it is non-null unless
/// reassigned.
/// </summary>
public class CompoundData{
	
	public int id;
	public int bind;
	public int count;
	public int type;
	public List<ProtoPairObj> needItem = new List<ProtoPairObj>();
}
