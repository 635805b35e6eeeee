/*
 * Pop-up action menu for one faction member, built in code as a background sprite and six stacked
 * buttons under its own UIPanel. The constructor loads localized captions. OnStart creates the
 * widgets and then replays setData with any member stored earlier. setData picks which buttons the
 * current player's rank allows, and autoPos restacks the visible ones. A button click sends a
 * notification or opens a confirm dialog using the stored member's id and name, then hides the
 * menu; onFrame also hides it when a mouse press lands outside it.
 */
using UnityEngine;
using System.Collections.Generic;

namespace AssemblyCSharp {
	public class FactionMenu : BasePanel {
		private Button upBtn;
		private Button downBtn;
		private Button lookInfoBtn;
		private Button flowerBtn;
		private Button leaveBtn;
		private Button addFriendBtn;
		private Button changeToLeager;
		private Button delBlackBtn;
		private UISprite bgImage;

		/// <summary>
		/// BG_WIDTH and BG_HEIGHT stay 0 until OnStart computes them from the button size and
		/// count.
		/// </summary>
		public int BG_WIDTH = 0;
		public int BG_HEIGHT = 0;
		private int BTN_WIDTH = 110;
		private int BTN_HEIGHT = 40;
		
		/// <summary>
		/// The member the menu acts on. setData sets it, and the confirm callbacks read it when the
		/// dialog returns, so they use whatever member is stored at that moment.
		/// </summary>
		private MemberItemVO vo;

		private string UP = "";
		private string DOWN = "";
		private string ADD_FRIEND = "";
		private string FLOWER = "";
		private string LEAVE = "";
		private string LOOK_INFO = "";
		private string CHANGE_TO_LEAGER = "";
		private List<Button> buttonList;
		/// <summary>
		/// Panel depth requested by callers, held here until OnStart creates the UIPanel and
		/// applies it.
		/// </summary>
		public int depth = 0;
		private UIPanel uiPanel;
		/// <summary>
		/// False until OnStart has built the buttons; setData checks it so that it can be called
		/// before the widgets exist.
		/// </summary>
		private bool isLoadFinish = false;
		/// <summary>
		/// Only loads the localized button captions; no widgets are created until OnStart.
		/// </summary>
		public FactionMenu()
		{
			buttonList = new List<Button> ();
			
			UP = LanUtil.getValue("100641");
			DOWN = LanUtil.getValue("100642");
			LOOK_INFO = LanUtil.getValue("100022");
			FLOWER = LanUtil.getValue("100643");
			LEAVE = LanUtil.getValue("100644");
			ADD_FRIEND = LanUtil.getValue("100020");
			CHANGE_TO_LEAGER = LanUtil.getValue("100645");
		}

