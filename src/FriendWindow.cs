/*
 * Friend window that builds its controls one frame after start and registers a FriendMediator with
 * the facade. initUI creates the button list, a hidden context menu, a hidden red-point sprite and
 * a tabbed pane holding six panels in a fixed order. The r-methods refresh those panels from
 * PlayerData's friend lists or from a passed body, re-reading panel components through GetPanels
 * first. destroy resets static indexes, removes the mediator and disposes each panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;
public class FriendWindow : Window
{
	private FriendMediator mediator;
	private FriendMenu menuPanel;
	public ButtonList buttonList;
	/// <summary>
	/// Tab selected when the pane is built; destroy resets it to 0.
	/// </summary>
	public static int friendIndex = 0;
	public static FriendWindow instance;
	private TabbedPane tabbed;
	private FriendPanel friendPanel;
	private NearPlayerPlayer nearPlayerPanel;
	private BlackFriend blackFriend;
    private FoesPanel foesPanel;
	private FindFriend findFriendPanel;
	private FriendManager friendManager;
	public FriendItem currentSelect;
	public UISprite redPoint;
	
	private long currentClickId = 0;

	public FriendWindow ()
	{
		// Only the first constructed window is kept in instance.
		if (instance == null)
			instance = this;
	}

	protected override void OnStart ()
	{
		this.setSize (978, 510);
		StartCoroutine(initUI());
		mediator = new FriendMediator (this);
		AppFacade.getInstance().RegisterMediator(mediator);
	}
	
	private IEnumerator initUI()
	{
		// Waits one frame before creating any control, so buttonList, menuPanel and tabbed stay
		// null until then.
		yield return 1;
		GameObject buttonListObj = new GameObject ();
		buttonList = buttonListObj.AddComponent<ButtonList> ();
		buttonListObj.name = "ButtonList";
		buttonListObj.layer = content.layer;
		buttonListObj.transform.parent = content.transform;
		buttonList.gameObject.transform.localPosition = new Vector3 (-127, -7, 0);
		this.buttonList.setType(10, "friend");
		GameObject fMenuObj = new GameObject ();
		menuPanel = fMenuObj.AddComponent<FriendMenu>();
		fMenuObj.transform.parent = content.transform;
		menuPanel.setLocation (352, -180, 0);
		menuPanel.name = "FriendMenu";
		menuPanel.transform.localScale = new Vector3 (1, 1, 1);
		menuPanel.gameObject.SetActive (false);

		//ui表现
		redPoint = UICreate.createUISprite(this.gameObject, "tipsIcon", 144, -112, null, null);
		redPoint.depth = 5;
		redPoint.name = "redPoint";
		redPoint.SetDimensions(15, 15);
		redPoint.gameObject.SetActive(false);

		//创建面板
		if (tabbed == null) {
			tabbed = UICreate.createTabbedPane (gameObject);
			tabbed.setLocation (45, -105);
			tabbed.setSize (928, 426);
			tabbed.setBgVisible (true);
			tabbed.needDispose = false;
			// selectedIndex is set before the tabs are appended. The append order fixes the
			// indexes GetPanels reads: 0 friends, 1 near, 2 black, 3 foes, 4 find, 5 manager.
			tabbed.selectedIndex = friendIndex;
			tabbed.appendTab<FriendPanel> ();
			tabbed.appendTab<NearPlayerPlayer> ();
			tabbed.appendTab<BlackFriend> ();
			tabbed.appendTab<FoesPanel>();
			tabbed.appendTab<FindFriend> ();
			tabbed.appendTab<FriendManager> ();
		}
		yield break;
	}

	public void showFriendMenu (object body)
	{
		// Converts the mouse position to window-relative coordinates, flipping Y with the screen
		// height.
		float menuX = Input.mousePosition.x - content.transform.localPosition.x;
		float menuY = Screen.height - Input.mousePosition.y + content.transform.localPosition.y;

		//矫正菜单坐标
		if (menuX < 20)
			menuX = 20;
		// The checks run in sequence, so X always ends at 420 or 640 and Y at 100 or 225. For
		// example, X 10 becomes 20 and then 420.
		if (menuX >= 20 && menuX < 570)
			menuX = 420;
		if (menuX >= 570)
			menuX = 640;
		if (menuY < 298)
			menuY =100;
		if (menuY > 240)
			menuY =225;

		// body must be a FriendVO. Clicking the same friend while the menu is open closes it; a
		// different friend or a closed menu reopens it at the new spot with that friend's data.
		if (currentClickId != (body as FriendVO).id || !NGUITools.GetActive (menuPanel.gameObject)) {
			showMenu(false);
			menuPanel.setLocation (menuX, -menuY, -10);
			currentClickId = (body as FriendVO).id;
			showMenu(true);
			menuPanel.setData (body);
			menuPanel.setDepth(FriendUtil.friendMenuDepth);
		} else {
			showMenu(false);
		}
	}
	
	private void showMenu (bool isShow)
	{
		menuPanel.gameObject.SetActive (isShow);
	}

	public void delFriendInfo ()
	{
		rFriendInfo ();
		rFriendManagerInfo ();
	}

	public void delBlackInfo ()
	{
		rBlackInfo ();
	}

	public void delPushFriendInfo ()
	{
		findFriendPanel.refreshDataAfterAdd();
	}
//**********************************************************************
//signal input output

	public void rFriendInfo ()
	{
		GetPanels ();
		friendPanel.setData (PlayerData.getInstance().data.friendList.friendList);
	}

	public void rNearInfo ()
	{
		GetPanels ();
		nearPlayerPanel.setData (PlayerData.getInstance().data.friendList.nearList);
	}

	public void rBlackInfo ()
	{
		GetPanels ();
		blackFriend.setData (PlayerData.getInstance().data.friendList.blackList);
	}

    public void rFoesInfo()
    {
		GetPanels();
		foesPanel.setData(PlayerData.getInstance().data.friendList.foesList);
    }

	public void rFriendPushInfo(object body)
	{
		GetPanels();
		findFriendPanel.setData(body);
	}

	/// <summary>
	/// The red point and the tab tip show only while can_get_times is non-zero. friendPanel is
	/// refreshed through GetPanels here.
	/// </summary>
	public void rPower (object body)
	{
		GetPanels ();
		if (friendPanel != null) friendPanel.SetPower (body);

        if (redPoint != null) redPoint.gameObject.SetActive((body as Proto50100163).can_get_times != 0);

        if (buttonList != null && buttonList.GetTab("friend") != null) buttonList.GetTab("friend").ShowTips((body as Proto50100163).can_get_times != 0);
	}

	public void rFriendManagerInfo()
	{
		GetPanels();
		friendManager.setData (PlayerData.getInstance().data.friendList.friendList);
	}

	public void rFindFriendInfo (object body)
	{
		// Unlike the other r-methods, this does not call GetPanels, so it relies on
		// findFriendPanel having been set by an earlier refresh.
		findFriendPanel.setFindFriendData (body);
	}
	
	public override void destroy ()
	{
		// Clears static state so the next window opens on the first tab, and undoes the mediator
		// registration made in OnStart. Each panel is disposed and nulled before base.destroy
		// runs.
		FriendUtil.currentWinIndex = -1;
		friendIndex = 0;
		AppFacade.getInstance ().RemoveMediator ("FriendMediator");
		showMenu (false);
		if(FriendUtil.lightBg != null)
		{
			FriendUtil.lightBg = null;
		}

		if (friendPanel != null)
		{
			friendPanel.dispose ();
			friendPanel = null;
		}
		
		if (nearPlayerPanel != null)
		{
			nearPlayerPanel.dispose ();
			nearPlayerPanel = null;
		}
		
		if (blackFriend != null)
		{
			blackFriend.dispose ();
			blackFriend = null;
		}
		
		if (foesPanel != null)
		{
			foesPanel.dispose ();
            foesPanel = null;
		}
		
		if (findFriendPanel != null)
		{
			findFriendPanel.dispose ();
			findFriendPanel = null;
		}
		
		if (friendManager != null)
		{
			friendManager.dispose ();
			friendManager = null;
		}

		if (menuPanel != null)
		{
			menuPanel.dispose();
			menuPanel = null;
		}

		if (currentSelect != null)
		{
			currentSelect.clean();
			currentSelect = null;
		}
		base.destroy ();
	}

	public void SetButtonListShow (bool show)
	{
		this.buttonList.gameObject.SetActive (show);
	}

	//因为放入字典再取出会失效，所以这里重新获取了
	private void GetPanels ()
	{
		// Returns early until initUI has built the pane. Each panel is re-read by its tab index,
		// and a missing panel leaves the earlier reference unchanged.
		if (tabbed == null)
			return;
		if (tabbed.getPanelByIndex(0) != null)
			friendPanel = tabbed.getPanelByIndex(0).GetComponent<FriendPanel>();
		if (tabbed.getPanelByIndex(1) != null)
			nearPlayerPanel = tabbed.getPanelByIndex(1).GetComponent<NearPlayerPlayer>();
		if (tabbed.getPanelByIndex(2) != null)
			blackFriend = tabbed.getPanelByIndex(2).GetComponent<BlackFriend>();
		if (tabbed.getPanelByIndex(3)!= null)
			foesPanel = tabbed.getPanelByIndex(3).GetComponent<FoesPanel>();
		if (tabbed.getPanelByIndex(4) != null)
			findFriendPanel = tabbed.getPanelByIndex(4).GetComponent<FindFriend>();
		if (tabbed.getPanelByIndex(5) != null)
			friendManager = tabbed.getPanelByIndex(5).GetComponent<FriendManager>();
	}
}
