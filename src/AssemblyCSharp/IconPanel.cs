/*
 * Shows a centered row of clickable notification icons, one per type, and runs a different action
 * for each type when clicked. setData adds an icon or updates the data of an existing one, and
 * every add or remove re-centers the row through autoPos. Clicks go through onClickHandler, which
 * records the clicked button in selectIcon so later dialog callbacks such as ClickOK can remove
 * it. The team icon drains a shared queue in TeamUtil and disappears once that queue is empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
	public class IconPanel
	{
		private GameObject content = null;

		private CustomInlayButton selectIcon;

		/// <summary>
		/// Icons in display order; autoPos lays them out left to right by their index here.
		/// </summary>
		private List<CustomInlayButton> iconList = null;

		/// <summary>
		/// Icon size and horizontal gap in pixels, used by autoPos to space the row; the vertical
		/// gap is not read anywhere in this class.
		/// </summary>
		private int iconWidth = 59;
		private int iconHeight = 59;
		private int iconCrosswiseGap = 10;
		private int iconLengthwaysGap = 10;

		public static string ICON_TEAM = "teamIcon";
		public static string ICON_WEDDING = "weddingIcon";
		public static string ICON_FLUENCY = "fluencyNotice";
		public static string ICON_TRADE = "tradeIcon";


		public IconPanel (GameObject parent)
		{
			iconList = new List<CustomInlayButton> ();

			content = UICreate.createGameObject (parent, 0, 0, 0);
			content.name = "IconPanel";
			content.gameObject.transform.localScale = new Vector3 (1, 1, 1);
		}

		/// <summary>
		/// Holds the invite being answered so the onAccept and onRefuse callbacks can read its team
		/// id after the dialog closes.
		/// </summary>
		private object currentData;

		public void setData (IconVo data)
		{
			// Icons are matched by button name against the type, so a second call for an existing
			// type only replaces its data. Wedding icons skip that match, so each wedding call
			// adds another button.
			CustomInlayButton tmpBtn = getIcon (data.type);
			if (tmpBtn == null || data.type == ICON_WEDDING) {
				CustomInlayButton cusBtn = MainWinUtil.getInlayIcon (content, data.type, data.type, "", "", iconWidth, iconHeight, 10, 20, true);
				cusBtn.onClick = onClickHandler;
				cusBtn.data = data;
				iconList.Add (cusBtn);
			
				autoPos ();

				// Team and trade icons get a shine effect when first created; the team effect is
				// attached by searching the list for the team icon.
				if (data.type == ICON_TEAM) {
					addEffect ();	
				} else if (data.type == ICON_TRADE) {
					UICreate.createEffect (cusBtn.gameObject, UrlManager.ModelPath ("GUI_ZD_shine", "effects"), 0, 0, 0);
				}

			} else {
				tmpBtn.data = data;
			}
		}

		private void addEffect ()
		{
			CustomInlayButton btn = iconList [0];
			// Stops at the first button whose data has the team type; that button gets the effect.
			for (int i = 0; i < iconList.Count; i++) {
				btn = iconList [i];
				IconVo iconVo = btn.data as IconVo;
				if (iconVo.type == ICON_TEAM) {
					break;
				}
			}
			UICreate.createEffect (btn.gameObject, UrlManager.ModelPath ("GUI_ZD_shine", "effects"), 0, 0, 0);
		}

		private void autoPos ()
		{
			int length = iconList.Count;
			// Total row width, centered on zero. For 3 icons: 3*59 + 2*10 = 197, half is 98 by
			// integer division, so x = -98, -29, 40, all at y 50. With no icons the loop does not
			// run.
			int tmpWidth = length * iconWidth + (length - 1) * iconCrosswiseGap;
			for (int i = 0; i < length; i++) {
				CustomInlayButton tmpBtn = iconList [i];
				tmpBtn.setLocation (-(tmpWidth / 2) + i * (iconWidth + iconCrosswiseGap), 50, 0);
			}
		}

		private CustomInlayButton getIcon (string type)
		{
			CustomInlayButton btn = null;
			int len = iconList.Count;
			for (int i = 0; i < len; i++) {
				CustomInlayButton tmp = iconList [i];
				// Compares the button's GameObject name with the type string and returns the first
				// match, or null if none.
				if (tmp.name == type) {
					btn = tmp;
					break;
				}
			}
			return btn;
		}

		private void onClickHandler (GameObject go)
		{
			CustomInlayButton currentIcon = go.GetComponent<CustomInlayButton> ();
			selectIcon = currentIcon;
			IconVo iconVo = currentIcon.data as IconVo;
			// Unity defers Destroy until the end of the frame, so the removed button's name and
			// data can still be read by the checks below.
			if (iconVo.isRemove) {
				removeIcon (iconVo.type);
			}
			if (currentIcon.name == ICON_WEDDING) {
				clickWeddingIcon (iconVo);
			}
			if (currentIcon.name == ICON_TEAM) {
				clickTeamIcon (iconVo);
			}
			if (currentIcon.name == ICON_FLUENCY) {
				MyAlert.getInstance ().showWindow (LanUtil.getValue (107112), OnSureBtn, LanUtil.getValue (107113), null);
			}
			if (currentIcon.name == ICON_TRADE) {
				TradeRespondWindow.getInstance ().showWindow (iconVo.data as string);
			}
		}

		private void OnSureBtn ()
		{
		}
			
		private void clickWeddingIcon (IconVo vo)
		{
			// The wedding prompt only opens in a base scene; elsewhere a short notice is shown
			// instead.
			if (!MapUtil.isBaseScene (PlayerData.getInstance ().data.sceneId)) {
				OperateAlert.getInstance ().show (LanUtil.getValue (110335));
			} else {
				// MyAlert is configured through static fields, so these are set right before
				// showWindow for this dialog.
				MyAlert.align = NGUIText.Alignment.Left;
				MyAlert.cancelEnable = true;
				MyAlert.spaceY = 15;
				MyAlert.getInstance ().showWindow (string.Format (LanUtil.getValue (110336), (vo.data as Proto.ProtoWeddingIcon).wedding_req_name, (vo.data as Proto.ProtoWeddingIcon).wedding_partner_name), ClickOK, "", null, 0, true, 24, 600, 300);
			}
		}

		/// <summary>
		/// Confirming the wedding prompt starts automatic routing to a fixed scene and position,
		/// then removes the icon that was clicked.
		/// </summary>
		private void ClickOK ()
		{
			AutoRouteVO avo = new AutoRouteVO ();
			avo.sceneId = 10400;
			avo.absolute = new Vector2 (6084, 2441);
			avo.action = RolePlayer.SCENE;
			WorldMapUtil.endPoint = avo;
			WorldMapUtil.moveTo (avo);

			GameObject.Destroy (selectIcon.gameObject);
			iconList.Remove (selectIcon);
			autoPos ();
		}

		private void clickTeamIcon (IconVo iconVo)
		{
			// TeamUtil.iconList works as a stack: the newest entry is taken first. The team icon
			// is removed once no entries are left, even though this click still shows the entry it
			// took.
			int count = TeamUtil.iconList.Count;
			Hashtable obj = null;
			if (count > 0) {
				obj = TeamUtil.iconList [count - 1];
				TeamUtil.iconList.RemoveAt (count - 1);
			}
			if (TeamUtil.iconList.Count == 0) {
				removeIcon (ICON_TEAM);
			}
			// Entry type 2 means a team invite, answered through prompt using the proto stored on
			// the icon; any other entry is shown by TeamAlert.
			if (Convert.ToInt32(obj ["type"]) == 2)
				prompt (iconVo.data as Proto.Proto80101501);
			else
				TeamAlert.getInstance ().showWindow (obj);
		}

		private void prompt (Proto.Proto80101501 data)
		{
			currentData = data;
			MyAlert.cancelEnable = true;
			// Changes the OK and cancel labels for this invite dialog, and sets cancelEnable so
			// the dialog offers a cancel button.
			MyAlert.OK_STR = "同意";
			MyAlert.CANCEL_STR = "拒绝";
			MyAlert.getInstance ().showWindow (string.Format ("[1a251b]玩家[ff0000]{0}[-]邀请你加入[ff0000]{1}[-]战队[-]", data.leader_name, data.team_name), onAccept, null, onRefuse);
			
		}

		private void onAccept ()
		{
			// The invite response sends the team id and a code: "1" accepts, onRefuse sends "2".
			AppFacade.getInstance ().SendNotification ("sPeakResponseInvite", new List<object>{ (currentData as Proto.Proto80101501).team_id.ToString (), "1" });
		}

		private void onRefuse ()
		{
			AppFacade.getInstance ().SendNotification ("sPeakResponseInvite", new List<object>{ (currentData as Proto.Proto80101501).team_id.ToString (), "2" });

		}

		public void removeIcon (string type)
		{
			CustomInlayButton btn = getIcon (type);
			if (btn != null) {
				GameObject.Destroy (btn.gameObject); 
				iconList.Remove (btn);
				autoPos ();
			}
	
		}

		public void setLocation (int x, int y, int z = 0)
		{
			content.gameObject.transform.localPosition = new Vector3 (x, y, z);
		}

		public void setVisible (bool isVisible)
		{
			content.gameObject.SetActive (isVisible);
		}

		public void showEverything (bool isShow)
		{
			if (isShow) {
				// Slides the panel to local y -219 when shown and to y -410 when hidden.
				iTween.MoveTo (content.gameObject, iTween.Hash ("position", new Vector3 (0, -219, 0), "time", MainWinUtil.flashShowTime, "islocal", true, "oncomplete", "SwithOutEnd"));

			} else {
				iTween.MoveTo (content.gameObject, iTween.Hash ("position", new Vector3 (0, -410, 0), "time", MainWinUtil.flashHideTime, "islocal", true, "oncomplete", "SwithOutEnd"));

			
			}
		}

	}
}
