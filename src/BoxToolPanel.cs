/*
 * Builds the fashion box's scrolling item list. Start lazily creates a horizontal DragList of
 * BoxToolPanelItem cells and a backing sprite, and SetData fills that list. SetData relies on
 * Start having run first, unless dragList was assigned beforehand.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;

public class BoxToolPanel : MonoBehaviour
{
    public DragList dragList;
    private UISprite rightBg;
    
    void Start () 
    {
        gameObject.transform.localScale = Vector3.one;

        if (dragList == null)
        {
            dragList = new DragList(gameObject, new UnityEngine.Vector4(264, -181, 528, 432), DragList.Horizontal, "dragList");
            dragList.setCell<BoxToolPanelItem>(185, 176, 3, 1, 88, -60);
            dragList.setLocation(433, -150, 0);
            dragList.setBarVisible(false);
            // Draws two layers above the window; FashionBoxWindow records windowDepth before this
            // Start runs.
            dragList.depth = FashionBoxDataControl.Instance.windowDepth + 2;
            dragList.refresh();
        }

        if (rightBg == null)
        {
            rightBg = UICreate.createUISprite(gameObject, "defaultBaseboard10", 697, -331);
            rightBg.SetDimensions(544, 457);
        }
    }

    public void SetData(object data) {
        dragList.setListData(data as List<object>);
    }
}
