/*
 * Fills a friends tab (ITabbed) with a horizontal DragList of FriendItem cells and, while stamina
 * is open, adds stamina labels and one-tap get and send buttons. init runs CreateUI while
 * IsCreated is false, which builds only the parts that are still null. It then posts the
 * sGoodFriendInfo notification and marks the good-friend window as current. setData fills the list
 * and toggles the empty-list tip, and SetPower fills the labels from a Proto50100163 and updates
 * the get button, count and badge. dispose destroys the list, tip and background and clears
 * IsCreated, so the next init rebuilds them.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto;
using AssemblyCSharp;
public class FriendPanel : MonoBehaviour,ITabbed {
	
	/// <summary>
	/// Null until CreateUI runs and again after dispose. While it is null, setData stores data but
	/// does not fill the list.
	/// </summary>
	private DragList dragList;
	private UILabel tipLabel;
	private object data = null;
	/// <summary>
	/// Set at the end of CreateUI and cleared by dispose; init builds the UI only while it is
	/// false.
	/// </summary>
	private bool IsCreated = false;
    private UISprite bgSprite = null;

    /// <summary>
    /// These fields are created only while MainWinUtil.isOpenStrength holds. redPoint and btnGetNum
    /// are children of btnAutoGet and are shown only when gets remain.
    /// </summary>
    private UISprite redPoint = null;
    private UILabel lblCanSend = null;
    private UILabel lblCanGet = null;
    private UILabel lblDes = null;
    private UILabel lblCurrent = null;
    private Button btnAutoGet = null;
    private Button btnAutoSend = null;
    private UILabel btnGetNum = null;

	

    void Start()
    {
        this.gameObject.name = "FriendPanel";
        this.transform.localScale = Vector3.one;
    }
	
	protected void CreateUI()
	{
		if(dragList == null) {
            // Set on the FriendItem type before the list and its cells are created.
            FriendItem.showSendFlowerButton = true;
			dragList = new DragList(this.gameObject, new Vector4 (400f, -100f, 886f, 316f), DragList.Horizontal, "dragList");
            dragList.setCell<FriendItem>(105, 443, 2, 1, 183f, 0);
			dragList.setLocation (53, -80, -2);
			dragList.setBarVisible(false);
			dragList.depth = (PopupUtil.getNewDepth());
		}

        if (bgSprite == null)
        {
            bgSprite = UICreate.createUISprite(this.gameObject, "defaultBaseboard9", 457f, -217f, null, null);
            bgSprite.SetDimensions(908, 406);
            // Depth 1 keeps the background under the labels, which take the next depth under this
            // object.
            bgSprite.depth = 1;
        }

        if (lblCanSend == null)
        {
            // The four labels start empty and are filled by setLabel. Three of them stack at x =
            // 43, and lblCurrent shares the bottom row at x = 252.
            lblCanSend = UICreate.createLabel(this.gameObject, "", 0, 0,100, 30, 20);
            lblCanSend.depth = NGUITools.CalculateNextDepth(this.gameObject);
            lblCanSend.name = "lblCanSend";
            lblCanSend.fontSize = 20;
            lblCanSend.transform.localPosition = new Vector3(43f, -350f, 0f);
            lblCanSend.SetDimensions(150, 30);
            lblCanSend.color = Color.yellow;
        }

        if (lblCanGet == null)
        {
            lblCanGet = UICreate.createLabel(this.gameObject, "", 0, 0,100, 30, 20);
            lblCanGet.depth = NGUITools.CalculateNextDepth(this.gameObject);
            lblCanGet.name = "lblCanGet";
            lblCanGet.fontSize = 20;
            lblCanGet.transform.localPosition = new Vector3(43f, -378f, 0f);
            lblCanGet.SetDimensions(150, 30);
            lblCanGet.color = Color.yellow;
        }

        if (lblDes == null)
        {
            lblDes = UICreate.createLabel(this.gameObject, "", 0, 0,100, 30, 20);
            lblDes.depth = NGUITools.CalculateNextDepth(this.gameObject);
            lblDes.name = "lblDes";
            lblDes.fontSize = 20;
            lblDes.transform.localPosition = new Vector3(43f, -405f, 0f);
            lblDes.SetDimensions(150, 30);
            lblDes.color = Color.yellow;
        }

        if (lblCurrent == null)
        {
            lblCurrent = UICreate.createLabel(this.gameObject, "", 0, 0,100, 30, 20);
            lblCurrent.depth = NGUITools.CalculateNextDepth(this.gameObject);
            lblCurrent.name = "lblCurrent";
            lblCurrent.fontSize = 20;
            lblCurrent.transform.localPosition = new Vector3(252f, -405f, 0f);
            lblCurrent.SetDimensions(150, 30);
            lblCurrent.color = Color.yellow;
        }

        // The stamina buttons exist only once the feature is open. If it opens after the UI was
        // built, SetPower builds them on its next update.
        if (btnAutoGet == null && MainWinUtil.isOpenStrength)
        {
            btnAutoGet = UICreate.createButton(this.gameObject, "一键领取体力", 801, -374, 172, 54, 24);
            btnAutoGet.setDepth(NGUITools.CalculateNextDepth(this.gameObject));
            btnAutoGet.onClick = ClickAutoGet;
            btnAutoGet.name = "btnAutoGet";

            if (btnGetNum == null)
            {
                btnGetNum = UICreate.createLabel(btnAutoGet.gameObject, "", 0, 0, 100, 30, 20);
                btnGetNum.depth = NGUITools.CalculateNextDepth(this.gameObject);
                btnGetNum.name = "btnGetNum";
                btnGetNum.fontSize = 20;
                btnGetNum.transform.localPosition = new Vector3(75f, 18f, 0f);
                // The computed depth is replaced by 8, one above redPoint's 7, so the count draws
                // over the badge.
                btnGetNum.depth = 8;
                btnGetNum.text = "";
            }

            if (redPoint == null)
            {
                redPoint = UICreate.createUISprite(btnAutoGet.gameObject, "tipsIcon", 81f, 19f, null, null);
                redPoint.depth = 7;
                redPoint.gameObject.name = "redPoint";
                redPoint.SetDimensions(30, 30);
            }
        }

        if (btnAutoSend == null && MainWinUtil.isOpenStrength)
        {
            btnAutoSend = UICreate.createButton(this.gameObject, "一键赠送体力", 603, -374, 172, 54, 24);
            btnAutoSend.setDepth(NGUITools.CalculateNextDepth(this.gameObject));
            btnAutoSend.onClick = ClickAutoSend;
            btnAutoSend.name = "btnAutoSend";
        }

        FriendUtil.friendMenuDepth = PopupUtil.getNewDepth();
        IsCreated = true;
	}

    private void ClickAutoGet(GameObject go)
    {
        // Both buttons only post notifications; nothing on the panel changes here.
        AppFacade.getInstance().SendNotification ("sGetAuto", 1);
    }
    
    private void ClickAutoSend(GameObject go)
    {
        AppFacade.getInstance().SendNotification("sSendAuto", 0);
    }

	public void setNoDataTip(bool isShow){
		// The tip is created on first use at a new popup depth. dispose destroys it, so it is
		// recreated afterwards.
		if(tipLabel == null){
			tipLabel = UICreate.CreateTipLabel(this.gameObject, LanUtil.getValue(100035), 470, -210);
			tipLabel.fontSize = 30;
			tipLabel.depth = PopupUtil.getNewDepth();
		}
		tipLabel.gameObject.SetActive(isShow);
	}
	
	public void setData(object d){
        data = d;
	    if (dragList != null) {
            dragList.setListData(d as List<object>);
            // An empty list shows the tip and any other list hides it.
            setNoDataTip((d as List<object>).Count > 0 ? false : true);
        }
	}

    public void SetPower(object body)
    {
        // Nothing happens while stamina is closed. If stamina opened after CreateUI ran, the
        // missing btnAutoGet sends control back into CreateUI, which builds only the parts that
        // are still null.
        if (!MainWinUtil.isOpenStrength) return;
        if (btnAutoGet == null) CreateUI();
        setLabel(body as Proto50100163);

        // The get button is disabled, and the count and badge are hidden, when can_get_times is 0.
        btnAutoGet.enable = (body as Proto50100163).can_get_times == 0 ? false : true;
        if ((body as Proto50100163).can_get_times != 0)
        {
            btnGetNum.text = (body as Proto50100163).can_get_times.ToString();
            btnGetNum.gameObject.transform.localPosition = new Vector3(75f, 18f, 0f);
            // Counts of 10 and more move 5 units left, from x = 75 to 70, for example 12.
            if ((body as Proto50100163).can_get_times >= 10)
                btnGetNum.gameObject.transform.localPosition = new Vector3(70f, 18f, 0f);
            btnGetNum.gameObject.SetActive(true);
            redPoint.gameObject.SetActive(true);
        }
        else
        {
            btnGetNum.gameObject.SetActive(false);
            redPoint.gameObject.SetActive(false);
        }
    }

	public void setLabel (Proto50100163 body)
	{
        // The texts use NGUI color tags and [u] underline. Each shows current/total from the
        // message; for example, give_times 3 and total_give_times 5 show 3/5.
        lblCanSend.text = string.Format("[663819]可赠送体力次数:{0}/{1}[-]", body.give_times, body.total_give_times);
        lblCanGet.text = string.Format("[663819]可领取体力次数:{0}/{1}[-]", body.get_times, body.total_get_times);
        lblDes.text = "[663819]体力可用于[00990e][u]伏魔洞[/u][-]副本[-]";
        lblCurrent.text = string.Format("[663819]当前体力:{0}/{1}[-]", body.cur_strength, body.total_strength);

        //伏魔洞
        BoxCollider bc = lblDes.gameObject.AddComponent<BoxCollider>();
        bc.size = new Vector3(100f, 30f);
        bc.center = new Vector3(127f, 0f, 0f);
        UIEventListener.Get(lblDes.gameObject).onClick = (GameObject go) =>
        {
            if (!FuBenUtil.isNormalScene()) return;
            if (MainWinUtil.IsOpenedFunction("22000", true))
            {
                FuBenListWindow.SelectFuBenId = 22000;
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("fuBenList", 0, ModuleParam.ACTION_AUTO));
            }
        };
	}

	public void init()
	{
		if(!IsCreated) CreateUI();
		// The friend info notification is posted on every init, even when the UI already exists.
		AppFacade.getInstance().SendNotification("sGoodFriendInfo");
		FriendUtil.currentWinIndex = FriendUtil.TYPE_GOODFRIEND_WINDOW;
	}
	
	/// <summary>
	/// The list, tip label and background are disposed. Labels and buttons stay in place, and
	/// IsCreated is cleared so init builds the disposed parts again.
	/// </summary>
	public void dispose()
	{
		IsCreated = false;
		if(tipLabel != null)
		{
			Destroy(tipLabel.gameObject);
			tipLabel = null;
		}
		if(dragList != null)
		{
			dragList.dispose();
			dragList = null;
		}
		if (bgSprite != null)
		    {
		        Destroy(bgSprite.gameObject);
		        bgSprite = null;
		    }
	}
	
	public bool isCreated()
	{
		return true;
	}
	
	public string getTitle()
	{
		return LanUtil.getValue(100000);
	}
	
	public string getEnglishTitle()
	{
		return "GoodFriend";
	}
}
