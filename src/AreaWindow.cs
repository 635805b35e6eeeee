/*
 * Builds and runs a full-screen arena window that shows the player's rank, fighting power,
 * remaining challenges, challenge cooldown, reward countdown, reward amounts, a list of opponents
 * and the latest battle reports. OnStart registers an AreaMediator and starts the initUI
 * coroutine, which creates every widget and then, one frame later, sends "sGetAreaInfo" and starts
 * a five-second win-streak ticker. The public r-prefixed methods and judgeTime read shared static
 * state in AreaUtil to refresh labels, open confirmation popups or start an automatic fight. Once
 * rAreaInfo has run, onTime counts the cooldown and the reward time down on that same static state
 * and requests fresh data when the reward time reaches zero. destroy undoes the setup: it stops
 * the ticker and timer, removes the mediator, frees the list and backgrounds and clears AreaUtil.
 */
using System;
using UnityEngine;
using System.Collections;


using System.Collections.Generic;
using AssemblyCSharp;


/// <summary>
/// Arena window; every widget hangs under content or gameObject and is sized for a 1136x640 layout
/// that is scaled to the real screen.
/// </summary>
public class AreaWindow:Window
{
		private UISprite closeBtn;

		private UISprite headImage;
		private UILabel goldText;
		private UILabel bindGoldText;
		private UISprite lingliIcon;
		private UISprite bindCopperIcon;
		private UILabel rankText;
		private UILabel fightingText;
		private UILabel leftTimeText;
		private UILabel coolTimeLabel;
		private UILabel rewardLabel;
		private UILabel rewardTimeLabel;
		private UILabel leftTimeLabel;
		private UILabel coolTimeText;
		private UILabel reward1Text;
		private UILabel reward2Text;
		private UILabel nextrewardTimeText;
		private Button addTimeBtn;
		private Button clearCoolTimeBtn;
		private Button rewardBtn;
		private DragList dragList;
		private UILabel topTipText;
		private UILabel bottomTipText;
		/// <summary>
		/// Queue of formatted win-streak tips, filled by rDoubleKillInfo and drained one entry per
		/// call by showDoubleKillInfo.
		/// </summary>
		private List<string> doubleWinList;


        private UIAtlasSimpleBg leftBg;//竞技场的背景
        private UISprite bottomBg;      //排行底图date
		private UISprite topBg;			//举例上次挑战完成还有多长时间
        private UIAtlasSimpleBg bottomRecord;   //这个是战报的背景
		private UISprite infoBg;
		private SimpleBg myBg;
        private UIAtlasSimpleBg infoTitle; //这个是竞技历届冠军的名称框
		private UISprite blackBg;
		private SimpleBg centerBg;
		/// <summary>
		/// Static so other code can tell whether the arena window is open; set true in OnStart and
		/// false in destroy.
		/// </summary>
		public static bool isWindowShow = false;
		private UISprite bg1;
		private UIAtlasSimpleBg geBg;	//上面排名的底框
        private UIAtlasSimpleBg geBg1;
        private UILabel bottomLabel;
        private UISprite separatorSprite1; //框的中间线
        private UISprite separatorSprite2;
		private UISprite separatorSprite3;

        private UISprite allBg;
		private SimpleBg theBg;

        private UISprite moneybg1;
        private UISprite lingbg1;

		/// <summary>
		/// Reward effect instance created by freeLoad while a reward is pending; destroyed when the
		/// reward button is clicked.
		/// </summary>
		private GameObject freeEffect;

		/// <summary>
		/// The mediator is registered before initUI starts, and initUI builds every widget before
		/// its first yield, so the labels exist before any arena data is requested.
		/// </summary>
		protected override void OnStart()
		{
			isWindowShow = true;
			doubleWinList = new List<string>();
			setWidgetsAreStatic (false);
			AppFacade.getInstance().RegisterMediator(new AreaMediator(this));
			setSize((int)GlobalVar.fullScreenWidth, (int)GlobalVar.fullScreenHeight);
			isScale = false;
			StartCoroutine(initUI ());

			// The inherited background is hidden while the arena is open; destroy turns it back
			// on.
			base.bg.enabled = false;
			z = 16;
		}

