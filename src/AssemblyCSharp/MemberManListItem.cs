/*
 * List cell for one faction member row: name, level, donation, power and last-online labels, a
 * manage button, and a leader or assistant-leader icon. createChildren builds the widgets and
 * routes a click on the row to onAllClick, which opens a MenuPopUpList for anyone but the current
 * player. The manage button instead sends the row's MemberItemVO as "showFactionMenu". setData
 * fills the labels, resets colors, toggles the rank icons and shows the manage button according to
 * the current player's rank. clean hands the widgets back to UIPool or cleans the icons.
 */
using UnityEngine;
using AssemblyCSharp;
namespace AssemblyCSharp {
	public class MemberManListItem : DragListCell {
	

		private UILabel nameLabel;
		private UILabel lvLabel;
		private UILabel donateLabel;
		private UILabel fightingLabel;
		private UILabel onLineLabel;
		private Button manBtn;
		/// <summary>
		/// The last member given to setData; both click handlers read it.
		/// </summary>
		private MemberItemVO itemData;
		private UISprite bg;
		private UIAtlasSimpleBg assLeader_sign;		//副盟主图标
		private UIAtlasSimpleBg leader_sign;		//盟主图标
		/// <summary>
		/// Default label color, captured from the newly created name label and used to undo the
		/// green highlight.
		/// </summary>
		private Color labelColor;

		public MemberManListItem()
		{
		}
	
		protected override void createChildren () {
			// The row click handler is assigned before base.createChildren runs.
			onClick = onAllClick;
			base.createChildren();
			if (bg == null) {
				bg = UICreate.createUISprite (base.gameObject, "defaultBaseboard13", 0, 0);
				bg.depth = NGUITools.CalculateNextDepth (base.gameObject);
				bg.transform.localPosition = new Vector3 (214, 0, 0.2f);
				bg.SetDimensions (656, 29);
			}
			
			if (nameLabel == null) {
				nameLabel = UICreate.createLabel (base.gameObject, "", 0, 0, 100, 30, 20);
				nameLabel.depth = NGUITools.CalculateNextDepth(base.gameObject);
				nameLabel.name = "nameLabel";
				nameLabel.pivot = UIWidget.Pivot.Left;
				nameLabel.alignment = NGUIText.Alignment.Left;
				nameLabel.depth = NGUITools.CalculateNextDepth(base.gameObject);
				nameLabel.transform.localPosition = new Vector3 (- 74, -2);
				nameLabel.effectStyle = UILabel.Effect.None;
				labelColor = nameLabel.color;
			}
			if (lvLabel == null) {
				lvLabel = UICreate.createLabel (base.gameObject, "", 0, 0, 100, 30, 20);
				lvLabel.depth = NGUITools.CalculateNextDepth(base.gameObject);
				lvLabel.name = "lvLabel";
				lvLabel.pivot = UIWidget.Pivot.Center;
				lvLabel.transform.localPosition = new Vector3 (68, -2);
				lvLabel.depth = NGUITools.CalculateNextDepth(base.gameObject);
				lvLabel.effectStyle = UILabel.Effect.None;
			}
			
			
			if (donateLabel == null) {
				donateLabel = UICreate.createLabel (base.gameObject, "", 0, 0, 100, 30, 20);
				donateLabel.depth = NGUITools.CalculateNextDepth(base.gameObject);
				donateLabel.name = "donateLabel";
				donateLabel.pivot = UIWidget.Pivot.Center;
				donateLabel.transform.localPosition = new Vector3 (182, -2);
				donateLabel.depth = NGUITools.CalculateNextDepth(base.gameObject);
				donateLabel.effectStyle = UILabel.Effect.None;
			}
			
			if (fightingLabel == null) {
				fightingLabel = UICreate.createLabel (base.gameObject, "", 0, 0, 100, 30, 20);
				fightingLabel.depth = NGUITools.CalculateNextDepth(base.gameObject);
				fightingLabel.name = "fightingLabel";
				fightingLabel.pivot = UIWidget.Pivot.Center;
				fightingLabel.transform.localPosition = new Vector3 (302, -2);
				fightingLabel.depth = NGUITools.CalculateNextDepth(base.gameObject);
				fightingLabel.effectStyle = UILabel.Effect.None;
			}
			
			if (onLineLabel == null) {
				onLineLabel = UICreate.createLabel (base.gameObject, "", 0, 0, 100, 30, 20);
				onLineLabel.depth = NGUITools.CalculateNextDepth(base.gameObject);
				onLineLabel.name = "onLineLabel";
				onLineLabel.transform.localPosition = new Vector3 (378, -2);
				onLineLabel.depth = NGUITools.CalculateNextDepth(base.gameObject);
				onLineLabel.effectStyle = UILabel.Effect.None;
			}

			if (manBtn == null) {
				manBtn = UICreate.createButton (base.gameObject, "button", 0, 0, 125, 60, 22);
				// FactionMenu.onFrame checks for this name, so a press on this button does not
				// close an open faction menu.
				manBtn.name = "manBtn";
				manBtn.setText (LanUtil.getValue ("100648"));
				manBtn.setSize (86, 39);
				// 661 - 86 - 80 places the button at x 495, with z -5 putting it in front of the
				// row.
				manBtn.setLocation (661 - 86 - 80, 0, -5);
				manBtn.onClick = onBtnClick;
				// UIDragPanelContents lets a drag that starts on the button still scroll the list.
				manBtn.gameObject.AddComponent<UIDragPanelContents> ();
				manBtn.setDepth (NGUITools.CalculateNextDepth (base.gameObject));
			}
		}

