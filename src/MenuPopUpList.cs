/*
 * Keeps one lazily built pop-up under the window UI root. On each showWindow it swaps its buttons
 * for the set of the menu type, stacks them downward and sizes the backdrop to fit. The player
 * record given there is kept until a button is clicked. The click then becomes a chat
 * notification, a team or friend call, an info window request or a peak-team notification carrying
 * the role id, and the menu hides itself.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Pop-up menu of what can be done to another player (MenuListVO); its buttons depend on the
/// menu type: a plain player or a faction member (chat, team, friend, info), a peak contest
/// player (info), a teammate, and a teammate seen by the team leader (also kick and make leader).
/// A button acts, then the menu hides.
/// </summary>
public class MenuPopUpList : MonoBehaviour
{
	public const int T_DEFAULT = 0;
	public const int T_FACTION_MEMBER = 1;
	public const int T_PEAK_VS_DEFAULT = 2;
	public const int T_PEAK_VS_TEAMER = 3;
	public const int T_PEAK_VS_LEAdER = 4;

	private const int BTN_WIDTH = 112;
	private const int BTN_HEIGHT = 45;

	/// <summary>
	/// Cleared in OnDestroy so the next getInstance builds a new menu instead of returning a
	/// destroyed one.
	/// </summary>
	private static MenuPopUpList instance;

	private MenuListVO vo;
	private UISprite bg;
	private List<Button> buttons = new List<Button> ();

	public static MenuPopUpList getInstance ()
	{
		if (instance == null) {
			instance = UICreate.create<MenuPopUpList> (DataUtils.getWindowUIGo, 0f, 0f, 0f);
			instance.name = "MenuPopUpList";
			instance.gameObject.AddComponent<UIPanel> ().depth = PopupUtil.getNewDepth ();
			instance.bg = UICreate.createUISprite (instance.gameObject, "defaultBaseboard0", BTN_WIDTH / 2, 0f);
			instance.bg.name = "bg";
		}
		return instance;
	}

	void OnDestroy ()
	{
		if (instance == this)
			instance = null;
	}

	/// <summary>Shows the buttons of the menu type for the player.</summary>
	public void showWindow (int type, MenuListVO vo)
	{
		this.vo = vo;
		gameObject.SetActive (true);
		// The old buttons go first, so buttons.Count starts at 0 and addButton places the new set
		// from the top.
		foreach (Button b in buttons)
			Destroy (b.gameObject);
		buttons.Clear ();
		switch (type) {
		case T_PEAK_VS_DEFAULT:
			addButton ("checkInfoBtn", LanUtil.getValue ("100022"));
			break;
		case T_PEAK_VS_TEAMER:
			addButton ("chatPrivateBtn", LanUtil.getValue ("100018"));
			addButton ("checkInfoBtn", LanUtil.getValue ("100022"));
			break;
		case T_PEAK_VS_LEAdER:
			addButton ("chatPrivateBtn", LanUtil.getValue ("100018"));
			addButton ("checkInfoBtn", LanUtil.getValue ("100022"));
			addButton ("assignBtn", LanUtil.getValue ("移交队长"));
			addButton ("kickBtn", LanUtil.getValue ("踢出队伍"));
			break;
		// Also covers T_DEFAULT, T_FACTION_MEMBER and any unknown type.
		default:
			addButton ("chatPrivateBtn", LanUtil.getValue ("100018"));
			addButton ("teamBtn", LanUtil.getValue ("100019"));
			addButton ("addFriendBtn", LanUtil.getValue ("100020"));
			addButton ("checkInfoBtn", LanUtil.getValue ("100022"));
			break;
		}
		// Each button takes 50 units of height. With four buttons at y 0, -50, -100 and -150, the
		// backdrop centres on -75 and is 220 tall and 152 wide.
		bg.transform.localPosition = new Vector3 (BTN_WIDTH / 2, -(buttons.Count - 1) * (BTN_HEIGHT + 5) / 2f, 0f);
		bg.SetDimensions (BTN_WIDTH + 40, buttons.Count * (BTN_HEIGHT + 5) + 20);
	}

	private void addButton (string name, string text)
	{
		Button btn = UICreate.createButton (gameObject, text, BTN_WIDTH / 2, -buttons.Count * (BTN_HEIGHT + 5), BTN_WIDTH, BTN_HEIGHT, 20);
		btn.name = name;
		btn.setText (text);
		btn.setDepth (1);
		btn.onClick = onBtnClick;
		buttons.Add (btn);
	}

	private void onBtnClick (GameObject btn)
	{
		if (vo != null) {
			switch (btn.name) {
			case "chatPrivateBtn":
				PrivateChatVO chatVo = new PrivateChatVO ();
				chatVo.roleID = vo.roleID.ToString ();
				chatVo.roleName = vo.roleName;
				AppFacade.getInstance ().SendNotification ("chatOpenPrivtae", chatVo);
				break;
			case "teamBtn":
				TeamUtil.createTeam (vo.roleID);
				break;
			case "addFriendBtn":
				FriendUtil.addTo (vo.roleID, FriendUtil.TYPE_GOODFRIEND);
				break;
			case "checkInfoBtn":
				// The role and look type are stored in OtherPlayerData before the info window is
				// asked for, and ACTION_AUTO closes that window instead if it is already showing.
				OtherPlayerData.currentWantLookRoleID = vo.roleID;
				OtherPlayerData.lookType = 2;
				AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("otherPlayerInfo", 0, ModuleParam.ACTION_AUTO));
				break;
			case "assignBtn":
				AppFacade.getInstance ().SendNotification ("sPeakAssignTeamer", vo.roleID);
				break;
			case "kickBtn":
				AppFacade.getInstance ().SendNotification ("sPeakKickedTeam", vo.roleID);
				break;
			}
		}
		// Runs even when no player record is set, so every click hides the menu.
		gameObject.SetActive (false);
	}
}
