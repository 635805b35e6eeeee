/*
 * Shows a paged ranking list with a header row, a tip line and a separate row for the player's own
 * entry. initUI builds the widgets, resets the shared cursor MountainKingUtil.end to 0 and sends
 * "sGetMountainKingRank" for the first page. setMountainKingRankingData handles each reply: it
 * replaces the list for the first page and appends for later pages, then stores the returned
 * cursor. nextPageData asks for the next page, starting from that cursor. The window registers its
 * mediator on start and, on destroy, removes it and unloads the "factionwar" atlas.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using Proto;

namespace AssemblyCSharp
{
	public class MountainKingWindow : Window
	{
		private AppFacade appFacade;
		private MountainKingMediator mediator;
 
		private UILabel title;
		private UILabel indexLabel;
		private UILabel nameLabel;
		private UILabel scoreLabel;
		private UILabel killLabel;
		private UILabel tipsLabel;
			
		private DragList dragList;

		private UISprite titlebg;
		private UISprite allbg;
		private UISprite  titledownbg;
		private UILabel titlelabel;
		private UISprite alldownbg;
		private UISprite cellBg;
		private MountainKingRankCellItem selfCell;

		public MountainKingWindow ()
		{
			// Created in the constructor so that OnStart registers this same mediator instance.
			mediator = new MountainKingMediator (this);
		}
		
		protected override void OnStart ()
		{
			setSize(470, 490);
			setBGStyle("defaultBaseboard0");
			initUI ();
			appFacade = AppFacade.getInstance ();
			AppFacade.getInstance().RegisterMediator (mediator);
	
		}

		protected void initUI()
		{
			titlebg = UICreate.createUISprite (gameObject, "titleBg8", 230, -36);
			titlebg.SetDimensions (350, 38);

			allbg = UICreate.createUISprite (gameObject, "titleBg1", 235, -76);
			allbg.SetDimensions (432, 34);
			allbg.depth = 1;

			titledownbg = UICreate.createUISprite (gameObject, "defaultBaseboard10", 235, -256);
			titledownbg.SetDimensions(432, 392);

			alldownbg = UICreate.createUISprite (titledownbg.gameObject,"defaultBaseboard6", 0, -15);
			alldownbg.SetDimensions (411, 341);

			// Each label, the list, the divider and the self row are created only while their
			// field is null, so these parts are not duplicated if initUI runs again.
			if (title == null) {
				title = UICreate.createLabel (titlebg.gameObject, LanUtil.getValue (211710), 231, -29, 100, 30);

				title.pivot = UIWidget.Pivot.Center ;
				title.effectStyle = UILabel.Effect.None;
				title.fontSize = 24;
				title.depth = 5;

				title.transform.localPosition = new Vector3 (0.0f, -1f, 0.0f);
			}
			if (indexLabel == null) {
				indexLabel = UICreate.createLabel (allbg.gameObject, LanUtil.getValue ("211711"), -188, -1, 100, 30);
				indexLabel.effectStyle = UILabel.Effect.None;
				indexLabel.depth = 5;
			}

			if (nameLabel == null) {
				nameLabel = UICreate.createLabel (allbg.gameObject, LanUtil.getValue ("211712"), 184, -69, 100, 30);
				nameLabel.effectStyle = UILabel.Effect.None;
				nameLabel.depth = 5;
				nameLabel.pivot = UIWidget.Pivot.Center;
				nameLabel.transform.localPosition = new Vector3 (0.0f, -1f, 0.0f);
			}
			
			if (scoreLabel == null) {
				scoreLabel = UICreate.createLabel (allbg.gameObject, LanUtil.getValue ("211713"), 357, -69, 100, 30);
				scoreLabel.effectStyle = UILabel.Effect.None;
				scoreLabel.depth = 5;
				scoreLabel.pivot = UIWidget.Pivot.Right;
				scoreLabel.transform.localPosition = new Vector3 (188.0f, -1f, 0.0f);
			}

			if (tipsLabel == null) {
				tipsLabel = UICreate.createBlackLabel (gameObject, LanUtil.getValue("211714"), 38, -465, 100, 30, 18);
				tipsLabel.effectStyle = UILabel.Effect.None;
				tipsLabel.depth = 5;
			}
			
			
			if (dragList == null) {
				//排行列表
				dragList = new DragList (content, new Vector4 (230, -155, 418, 304), DragList.Horizontal, "dragList");
				dragList.setCell<MountainKingRankCellItem>(37, 630, 1, 1, 315, -18);
				dragList.setLocation(6, -46, -1);
				dragList.setBarLocation(444, -210, -2);
				// Together with autoRefreshNextPageCallBack, this lets the list ask for more rows
				// through nextPageData.
				dragList.isNeedToLoadNextData = true;
				dragList.autoRefreshNextPageCallBack = nextPageData;
				dragList.depth = getParentDepth() + 1;
				dragList.refresh ();
			
			}

			if (cellBg == null) {
			 cellBg = UICreate.createUISprite (gameObject, "cutoffRule2", 230, -405);
			cellBg.SetDimensions (389, 5);
			}


			if (selfCell == null) {
			// The player's own row sits under content rather than inside the DragList, so it is
			// kept apart from the scrolling ranking rows.
			GameObject selfObjet = UICreate.createGameObject (content, 0, -355, 0);
			
			selfCell = selfObjet.AddComponent<MountainKingRankCellItem>();
			
			}

			// Resetting the cursor to 0 marks the next reply as the first page, so
			// setMountainKingRankingData replaces the list rather than appending to it.
			MountainKingUtil.end = 0;
			AppFacade.getInstance ().SendNotification ("sGetMountainKingRank",MountainKingUtil.end);
		}

		public void setMountainKingRankingData(object data)
		{
			// Expects the keys "list" (a List<object> of rows), "self" (the player's row data) and
			// "end" (an int cursor for the next request); a missing or mistyped value throws on
			// the casts below.
			Hashtable info = data  as Hashtable;
		
			if (dragList != null) {
				// The cursor is checked before it is overwritten below, so it still describes the
				// request this reply answers.
				if (MountainKingUtil.end == 0) {
					dragList.setListData ((List<object>)info ["list"]);
				} else {
					dragList.addNewData((List<object>)info ["list"]);
				}
			}

			selfCell.setSelfData (info ["self"]);

			// Example: a first reply with end 20 sets the cursor to 20; nextPageData then requests
			// from 20, and that reply is appended.
			MountainKingUtil.end = (int)info ["end"];

		}

		
		public void  nextPageData()
		{						
			AppFacade.getInstance ().SendNotification ("sGetMountainKingRank",MountainKingUtil.end);
		}

	

		public override void destroy ()
		{
			LoadManager.getInstance ().removeResource (UrlManager.ModelPath ("factionwar", "uiatlas"));
			LoadManager.UnloadUnusedAssets ();
			// Removed by name, so this string must equal the name the mediator registered under.
			AppFacade.getInstance ().RemoveMediator ("MountainKingMediator");
			base.destroy ();

		}

	}

}