		private void onAllClick(GameObject go){
			// No popup opens for the player's own row.
			if(itemData.id == PlayerData.getInstance().data.roleId)
				return;
			MenuListVO menu = new MenuListVO ();
			menu.roleID = itemData.id;
			menu.roleName = itemData.name;
			menu.roleLevel = itemData.lv;
			MenuPopUpList.getInstance ().showWindow (MenuPopUpList.T_FACTION_MEMBER, menu);
			// The popup is pinned at x 397, and its y follows the mouse, clamped to -124..8. On a
			// 720-high screen, a mouse y of 600 gives 85, clamped to 8, while 400 gives -115,
			// which is kept.
			MenuPopUpList.getInstance().transform.localPosition = new Vector3 (397, Mathf.Clamp(Input.mousePosition.y - Screen.height + 205, -124,8));
		}


		private void onBtnClick(GameObject go) {
			// Sends the whole member record rather than just its id.
			AppFacade.getInstance().SendNotification("showFactionMenu",itemData);
		}

		/// <summary>
		/// Turns an offline duration in seconds into coarse text. Zero gives "0". A day or more
		/// gives whole days plus text key 27, or only key 30 beyond 7 days. Less than a day gives
		/// whole hours plus key 28, with anything under an hour shown as "1". For example, 200000
		/// gives 2 days, 700000 is over 7 days, and both 5000 and 1800 give 1 hour.
		/// </summary>
		public string transSeconds2(long HowManySecond)
		{
			if (HowManySecond == 0) {
				return "0";
			}
			string tTime = "";
			if (HowManySecond >= 24 * 3600) {
				//86400
				if (HowManySecond / (24 * 3600) > 7) {
					tTime = LanUtil.getValue(30);
				} else {
					tTime = ((int)(HowManySecond / (24 * 3600))) + LanUtil.getValue(27);
				}
			} else {
				if (HowManySecond >= 3600) {
					tTime = ((int)(HowManySecond / 3600)) + LanUtil.getValue(28);
				} else {
					tTime = "1" + LanUtil.getValue(28);
				}
			}
			return tTime;
		}
		
		private string ChangeLvl(int lvl){
			// The level is split into thousands and remainder: 85 shows "85", while 2015 gives 2
			// and 15, formatted through key 110516.
			int qia = lvl / 1000;
			int ceng = lvl % 1000;
			if (qia == 0)
				return ceng.ToString();
			return string.Format (LanUtil.getValue ("110516"), qia, ceng);
		}