		/// <summary>
		/// Pins the window's origin to the top-left corner of the full screen, then scales the
		/// 1136x640 layout to the screen; for example a 2272x1280 screen gives a scale of (2, 2,
		/// 1).
		/// </summary>
		protected override void OnLaterStart ()
		{
			base.OnLaterStart ();
            setLocation (-GlobalVar.fullScreenWidth/2f,GlobalVar.fullScreenHeight/2f,-10);
            SetBGLocation(-GlobalVar.fullScreenWidth / 2f, GlobalVar.fullScreenHeight / 2f, -10);
			// Places the close button 35 units in from the top-right corner, one depth above the
			// parent so it draws over the window.
			base.closeBtn.gameObject.transform.localPosition = new Vector3((int)GlobalVar.fullScreenWidth-35, -35, 0);
			setCloseBtnDepth(getParentDepth()+1);
			gameObject.transform.localScale = new Vector3 (GlobalVar.fullScreenWidth / 1136f, GlobalVar.fullScreenHeight / 640f, 1);
		}

		private IEnumerator initUI()
		{
			//门纹
			bg1 = UICreate.createUISprite (content, "defaultBaseboard3", 568, -506, null, null );
			bg1.name = "bg1";
			bg1.SetDimensions (1104, 132);
			bg1.depth = 3;

			//门纹
			bg1 = UICreate.createUISprite (content, "color_bg", 193, -506, null, null );
			bg1.name = "bg2";
			bg1.SetDimensions (326, 106);
			bg1.depth = 3;
			bg1.color = new Color32 (103, 82, 59, 255);

			//门纹
			bg1 = UICreate.createUISprite (content, "color_bg", 880, -506, null, null );
			bg1.name = "bg3";
			bg1.SetDimensions (464, 106);
			bg1.color = new Color32 (103, 82, 59, 255);
			bg1.depth = 3;

			if (allBg == null)
			{
				allBg = UICreate.createUISprite (gameObject, "defaultBaseboard0", 568f, -319f, null, null);
				allBg.SetDimensions(1140f, 640f, 0);
				allBg.depth = 2;
			}

			// The dimming sprite is centred on the full screen, half transparent, and at depth -2
			// so it stays behind the rest of the window.
			int posX= (int)(GlobalVar.fullScreenWidth/2);
			int posY = (int)(- GlobalVar.fullScreenHeight/2);
			blackBg = UICreate.createUISprite (gameObject, "black_bg", posX, posY, null, null);
			blackBg.SetDimensions((int)GlobalVar.fullScreenWidth,(int)GlobalVar.fullScreenHeight);
			blackBg.color= new Color(1,1,1,0.5f);  
			blackBg.depth = -2;
			blackBg.transform.localPosition = new Vector3(posX, posY, 0);

			// The portrait image is chosen by career id; career 2, for example, loads
			// "area/my_2.png".
			if (theBg == null) {
				int careerId = PlayerData.getInstance ().data.career;
				theBg=UICreate.createSimpleBg(gameObject,UrlManager.GetImagesPath("area/my_"+careerId+".png"),  163,-288, 292, 548, 0);
				theBg.setLocation(163, -267, 0);
				theBg.depth = 3;
			}

			geBg = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("battleCourt", "battle", "uiatlas"), 114, -5, 1, 1, 0);
			geBg.depth = 3;

