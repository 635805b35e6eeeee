/*
 * Recruit window for a dungeon team. OnStart sizes the window, creates a draggable scroll
 * container whose completion callback builds the rest of the UI, and registers
 * FuBenRecruitMediator so team notifications reach the window. Once built, InviteFriends creates
 * the one-column friend list and sends "sFubenTeamFriend", and the "rFubenTeamFriend" reply
 * returns through the mediator into updateFriend. show registers the same mediator again when it
 * exists, and destroy removes it by name.
 */
using System.Collections;
using System.Collections.Generic;
using Proto;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// 副本招募窗口
	/// </summary>
	public class FuBenRecruitWindow : Window
	{
		private ScrollContainer container;
		private FuBenRecruitMediator mediator;
		private TileList lstRecruit;
        private TileList lstFriend;
		
		protected override void OnStart ()
		{
			base.bg.spriteName = "defaultBaseboard0";
			setSize(465, 500);

			container = UICreate.createScrollContainer (content);
			container.dragable = true;
			container.setSize(405, 310);
			container.setLocation (36, -90, 0);
            container.setDepth(getParentDepth()+1);
			// The labels and friend list are built only after the container reports completion, so
			// lstFriend stays null until initUI has run.
			container.onComplete = initUI;

			// Created with this window as its view; NAME is also the key destroy uses to remove it
			// from the facade.
			mediator = new FuBenRecruitMediator (FuBenRecruitMediator.NAME, this);
			AppFacade.getInstance().RegisterMediator (mediator);
		}
		
		private void initUI(GameObject gameobjec){
			container.dragPanel.disableDragIfFits = true;
            content.transform.localPosition = new Vector3(0, -15, 0);
            UISprite titleSpr = UICreate.createUISprite(content, "titleBg7");
            titleSpr.SetDimensions(340, 36);
            titleSpr.transform.localPosition = new Vector3(232, -20);
            UILabel titleLabel = UICreate.createLabel(content, LanUtil.getValue("102640"), 0, 0, 100, 30, 20);
            titleLabel.pivot = UIWidget.Pivot.Center;
            titleLabel.fontSize = 27;
            titleLabel.transform.localPosition = new Vector3(w/2, -24);

            UISprite defaultBg = UICreate.createUISprite(content, "defaultBaseboard10", 232, -226);
            defaultBg.SetDimensions(420, 364);
            UISprite bgSpr = UICreate.createUISprite(content, "defaultBaseboard3", 232, -226);
            bgSpr.transform.localScale = new Vector3(405, 348, 1);
            UISprite titleBgSpr = UICreate.createUISprite(content, "titleBg1", 232, -73);
            titleBgSpr.SetDimensions(397, 36, 1);
            titleBgSpr.type = UISprite.Type.Sliced;
            titleBgSpr.depth = 0;
            UICreate.createLabel(content, LanUtil.getValue("102600"), 73, -72, 100, 30, 20);
            UICreate.createLabel(content, LanUtil.getValue("102601"), 175, -72, 100, 30, 20);
            UICreate.createLabel(content, LanUtil.getValue("102602"), 280, -72, 100, 30, 20);
            
            InviteFriends();
		}

		/// <summary>
		/// lstRecruit is never assigned in this class, so this does nothing while it is null.
		/// </summary>
		public void updateRecruit(){
			if (lstRecruit == null) return;
			// Copies the team's request list into an ArrayList in the same order, the form
			// setListData takes.
			System.Collections.ArrayList listData = new System.Collections.ArrayList ();
			List<TeamMemVo> requsetList = PlayerData.getInstance ().data.teamVo.requestList;
			int i = 0;
			int length = requsetList.Count;
			for (; i < length; i++) {
				listData.Add(requsetList[i]);
			}
			lstRecruit.setListData(listData);
		}

        /// <summary>
        /// Receives the body of "rFubenTeamFriend", copies each ProtoTeamer into an ArrayList in
        /// order and hands it to lstFriend, which exists only after InviteFriends has run.
        /// </summary>
        public void updateFriend(List<Proto.ProtoTeamer> list)
        {
            System.Collections.ArrayList listData = new System.Collections.ArrayList();

            ProtoTeamer data;
            int i = 0;
            int length = list.Count;
            for (; i < length; i++)
            {
                data = list[i];
                listData.Add(data);
            }
            lstFriend.setListData(listData);
        }

        private void InviteFriends()
        { 
            // The null check stops repeated calls from stacking a second list; the request below
            // is still sent on every call.
            if (lstFriend == null)
            {
                lstFriend = UICreate.createTileList(container.content.gameObject);              
                lstFriend.setCell<RecruitListCell>();
                // One cell per line gives a single column of 225 by 50 RecruitListCell rows.
                lstFriend.maxPerLine = 1;
                lstFriend.cellWidth = 225f;
                lstFriend.cellHeight = 50f;
                container.setBarLocation(new Vector3(395, -150 -3, 0));
            }
            AppFacade.getInstance().SendNotification("sFubenTeamFriend");
        }

        public override void show()
        {
            base.show();
            // Only a window that has run OnStart has a mediator, so showing it again re-registers
            // the listener that destroy removes.
            if (mediator != null) AppFacade.getInstance().RegisterMediator(mediator);
        }

        public override void destroy()
        {

            base.destroy();
            AppFacade.getInstance().RemoveMediator(FuBenRecruitMediator.NAME);
        }
    }
}