		protected override void OnStart(){
			// The menu gets its own UIPanel so its depth can be set separately from the list that
			// opens it.
			uiPanel = gameObject.AddComponent<UIPanel> ();
			// onFrame recognizes presses inside the menu by this exact name, on the hit object or
			// its parent, so renaming it breaks that check.
			gameObject.name = "FactionMenu";
			uiPanel.widgetsAreStatic = true;
			setDepth(depth);

			if (bgImage == null) {
				// Each block creates its widget only if the field is still null, so running
				// OnStart again does not duplicate widgets.
				bgImage = UICreate.createUISprite(gameObject, "defaultBaseboard0", BTN_WIDTH/2 , -81f);
				bgImage.pivot = UIWidget.Pivot.Top;
				bgImage.transform.localPosition = new Vector3 (54, 38);
				bgImage.SetDimensions(121, 239);
				bgImage.depth = NGUITools.CalculateNextDepth(gameObject);
			}

			if (upBtn == null) {
				upBtn = UICreate.createButton (gameObject, "button", 0, 0, 125, 60, 24);
				upBtn.setText (UP);
				upBtn.setLocation (BTN_WIDTH/2 , 0 ,0);
				upBtn.setSize (BTN_WIDTH, BTN_HEIGHT);
				upBtn.name = "upBtn";
				upBtn.onClick = onBtnClick;
				// The order of buttonList is the stacking order that autoPos uses.
				buttonList.Add(upBtn);
				upBtn.setDepth(NGUITools.CalculateNextDepth(gameObject));
			}

			if (downBtn == null) {
				downBtn = UICreate.createButton (gameObject, "button", 0, 0, 125, 60, 24);
				downBtn.setText (DOWN);
				// Initial positions step down by BTN_HEIGHT+1, or 41 units, per row; autoPos later
				// recomputes them from the visible buttons only.
				downBtn.setLocation (BTN_WIDTH/2 , -BTN_HEIGHT-1, 0);
				downBtn.setSize (BTN_WIDTH, BTN_HEIGHT);
				downBtn.name = "downBtn";
				downBtn.onClick = onBtnClick;
				buttonList.Add(downBtn);
				downBtn.setDepth(NGUITools.CalculateNextDepth(gameObject));
			}

			if (lookInfoBtn == null) {
				lookInfoBtn = UICreate.createButton (gameObject, "button", 0, 0, 125, 60, 24);
				lookInfoBtn.setText (LOOK_INFO);
				lookInfoBtn.setLocation (BTN_WIDTH/2 , -BTN_HEIGHT*2-2,0);
				lookInfoBtn.setSize (BTN_WIDTH, BTN_HEIGHT);
				lookInfoBtn.name = "lookInfoBtn";
				lookInfoBtn.onClick = onBtnClick;
				buttonList.Add(lookInfoBtn);
				lookInfoBtn.setDepth(NGUITools.CalculateNextDepth(gameObject));
			}

			if (leaveBtn == null) {
				leaveBtn = UICreate.createButton (gameObject, "button", 0, 0, 125, 60, 24);
				leaveBtn.setText (LEAVE);
				leaveBtn.setLocation (BTN_WIDTH/2 , -BTN_HEIGHT*3-3,0);
				leaveBtn.setSize (BTN_WIDTH, BTN_HEIGHT);
				leaveBtn.name = "leaveBtn";
				leaveBtn.onClick = onBtnClick;
				buttonList.Add(leaveBtn);
				leaveBtn.setDepth(NGUITools.CalculateNextDepth(gameObject));
			}

			if (addFriendBtn == null) {
				addFriendBtn = UICreate.createButton (gameObject, "button", 0, 0, 125, 60, 24);
				addFriendBtn.setText (ADD_FRIEND);
				addFriendBtn.setLocation (BTN_WIDTH/2 , -BTN_HEIGHT*4-4,0);
				addFriendBtn.setSize (BTN_WIDTH, BTN_HEIGHT);
				addFriendBtn.name = "addFriendBtn";
				addFriendBtn.onClick = onBtnClick;
				buttonList.Add(addFriendBtn);
				addFriendBtn.setDepth(NGUITools.CalculateNextDepth(gameObject));
			}

			if (changeToLeager == null) {
				changeToLeager = UICreate.createButton (gameObject, "button", 0, 0, 125, 60, 24);
				changeToLeager.setText (CHANGE_TO_LEAGER);
				changeToLeager.setLocation (BTN_WIDTH/2 , -BTN_HEIGHT * 5 - 5,0);
				changeToLeager.setSize (BTN_WIDTH, BTN_HEIGHT);
				changeToLeager.name = "changeToLeager";
				changeToLeager.onClick = onBtnClick;
				buttonList.Add(changeToLeager);
				changeToLeager.setDepth(NGUITools.CalculateNextDepth(gameObject));
			}

			BG_WIDTH = BTN_WIDTH ;
			// With the six buttons created here: 40*6 + 40 + 6 = 286.
			BG_HEIGHT = BTN_HEIGHT * buttonList.Count + BTN_HEIGHT + buttonList.Count;

			isLoadFinish = true;
			// Applies a member passed to setData before the widgets existed, because that earlier
			// call only stored it.
			setData (vo);

		}

		/**
		 * 设置层级
		 * 
		 * **/
		public void setDepth(int d){
			// Before OnStart the value is only stored; OnStart then passes it to the new panel.
			depth = d;
			if(uiPanel != null)
				uiPanel.depth = d;
		}

