/*
 * Draws the mount's worn pieces and the mount pieces in the bag as clickable EquipImage cells,
 * rebuilt from MountEquipUtil each time updateList runs. Clicks send the piece's index to take it
 * off or put it on, and the compound button toggles the compound window. Worn cells sit under
 * their own container so setModelVissible can hide them alone.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Mount equipment: the mount's worn pieces (a click takes one off), the mount pieces in the bag (a
/// click puts one on), and a button to the compound screen. The worn side is hidden while the
/// compound screen is open over it.
/// </summary>
public class MountEquipWindow : Window
{
	public static MountEquipWindow instance;

	private GameObject modelContent;
	private List<EquipImage> wornImages = new List<EquipImage>();
	private List<EquipImage> packImages = new List<EquipImage>();
	private Button compoundBtn;

	protected override void OnStart()
	{
		instance = this;
		setSize(978, 510);
		gameObject.name = "MountEquip";

		modelContent = UICreate.createGameObject(content, 0, 0, 0);
		modelContent.name = "modelContent";

		compoundBtn = UICreate.createButton(content, "", 0, 0, 125, 60, 24);
		compoundBtn.name = "compoundBtn";
		compoundBtn.setLocation(800, -420, -10);
		compoundBtn.onClick = onCompound;

		// Draws what MountEquipUtil already holds, then asks the server for the panel info.
		updateList();
		AppFacade.getInstance().SendNotification("sMountEquipPanelInfo");
	}

	/// <summary>Shows the worn and bag pieces again from MountEquipUtil.</summary>
	public void updateList()
	{
		// Nothing is built before OnStart has made the container.
		if (modelContent == null)
			return;
		clearImages(wornImages);
		clearImages(packImages);
		int i = 0;
		foreach (KeyValuePair<int, EquipVO> pair in MountEquipUtil.mountEquipDic)
		{
			// Two columns 260 apart and rows 90 apart: the sixth worn piece (i = 5) lands at x
			// 340, y -240.
			wornImages.Add(createImage(modelContent, "worn" + pair.Key, 80 + (i % 2) * 260, -60 - (i / 2) * 90, pair.Value, onWornClick));
			i++;
		}
		i = 0;
		foreach (DictionaryEntry e in MountEquipUtil.getPackMountEquip())
		{
			// Four columns 90 apart from x 560: the sixth bag piece (i = 5) lands at x 650, y
			// -150.
			packImages.Add(createImage(content, "pack" + e.Key, 560 + (i % 4) * 90, -60 - (i / 4) * 90, e.Value as EquipVO, onPackClick));
			i++;
		}
	}

	private EquipImage createImage(GameObject parent, string name, int x, int y, EquipVO vo, UIEventListener.VoidDelegate onClick)
	{
		GameObject go = new GameObject(name);
		go.layer = parent.layer;
		go.transform.parent = parent.transform;
		EquipImage image = go.AddComponent<EquipImage>();
		image.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
		image.setLocation(x, y, 0);
		image.cellType = CellType.Cell_Prop;
		image.Value = vo;
		// The collider gives the cell a clickable area the size of a bag cell.
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(PackUtil.packBgSize, PackUtil.packBgSize, 0);
		image.onClick = onClick;
		return image;
	}

	private void clearImages(List<EquipImage> images)
	{
		for (int i = 0; i < images.Count; i++)
		{
			// Clean runs before the object is destroyed, and the list is emptied so the next
			// layout starts at index 0.
			images[i].Clean();
			Destroy(images[i].gameObject);
		}
		images.Clear();
	}

	private void onWornClick(GameObject go)
	{
		EquipImage image = go.GetComponent<EquipImage>();
		if (image != null && image.Value != null)
			AppFacade.getInstance().SendNotification("sGetOffEquip", image.Value.index);
	}

	private void onPackClick(GameObject go)
	{
		EquipImage image = go.GetComponent<EquipImage>();
		if (image != null && image.Value != null)
			AppFacade.getInstance().SendNotification("sPutUpEquip", image.Value.index);
	}

	private void onCompound(GameObject go)
	{
		// ACTION_AUTO opens the compound window, or closes it when it is already shown.
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("MECompound", 0, ModuleParam.ACTION_AUTO));
	}

	/// <summary>Shows or hides the worn side.</summary>
	public void setModelVissible(bool isVisible)
	{
		if (modelContent != null)
			modelContent.SetActive(isVisible);
	}

	public override void destroy()
	{
		clearImages(wornImages);
		clearImages(packImages);
		instance = null;
		base.destroy();
	}
}
