/*
 * Blacklist tab that shows blocked players in a two-row horizontal list, with a tip when the list
 * is empty. init builds the list and background once, guarded by IsCreated, then requests
 * blacklist data by notification. The reply arrives through setData, and dispose disposes the list
 * and resets IsCreated so the next init rebuilds it.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class BlackFriend : MonoBehaviour, ITabbed
{
    private DragList dragList;
    private UILabel tipLabel;
    private object data;
    private bool IsCreated = false;
    private UISprite bgSprite;

    void Start()
    {
        name = "BlackFriend";
        transform.localScale = Vector3.one;
    }

    /// <summary>
    /// 初始化 
    /// </summary>
    protected void CreateUI()
    {
        if (dragList == null)
        {
            FriendItem.showSendFlowerButton = false;
            dragList = new DragList(gameObject, new Vector4(400, -132, 886, 370), DragList.Horizontal, "dragList");
            dragList.setCell<FriendItem>(105, 443, 2, 1, 183, 0);
            dragList.setLocation(53, -84, -2);
            dragList.setBarVisible(false);
            dragList.depth = PopupUtil.getNewDepth();
        }

        // Takes a new friend-menu depth on every CreateUI call, outside the null guards.
        FriendUtil.friendMenuDepth = PopupUtil.getNewDepth();

        if (bgSprite == null)
        {
            bgSprite = UICreate.createUISprite(base.gameObject, "defaultBaseboard9", 457, -217);
            bgSprite.SetDimensions(908, 406);
            bgSprite.depth = 1; 
        }

             IsCreated = true;
    }



    public void setNoDataTip(bool isShow)
    {
        // Creates the tip on first use, so setData can show it even before CreateUI has run.
        if (tipLabel == null)
        {

            tipLabel = UICreate.CreateTipLabel(gameObject, LanUtil.getValue(100033), 470, -210);
            tipLabel.fontSize = 30;
            tipLabel.depth = PopupUtil.getNewDepth();
        }
        tipLabel.gameObject.SetActive(isShow);
    }

    /// <summary>
    /// Shows the tip first, so it stays visible while the list is not built yet. Once the list
    /// exists, a non-empty list hides the tip, and d must be a List&lt;object&gt; or the Count
    /// check throws.
    /// </summary>
    public void setData(object d)
    {
        data = d; setNoDataTip(true);

        if (dragList != null)
        {
            dragList.setListData(d as List<object>); setNoDataTip((d as List<object>).Count > 0 ? false : true);
        }
    }

  
    public void init()
    {
        if (!IsCreated) CreateUI();

        AppFacade.getInstance().SendNotification("sBlackInfo");

        FriendUtil.currentWinIndex = FriendUtil.TYPE_BLACK_WINDOW;
    }


    public void dispose()
    {
        if (tipLabel != null)
        {
            tipLabel = null;
        }
        if (dragList != null)
        {
            dragList.dispose();
            dragList = null;
        }
        IsCreated = false;
        if (bgSprite != null)
        {
            bgSprite = null;
        }
    }

    public bool isCreated()
    {
        return true;
    }

    public string getTitle()
    {
        return LanUtil.getValue(100002);
    }

    public string getEnglishTitle()
    {
        return "BlackFriend";
    }

    //End
}