	/// <summary>
	/// Set on the first mouse press so the outside-click test runs once per opening. setData clears
	/// it, and so does a hit on "manBtn".
	/// </summary>
	bool isClick = false;
		RaycastHit hit;
		public override void onFrame () {
			if (UnityEngine.Input.GetMouseButton (0)&&!isClick) {
				isClick = true;
				Ray ray = UICamera.mainCamera.ScreenPointToRay(Input.mousePosition);
				// The ray reaches 100 units from the UI camera. A press that hits no collider
				// leaves the menu open with isClick still set.
				if(Physics.Raycast(ray,out hit,100)){
					if(hit.collider != null && ((hit.transform.parent != null && hit.transform.parent.name == "FactionMenu")|| hit.collider.name == "FactionMenu")){
					}else{
						// A press on a member row's manage button keeps the menu open and re-arms
						// the check, since that button is what sends a member to the menu.
						if(hit.collider.name == "manBtn"){
							isClick = false;
							return;
						}
						gameObject.SetActive(false);
					}
				}
			}
		}

		private void onBtnClick(GameObject btn){
			// With no member stored, a click only hides the menu.
			if(vo != null){
				switch (btn.name) {
					case "upBtn":
						AppFacade.getInstance().SendNotification("sfactionPostMan",vo.id);
						break;
					case "downBtn":
						AppFacade.getInstance().SendNotification("sfactionPostMan",vo.id);
						break;
					case "lookInfoBtn":
						// These static fields are set before the notification, so they hold this
						// member's id when the info menu is opened.
						OtherPlayerData.currentWantLookRoleID = vo.id;
						OtherPlayerData.lookType = 2;
						AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("otherPlayerInfo", 0));
						break;
					case "flowerBtn":
					
						break;
					case "leaveBtn":
						// Leaving and promoting to leader go through a confirm dialog whose text
						// contains the member's name; the notification is sent only from the
						// callback.
						MyAlert.getInstance().showWindow(string.Format(LanUtil.getValue("100646"),vo.name),leaveCallback);
						break;
					case "addFriendBtn":
						FriendUtil.addTo(vo.id,FriendUtil.TYPE_GOODFRIEND);
						break;
					case "changeToLeager":
						MyAlert.getInstance().showWindow(string.Format(LanUtil.getValue("100647"),vo.name),changeCallback);
						break;
				}
			}
				
			// Runs for every button, including those that only open a dialog, so the menu is gone
			// before the dialog is answered.
			gameObject.SetActive(false);
		}

		
		private void changeCallback(){
			AppFacade.getInstance().SendNotification("sfactionChangeToLeager",vo.id);
		}
		
		private void leaveCallback(){
			AppFacade.getInstance().SendNotification("sLeaveFaction",vo.id);
		}
		
		public override void setData (object data)
		{
			//data为點擊按鈕信息
			vo = data as MemberItemVO;
			// Clearing isClick re-arms the outside-click check each time the menu is given a
			// member.
			isClick = false;
			// Before OnStart only the member is stored; OnStart calls back into this method.
			if(!isLoadFinish)
				return;
			
			if(vo != null){
				//設置按鈕
				if(FactionUtil.isLeader()){
                    // A leader looking at an assistant leader gets only the down button, and
                    // looking at a civilian gets only the up button.
                    if (vo.post == FactionUtil.ASSISTANT_LEADER_TYPE) {
                        downBtn.gameObject.SetActive(true);
                        upBtn.gameObject.SetActive(false);
                    } else if(vo.post == FactionUtil.CIVILIAN_TYPE) {
                        downBtn.gameObject.SetActive(false);
                        upBtn.gameObject.SetActive(true);
                    }
				}else if(FactionUtil.isAssistant()){
					// An assistant leader loses the up, down and changeToLeager buttons, leaving
					// three, and the background shrinks in height from 239 to 160.
					downBtn.gameObject.SetActive(false);
					upBtn.gameObject.SetActive(false);
					changeToLeager.gameObject.SetActive(false);

					bgImage.SetDimensions(121, 160);
				}
			}
			// Runs even when vo is null, so the layout still follows whichever buttons are active.
			autoPos();
		}

		//自动排版
		private void autoPos(){
			// row counts only active buttons, so hidden ones leave no gap. In the assistant case
			// lookInfoBtn lands at y 0, leaveBtn at -41 and addFriendBtn at -82.
			int row = 0;
			for (int i = 0; i < buttonList.Count; i ++) {
				if(NGUITools.GetActive(buttonList[i].gameObject)){
					buttonList[i].setLocation (BTN_WIDTH/2 , -BTN_HEIGHT * row - row);
					buttonList[i].setNormalState();
					row++;
				}
			}
		}
	}
}
