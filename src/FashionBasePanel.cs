using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// A tab of the fashion window's list of fashions (cloth, weapons): the fashion cells in a
/// scrolling grid. FashionPanel hands it the list the server sent for its category and the id of a
/// fashion whose state changed.
/// </summary>
public class FashionBasePanel : MonoBehaviour, ITabbed
{
	public DragList dragList;

	void Start()
	{
		createChildren();
	}

	protected virtual void createChildren()
	{
		gameObject.transform.localScale = Vector3.one;
		if (dragList == null)
		{
			dragList = new DragList(gameObject, new Vector4(270, -190, 540, 380), DragList.Horizontal, "dragList");
			dragList.setCell<FashionListItem>(120, 130, 4, 1, 65, -60);
			dragList.setLocation(0, 0, -2);
			dragList.setBarLocation(540, -190, 0);
			dragList.depth = FashionUtil.depth;
			dragList.refresh();
		}
	}

	public void setListData(List<object> list)
	{
		if (dragList != null)
			dragList.setListData(list);
	}

	/// <summary>Shows again the cell of fashion id with what FashionUtil now holds for it.</summary>
	public void updateSingleItem(string id)
	{
		if (dragList == null || !FashionUtil.fashionDic.ContainsKey(id))
			return;
		for (int i = 0; i < dragList.list.cellList.Count; i++)
		{
			FashionListItem cell = dragList.list.cellList[i] as FashionListItem;
			if (cell != null && cell.toolVo != null && cell.toolVo.id == id)
				cell.setValue(FashionUtil.fashionDic[id]);
		}
	}

	public virtual void init()
	{
	}

	public virtual void dispose()
	{
	}

	public virtual bool isCreated()
	{
		return dragList != null;
	}

	public virtual string getTitle()
	{
		return "";
	}

	public virtual string getEnglishTitle()
	{
		return "";
	}

	void OnDestroy()
	{
		if (dragList != null)
		{
			dragList.dispose();
			dragList = null;
		}
	}
}
