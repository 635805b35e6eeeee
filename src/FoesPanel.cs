/*
 * Enemies tab with the same layout as the blacklist tab: a two-row horizontal list of FriendItem
 * cells over a background, plus an empty-list tip. init builds the UI once, guarded by IsCreated,
 * then requests enemy data by notification. setData stores each reply, so data that arrived before
 * the list existed is applied when CreateUI runs.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class FoesPanel : MonoBehaviour, ITabbed
{
    private DragList dragList;
    private UILabel tipLabel;
    private object data;
    private bool IsCreated = false;
    private UISprite bgSprite;

    void Start()
    {
        name = "FoesPanel";
        transform.localScale = Vector3.one;
    }

    /// <summary>
    /// 初始化 
    /// </summary>
    private void CreateUI()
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

        if (bgSprite == null)
        {
            bgSprite = UICreate.createUISprite(base.gameObject, "defaultBaseboard9", 457, -217);
            bgSprite.SetDimensions(908, 406);
            bgSprite.depth = 1; 
        }

        FriendUtil.friendMenuDepth = PopupUtil.getNewDepth();

        // Replays data stored by an earlier setData call, so a reply that came before the list
        // existed still fills it.
        if (data != null) { setData(data); }

            IsCreated = true;
    }


    public void setData(object d)
    {
        // The tip is shown first and hidden only when the list exists and has items; d must be a
        // List<object>, or the Count check throws.
        data = d; setNoDataTip(true);

        if (dragList != null)
        {
            dragList.setListData(d as List<object>); setNoDataTip((d as List<object>).Count > 0 ? false : true);
        }
    }

     public void setNoDataTip(bool isShow)
    {
        if (tipLabel == null)
        {

            tipLabel = UICreate.CreateTipLabel(gameObject, LanUtil.getValue(100071), 470, -210);
            tipLabel.fontSize = 30;
            tipLabel.depth = PopupUtil.getNewDepth(); 
        }
        tipLabel.gameObject.SetActive(isShow);
    }

   

    public void init()
    {
        if (!IsCreated) CreateUI();

        AppFacade.getInstance().SendNotification("sFoesInfo");

        FriendUtil.currentWinIndex = FriendUtil.TYPE_FOES_WINDOW;
    }

    /// <summary>
    /// Destroys the tip and background GameObjects as well as clearing their fields. It also resets
    /// IsCreated so the next init builds everything again.
    /// </summary>
    public void dispose()
    {
        if (tipLabel != null)
        {
            Destroy(tipLabel.gameObject);
            tipLabel = null;
        }
        if (dragList != null)
        {
            dragList.dispose();
            dragList = null;
        }
        if (bgSprite != null)
        {
            Destroy(bgSprite.gameObject);
            bgSprite = null;
        }
        IsCreated = false;
    }

    public bool isCreated()
    {
        return true;
    }

    public string getTitle()
    {
        return LanUtil.getValue(100070);
    }

    public string getEnglishTitle()
    {
        return "FoesPanel";
    }

    //End
}
