/*
 * Drag-list item that shows an InstrumentVO in a LockImage. When clicked, it sends
 * InstrumentSmeltPutOut with that value.
 */
using System;
using UnityEngine;
using AssemblyCSharp;
using Object = UnityEngine.Object;

public class InstrumentListItem : DragListCell 
{
	public LockImage itemImage;
	
	public InstrumentVO data;
	
	public	UISlicedSprite	itemBg;
	public override	void clean()
	{
		base.clean ();
	}
	
	protected override void createChildren()
	{
		this.onClick = this.onItemClick;
		// The image is built only once, as a child GameObject on this item's layer, so later
		// createChildren calls reuse it. The slot grid under it sits at depth 1 and the pack image
		// at depth 2.
		if (this.itemImage == null)
		{
			GameObject obj = new GameObject();
			obj.AddComponent<UIDragPanelContents>();
			this.itemImage = obj.AddComponent<LockImage>();
			obj.name = "itemImage";
			obj.layer = this.gameObject.layer;
			obj.transform.parent = this.gameObject.transform;
			this.itemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
			this.itemImage.enable = false;
			this.itemImage.setLocation (40, 3, -1);
			this.itemImage.cellType = CellType.Cell_Prop;
			this.itemImage.setPackImageDepth(1 + 1);
			itemBg = UICreate.createImageGrid(itemImage.gameObject, 0,0);
			itemBg.depth = 1;
		}
		base.createChildren();
	}
	
	/// <summary>
	/// An argument that is not an InstrumentVO leaves this.data null, and the image is then given
	/// null.
	/// </summary>
	protected override void setData(object data)
	{
		this.data = data as InstrumentVO;
		base.setData(data);
		this.itemImage.Value = this.data;
	}
	
	private	void onItemClick(GameObject obj)
	{
		// Sends whatever data held at click time, which is the value from the last setData call.
		AppFacade.getInstance().SendNotification("InstrumentSmeltPutOut",data);
	}
	
}
