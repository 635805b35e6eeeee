/*
 * Base tab panel for titles: Start builds a horizontal DragList of TitleListItem rows and two text
 * labels, and the ITabbed members return fixed values. init only sends "sGetTitleInfo"; rows are
 * filled through setListData.
 */
using UnityEngine;
using AssemblyCSharp;
using System.Collections.Generic;


public class TitleBasePanel : MonoBehaviour, ITabbed
{
    public DragList dragList;

    public UILabel titleDesc;
    public UILabel titleOutput;

    void Start()
    {
        createChildren();
    }

    protected virtual void createChildren()
    {
        gameObject.transform.localScale = UnityEngine.Vector3.one;

        if (dragList == null)
        {
            dragList = new DragList(gameObject, new Vector4(100, -190, 200, 380), DragList.Horizontal, "dragList");
            // The cells must be TitleListItem, because clearCheckStatus casts each cell to that
            // type and uses its checkBox.
            dragList.setCell<TitleListItem>(60, 200, 1, 1, 100, -30);
            dragList.setLocation(25, 0, -2);
            dragList.setBarLocation(225, -190, 0);
            dragList.depth = FashionUtil.depth;
            dragList.refresh();
        }

        if (titleDesc == null)
        {
            titleDesc = UICreate.createLabel(gameObject, "", 270, -50, 100, 30, 20);
            // Each label takes the next free depth under this object, so it draws above what was
            // created before it.
            titleDesc.depth = NGUITools.CalculateNextDepth(gameObject);
            titleDesc.pivot = UIWidget.Pivot.TopLeft;
        }


        if (titleOutput == null)
        {
            titleOutput = UICreate.createLabel(gameObject, "", 270, -295, 100, 30, 20);
            titleOutput.depth = NGUITools.CalculateNextDepth(gameObject);
            titleOutput.pivot = UIWidget.Pivot.TopLeft;
        }
    }

    public void setListData(List<object> arr)
    {
        dragList.setListData(arr);
    }

    public void init()
    {
        AppFacade.getInstance().SendNotification("sGetTitleInfo");
    }

    public void clearCheckStatus()
    {
        // Unticks every row, then rebinds the list with the row objects themselves rather than
        // TitleVo items; TitleListItem.setData ignores any value that is not a TitleVo.
        int listcount = dragList.list.cellList.Count;
        TitleListItem listitem = null;
        List<object> newlist = new List<object>();
        for (var i = 0; i < listcount; i++)
        {
            listitem = dragList.list.cellList[i] as TitleListItem;
            listitem.checkBox.Selected = false;
            newlist.Add(listitem);
        }
        setListData(newlist);
    }

    void onCheckBoxClick(GameObject gameObject)
	{
	}

    public void dispose()
    {
    }

    public bool isCreated()
    {
        return true;
    }

    public string getTitle()
    {
        return "";
    }
    /// <summary>
	/// （英文版添加中英文切换）
	/// </summary>
	public string getEnglishTitle()
	{
		return "";
	}
}
