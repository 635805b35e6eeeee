using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// One page of a warehouse list (as PackListItem is of the bag): 20 cells, 5 by 4, each a
/// background and an item image named by its warehouse slot ("bg"/"cell" + slot). Only the first
/// pages make their cells at once; the others when first shown (initThisPage).
/// </summary>
public class WarehouseItem : DragListCell
{
	private const int perPageNum = 20;
	private const int perColNum = 5;

	public List<PackCellImage> bgarr = new List<PackCellImage> ();
	public List<PackImage> celllist = new List<PackImage> ();

	private int pageIndex = 0;
	private bool _isInit = false;

	protected override void createChildren ()
	{
		pageIndex = ++WarehouseUtil.initTimes;
		if (pageIndex <= PackUtil.getInstance ().initPageIndex)
			initImagePanel ();
		AppFacade.getInstance ().SendNotification ("warehouseItemInitFinish");
	}

	private void initImagePanel ()
	{
		if (_isInit)
			return;
		_isInit = true;
		base.createChildren ();
		GameObject imagePanel = new GameObject ("imagePanel" + pageIndex);
		imagePanel.layer = gameObject.layer;
		imagePanel.transform.parent = transform;
		imagePanel.transform.localPosition = new Vector3 (-125, -10, 0);
		imagePanel.transform.localScale = Vector3.one;
		for (int i = 0; i < perPageNum; i++) {
			int x = i % perColNum * (PackUtil.packBgWidth + PackListItem.blockXGap);
			int y = -(i / perColNum) * (PackUtil.packBgHeight + PackListItem.blockYGap);
			string slot = (i + (pageIndex - 1) * perPageNum).ToString ();
			GameObject bgGo = new GameObject (LanUtil.StringProfile ("bg", slot));
			bgGo.layer = imagePanel.layer;
			bgGo.transform.parent = imagePanel.transform;
			PackCellImage bg = bgGo.AddComponent<PackCellImage> ();
			bg.setSize (PackUtil.packBgSize, PackUtil.packBgSize);
			bg.packType = 5;
			bg.setLocation (x, y, -1.5f);
			bgGo.AddComponent<UIDragPanelContents> ();
			bgarr.Add (bg);
			GameObject imgGo = new GameObject (LanUtil.StringProfile ("cell", slot));
			imgGo.layer = imagePanel.layer;
			imgGo.transform.parent = imagePanel.transform;
			PackImage img = imgGo.AddComponent<PackImage> ();
			img.itemFrom = "Warehouse";
			img.setSize (PackUtil.packImageWidth, PackUtil.packImageHeight);
			img.setLocation (x, y, -10f);
			imgGo.AddComponent<UIDragPanelContents> ();
			celllist.Add (img);
		}
		// the cells take the clicks, not the page
		bgCollider.enabled = false;
	}

	public void initThisPage ()
	{
		initImagePanel ();
	}

	public bool isInit ()
	{
		return _isInit;
	}

	public override void clean ()
	{
		foreach (PackImage img in celllist)
			img.Clean ();
		foreach (PackCellImage bg in bgarr)
			bg.Clean ();
		celllist.Clear ();
		bgarr.Clear ();
	}
}
