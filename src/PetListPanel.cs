using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// The player's pets down the left of the pet screen, one PetImageItem per pet; a click on a pet
/// selects it for the tabs on the right.
/// </summary>
public class PetListPanel : BasePanel
{
	public DragList dragList;

	protected override void OnStart()
	{
		transform.localScale = Vector3.one;
		createList();
	}

	private void createList()
	{
		if (dragList != null)
			return;
		dragList = new DragList(gameObject, new Vector4(115, -210, 240, 440), DragList.Horizontal, "petDragList");
		dragList.setCell<PetImageItem>(100, 230, 1, 1, 93);
		dragList.setLocation(0, 0, -1);
		dragList.setBarVisible(false);
		dragList.depth = PopupUtil.getNewDepth();
	}

	/// <summary>The pet list from the server (ProtoBaseBeastInfo each).</summary>
	public override void setData(object data)
	{
		createList();
		List<object> list = data as List<object>;
		dragList.setListData(list == null ? new List<object>() : list);
	}

	/// <summary>Selects the pet at place index of the list, as a click on it would.</summary>
	public void setIndex(int index)
	{
		if (dragList == null)
			return;
		List<ListCell> cells = dragList.getTileList.cellList;
		if (index < 0 || index >= cells.Count)
			return;
		PetImageItem item = cells[index] as PetImageItem;
		if (item != null && item.itemVO != null)
			item.onAllClick(item.gameObject);
	}

	/// <summary>Points the newbie guide at the first pet.</summary>
	public void CheckNewbie()
	{
		if (dragList == null || dragList.getTileList.cellList.Count == 0)
			return;
		NewBieUtil.ShowGuiding(dragList.getTileList.cellList[0].gameObject, 224, 96);
	}

	public override void dispose()
	{
		if (dragList != null)
		{
			dragList.dispose();
			dragList = null;
		}
	}
}
