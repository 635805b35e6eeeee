/*
 * Shows a pop-up action menu for one FriendVO. OnStart builds a background and nine buttons once,
 * adds them to buttonList, then applies any VO that setData stored earlier. setData picks which
 * buttons are active from vo.priority, hides emailBtn when mail is closed, and calls autoPos to
 * restack the active buttons and resize the background. Every click goes through onBtnClick, which
 * acts on the stored VO through AppFacade notifications or helper calls and then hides the menu.
 * onFrame also hides the menu after a press that hits a collider outside it.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto;

namespace AssemblyCSharp
{
/// <summary>
/// 好友菜单！私聊，加好友等菜单
/// </summary>
public class FriendMenu : BasePanel
{
	/// <summary>
	/// Created once in OnStart and never replaced. setData decides which buttons are active and
	/// autoPos repositions them, so the setLocation values given at creation are overwritten
	/// whenever setData runs after loading.
	/// </summary>
	private Button chatPrivateBtn;
	private Button teamBtn;
	private Button addFriendBtn;
	private Button delFriendBtn;
	private Button emailBtn;
	private Button checkInfoBtn;
	private Button addBlackBtn;
	private Button delBlackBtn;
	private Button goBtn;
	
	/// <summary>
	/// Sized and placed by autoPos to fit however many buttons are visible.
	/// </summary>
	private UISprite bgImage;
	private UIPanel container;
	private UIPanel uiPanel;

	/// <summary>
	/// OnStart overwrites both from the button size: BG_WIDTH = 112 + 40 = 152 and BG_HEIGHT = 45*5
	/// + 45 + 5 = 275. autoPos uses BG_WIDTH as the background width.
	/// </summary>
	public int BG_WIDTH = 150;
	public int BG_HEIGHT = 0;

	/// <summary>
	/// Every button is resized to 112 x 45 and centred at x = 112/2 = 56, and autoPos spaces rows
	/// 45 + 5 = 50 units apart.
	/// </summary>
	private int BTN_WIDTH = 112;
	private int BTN_HEIGHT = 45;

	/// <summary>
	/// Captions are fetched from LanUtil in the constructor, so they exist before OnStart builds
	/// the buttons.
	/// </summary>
	private string CHAT_PRIVATE = "";
	private string TEAM = "";
	private string ADD_FRIEND = "";
	private string EMAIL = "";
	private string CHECK_INFO = "";
	private string ADD_BLACK = "";
	private string DEL_FRIEND = "";
	private string DEL_BLACK = "";

	/// <summary>
	/// The entry the menu acts on. setData may store it before OnStart has run, and OnStart then
	/// applies it through setData at its end.
	/// </summary>
	private FriendVO vo;
	/// <summary>
	/// Filled in creation order, which autoPos uses as the top-to-bottom order of the visible
	/// buttons.
	/// </summary>
	private List<Button> buttonList;
	
	/// <summary>
	/// Kept so setDepth can be called before uiPanel exists; OnStart passes it to setDepth once the
	/// panel is added.
	/// </summary>
	public int depth = 0;
	
	public FriendMenu () : base()
	{
		buttonList = new List<Button> ();
		
		CHAT_PRIVATE = LanUtil.getValue ("100018");
		TEAM = LanUtil.getValue ("100019");
		ADD_FRIEND = LanUtil.getValue ("100020");
		EMAIL = LanUtil.getValue ("100021");
		CHECK_INFO = LanUtil.getValue ("100022");
		ADD_BLACK = LanUtil.getValue ("100023");
		DEL_FRIEND= LanUtil.getValue ("100024");
		DEL_BLACK = LanUtil.getValue ("100025");
	}
	
	public void setDepth (int d)
	{
		depth = d;
		if (uiPanel != null)
			uiPanel.depth = d;
	}
	
	/// <summary>
	/// False until OnStart has built the buttons; while it is false, setData only stores the VO.
	/// </summary>
	private bool isLoadFinish = false;
	/// <summary>
	/// Set on the first left press seen by onFrame and cleared only by setData, so each setData
	/// allows one outside-click test.
	/// </summary>
	private bool isClick = false;
	protected override void OnStart ()
	{
		// The menu gets its own UIPanel so setDepth can layer it as a whole.
		uiPanel = gameObject.AddComponent <UIPanel> ();
		uiPanel.widgetsAreStatic = true;
		// onFrame counts a hit on a collider with this name as a click inside the menu.
		gameObject.name = "FriendMenu";
		setDepth (depth);
		if (bgImage == null) {
			bgImage = UICreate.createUISprite (gameObject, "defaultBaseboard0", BTN_WIDTH / 2, -100, null, null);
			bgImage.depth = NGUITools.CalculateNextDepth (gameObject);
		}
	
		if (chatPrivateBtn == null) {
			// Each button is created with placeholder geometry and then resized. It takes the next
			// depth under this object, so later widgets draw above the background.
			chatPrivateBtn = UICreate.createButton (gameObject, "button", 0, 0, 125, 60, 24);
			chatPrivateBtn.setText (CHAT_PRIVATE);
			chatPrivateBtn.setLocation (BTN_WIDTH / 2, 0, 0);
			chatPrivateBtn.setSize (BTN_WIDTH , BTN_HEIGHT);
			chatPrivateBtn.name = "chatPrivateBtn";
			chatPrivateBtn.onClick = onBtnClick;
			chatPrivateBtn.setDepth (NGUITools.CalculateNextDepth (gameObject));
			chatPrivateBtn.FontSize = 20;
			buttonList.Add (chatPrivateBtn);
		}

		if (teamBtn == null) {
			teamBtn = UICreate.createButton (gameObject, "button", 0, 0, 125, 60, 24);
			teamBtn.setText (TEAM);
			teamBtn.setLocation (BTN_WIDTH / 2, -BTN_HEIGHT - 5, 0);
			teamBtn.setSize (BTN_WIDTH, BTN_HEIGHT);
			teamBtn.name = "teamBtn";
			teamBtn.onClick = onBtnClick;
			teamBtn.FontSize = 20;
			teamBtn.setDepth (NGUITools.CalculateNextDepth (gameObject));
			buttonList.Add (teamBtn);
		}

		if (addFriendBtn == null) {
			addFriendBtn = UICreate.createButton (gameObject, "button", 0, 0, 125, 60, 24);
			addFriendBtn.setText (ADD_FRIEND);
			addFriendBtn.setLocation (BTN_WIDTH / 2, -BTN_HEIGHT * 2 - 10, 0);
			addFriendBtn.setSize (BTN_WIDTH, BTN_HEIGHT);
			addFriendBtn.name = "addFriendBtn";
			addFriendBtn.onClick = onBtnClick;
			addFriendBtn.setDepth (NGUITools.CalculateNextDepth (gameObject));
			addFriendBtn.FontSize = 20;
			buttonList.Add (addFriendBtn);
		}

		if (delFriendBtn == null) {
			delFriendBtn = UICreate.createButton (gameObject, "button", 0, 0, 125, 60, 24);
			delFriendBtn.setText (DEL_FRIEND);
			delFriendBtn.setLocation (BTN_WIDTH / 2, -BTN_HEIGHT * 2 - 10, 0);
			delFriendBtn.setSize (BTN_WIDTH, BTN_HEIGHT);
			delFriendBtn.name = "delFriendBtn";
			delFriendBtn.onClick = onBtnClick;
			delFriendBtn.setDepth (NGUITools.CalculateNextDepth (gameObject));
			delFriendBtn.FontSize = 20;
			buttonList.Add (delFriendBtn);
		}

		if (emailBtn == null) {
			emailBtn = UICreate.createButton (gameObject, "button", 0, 0, 125, 60, 24);
			emailBtn.setText (EMAIL);
			emailBtn.setLocation (BTN_WIDTH / 2, -BTN_HEIGHT * 3 - 15, 0);
			emailBtn.setSize (BTN_WIDTH, BTN_HEIGHT);
			emailBtn.name = "emailBtn";
			emailBtn.onClick = onBtnClick;
			emailBtn.setDepth (NGUITools.CalculateNextDepth (gameObject));
			emailBtn.FontSize = 20;
			buttonList.Add (emailBtn);
		}
		
		if (checkInfoBtn == null) {
			checkInfoBtn = UICreate.createButton (gameObject, "button", 0, 0, 125, 60, 24);
			checkInfoBtn.setText (CHECK_INFO);
			checkInfoBtn.setLocation (BTN_WIDTH / 2, -BTN_HEIGHT * 4 - 20, 0);
			checkInfoBtn.setSize (BTN_WIDTH, BTN_HEIGHT);
			checkInfoBtn.name = "checkInfoBtn";
			checkInfoBtn.onClick = onBtnClick;
			checkInfoBtn.setDepth (NGUITools.CalculateNextDepth (gameObject));
			checkInfoBtn.FontSize = 20;
			buttonList.Add (checkInfoBtn);
		}
		
		if (addBlackBtn == null) {
			addBlackBtn = UICreate.createButton (gameObject, "button", 0, 0, 125, 60, 24);
			addBlackBtn.setText (ADD_BLACK);
			addBlackBtn.setLocation (BTN_WIDTH / 2, -BTN_HEIGHT * 5 - 25, 0);
			addBlackBtn.setSize (BTN_WIDTH, BTN_HEIGHT);
			addBlackBtn.name = "addBlackBtn";
			addBlackBtn.onClick = onBtnClick;
			addBlackBtn.setDepth (NGUITools.CalculateNextDepth (gameObject));
			addBlackBtn.FontSize = 20;
			buttonList.Add (addBlackBtn);
		}

		if (delBlackBtn == null) {
			delBlackBtn = UICreate.createButton (gameObject, "button", 0, 0, 125, 60, 24);
			delBlackBtn.setText (DEL_BLACK);
			delBlackBtn.setLocation (BTN_WIDTH / 2, -BTN_HEIGHT * 5 - 5, 0);
			delBlackBtn.setSize (BTN_WIDTH, BTN_HEIGHT);
			delBlackBtn.name = "delBlackBtn";
			delBlackBtn.onClick = onBtnClick;
			delBlackBtn.setDepth (NGUITools.CalculateNextDepth (gameObject));
			delBlackBtn.FontSize = 20;
			buttonList.Add (delBlackBtn);
		}
		
		if (goBtn == null) {
			goBtn = UICreate.createButton (gameObject, "button", 0, 0, 125, 60, 24);
			goBtn.setText (LanUtil.getValue ("100072"));
			goBtn.setLocation (BTN_WIDTH / 2, -BTN_HEIGHT * 5 - 5, 0);
			goBtn.setSize (BTN_WIDTH, BTN_HEIGHT);
			goBtn.name = "goBtn";
			goBtn.onClick = onBtnClick;
			goBtn.setDepth (NGUITools.CalculateNextDepth (gameObject));
			goBtn.FontSize = 20;
			buttonList.Add (goBtn);
		}

		BG_WIDTH = BTN_WIDTH + 40;
		BG_HEIGHT = BTN_HEIGHT * 5 + BTN_HEIGHT + 5;
		isLoadFinish = true;

		// Applies a VO stored before loading. With a null VO every button stays active, apart from
		// emailBtn when mail is closed, and autoPos stacks them all.
		setData (vo);
	}
	
	/// <summary>
	/// Picks the action by the GameObject name set in OnStart, so a renamed button falls through
	/// the switch. All actions read the stored vo. When it is null no action runs, but the menu
	/// still hides.
	/// </summary>
	private void onBtnClick (GameObject btn)
	{
		if (vo != null) {
			switch (btn.name) {
			case "chatPrivateBtn":
				// The friend module is closed before the private chat opens for this id and name.
				AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("friend", 0, ModuleParam.ACTION_CLOSE));
                PrivateChatVO chatVo = new PrivateChatVO();
                chatVo.roleID = vo.id.ToString();
                chatVo.roleName = vo.name;
				AppFacade.getInstance ().SendNotification ("chatOpenPrivtae", chatVo);
				break;
			case "teamBtn":	
				TeamUtil.createTeam (vo.id);
				break;
			case "addFriendBtn":
                FriendUtil.addTo(vo.id, FriendUtil.TYPE_GOODFRIEND);
				break;
			case "delFriendBtn":
				// Deletion is posted as a list of ids, here holding just this one.
				List<long> delIds = new List<long> ();
				delIds.Add (vo.id);
				AppFacade.getInstance ().SendNotification ("sDelFriend", delIds);
				break;
			case "emailBtn":
				// The recipient is handed over through a static field that is set before the mail
				// module is opened.
				WriteMailPane.sendNameStr = vo.name;
				AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("writeMail", 0, ModuleParam.ACTION_AUTO));
				break;
			case "checkInfoBtn":			
				// Both static fields are set before the menuOpen notice for the other-player view.
				// The friend window's button list is hidden first if that window exists.
				OtherPlayerData.currentWantLookRoleID = vo.id;
				OtherPlayerData.lookType = 2;

                if (FriendWindow.instance) FriendWindow.instance.SetButtonListShow(false);
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("otherPlayerInfo", 0, ModuleParam.ACTION_AUTO));

                break;
			case "addBlackBtn":
                FriendUtil.addTo(vo.id, FriendUtil.TYPE_BLACK);
				break;
			case "delBlackBtn":				
				List<long> delBlackIds = new List<long> ();
				delBlackIds.Add (vo.id);
				AppFacade.getInstance ().SendNotification ("sDelBlack", delBlackIds);
				break;
			case "goBtn":
				// In the foes window the button posts sGoToFoe only for an online target and shows
				// an alert otherwise. In any other window it stops HookControl, routes to the
				// entry's scene and position through WorldMapUtil, and then closes the friend
				// module.
				if (FriendUtil.currentWinIndex == FriendUtil.TYPE_FOES_WINDOW) {
                    if (vo.isOnline)
					{
						AppFacade.getInstance().SendNotification("sGoToFoe",vo.id);
					}
					else
					{	
						OperateAlert.getInstance().show(LanUtil.getValue("100078"));
					}
				} else {
					HookControl.Instance.Stop ();
					WorldMapUtil.endPoint = new AutoRouteVO () {
                        absolute = new Vector2 (vo.posX, vo.posY),
						sceneId = vo.sceneId
					};
					WorldMapUtil.moveTo (WorldMapUtil.endPoint);
					AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("friend", -1, ModuleParam.ACTION_CLOSE));
				}
				break;
			}
		}
		// Hides the menu after every click, whether or not an action ran.
		gameObject.SetActive (false);
	}
	
	private RaycastHit hit;
	/// <summary>
	/// Hides the menu when the tested press lands on a collider within 100 units that is neither a
	/// child of this menu nor named FriendMenu. A press that hits no collider leaves the menu open.
	/// A press on a menu button also keeps it open here, so onBtnClick can act and then hide it.
	/// </summary>
	public override void onFrame ()
	{
		if (Input.GetMouseButton (0)&&!isClick) {
			isClick = true;
			Ray ray = UICamera.mainCamera.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (ray, out hit, 100f)) {
				if (hit.collider != null && (hit.transform.IsChildOf (transform) || hit.collider.name == "FriendMenu")) {					
				} else {
					gameObject.SetActive (false);
				}
			}
		}
	}
	
	/// <summary>
	/// Stores the VO and re-arms onFrame before any load check. Each priority from 1 to 6 selects a
	/// fixed set of buttons; any other priority, or a null VO, keeps the current active states. For
	/// example, priority 3 shows only checkInfoBtn and delBlackBtn, which makes two rows.
	/// </summary>
	public override void setData (object data)
	{
		
		vo = data as FriendVO;
		isClick = false;
		if (!isLoadFinish)
			return;
		
		if (vo != null) {
			if (vo.priority == 1) {
				chatPrivateBtn.gameObject.SetActive (true);
				teamBtn.gameObject.SetActive (true);
				addFriendBtn.gameObject.SetActive (false);
				delFriendBtn.gameObject.SetActive (true);
				emailBtn.gameObject.SetActive (true);
				checkInfoBtn.gameObject.SetActive (true);
				addBlackBtn.gameObject.SetActive (true);
				delBlackBtn.gameObject.SetActive (false);
				goBtn.gameObject.SetActive (false);
			} else if (vo.priority == 2) {
				chatPrivateBtn.gameObject.SetActive (true);
				teamBtn.gameObject.SetActive (true);
				addFriendBtn.gameObject.SetActive (true);
				delFriendBtn.gameObject.SetActive (false);
				emailBtn.gameObject.SetActive (true);
				checkInfoBtn.gameObject.SetActive (true);
				addBlackBtn.gameObject.SetActive (true);
				delBlackBtn.gameObject.SetActive (false);
				goBtn.gameObject.SetActive (false);
			} else if (vo.priority == 3) {
				chatPrivateBtn.gameObject.SetActive (false);
				teamBtn.gameObject.SetActive (false);
				addFriendBtn.gameObject.SetActive (false);
				delFriendBtn.gameObject.SetActive (false);
				emailBtn.gameObject.SetActive (false);
				checkInfoBtn.gameObject.SetActive (true);
				addBlackBtn.gameObject.SetActive (false);
				delBlackBtn.gameObject.SetActive (true);
				goBtn.gameObject.SetActive (false);
			} else if (vo.priority == 4) {
				chatPrivateBtn.gameObject.SetActive (false);
				teamBtn.gameObject.SetActive (false);
				addFriendBtn.gameObject.SetActive (true);
				delFriendBtn.gameObject.SetActive (false);
				emailBtn.gameObject.SetActive (false);
				checkInfoBtn.gameObject.SetActive (true);
				addBlackBtn.gameObject.SetActive (false);
				delBlackBtn.gameObject.SetActive (false);
				goBtn.gameObject.SetActive (false);
			} else if (vo.priority == 5) {
				chatPrivateBtn.gameObject.SetActive (false);
				teamBtn.gameObject.SetActive (false);
				addFriendBtn.gameObject.SetActive (false);
				delFriendBtn.gameObject.SetActive (false);
				emailBtn.gameObject.SetActive (false);
				checkInfoBtn.gameObject.SetActive (true);
				addBlackBtn.gameObject.SetActive (false);
				delBlackBtn.gameObject.SetActive (false);
				goBtn.gameObject.SetActive (true);
			} else if (vo.priority == 6) {
				chatPrivateBtn.gameObject.SetActive (true);
				teamBtn.gameObject.SetActive (true);
				addFriendBtn.gameObject.SetActive (true);
				delFriendBtn.gameObject.SetActive (false);
				emailBtn.gameObject.SetActive (false);
				checkInfoBtn.gameObject.SetActive (true);
				addBlackBtn.gameObject.SetActive (false);
				delBlackBtn.gameObject.SetActive (false);
				goBtn.gameObject.SetActive (true);
			}
		}

        // Runs after the priority table, so when mail is closed emailBtn is hidden for every
        // priority.
        if (!MainWinUtil.isOpenMail) emailBtn.gameObject.SetActive(false);
		autoPos ();
	}
	/// <summary>
	/// Places each active button in buttonList order and fits the background to the count n. Five
	/// and six rows use fixed sizes; any other count uses height 360*n/6 at y = -22, so n = 2 gives
	/// 120 and n = 9 gives 540. Priority 1 shows six buttons, giving 326 at y = -125. With mail
	/// closed it drops to five, giving 278 at y = -99.
	/// </summary>
	private void autoPos ()
	{
		int visibleCount = 0;
		for (int i = 0; i < buttonList.Count; i++) {
			if (NGUITools.GetActive (buttonList [i].gameObject)) {
				// The k-th visible button goes to y = -50k: 0, -50, -100, and so on.
				buttonList [i].setLocation (BTN_WIDTH / 2, -BTN_HEIGHT * visibleCount - visibleCount * 5, 0);
				visibleCount ++;
			}
		}
		
		if (visibleCount == 6) {
			bgImage.transform.localPosition = new Vector3 (BTN_WIDTH / 2, -125, 0);
			bgImage.SetDimensions (BG_WIDTH, 326);
		} else if (visibleCount == 5) {
			bgImage.transform.localPosition = new Vector3 (BTN_WIDTH / 2, -99, 0);
			bgImage.SetDimensions (BG_WIDTH, 278);
		} else {
			bgImage.transform.localPosition = new Vector3 (BTN_WIDTH / 2, -22, 0);
			bgImage.SetDimensions (BG_WIDTH, 360 * visibleCount / 6);
		}
		
		bgImage.transform.localScale = new Vector3 (1, 1, 1);
	}
}
}
