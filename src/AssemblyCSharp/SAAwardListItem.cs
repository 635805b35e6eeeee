/*
 * Renders one reward row of a serving activity: a condition bar, an optional progress mark, a list
 * of reward items and an action button. setData(object) reads the row's Proto.PRewardItem and the
 * activity config, then refreshes the button, condition text, item list and mark in that order.
 * The button either sends a claim request or, when the row's flag is 2 or the activity is
 * repeatable, routes to the feature named by the config's link entry. A static countdown shared by
 * all rows disables the button for activity type 10004, and setData resumes it from the remaining
 * time when a row is bound again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using UnityEngine;

namespace AssemblyCSharp
{
	public class SAAwardListItem : DragListCell
	{
		/// <summary>
		/// Cooldown length in seconds, also reused as the condition bar height; the bar and its
		/// labels sit at y = CD + 12 = 42.
		/// </summary>
		const int CD = 30;
		/// <summary>
		/// Remaining cooldown shared by every row; setData resumes the countdown while it is above
		/// zero.
		/// </summary>
		static float time = 0;

		int type = ServingActivityUtil.getType();
		
		UIEffect effect;
		List<UIEffect> effectList = new List<UIEffect>();
		
		public Proto.PRewardItem data;
		
		UISprite bg;
		
		UILabel lblMark;
		
		UISprite getAwardConditionBg;
		UILabel lblGetAwardCondition;

		DragList dragList;

		Button btnOperate;

		List<ToolImage> imageList = new List<ToolImage>();

		Dictionary<string, object> config;
		List<object> lightItemIdList;

		/// <summary>
		/// Per-row copy of the countdown that cd decrements and writes back into time.
		/// </summary>
		private float time0 = 0f; 

		string btnText;

		void OnEnable()
		{
			// Runs springpanel 0.1 seconds after enabling, which springs the item list's panel
			// back to the origin.
			Invoke("springpanel",0.1f);
		}

		void springpanel()
		{
			if(dragList!=null)
				SpringPanel.Begin(dragList.uiDPanel.gameObject,Vector3.zero,10f);
		}
		
		protected override void createChildren ()
		{
			base.createChildren ();
			
			bg = UICreate.createUISprite (gameObject, "bottomplate", 0, 0);
			bg.SetDimensions(754,125);

			getAwardConditionBg = UICreate.createUISprite (gameObject, "titleBg7", -157, CD + 12);
			getAwardConditionBg.SetDimensions(446, CD);
			getAwardConditionBg.depth = 1;
			
			lblGetAwardCondition = UICreate.createLabel(gameObject, "", -351, CD + 12, 100, CD, 20);
			lblGetAwardCondition.depth = 2;
			lblGetAwardCondition.name = "lblGeAwardCondition";
			lblGetAwardCondition.effectStyle = UILabel.Effect.None;
			
			lblMark = UICreate.createLabel(gameObject, "", 0, 0, 100, CD, 20);			
			lblMark.pivot = UIWidget.Pivot.Center;
			lblMark.transform.localPosition = new Vector3(292, CD + 12);
			lblMark.depth = 2;
			
			btnOperate = UICreate.createButton(gameObject, "", 289, 0, 125, 60, 24);
			btnOperate.setSize(125, 58);
			btnOperate.setDepth(2);
			btnOperate.styleName = "Button4";
			btnOperate.onClick = onBtnClick;

			// Item list of SAAwardListCell cells with a hidden scroll bar; setListData enables its
			// panel only when more than four items are shown.
			dragList = new DragList(gameObject,new Vector4(268,0,544,82),DragList.Vertical,"dragList");
			dragList.setCell<SAAwardListCell>(75,100,1,1,38,0);
			dragList.setLocation(-346,-19,0);
			dragList.depth = 50;
			dragList.setBarVisible(false);
			dragList.autoShowAndHideEffect(50, 40, 0);
		}
		
		private void onBtnClick(GameObject go)
		{
			
			// Flag 0 sends a claim request with the activity index, reward index and number of
			// reward items; the button text is refreshed 0.1 seconds later.
			if(data.draw_flag == 0)
			{
				Hashtable ht = new Hashtable();
				ht["act_index"] = ServingActivityUtil.currActivityData.act_index;
				ht["reward_index"] = data.index;
				ht["reward_count"] = data.reward_set.Count;

				AppFacade.getInstance().SendNotification("sGetActivityAward",ht);
				Invoke("setButtonText",0.1f);
			}
			else
			{
				// Other flags route by the config link only when the flag is 2 or the activity is
				// repeatable; in every other case the click does nothing.
				if(data.draw_flag == 2 || ServingActivityUtil.isRepeated())
				{
					string menu;
					string link = config["link"].ToString();
					switch(link)
					{
					// force and level open the guide window for this activity type; level does so
					// only if BossMainWindow is open, otherwise an alert is shown.
					case "force":
					case "level":
						if(config["link"].ToString().Equals("level")?
						   MainWinUtil.IsOpenedFunction("BossMainWindow",false):
						   true)
							SAGuideWindow.getInstance().showWindow(type);
						else
							OperateAlert.getInstance().show(LanUtil.getValue(108210));
						return;
                        case "askFlower":
                        askFlower();
                        return;
					case "factionListWindow":
						if(PlayerData.getInstance().data.factionVo.hasFaction)
							AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("faction",0,ModuleParam.ACTION_OPEN));
						else
							AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("factionListWindow",0,ModuleParam.ACTION_OPEN));
						return;	
					// Instrument links stop here unless MagicAppliances is open, then continue to
					// the generic menu route below.
					case "InstrumentSmelt":
					case "InstrumentSeal":
						if(!MainWinUtil.IsOpenedFunction("MagicAppliances",true))
						return;
						break;
					default:
						break;
					}
					menu = config["link"] as string;
					// consume picks Treasure or Mall from the parity of the current time in
					// milliseconds, falling back to Mall when Treasure is not open.
					if(menu == "consume")
					{
						//随机打开商城或者天香楼
						if((int)(Time.time*1000)%2 == 0)
							menu = "Treasure";
						else
							menu = "Mall";
						//判断是否未开的玩法
						if(menu == "Treasure" && !MainWinUtil.IsOpenedFunction(menu, false))
							menu = "Mall";
						
					}
					// A menu is opened only if its feature is open or it is PayWindow; some
					// activity types first set pack or compound window state and stop if their
					// sub-feature is closed.
					if(!string.IsNullOrEmpty(menu) && (MainWinUtil.IsOpenedFunction(menu,true) || menu == "PayWindow"))
					{
						switch(type)
						{
						// E.g. type 1022 marks the pack as in use, selects pet panel 1 and returns
						// if PetGrowUp is closed.
						case 1022:
							PackUtil.isPackUse=true;
							PackUtil.PetPanelIndex = 1;
							if(!MainWinUtil.IsOpenedFunction("PetGrowUp",true))
								return;
							break;
						case 1023:
							PackUtil.isPackUse=true;
							PackUtil.PetPanelIndex = 2;
							if(!MainWinUtil.IsOpenedFunction("PetForgeSoul",true))
								return;
							break;
						case 1030:
							PackUtil.isPackUse=true;
							PackUtil.PetPanelIndex = 5;
							if(!MainWinUtil.IsOpenedFunction("PetSkillPanel",true))
								return;
							break;
						case 1029:
							PackUtil.isPackUse=true;
							PackUtil.PetPanelIndex =3;
							if(!MainWinUtil.IsOpenedFunction("PetFuse",true))
								return;
							break;
						case 1040:
							if(!MainWinUtil.IsOpenedFunction("CompoundWindow",true))
								return;
							CompoundWindow.defaultType = 3;
							break;
						case 1051:
							if(!MainWinUtil.IsOpenedFunction("CompoundWindow",true))
								return;
							CompoundWindow.defaultType = 4;
							break;
						default :
							break;
						}
						// activity selects the activity page via setActivityId before the menu
						// notification is sent.
						if(menu == "activity")
						{
							setActivityId();
						}
						else if(menu != "PayWindow")
							NewBieUtil.closeAllWin();
							AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam(menu,0,ModuleParam.ACTION_AUTO));
					}
				}
			}
		}

		/// <summary>
		/// Sets the request window type, posts a public chat message (channel 1, chat type 1, text
		/// from language key 108211), then raises the askFlower notification.
		/// </summary>
		void askFlower(){
			ServingActivityUtil.setAskFlowerWinType ();
			ChatSendVO vo = new ChatSendVO ();
			vo.channel = 1; vo.chatType = 1; vo.wcontent = LanUtil.getValue(108211);
			AppFacade.getInstance ().SendNotification ("sSendMsgPublic", vo);

			AppFacade.getInstance ().SendNotification ("askFlower");
		}

		/// <summary>
		/// Saves the current button text so the countdown suffix can be dropped later, starts from
		/// the shared remaining time or a full CD, and registers cd with the default frame timer.
		/// </summary>
		public void coolDown(){
			
			btnText = btnOperate.getText();

			time0 = time<=0?CD:time;
			FrameTimerManager.getInstance ("default").add (0, int.MaxValue, cd, null, -1);
		}

		void cd(){
			// Each call removes 0.033333335 seconds, so a full 30 second cooldown takes 900 calls
			// to reach zero.
			time = this.time0 = this.time0 - 0.033333335f;

			if (ServingActivityUtil.getType () == 10004) {
				if (btnOperate != null) {
					// Only activity type 10004 shows the countdown; e.g. time 29.5 displays the
					// saved text plus (30s) and keeps the button disabled.
					btnOperate.setText (btnText + "("+(int)(time+1)+"s)");
					btnOperate.enable = false;
				}
			}
			// At zero the saved text is restored, the button re-enabled and cd removed from the
			// timer.
			if (time <= 0) {
				if (btnOperate != null) {
					btnOperate.setText(btnText);
					btnOperate.enable = true;
				}
				FrameTimerManager.getInstance ("default").remove (cd);
			}
		}

		int[] activityIdList = new int[] { 
			100000007, 
			100000034, 
			100000004, 
			100000002, 
			100000030
		};

		void setActivityId(){
			// cond[0] is a 1-based index into activityIdList; cond[0] = 1 selects 100000007.
			ActivityWindow.activityId = activityIdList[(int)data.cond[0]-1];
		}
		
		/// <summary>
		/// Re-renders this row from its current data.
		/// </summary>
		public void setData()
		{
			setData(data);
		}
		
		protected override void setData (object v)
		{
			data = v as Proto.PRewardItem;
			// Type and config are re-read on every bind; the light item list is loaded only once
			// per row.
			type = ServingActivityUtil.getType();
			config = ServingActivityConfig.getActivity();
			if (lightItemIdList == null)
				lightItemIdList = ServingActivityConfig.getLightItemIdList ();

			setButtonText();
			showRankName();
			setListData ();
			showMark();

			// Resumes the shared cooldown if time is still left on it.
			if (time > 0) {
				coolDown ();
			}
		}
		
		private void showMark()
		{
			// Hidden first; each matching config key below rewrites the text, so the last match
			// sets the text while an earlier match may already have shown the label.
			lblMark.gameObject.SetActive(false);
			long haveCount = 0;
			long needCount = 0;
			if(config.ContainsKey("day_progress") && data.cond.Count > 1)
			{
				haveCount = ServingActivityUtil.currActivityData.second_sub;
				needCount = data.cond[1];
				lblMark.text = string.Format((config["day_progress"] as string), haveCount, needCount);
				lblMark.gameObject.SetActive(true);
			}
			if(config.ContainsKey("left_gold") && data.cond.Count > 0)
			{
				haveCount = ServingActivityUtil.currActivityData.sub_value;
				needCount = data.cond[0];
				// Shows the remaining amount; e.g. need 1000 and have 400 formats 600, and this
				// block leaves the label hidden once have reaches need.
				lblMark.text = string.Format((config["left_gold"] as string), (needCount - haveCount));
				if(haveCount < needCount)
					lblMark.gameObject.SetActive(true);
			}
			//打宝
			if(config.ContainsKey("treasure_left") && data.cond.Count > 0)
			{
				haveCount = ServingActivityUtil.currActivityData.sub_value;
				needCount = data.cond[0];
				lblMark.text = string.Format((config["treasure_left"] as string), (needCount - haveCount));
				if(haveCount < needCount)
					lblMark.gameObject.SetActive(true);
			}	
		}

		void setListData()
		{
			List<object> l = new List<object> ();

			// Type 1028 lists rewards as numbered text in two labels and clears the item list;
			// other types show item icons.
			if (type == 1028) {
				setLblNxAwardVisible(true);
				nxAward();
				dragList.setListData (l);
			} else {
				setLblNxAwardVisible(false);
				
				for(int i=0;i<data.reward_set.Count;i++){
					Proto.ProtoItem vo = data.reward_set[i];
					ToolVO t = new ToolVO();
					t.id = vo.id.ToString();
					// PackVo replaces t entirely, so only index, amount and bind from the proto
					// item are set on the looked-up item.
					t = MoreUtil.PackVo(t.id);
					t.index = vo.index;
					t.counts = vo.amount;
					t.bind = vo.bind;
					l.Add(t);
				}
				
				for(int i=0;i<imageList.Count;i++){
					imageList[i].Clean();
					GameObject.Destroy(imageList[i].gameObject);
				}
				
				dragList.setListData (l);
				// Dragging is enabled only when there are more than four items.
				dragList.uiDPanel.enabled = l.Count > 4;
			}
		}

		UILabel lblNxAward1;
		UILabel lblNxAward2;
		/// <summary>
		/// Labels are created on the first call with true and stay active; later calls only toggle
		/// them, and calls with false before creation do nothing.
		/// </summary>
		public void setLblNxAwardVisible(bool v)
		{
			if(v && lblNxAward1 == null)
			{
				lblNxAward1 = UICreate.createLabel(gameObject, "", 0, 0, 100, CD, 20);
				lblNxAward1.effectStyle = UILabel.Effect.None;
				lblNxAward1.depth = 3;
				lblNxAward1.pivot = UIWidget.Pivot.TopLeft;
				lblNxAward1.transform.localPosition = new Vector3(-348, 18);
				lblNxAward1.overflowMethod = UILabel.Overflow.ClampContent;
				lblNxAward1.SetDimensions(167, 67);
				
				lblNxAward2 = UICreate.createLabel(gameObject, "", 0, 0, 100, CD, 20);
				lblNxAward2.effectStyle = UILabel.Effect.None;
				lblNxAward2.depth = 3;
				lblNxAward2.pivot = UIWidget.Pivot.TopLeft;
				lblNxAward2.transform.localPosition = new Vector3(-150, 18);
				lblNxAward2.overflowMethod = UILabel.Overflow.ShrinkContent;
				lblNxAward2.SetDimensions(167, 76);
			}
			else if(lblNxAward1 != null)
			{
				lblNxAward1.gameObject.SetActive(v);
				lblNxAward2.gameObject.SetActive(v);
			}
		}

		void nxAward()
		{
			lblNxAward1.text = "";
			lblNxAward2.text = "";
			UILabel lbl;
			List<String> awardConfig = ServingActivityConfig.getNxAwardConfig();
			// Entries 0 to 2 go to the left label, the rest to the right; each line is the 1-based
			// position plus awardConfig[id - 1]. E.g. ids 4 and 2 give 1.awardConfig[3] and
			// 2.awardConfig[1] on separate lines, with no newline after the last entry.
			for(int i=0;i<data.reward_set.Count;i++){
				lbl = i < 3?lblNxAward1:lblNxAward2;
				lbl.text += i+1+"."+awardConfig[data.reward_set[i].id-1];
				if(i < data.reward_set.Count - 1)
					lbl.text += "\n";
			}
		}
	

		private void showRankName()
		{
			lblGetAwardCondition.text = data.content;
			string link = config["link"].ToString();
			if(MainWinUtil.IsOpenedFunction("MagicAppliances",false) && (link == "InstrumentSmelt" || link == "InstrumentSeal"))
				AppFacade.getInstance().SendNotification("sInstrumentInfo");
			// A player-name link is appended when the row has a named role or the link is friend
			// or askFlower.
			if((data.role_id_name.Count > 0 && !String.IsNullOrEmpty(data.role_id_name[0].data_string)) || link == "friend" || link == "askFlower")
			{
				string text = "";
				int strLength = 0;
				if(type == 6 && !String.IsNullOrEmpty(data.role_id_name[0].league))
				{
					text += String.Format(LanUtil.getValue(110069), data.role_id_name[0].league);
					// For type 6 with a league, strLength is the name's byte count in the default
					// encoding plus 5, used to shift the click area.
					strLength = Encoding.Default.GetBytes(data.role_id_name[0].data_string).Length + 5;
				}
				if(link == "friend" || link == "askFlower")
				{
					text += LanUtil.getValue(108204);
					if(data.role_id_name.Count > 0)
						text += "[u]"+data.role_id_name[0].data_string+"[/u]"+LanUtil.getValue(108215)+data.role_id_name[0].league;
				}
				else
				{
					text += (type == 6?LanUtil.getValue(108205):LanUtil.getValue(108204))
					+"[u]"+data.role_id_name[0].data_string+"[/u]";
				}

				lblGetAwardCondition.text += text;

				
				BoxCollider col = lblGetAwardCondition.gameObject.GetComponent<BoxCollider>();
				if(col == null)
					col = lblGetAwardCondition.gameObject.AddComponent<BoxCollider>();
				// Click area for the name; e.g. a 6-byte name with a league gives strLength 11 and
				// center x = 510, otherwise x stays 400.
				col.center = new Vector3(400 + 10 * strLength,0); 
				col.size = new Vector3(250,30);
				//add 点击链接事件
				UIEventListener listener = UIEventListener.Get(col.gameObject);
				// Reads data when clicked, so it follows the row's latest binding; opens the other
				// player's info only for players at level 2 or above.
				listener.onClick = (go)=>{
					if(data.role_id_name.Count == 0)
						return ;
					OtherPlayerData.currentWantLookRoleID = data.role_id_name[0].data_int64;
					OtherPlayerData.lookType = 2;
					if(PlayerData.getInstance().data.lvl >= 2)
					{
						NewBieUtil.closeAllWin();
						AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("otherPlayerInfo",0,ModuleParam.ACTION_AUTO));
					}
				};
			}
		}
		
		/// <summary>
		/// Only drops the bg reference; the created widgets are left in place.
		/// </summary>
		public override void clean ()
		{
			if(bg != null)
			{
				bg = null;
			}
			
		}
		
	
		private void setButtonText()
		{
			if(data == null)
				return ;
			// Flag 2, or flag 1 on a repeatable activity, shows the config getway text with the
			// button enabled but hidden for type 1027; otherwise the text comes from language key
			// 110060 plus the flag and the button is disabled for flag 1.
			if(data.draw_flag == 2 || (ServingActivityUtil.isRepeated() && data.draw_flag == 1))
			{
				btnOperate.enable = true;
				btnOperate.gameObject.SetActive(!(type == 1027));
				btnOperate.setText(config["getway"] as String);
			}
			else
			{
				btnOperate.enable = !(data.draw_flag == 1);
				btnOperate.gameObject.SetActive(true);
				btnOperate.setText(LanUtil.getValue(110060 + data.draw_flag));
			}
		}
		
		/// <summary>
		/// Toggles this row's effects and passes the flag to each item cell as showTogether.
		/// </summary>
		public override void showEffect(bool show)
		{
			for(int i=0;i<effectList.Count;i++){
				effectList[i].gameObject.SetActive(show);
				
			}
			
			if(dragList != null && dragList.getTileList != null)
			{
				List<ListCell> listCell = dragList.getTileList.cellList;
				for(int i=0;i<listCell.Count;i++){
					(listCell[i] as SAAwardListCell).showTogether = show;
				}
			}
			
		}
		
	}
}
