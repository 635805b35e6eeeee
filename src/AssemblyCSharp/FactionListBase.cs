/*
 * Shows one page of leagues at a time in a scrolling list and loads further pages as the list
 * reaches its end. FactionLisCell is one row: it shows a ProtoLeagueItem's rank, name, level and
 * force, and its button sends "sEnterOtherFaction" with that league's index. FactionListBase
 * builds the DragList once in OnStart. When the list reaches its end, it calls refreshCallBack,
 * which advances the page counter and calls the virtual reqData. Subclasses send the request in
 * reqData, and the reply comes back through setData, which replaces the rows for page 1 and
 * appends them for any later page.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Proto;

namespace AssemblyCSharp
{
	public class FactionLisCell : DragListCell
	{
		private UILabel lblNo;
		private UILabel lblName;
		private UILabel lblLvl;
		private UILabel lblBattle;
		private Button btnEnter;

		protected override void createChildren ()
		{
			base.createChildren ();

			UICreate.createUISprite (this.gameObject, "defaultBaseboard13", 0, 0).SetDimensions (875, 56);
			lblNo = UICreate.createNormalLabel (gameObject, "1", -341, 7, 100, 30, 20);	
			lblName = UICreate.createNormalLabel (gameObject, LanUtil.getValue (107489), 0, 0, 200, 30, 20);	
			lblName.pivot = UIWidget.Pivot.Center;
			lblName.transform.localPosition = new Vector3 (-162, 0, -1);
			lblLvl = UICreate.createNormalLabel (gameObject, "55", -13, 7, 100, 30, 20);	
			lblBattle = UICreate.createNormalLabel (gameObject, "100096", 114, 7, 100, 30, 20);	

			btnEnter = UICreate.createButton (gameObject, LanUtil.getValue (110266), 330, 0, 106, 52, 24);
			btnEnter.effectStyle (UILabel.Effect.None, new Color (96 / 255.0f, 36 / 255.0f, 0));
			btnEnter.setDepth (1);
			btnEnter.onClick = enter;
		}

		private void enter (GameObject g)
		{
			// Casts the row's bound data to ProtoLeagueItem and sends only its league_index as the
			// notification body.
			AppFacade.getInstance ().SendNotification ("sEnterOtherFaction", (data as ProtoLeagueItem).league_index);
		}

		protected override void setData (object obj)
		{
			ProtoLeagueItem data = obj as ProtoLeagueItem;

			lblNo.text = data.rank_index + "";
			// A null league name is shown as an empty string instead of being passed to the label.
			lblName.text = data.league_name == null ? "" : data.league_name;
			lblLvl.text = data.league_lvl + "";
			lblBattle.text = data.league_force + "";

			// Rows whose league_index matches the player's own faction index have all four labels
			// turned green.
			if (data.league_index == PlayerData.getInstance ().data.factionVo.index)
			{
				lblNo.color = lblName.color = lblLvl.color = lblBattle.color = Color.green;
			}
		}
	}

	public class FactionListBase : Window
	{
		public DragList dragList;
		public int totalPage;
		/// <summary>
		/// Pages are numbered from 1, and page 1 is the value that makes setData replace the list
		/// instead of appending to it.
		/// </summary>
		public int currentPageIndex = 1;

		public FactionListBase ()
		{}

		public void hide ()
		{
			gameObject.SetActive (false);
		}

		protected override void OnLaterStart ()
		{
			base.OnLaterStart ();
			// Moves the window by half its width to the left and half its height up, with z set to
			// -10.
			setLocation (-w / 2, h / 2, -10);
		}

		public void callShow ()
		{
			show ();
			gameObject.SetActive (true);
		}

		protected override void OnStart ()
		{
			setSize (978, 510);
			// The null check keeps a repeated OnStart from building a second list on the same
			// window.
			if (dragList == null)
			{
				dragList = new DragList (gameObject, new Vector4 (432, -174, 890, 370), DragList.Horizontal, "dragList");
				dragList.setLocation (63, -150, 0);
				dragList.setBarLocation (779, -275, 0);
				dragList.isNeedToLoadNextData = true;
				dragList.autoRefreshNextPageCallBack = refreshCallBack;
				dragList.setAutoRefreshPos (323, -435);
				dragList.depth = getParentDepth () + 1;
			}
		}

		public void refreshCallBack ()
		{
			// The counter is increased before the check. With totalPage 3 and currentPageIndex 3,
			// it becomes 4, no request is sent and the alert is shown. It stays at 4 until a later
			// setData overwrites it.
			++currentPageIndex;
			if (currentPageIndex <= totalPage)
			{
				reqData ();
			}
			else
			{
				OperateAlert.getInstance ().show (LanUtil.getValue (7));
			}
		}

		public virtual void setData (Hashtable result)
		{
			if (dragList != null)
			{
				// The server's page numbers replace the local counter. Both values are unboxed
				// with an int cast, so the Hashtable must hold boxed ints under "pageNow" and
				// "totalPages".
				currentPageIndex = (int)result ["pageNow"];
				totalPage = (int)result ["totalPages"];
				// Page 1 replaces every row. Any other page is appended to the rows already
				// loaded.
				if (currentPageIndex == 1)
				{
					dragList.setListData (result ["list"] as List<object>);
				}
				else
				{
					dragList.addNewData (result ["list"] as List<object>);
				}
				dragList.refresh ();
			}
		}

		public void test ()
		{
			List<object> l = new List<object> ();
			for (int i = 0; i < 20; ++i)
			{
				FactionVo data = new FactionVo ();
				data.indexShow = i + 1;
				data.index = i + 1;
				data.name = "name";
				data.lvl = 1;
				data.leaderName = "leaderName";
				data.count = 50;
				data.fighting = 230000;
				l.Add (data);
			}

			dragList.setListData (l);
		}

		public override void destroy ()
		{
			base.destroy ();
			// After the base teardown, turns the player back on in the siege action window, if
			// that window exists.
			if (FactionSiegeActionWindow.Instance != null) FactionSiegeActionWindow.Instance.SetPlayerActive (true);
		}

		public void dispose ()
		{
			destroy ();
		}

		/// <summary>
		/// Empty here. Subclasses send the page request in this method, and the server's reply is
		/// expected to reach setData.
		/// </summary>
		public virtual void reqData ()
		{}
	}
}