		protected override void setData (object v) {
			MemberItemVO tData=v as MemberItemVO;
			if(tData == null)
				return;
			itemData = tData;
			nameLabel.text = tData.name.ToString();
			lvLabel.text = ChangeLvl(tData.lv);
			donateLabel.text =tData.currentDonate +
				"/" +tData.totalDonate;
			fightingLabel.text = tData.fighting.ToString();
			// leftTime 0 uses its own text, so the zero branch of transSeconds2 is not reached
			// from here.
			onLineLabel.text = tData.leftTime == 0 ? LanUtil.getValue(100649) : transSeconds2(tData.leftTime);

            //設置盟主標籤
            //設置副盟主標籤
            //設置普通玩家標籤
            //設置普通名稱顏色
            nameLabel.color = labelColor;
            // All five colors are reset first, because a green highlight from an earlier setData
            // call would otherwise persist when the cell shows another member.
            lvLabel.color = labelColor;
            donateLabel.color = labelColor;
            fightingLabel.color = labelColor;
            onLineLabel.color = labelColor;
            if (itemData.post == FactionUtil.LEADER_TYPE) {
                // Icons are created on first need and afterwards only shown or hidden, so a row
                // can switch between leader and assistant leader without new widgets.
                if (leader_sign == null) {
                    leader_sign = UICreate.createUIAtlasSimpleBg(base.gameObject,
                           UrlManager.ModuleAtlasPath("faction", "leagueSign", "uiatlas"), 0, 0, 26, 44, 0);
                    leader_sign.setDepth(NGUITools.CalculateNextDepth(base.gameObject));

                }
                leader_sign.setLocation(-90, 0, 0);
                leader_sign.gameObject.SetActive(true);
                if (assLeader_sign != null) assLeader_sign.gameObject.SetActive(false);
			} else if (itemData.post == FactionUtil.ASSISTANT_LEADER_TYPE) {
                if (assLeader_sign == null) {
                    assLeader_sign = UICreate.createUIAtlasSimpleBg(base.gameObject,
															UrlManager.ModuleAtlasPath("faction",
															"secleagueSign", "uiatlas"), 0,0, 26, 44, 0);
                    assLeader_sign.setDepth(NGUITools.CalculateNextDepth(base.gameObject));
				}
                assLeader_sign.setLocation(-90,0,0);
                assLeader_sign.gameObject.SetActive(true);
                if (leader_sign != null) leader_sign.gameObject.SetActive(false);
			} else if (itemData.post == FactionUtil.CIVILIAN_TYPE) {
                if (assLeader_sign != null) assLeader_sign.gameObject.SetActive(false);
                if (leader_sign != null) leader_sign.gameObject.SetActive(false);
                
				// Only a civilian row belonging to the current player is drawn green.
				if (PlayerData.getInstance().data.roleId == itemData.id) {
					nameLabel.color = Color.green;
					lvLabel.color = Color.green;
					donateLabel.color = Color.green;
					fightingLabel.color = Color.green;
					onLineLabel.color = Color.green;
					lvLabel.effectStyle = UILabel.Effect.None;
					donateLabel.effectStyle = UILabel.Effect.None;
					fightingLabel.effectStyle = UILabel.Effect.None;
					onLineLabel.effectStyle = UILabel.Effect.None;
				} else {
					nameLabel.effectStyle = UILabel.Effect.None;
					lvLabel.effectStyle = UILabel.Effect.None;
					donateLabel.effectStyle = UILabel.Effect.None;
					fightingLabel.effectStyle = UILabel.Effect.None;
					onLineLabel.effectStyle = UILabel.Effect.None;
				}
			}

            //設置管理按鈕
            if (FactionUtil.isLeader()) { //只有盟主和副盟主才能查看
                // A leader gets the button on every row except their own.
                manBtn.gameObject.SetActive(true);
                if (PlayerData.getInstance().data.roleId == itemData.id) {
                    manBtn.gameObject.SetActive(false);
                }
            } else if (FactionUtil.isAssistant()) {
                // An assistant leader gets it only on rows that are not their own and not a
                // leader's or another assistant leader's.
                manBtn.gameObject.SetActive(true);
                if (PlayerData.getInstance().data.roleId == itemData.id) {
                    manBtn.gameObject.SetActive(false);
                }
                if (itemData.post == FactionUtil.LEADER_TYPE) {
                    manBtn.gameObject.SetActive(false);
                }
                if (itemData.post == FactionUtil.ASSISTANT_LEADER_TYPE) {
                    manBtn.gameObject.SetActive(false);
                }
            } else {
                // Any other player never sees the button.
                manBtn.gameObject.SetActive(false);
            }
		}

		public override void clean () {
            // bg and the icons are nulled after release, so the null checks in createChildren and
            // setData build new ones next time.
            if (bg != null) {
				UIPool.retrunUISprite(bg);
				bg = null;
			}
			
			
			if (assLeader_sign != null) {
				assLeader_sign.Clean ();
				assLeader_sign = null;
			}
			if (leader_sign != null) {
				leader_sign.Clean ();
				leader_sign = null;
			}

            UIPool.retrunButton(manBtn);
			UIPool.retrunUILabel (nameLabel);
			UIPool.retrunUILabel (lvLabel);
			UIPool.retrunUILabel (donateLabel);
			UIPool.retrunUILabel (fightingLabel);
			UIPool.retrunUILabel (onLineLabel);

		}
    }
}