			geBg1 = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("battleCourt", "frame", "uiatlas"), 580, 14, 1, 1, 0);
			geBg1.depth = 3;
			geBg1.SetDimensions (666, 36);
				
			// The gold and bind-gold labels are created but hidden right away; no method here
			// shows them again.
			goldText = UICreate.createNormalLabel (content, "label", 0, 0, 100, 30, 20);
			goldText.name = "goldText";
			goldText.pivot = UIWidget.Pivot.TopLeft;
			goldText.transform.localPosition = new Vector3 (120f, -502f, 0);
			goldText.depth = 4;

			goldText.gameObject.SetActive (false);
				
			bindGoldText = UICreate.createNormalLabel (content, "label", 0, 0, 100, 30, 20);
			bindGoldText.name = "bindGoldText";
			bindGoldText.pivot = UIWidget.Pivot.TopLeft;
			bindGoldText.transform.localPosition = new Vector3 (251f, -502f, 0);
			bindGoldText.depth = 4;

			bindGoldText.gameObject.SetActive (false);

			lingliIcon = UICreate.createUISprite (content, "lingli", 389, -534, null, null);
			lingliIcon.depth = 4;
			lingliIcon.SetDimensions (32, 26);

			bindCopperIcon = UICreate.createUISprite (content, "money_0", 392, -494, null, null);
			bindCopperIcon.depth = 4;

            moneybg1 = UICreate.createUISprite(content, "defaultBaseboard14", 450, -494, null, null);
            moneybg1.depth = 3;
            moneybg1.SetDimensions(158, 32);

            lingbg1 = UICreate.createUISprite(content, "defaultBaseboard14", 450, -534, null, null);
            lingbg1.depth = 3;
            lingbg1.SetDimensions(158, 32);


			// Opens the arena description taken from FactionUtil.config through onTipClick.
			Button topTipBtn = UICreate.createButton (content, LanUtil.getValue("101629"), 969, 13, 84, 36, 18);
			topTipBtn.styleName = "Button2";
			topTipBtn.onClick = onTipClick;
			topTipBtn.setDepth (3);


			rankText = UICreate.createNormalLabel (content, "label", 0, 0, 100, 30, 20);
				rankText.name="rankText";
				rankText.pivot=UIWidget.Pivot.TopLeft;
				rankText.transform.localPosition= new Vector3(41f,-467f, 0);
				rankText.depth =4;
				rankText.text="";
				rankText.fontSize=20;
				rankText.overflowMethod=UILabel.Overflow.ResizeFreely;

				fightingText = UICreate.createNormalLabel (content, "label", 0, 0, 100, 30, 20);
				fightingText.name="fightingText";
				fightingText.pivot=UIWidget.Pivot.TopLeft;
				fightingText.transform.localPosition= new Vector3(41f,-509f, 0);
				fightingText.depth =4;
				fightingText.text="";
				fightingText.overflowMethod=UILabel.Overflow.ClampContent;
				fightingText.SetDimensions(195,40);
				fightingText.fontSize=20;

				leftTimeText = UICreate.createNormalLabel (content, "label", 0, 0, 100, 30, 20);
				leftTimeText.name="leftTimeText";
				leftTimeText.pivot=UIWidget.Pivot.TopLeft;
				leftTimeText.transform.localPosition= new Vector3(232f,-509f, 0);
				leftTimeText.depth =4;
				leftTimeText.text="";
				leftTimeText.color=Color.white;
				leftTimeText.fontSize=20;
				leftTimeText.overflowMethod=UILabel.Overflow.ResizeFreely;

				coolTimeText = UICreate.createNormalLabel (content, "label", 0, 0, 100, 30, 20);
				coolTimeText.name="coolTimeText";
				coolTimeText.pivot=UIWidget.Pivot.TopLeft;
				coolTimeText.transform.localPosition= new Vector3(203f,-467f, 0);
				coolTimeText.depth =4;
				coolTimeText.text="00:00";
				coolTimeText.text="";
				coolTimeText.color=Color.white;
				coolTimeText.fontSize=20;
				coolTimeText.overflowMethod=UILabel.Overflow.ResizeFreely;

				reward1Text = UICreate.createNormalLabel (content, "label", 0, 0, 100, 30, 20);
				reward1Text.name="reward1Text";
				reward1Text.pivot=UIWidget.Pivot.TopLeft;
				reward1Text.transform.localPosition= new Vector3(421,  -526, 0);
				reward1Text.depth =4;
				reward1Text.text="";
				reward1Text.fontSize=22;

				reward2Text = UICreate.createNormalLabel (content, "label", 0, 0, 100, 30, 20);
				reward2Text.name="reward2Text";
				reward2Text.pivot=UIWidget.Pivot.TopLeft;
				reward2Text.transform.localPosition= new Vector3(421,-484, 0);
				reward2Text.depth=4;
				reward2Text.text="";
				reward2Text.fontSize=22;

			// The reward countdown label starts as "00:00" and is rewritten by rAreaInfo and
			// onTime.
			nextrewardTimeText=UICreate.createYellowLabel1(content, "", 0, 0, 100, 30, 20);
			nextrewardTimeText.name = "nextrewardTimeText";
			nextrewardTimeText.pivot = UIWidget.Pivot.TopLeft;
			nextrewardTimeText.transform.localPosition = new Vector3 (384f, -452f, 0);
			nextrewardTimeText.depth = 4;
			nextrewardTimeText.text+= "00:00";
			nextrewardTimeText.color = Color.white;
			nextrewardTimeText.fontSize = 22;
			nextrewardTimeText.overflowMethod = UILabel.Overflow.ResizeFreely;

				topTipText = UICreate.createNormalLabel (content, "label", 0, 0, 100, 30, 20);
				topTipText.name="topTipText";
				topTipText.pivot=UIWidget.Pivot.Center;
				topTipText.transform.localPosition= new Vector3(651f, -20f, 0);
				topTipText.depth =4;
				topTipText.SetDimensions(800,30);
				topTipText.text="";
				topTipText.fontSize=20;

				bottomTipText = UICreate.createNormalLabel (content, "label", 0, 0, 100, 30, 20);
				bottomTipText.name="bottomTipText";
				bottomTipText.pivot=UIWidget.Pivot.TopLeft;
				bottomTipText.alignment = NGUIText.Alignment.Left;
				bottomTipText.transform.localPosition= new Vector3(656, -459, 0);
				bottomTipText.overflowMethod=UILabel.Overflow.ClampContent;
				bottomTipText.SetDimensions(449,84);
				bottomTipText.depth =4;
				bottomTipText.spacingY=10;
				bottomTipText.text="";
				

				bottomTipText.fontSize=20;
			

				// Created disabled; onTime enables it only while cooldown seconds remain.
				if (clearCoolTimeBtn == null)
				{
					clearCoolTimeBtn = UICreate.createButton (content, "button", 0, 0, 125, 60, 24);
					clearCoolTimeBtn.setText (LanUtil.getValue("101617"));
					clearCoolTimeBtn.name = "clearCoolTimeBtn";
					clearCoolTimeBtn.setSize (95, 53);
					clearCoolTimeBtn.setLocation (239, -338, -10);
					clearCoolTimeBtn.onClick = onclearCoolTimeBtnClick;
					clearCoolTimeBtn.effectStyle (UILabel.Effect.None, new Color (0x60 / 255f, 0x24 / 255f, 0, 1));
					clearCoolTimeBtn.setDepth (4);
					clearCoolTimeBtn.FontSize = 24;
					clearCoolTimeBtn.enable = false;
				}

				// Its enabled state is later set by rAreaInfo from AreaUtil.have_reward, and a
				// click disables it again.
				if (rewardBtn == null)
				{
					rewardBtn = UICreate.createButton (content, "button", 0, 0, 125, 60, 24);
					rewardBtn.setText (LanUtil.getValue("101618"));
					rewardBtn.name = "rewardBtn";
					rewardBtn.setSize (95, 53);
					rewardBtn.setLocation (596, -521, -10);
					rewardBtn.onClick = onRewardClick;
					rewardBtn.effectStyle (UILabel.Effect.None, new Color (0x60 / 255f, 0x24 / 255f, 0, 1));
					rewardBtn.setDepth (4);
					rewardBtn.FontSize = 24;

				}


				// Vertical scrolling list with AreaListItem cells; rAreaInfo fills it with the
				// opponent data.
				if (dragList == null) 
				{
                    dragList = new DragList(content, new Vector4(346, -81, 945, 442), DragList.Vertical, "dragList");

					dragList.setCell<AreaListItem>(417, 228, 1, 1, -7, -82);
	
				dragList.setLocation (336, -141, 0);
			
					dragList.setBarVisible (false);
					dragList.depth = getParentDepth()+1;
				}

			// Waits one frame so the widgets are laid out before the requests and the rescale
			// below run.
			yield return 0;
			
			AppFacade.getInstance().SendNotification("lRefreshAreaMainIcon",false);
			AppFacade.getInstance ().SendNotification ("sGetAreaInfo");

            gameObject.transform.localScale = new Vector3(GlobalVar.fullScreenWidth / 1136f, GlobalVar.fullScreenHeight / 640f, 1);
            // showDoubleKillInfo first runs after 2 seconds and then every 5 seconds until destroy
            // cancels it.
            InvokeRepeating("showDoubleKillInfo", 2, 5);
			// A win-streak notice that arrived before the window opened is queued now;
			// rDoubleKillInfo then clears it.
			if (AreaUtil.doubleSkillVo != null) {
				rDoubleKillInfo (AreaUtil.doubleSkillVo);
			}
				

            PopupUtil.hideBg();
		}

		/// <summary>
		/// Shows the oldest queued tip in bold, first in first out; when the queue is empty the
		/// last tip stays on screen.
		/// </summary>
		private void showDoubleKillInfo()
		{
			if (doubleWinList.Count > 0) {
				string tip=doubleWinList[0];
				doubleWinList.RemoveAt(0);
				topTipText.text=HtmlUtil.blod(tip);
			}
		}

		/// <summary>
		/// The button is disabled before the request goes out, so repeated clicks cannot send
		/// "sAreaReward" twice.
		/// </summary>
		private void onRewardClick(GameObject go)
		{
			rewardBtn.enable = false;
			if (freeEffect != null) {
				Destroy(freeEffect);
				freeEffect = null;
			}
			AppFacade.getInstance().SendNotification("sAreaReward");
		}

		/// <summary>
		/// Copies the arena state from AreaUtil into the labels, shows the reward effect if a
		/// reward is waiting, fills the opponent list and starts the one-second countdown through
		/// onTime.
		/// </summary>
		public void rAreaInfo()
		{
			rankText.text =LanUtil.getValue("110500")+AreaUtil.rank.ToString();
			fightingText.text =LanUtil.getValue("110501")+ AreaUtil.fighting.ToString();
			leftTimeText.text =LanUtil.getValue("110502")+ AreaUtil.left_times.ToString();
			coolTimeText.text =LanUtil.getValue("110503")+ TimeTransform.getInstance().transSeconds5 (AreaUtil.left_coolTime);
			reward1Text.text= AreaUtil.anima.ToString();
			reward2Text.text= AreaUtil.bind_copper.ToString();
			// The countdown label is reset through FontConfig.changeNumLabel and then appended to
			// with +=, so the text is rebuilt on each refresh.
			FontConfig.changeNumLabel (nextrewardTimeText, "", 20);
			nextrewardTimeText.text+= LanUtil.getValue("110504")+"[ff0000]"+ TimeTransform.getInstance().transSeconds6 (AreaUtil.next_time)+"[-]";
            rewardBtn.enable = AreaUtil.have_reward;
				// The reward effect is loaded asynchronously; freeLoad runs when the asset is
				// ready.
				if(AreaUtil.have_reward)
					{
				        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_JJC_get", "effects"), freeLoad);
					}

            AreaVo vo = null;
            int opponentCount = AreaUtil.listData.Count;
            // During the newbie guide, the guide target becomes the role id of the last listed
            // opponent who is not the player; if none is found and the target is still null, the
            // guide ends.
            if (NewBieUtil.IsGuiding()) 
            {
                for (int i = 0; i < opponentCount; i++)
                {
                    vo = AreaUtil.listData[i] as AreaVo;
                    if (vo != null && PlayerData.getInstance().data.roleId != vo.data.roleId) NewBieUtil.curGuideThingID = vo.data.roleId.ToString();
                }
                if (NewBieUtil.curGuideThingID == null) NewBieUtil.GuideOver();
            }
            // Pads the list to four entries with empty placeholders. With 2 opponents the loop
            // runs twice and adds ranks 3 and 4, because each rank is Count + 1 taken after the
            // previous Add.
            if (opponentCount < 4)
            {
                for (int i = 1; i <= 4 - opponentCount; i++)
                {
                    vo = new AreaVo();
                    vo.data = new UsData();
                    vo.rank = AreaUtil.listData.Count + 1;
                    vo.isEmptyData = true;
                    AreaUtil.listData.Add(vo);
                }
            }
            // Reverses AreaUtil.listData in place, so [opp1, opp2, empty 3, empty 4] is shown as
            // [empty 4, empty 3, opp2, opp1].
            AreaUtil.listData.Reverse();
            dragList.setListData(AreaUtil.listData);
			updateBottomData ();
			TimeManager.add(onTime);
		}

		/// <summary>
		/// Instantiates the reward effect under the window near the reward button, resets its
		/// shaders, then releases the loaded bundle because the instance no longer needs it.
		/// </summary>
		public void freeLoad(LoadParam param)
		{
			freeEffect = Instantiate(param.assetbundle.Load("GUI_JJC_get"))as GameObject;
			freeEffect.transform.parent =gameObject.transform;
			freeEffect.transform.localScale =Vector3.one;
			freeEffect.transform.localPosition = new Vector3(596f,-570f,0f);
			EffectUitl.resetShader (freeEffect.transform);
			LoadManager.getInstance().removeResource(param.url);
		}


		/// <summary>
		/// Writes up to the first three battle reports into the bottom label, one line each. If
		/// there are no reports, the label keeps its previous text.
		/// </summary>
		private void updateBottomData()
		{
			if (AreaUtil.bottomData.Count > 0) {
				AreaBottomVo vo = null;
				string reportLine = "";
				string reportText = "";
				// Each report picks one of eight text templates from its side (type), whether it
				// was a win (isWin) and whether rank changed (rankChange). Every template receives
				// the elapsed-time text, the other player's name and the rank.
				for (int i=0;i<AreaUtil.bottomData.Count&&i<3;i++) {
					vo=AreaUtil.bottomData[i];
			
					string passTimeText=TimeTransform.getInstance().transSeconds2(vo.passTime);

				//两个为自己发起的战报
					if (vo.type==0) {
						if (vo.isWin) {
						      if(vo.rankChange)
							   {
								reportLine=string.Format(LanUtil.getValue("101604"),passTimeText,vo.name,vo.rank);
							}
						else{
							reportLine=string.Format(LanUtil.getValue("101607"),passTimeText,vo.name,vo.rank);
						   }
					}
						else
						{
							if (vo.rankChange) {
								reportLine=string.Format(LanUtil.getValue("101605"),passTimeText,vo.name,vo.rank);
							}
							else
							{
								reportLine=string.Format(LanUtil.getValue("101608"), passTimeText,vo.name,vo.rank);
							}
						}
					}
						else
						{
						//这是被别人挑战的战报
						if (vo.isWin) {
							if(vo.rankChange)
							{
								reportLine=string.Format(LanUtil.getValue("101606"),passTimeText,vo.name, vo.rank);
							}
						else{
							reportLine=string.Format(LanUtil.getValue("101610"),passTimeText,vo.name, vo.rank);
						}
					}
                        else
                        {
							if (vo.rankChange) {
							reportLine=string.Format((LanUtil.getValue("101603")),passTimeText, vo.name, vo.rank);
						   }
						   else
						{
							reportLine=string.Format((LanUtil.getValue("101609")),passTimeText,vo.name,vo.rank);
						   }
					    }
				    }
				// Every line ends with a newline, so three reports give three lines and a trailing
				// break, clamped to the 449x84 label.
				reportText+=reportLine+"\n";
                    }
                bottomTipText.text=reportText;
				}
		}

		/// <summary>
		/// Timer callback added by rAreaInfo. Each call takes one second off the cooldown and off
		/// the reward time, both stored on AreaUtil.
		/// </summary>
		void onTime()
		{
			if (AreaUtil.left_coolTime>0) {
				AreaUtil.left_coolTime--;
				coolTimeText.text = LanUtil.getValue("110505") + TimeTransform.getInstance().transSeconds5(AreaUtil.left_coolTime);
			}
			// Clearing the cooldown is only possible while cooldown remains; at 0 the button is
			// disabled.
			clearCoolTimeBtn.enable=AreaUtil.left_coolTime>0;
			// Once next_time reaches 0, every later call sends "sGetAreaInfo" until fresh data
			// sets it above zero again. For example, 1 drops to 0 and is displayed, and the next
			// call sends the request.
			if (AreaUtil.next_time > 0) {
				AreaUtil.next_time--;
				FontConfig.changeNumLabel (nextrewardTimeText, "", 20);
				nextrewardTimeText.text += LanUtil.getValue("110506")+"[ff0000]" + TimeTransform.getInstance().transSeconds6(AreaUtil.next_time)+"[-]";
			}
			else
			{
				AppFacade.getInstance().SendNotification("sGetAreaInfo");
			}
		}

		/// <summary>
		/// Asks before buying more challenges unless the "arealefttime" entry in tipsDic2 exists
		/// and is true. In that case the purchase request is sent at once. goldPrice is filled into
		/// the prompt text.
		/// </summary>
		public void rByTimeMoneyInfo(int goldPrice)
		{
			bool dontShowAgain=true;
			if(!NoMoreTipsWindow.tipsDic2.TryGetValue("arealefttime",out dontShowAgain)||!dontShowAgain)
				{
					NoMoreTipsWindow.boxShow = true;
					NoMoreTipsWindow.showPopup("arealefttime", string.Format(LanUtil.getValue("110507"),goldPrice), onBuyCallBack,null,LanUtil.getValue("110508"),LanUtil.getValue("110509"));
				}
			else
				{
					onBuyCallBack();
				}
		}

		private void onBuyCallBack()
		{
			AppFacade.getInstance().SendNotification("sGetAreaTime");
		}

		/// <summary>
		/// Refreshes the remaining-challenge count after a purchase. If cooldown remains, it asks
		/// to clear it the same way rByTimeMoneyInfo asks; otherwise it starts an automatic fight
		/// at once.
		/// </summary>
		public void rByTime()
		{
			leftTimeText.text = LanUtil.getValue("110502") + AreaUtil.left_times.ToString();
			if (AreaUtil.left_coolTime > 0) {
				bool dontShowAgain=true;
			if(!NoMoreTipsWindow.tipsDic2.TryGetValue("cooltime",out dontShowAgain)||!dontShowAgain)
				{
					NoMoreTipsWindow.boxShow = true;
					NoMoreTipsWindow.showPopup("cooltime",LanUtil.getValue("101620"),onClearCallBack,null,LanUtil.getValue("110508"),"");
				}
			else
				{
					onClearCallBack();
				}
			} else {
				AreaUtil.autoFight ();
			}
		}

		private void onClearCallBack()
		{
			AppFacade.getInstance().SendNotification("sGetAreaCoolTime");
		}

		/// <summary>
		/// After the cooldown has been cleared, shows the updated cooldown from AreaUtil and starts
		/// the automatic fight.
		/// </summary>
		public void rClearCoolTime()
		{
			coolTimeText.text =LanUtil.getValue("110503")+ TimeTransform.getInstance().transSeconds5 (AreaUtil.left_coolTime);
			AreaUtil.autoFight ();
		}

		/// <summary>
		/// Same cooldown prompt as in rByTime, but it does nothing when there is no cooldown and
		/// never starts a fight itself.
		/// </summary>
		public void judgeTime()
		{
			if (AreaUtil.left_coolTime > 0) {
				bool dontShowAgain=true;
			if(!NoMoreTipsWindow.tipsDic2.TryGetValue("cooltime",out dontShowAgain)||!dontShowAgain)
				{
					NoMoreTipsWindow.boxShow = true;
					NoMoreTipsWindow.showPopup("cooltime",LanUtil.getValue("101620"),onClearCallBack,null,LanUtil.getValue("110508"),"");
				}
			else
				{
					onClearCallBack();
				}
			}
		}

		/// <summary>
		/// A count of 1 uses the two-argument template; any other count also passes the count.
		/// Clearing AreaUtil.doubleSkillVo stops initUI from queuing the same notice again.
		/// </summary>
		public void rDoubleKillInfo(DoubleKillVo vo)
		{
			string tip="";
			if (vo.count == 1) {
				tip=string.Format(LanUtil.getValue("101601"),vo.winNmae,vo.loseName);	
			}
			else
			{
				tip=string.Format(LanUtil.getValue("101600"),vo.winNmae,vo.loseName,vo.count);
			}
			AreaUtil.doubleSkillVo = null;
			doubleWinList.Add(tip);
		}


		/// <summary>
		/// Ignored during the newbie guide. With cooldown remaining, a combined bind gold plus gold
		/// below 5 shows an alert and turns off auto-buy (for example 3 + 1 = 4); otherwise a
		/// confirmation leads to onClearCallBack.
		/// </summary>
		private void onclearCoolTimeBtnClick(GameObject go)
		{
            if (NewBieUtil.IsGuiding()) return;
			if (AreaUtil.left_coolTime > 0) {
				if (PlayerData.getInstance ().data.moneyData.bind_gold + PlayerData.getInstance ().data.moneyData.gold < 5) {
					OperateAlert.getInstance ().show (LanUtil.getValue("101619"));
					AreaUtil.isAutoBuy = false;
				} else {
				MyAlert.getInstance().showWindow (LanUtil.getValue("101620"), onClearCallBack,"",null,0,false,24,400,250);
				}
			}
		}

        /// <summary>
        /// Lets other code trigger the clear-cooldown button with the same guide and currency
        /// checks as a real click.
        /// </summary>
        public void clickCoolTimeBtn()
        {
            onclearCoolTimeBtnClick(clearCoolTimeBtn.gameObject);
        }

		private void onTipClick(GameObject go)
		{
			IntroduceWindow.getInstance (FactionUtil.config ["areaDesc"].ToString(), -1).show();
		}


		private void onCloseBtnClick(GameObject btn)
		{
			destroy();
		}

		/// <summary>
		/// The repeating ticker and the timer callback are stopped first, so neither runs against
		/// widgets freed later in this method. The mediator is then removed after "sCloseArea" is
		/// sent.
		/// </summary>
		public override void destroy()
		{

			isWindowShow = false;
			base.bg.enabled = true;
			CancelInvoke("showDoubleKillInfo");
			TimeManager.remove(onTime);

			AppFacade.getInstance().SendNotification("sCloseArea");
			AppFacade.getInstance().RemoveMediator("AreaMediator");

			// Each background is unloaded or cleaned and then set to null where it is owned here.
			if (myBg != null) {
				myBg.Unload();
				myBg = null;
			}
			if (centerBg != null) {
				centerBg.Unload();
				centerBg = null;
			}
			if (infoTitle != null) {
                infoTitle.Unload();
                infoTitle = null;
            }

			if (dragList != null)
			{
				dragList.dispose();
				dragList = null;
			}
			if (leftBg != null) {
                leftBg.Clean();
            }

           if (bottomRecord != null)
			{
                bottomRecord.Clean();
			}

			//竞技场前三名底部背景
			if (infoTitle != null)
			{
				infoTitle.Clean();
			}
			// Resets the shared arena state, so a reopened window starts empty and requests fresh
			// data.
			AreaUtil.clear ();
			if(closeBtn!=null)
			Destroy(closeBtn.gameObject);
		

			closeBtn = null;

			// Releases the arena atlas before the base class tears down the window.
			LoadManager.getInstance().removeResource(UrlManager.ModelPath("area", "uiatlas"));
			base.destroy();

			// Brings the mini map and the task and team panel back after the window closes.
			AppFacade.getInstance().SendNotification("showMiniMap",true);

			TaskAndTeamPanel.instance.Hide (false);
		}
}
