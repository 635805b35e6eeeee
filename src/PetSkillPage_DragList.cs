/*
 * Defines list cells for the skill-book strip. PetSkillPage lays out ten PetSkillPageItem cells,
 * and each item turns a PageVO into an item image, treating ID "0" as an empty slot. Clicking a
 * filled item asks for confirmation, then sends a learn-skill request with that item and the
 * current pet's id.
 */
using System;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;
using UnityEngine;

public class PetSkillPage : DragListCell
{
	private GameObject pageGroup;	
	private List<PetSkillPageItem> pageItemList;
	private List<PageVO> list;
	
	protected override void createChildren ()
	{
		base.createChildren ();

		pageItemList = new List<PetSkillPageItem> ();
		pageGroup = UICreate.createGameObject (gameObject, -199, 53, 0);
		pageGroup.name = "pageGroup";		
		int index = 0;
		// Two rows of five at 100-unit spacing, named PetSkillPageItem_0 to PetSkillPageItem_9.
		for (int i = 0; i < 2; i++) {
			for (int j = 0; j < 5; j++) {
				GameObject obj = UICreate.createGameObject (pageGroup, 0, 0, 0);
				obj.transform.localPosition = new Vector3 (j * 100, -i * 100);
				obj.name = "PetSkillPageItem_" + index;
				index++;
				PetSkillPageItem cell = obj.AddComponent<PetSkillPageItem> ();
				pageItemList.Add (cell);
			}
		}
		
		// The background collider is turned off so clicks reach the item images instead.
		bgCollider.enabled = false;
	}
	
	protected override void setData (object data)
	{
		base.setData (data);	
		// The as cast yields null when data is not a List<PageVO>.
		this.list = data as List<PageVO>;
	}
}

public class PetSkillPageItem:DragListCell
{
	private ToolImage thingImage;
	private ToolVO toolVO;
	private PageVO vo;
	private string itemColorName;
	/// <summary>
	/// NGUI colour codes indexed by toolVO.color, so the colour must be 0 to 6; the chosen code
	/// wraps the name as [code]name[-] in the confirmation text.
	/// </summary>
	private string[] QuasInt = { "000000", "ffffff", "169a25", "0066ff", "ff45e7", "ff7e00", "FF0000" };
	
	protected override void createChildren ()
	{
		base.createChildren ();								
	
		thingImage = UICreate.create<ToolImage>(gameObject,0,0,0);
		thingImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
		thingImage.showBind = true;
		thingImage.isCountLabelShow = true;
		thingImage.cellType = CellType.Cell_Prop;		
		thingImage.can_click=false;
		
		thingImage.setBoxColliderPro(Vector3.zero,new Vector3(100,100,1));
		
		thingImage.onClick=(GameObject go)=>{
			// Empty slots with ID "0" ignore clicks.
			if (vo.ID.Equals ("0"))
				return;
			
			MyAlert.getInstance ().showWindow (string.Format ("[643a1f]要让{0}学习{1}吗？[-]", MountAndPetDataCenter.currentVO.petName, itemColorName), new MyAlert.ConfirmCallback (Confirm), "技能", null, 0, true,24,400,250, null);

		};
		

		bgCollider.enabled = false;
		// Hands drag gestures on the item to the UIDraggablePanel three parents up, so dragging an
		// item scrolls the list; this needs the cell to sit at exactly that depth in the
		// hierarchy.
		thingImage.gameObject.AddComponent<UIDragPanelContents> ().draggablePanel = transform.parent.parent.parent.GetComponent<UIDraggablePanel> ();
	}

	override protected void setData (object data)
	{		
		vo = data as PageVO;
		// An empty slot clears the image and leaves toolVO and itemColorName as they were.
		if (vo.ID.Equals ("0")) {
			thingImage.Value = null;
		} else {			
			toolVO = new ToolVO ();
			toolVO = MoreUtil.PackVo (vo.ID);
			toolVO.counts = vo.count;
			thingImage.Value = toolVO;
			itemColorName = "[" + QuasInt [toolVO.color] + "]" + toolVO.name + "[-]";			
		}
	}
	
	private void Confirm ()
	{
		Proto11400504 proto=new Proto11400504();
		// Uses toolVO from the most recent non-empty setData call on this cell.
		proto.item_id=Convert.ToInt32(toolVO.id);
		proto.beast_id=MountAndPetDataCenter.currentVO.petID;
		
		AppFacade.getInstance ().SendNotification ("sAddSkill",proto);
	}
	
	public override GameObject owner {
		get {
			return thingImage.gameObject;
		}
	}
}
