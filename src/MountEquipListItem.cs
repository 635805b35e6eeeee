/*
 * Builds its icon, name label and put-in button once in createChildren, then fills them from each
 * cell's data in setData. A click sends "putInMountEquip" with the piece's bag index, and clean
 * clears the icon when the cell is reused.
 */
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// One mount equipment of the bag in the mount equipment merge window (EquipVO): its icon and
/// name, and a button that puts it into the merge.
/// </summary>
public class MountEquipListItem : DragListCell
{
	private EquipVO vo;
	private EquipImage image;
	private UILabel nameLabel;
	private Button putInBtn;

	protected override void createChildren ()
	{
		base.createChildren ();
		GameObject go = new GameObject ("image");
		go.layer = gameObject.layer;
		go.transform.parent = transform;
		// Lets a drag that starts on the icon scroll the list panel.
		go.AddComponent<UIDragPanelContents> ();
		image = go.AddComponent<EquipImage> ();
		image.setSize (PackUtil.packImageWidth, PackUtil.packImageHeight);
		image.setLocation (50, -h / 2f, 0f);
		image.setPackImageDepth (2);
		image.cellType = CellType.Cell_Prop;
		nameLabel = UICreate.createLabel (gameObject, "", 95, -30, 170, 30, 20);
		nameLabel.name = "name";
		putInBtn = UICreate.createButton (gameObject, LanUtil.getValue ("放入"), 200, -70, 90, 40, 20);
		putInBtn.setText (LanUtil.getValue ("放入"));
		putInBtn.name = "putInBtn";
		putInBtn.setDepth (3);
		putInBtn.onClick = onPutIn;
	}

	protected override void setData (object obj)
	{
		base.setData (obj);
		vo = obj as EquipVO;
		image.Value = vo;
		// Data that is null or not an EquipVO gives an empty name, and the icon gets null.
		nameLabel.text = vo != null ? ToolUtil.getItemNameWithColor1 (vo) : "";
	}

	private void onPutIn (GameObject go)
	{
		// An empty cell sends nothing.
		if (vo != null)
			AppFacade.getInstance ().SendNotification ("putInMountEquip", vo.index);
	}

	public override void clean ()
	{
		base.clean ();
		if (image != null)
			image.Clean ();
	}
}
