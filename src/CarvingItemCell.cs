/*
 * Shows one carving item from the bag as a draggable list cell, with its image, a reordered name
 * and a tip. Clicking the cell sends "sPifengCarving" with the item's bag index, a hole index
 * worked out from the item id, and type 1.
 */
using System;
using System.Collections;
using AssemblyCSharp;
using UnityEngine;

public class CarvingItemCell : DragListCell
{
	private UISprite cellBg;

	private ToolImage toolImage;   
	
	private UILabel nameLabel;
	private UILabel tipLabel;
	
	private ToolVO vo;
	
	protected override void createChildren()
	{
		onClick = onAllClick;
		base.createChildren();
		
		GameObject imageObj = new GameObject();
		toolImage = imageObj.AddComponent<ToolImage>();
		imageObj.name = "toolImage";
		imageObj.transform.parent = this.transform;
		toolImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
		toolImage.setLocation(0, 0, 0);
		toolImage.setPackImageDepth(3);
		toolImage.cellType = CellType.Cell_Prop;
		
		nameLabel = UICreate.createLabel(this.gameObject, "", 0, 0);
		nameLabel.depth = 2;
		nameLabel.pivot = UIWidget.Pivot.Center;
		nameLabel.name = "nameLabel";
		nameLabel.transform.localPosition=new Vector3(125,10);
		
		cellBg = UICreate.createUISprite(this.gameObject, "defaultBaseboard7", 82.5f, 0);
		cellBg.SetDimensions(265,100);
		cellBg.name = "cellBg";
		cellBg.depth=0;

		tipLabel = UICreate.createLabel(this.gameObject,LanUtil.getValue(112401), 85, -22);
		tipLabel.depth=2;
		tipLabel.name ="tipLabel";

		
	}
	private void onAllClick(GameObject go)
	{
		Hashtable data = new Hashtable ();
		data["pkg_index"] = vo.index;
		// The item id must parse as an int, or int.Parse throws.
		data["hole_index"] = getHoleIndex(int.Parse(vo.id));
		data["type"] = 1;
		AppFacade.getInstance().SendNotification("sPifengCarving",data);

	}
	/// <summary>
	/// Dropping the last digit picks the item's group. For example, id 201600305 becomes 20160030,
	/// which gives hole 3. Ids outside the five groups give 0.
	/// </summary>
	private int getHoleIndex(int id)
	{
		int index = 0;
		int temp = id/10;
		switch(temp)
		{
		case 20160010: index = 1; break;
		case 20160020: index = 2; break;
		case 20160030: index = 3; break;
		case 20160040: index = 4; break;
		case 20160050: index = 5; break;	

		}
		return index;
	}
	/// <summary>
	/// Moves the first two characters to the end after " * ", so "ABcloak" becomes "cloak * AB".
	/// Names shorter than 2 characters make Substring throw.
	/// </summary>
	private string getName(string name)
	{
		return name.Substring(2,name.Length-2) + " * " + name.Substring(0,2);
	}
	protected override void setData(System.Object data)
	{
		base.setData(data);
		vo = data as ToolVO;
		this.toolImage.Value = vo;
		// vo.color indexes ToolUtil.QuasInt and must be in its range.
		this.nameLabel.text=FontConfig.makeColorStr(getName(vo.name),ToolUtil.QuasInt[vo.color]);
		
	}
	public override void clean()
	{
		base.clean();
		// The image is released and set to null, so calling clean again skips it.
		if(toolImage!=null)
		{
			this.toolImage.Clean();
			this.toolImage = null;
		}
	}
}
