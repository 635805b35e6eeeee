/*
 * Builds the in-dungeon control cluster: exit, start, pause, watch, ranking and exit-watching
 * buttons, plus a dimming backdrop. An integer state decides which of them show. Start calls
 * initUI, which creates every widget, applies the stored state through setState and starts an
 * asynchronous load of a guide effect that follows the start button's visibility. Button handlers
 * send notifications through AppFacade. The exit button first passes blocking checks and then
 * opens a confirmation dialog, whose callback onConfirm picks the exit notification by scene or
 * mode. setState also pauses or resumes the timers of whichever info panels currently have
 * instances.
 */
using System;
using System.Collections;
using UnityEngine;
using Proto;

namespace AssemblyCSharp
{
	public class PauseAndExit : MonoBehaviour
	{
		/// <summary>
		/// Set in the constructor, so it refers to the most recently constructed instance.
		/// </summary>
		public static PauseAndExit instance = null;
		GameObject tipEffect;

		/// <summary>
		/// Defaults to 2, which setState shows as the pause button. A setState call made before
		/// initUI only saves its value, and initUI applies it later.
		/// </summary>
		private int state = 2;
		UISprite btnStart;
		UISprite btnPause;
		UISprite btnExit;
		UISprite btnExitWatching;
		UISprite btnRanking;
		UISprite btnWatch;
		UISprite bg;
		public delegate void Click ();
		/// <summary>
		/// Optional callback that onConfirm runs once, in place of the normal exit notifications,
		/// only in scenes 21101 to 21107 or demon mode. It is cleared after use.
		/// </summary>
		public Click onclick;

		public PauseAndExit ()
		{
			instance = this;
		}

		void Start ()
		{
			initUI ();
		}
		
		void initUI ()
		{
			bg = UICreate.createUISprite (this.gameObject, "black_bg", 0, 0, null, null);
			bg.alpha = 0.5f;
			bg.depth = 100;
			bg.name = "bg";
			// Sized to the span between the panel corners plus 1500 wide and 1000 tall, so it
			// still covers the view when shifted off-centre. The collider of the same size catches
			// clicks behind it while the backdrop is shown.
			bg.SetDimensions (MainPanel.topRight.transform.localPosition.x - MainPanel.topLeft.transform.localPosition.x + 1500, MainPanel.topLeft.transform.localPosition.y - MainPanel.bottomLeft.transform.localPosition.y + 1000, 0);
			bg.gameObject.AddComponent<BoxCollider> ().size = new Vector3 (bg.width, bg.height, 0);
			bg.gameObject.SetActive (false);
			
			btnExit = UICreate.createUISprite (this.gameObject, "btn_exit", 0, -26, onExit, null);
			btnExit.name = "btnExit";
			
			// Start and pause share one position, left of exit by the icon size, and setState
			// shows at most one of them.
			btnStart = UICreate.createUISprite (this.gameObject, "btn_start", -TopRightPanel.setIconSize, -26, onStart, null);
			btnStart.name = "btnStart";
			btnStart.gameObject.SetActive (false);
			
			btnPause = UICreate.createUISprite (this.gameObject, "btn_pause", -TopRightPanel.setIconSize, -26, onPause, null);
			btnPause.name = "btnPause";

			// Exit-watching, ranking and watch start hidden and only appear for states 4 or 5.
			btnExitWatching = UICreate.createUISprite(this.gameObject, "btn_exit", 0, 65, this.OnExitWatching, null);
			btnExitWatching.SetDimensions(56 , 35);
			btnExitWatching.name = "btnExitWatching";
			btnExitWatching.gameObject.SetActive(false);
			
			btnRanking = UICreate.createUISprite(this.gameObject, "ranking", 0, 0, this.OnRanking , null);
			btnRanking.name = "btnRanking";
			btnRanking.gameObject.SetActive(false);

			btnWatch = UICreate.createUISprite(this.gameObject, "watching", 0, -70, this.OnWatching, null);
			btnWatch.name = "btnWatch";
			btnWatch.gameObject.SetActive(false);
			
			// Applies the stored state, because any setState call made before the buttons existed
			// returned after saving it.
			setState (this.state);

			// The effect arrives later in loadTipsIconBodyComplete, possibly after setState has
			// already run, so that method reads the start button's visibility itself.
			LoadManager.getInstance().LoadSceneUnity3d( 
		  		UrlManager.ModelPath("GUI_xinshou_zhiyin", "effects"),
				loadTipsIconBodyComplete, null, null, null, 2);

		}

		private void OnWatching(GameObject go)
		{
			AudioUtil.playClickBtnSound ();
			// Watching can only be requested while a TowardsWelkin fight is running. Otherwise an
			// alert is shown and nothing is sent.
			if (!TowardsWelkinVO.isFighting)
			{
				OperateAlert.getInstance().show(LanUtil.getValue("102362"));
			}
			else{
				Hashtable ht = new Hashtable();
				ht["id"] = 0L;
				ht["type"] = 1;
				// Same notification and id as OnExitWatching, differing only in type 1 versus 2.
				AppFacade.getInstance().SendNotification("s_AskWatch", ht);
			}
		}

		private void OnRanking(GameObject go)
		{
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("TowardsWelkinRankWin"));
		}

		private void OnExitWatching(GameObject go)
		{
			AudioUtil.playClickBtnSound ();
			Hashtable ht = new Hashtable();
			ht["id"] = 0L;
			ht["type"] = 2;
			AppFacade.getInstance().SendNotification("s_AskWatch", ht);
		}

		private void onExit (GameObject g)
		{
			// Exit is refused with an alert while the player is jumping, and silently ignored
			// while the countdown panel exists.
			if (GlobalVar.player.isJumping)
			{
				OperateAlert.getInstance().show(LanUtil.getValue("102363"));
				return;
			}
			if (FubenCountDownPanel2.instance != null)
			{
				return;
			}
			// Every branch opens a confirmation whose confirm callback is onConfirm. Only the
			// message differs: it depends on the mode and, in TowardsWelkin, on whether this
			// player's attack has failed.
			if (FuBenUtil.isTowardsWelkin())
			{
				if (this.IsAttackFail())
					MyAlert.getInstance ().showWindow(LanUtil.getValue("102364"), new MyAlert.ConfirmCallback (onConfirm), LanUtil.getValue("102365"), null, 0, false, 24, 400, 250);//弃权
				else
					MyAlert.getInstance ().showWindow(LanUtil.getValue("102366"), new MyAlert.ConfirmCallback (onConfirm), LanUtil.getValue("102365"), null, 0, false, 24, 400, 250);//退出
			}
			else if (FuBenUtil.isHunter())
			{
				MyAlert.getInstance ().showWindow("真的要退出当前场景吗？\n退出场景会扣掉一半积分", new MyAlert.ConfirmCallback (onConfirm), LanUtil.getValue("102365"), null, 0, false, 24, 400, 250);
			}
			else
			{	
				MyAlert.getInstance ().showWindow(LanUtil.getValue("102364"), new MyAlert.ConfirmCallback (onConfirm), LanUtil.getValue("102365"), null, 0, false, 24, 400, 250);//弃权
			}
		}

		/// <summary>
		/// Scans the attack list for entries with the local player's role id, and the last match
		/// decides. Returns true only when that entry's state is 4, and false for a null list or no
		/// match.
		/// </summary>
		public bool IsAttackFail()
		{
			bool fail = false;
			if(TowardsWelkinVO.attackInfoList != null)
			{
				for(int i = 0, length = TowardsWelkinVO.attackInfoList.Count; i < length; i++)
				{
					AttackInfo info = TowardsWelkinVO.attackInfoList[i];
					if(info.id == PlayerData.getInstance().data.roleId)
					{
						fail = info.state == 4;
					}
				}
			}

			return fail;
		}

		private void onConfirm ()
		{
			// The dialog can be confirmed after this panel was hidden, and in that case nothing is
			// sent.
			if (!this.gameObject.activeSelf) 
				return;

			
			AppFacade.getInstance().SendNotification("showMiniMap", true);

			// In these scene ids the task-and-team panel is unhidden before leaving. ShowActivity
			// runs for every scene.
			if (PlayerData.getInstance().data.sceneId == 30101 || PlayerData.getInstance().data.sceneId == 30001 || PlayerData.getInstance().data.sceneId == 30201 || PlayerData.getInstance().data.sceneId == 40003 || PlayerData.getInstance().data.sceneId == 30301 || PlayerData.getInstance().data.sceneId == 40010)
			{
				TaskAndTeamPanel.instance.Hide(false);
			}
			TaskAndTeamPanel.instance.ShowActivity(true);

			if(onclick != null)
			{
				// With a callback set, these scenes skip all exit notifications: the callback runs
				// once and is cleared, so a later confirm takes the normal path.
				if((PlayerData.getInstance().data.sceneId >= 21101 && PlayerData.getInstance().data.sceneId <= 21107) || 
				   FuBenUtil.isDemon())
				{
					onclick ();
				   	onclick = null;
					return;
				}
			}

			if(FuBenUtil.isWorldBoss)
			{//如果是世界BOSS，退出离开计时器
				FrameTimerManager.getInstance().remove(GlobalVar.player.checkJump);
			}

			// Exactly one exit notification is sent: sExitFactionWar for scene 40003, sExitTopWar
			// for top war, sExitMountainKing for 40010, or sFubenExit for everything else.
			if(PlayerData.getInstance().data.sceneId == 40003)
			{
				AppFacade.getInstance().SendNotification("sExitFactionWar");
			}
			else if(FuBenUtil.isTopWar())
			{
				AppFacade.getInstance().SendNotification("sExitTopWar");
			}
			else if(PlayerData.getInstance().data.sceneId == 40010)
			{
				AppFacade.getInstance().SendNotification("sExitMountainKing");
			}
			else
			{
				if((FuBenUtil.isTaiXu || PlayerData.getInstance().data.sceneId == 30102 || PlayerData.getInstance().data.sceneId == 30101))
				{
					AppFacade.getInstance().SendNotification("showMiniMap", true);
				}

				AppFacade.getInstance().SendNotification ("sFubenExit");
			}

			// TowardsWelkin additionally gets ExitFubenTw, on top of whichever exit notification
			// was sent above.
			if(FuBenUtil.isTowardsWelkin())
				AppFacade.getInstance().SendNotification("ExitFubenTw");
		}

		private void onStart (GameObject g)
		{
			AudioUtil.playClickBtnSound();
			AppFacade.getInstance ().SendNotification ("sFubenStart");
		}

		private void onPause (GameObject g)
		{
			// Pause does nothing in dragon den.
			if(!FuBenUtil.isDragonDen())
				AppFacade.getInstance ().SendNotification ("sFubenPause");
		}

		public void setLocation (float x, float y, float z = 0)
		{
			if (this.gameObject != null)
			{
				this.gameObject.transform.localPosition = new Vector3(x, y, z);
			}
		}

		public void setState (int state)
		{
			this.state = state;
			// Before initUI has built the buttons, only the state is saved. While the countdown
			// panel exists, the state is also saved but no widget changes.
			if(btnStart == null)return;
			if(FubenCountDownPanel2.instance != null)return;//在倒计时时直接返回

			
			btnStart.gameObject.SetActive(state == 1);
			btnPause.gameObject.SetActive(state == 2);
	
			// Pause stays hidden for AI dungeons and the listed modes even in state 2.
			// MapConfig.currSceneId must parse as an int, or int.Parse throws.
			if(AIFuBenUtil.isAiFuBen(int.Parse(MapConfig.currSceneId)))
			{
				btnPause.gameObject.SetActive(false);
			}
			
			if(FuBenUtil.isZhenMoFuben(0) || FuBenUtil.isKillPeople() || FuBenUtil.isDragonDen() || FuBenUtil.isBuryGod())
			{
				btnPause.gameObject.SetActive(false);
			}

			// Cross-server scenes ignore the state apart from hiding start and pause. Exit shows
			// only when the scene id ends in 1, e.g. 30101 % 10 == 1 shows it and 30102 hides it.
			if(FuBenUtil.isCrossServer)
			{
				btnPause.gameObject.SetActive(false);
				btnStart.gameObject.SetActive(false);
				btnExit.gameObject.SetActive(PlayerData.getInstance().data.sceneId % 10 == 1);
 			}
			else{
				// Each non-cross-server call first resets to a common layout: watch shown only for
				// state 5, ranking and exit-watching hidden, exit at (0, -26). The branches below
				// then adjust that layout.
				if(tipEffect != null)
					tipEffect.gameObject.SetActive(state == 1);
				btnWatch.gameObject.SetActive(state == 5);
				btnRanking.gameObject.SetActive(false);
				btnExitWatching.gameObject.SetActive(false);
				btnExit.transform.localPosition = new Vector3(0, -26);
				
				// State 1 is the paused layout: every existing info panel timer is stopped and the
				// backdrop blocks input.
				if (state == 1)
				{
					if(ZhuXianInfoPanel.instance != null)ZhuXianInfoPanel.instance.stopTimer();
					if(TaiXuInfoPanel.instance != null)TaiXuInfoPanel.instance.stopTimer();
					if(BeiJiInfoPanel.instance != null)BeiJiInfoPanel.instance.stopTimer();
					if(BuryGodInfoPanel.instance != null)BuryGodInfoPanel.instance.stopTimer();
					if(ExpInfoPanel.instance != null)ExpInfoPanel.instance.stopTimer();			
					if(FubenStarPanel.instance != null)FubenStarPanel.instance.stop();
					if(AIFubenInfoPanel.instance != null)AIFubenInfoPanel.instance.stopTimer();
					if(FourXiangInfoPanel.instance != null)FourXiangInfoPanel.instance.stopTimer();
					if(CoupleInfoPanel.instance != null)CoupleInfoPanel.instance.stopTimer();
					if(SpiritBeastInfoPanel.instance != null)SpiritBeastInfoPanel.instance.stopTimer();
					if(DragonDenInfoPanel.instance != null)DragonDenInfoPanel.instance.stopTimer();
					if(QuartetChaseInfoPanel.instance != null)QuartetChaseInfoPanel.instance.stopTimer();
					if(QuartetRescuseInfoPanel.instance != null)QuartetRescuseInfoPanel.instance.stopTimer();
					if(QuartetEscapeInfoPanel.instance != null)QuartetEscapeInfoPanel.instance.stopTimer();
				
					// Offsets the backdrop by minus this object's and its parent's local
					// positions, so it sits at the grandparent's origin when those transforms are
					// unscaled. For example, self (300, 200) and parent (100, 50) give (-400,
					// -250).
					bg.transform.localPosition = new Vector3(-this.transform.localPosition.x - this.transform.parent.localPosition.x, -this.transform.localPosition.y - this.transform.parent.localPosition.y, 0);
					bg.gameObject.SetActive(true);
					// Depth 101 lifts the start button above the backdrop's 100 so it stays
					// clickable.
					btnStart.depth = 101;				
				}
				else if (state == 4)
				{
					// State 4 swaps exit for exit-watching and shows ranking.
					btnRanking.gameObject.SetActive(true);
					btnExit.gameObject.SetActive(false);
					btnExitWatching.gameObject.SetActive(true);
				}
				else if (state == 5)
				{
					// State 5 shows watch, ranking and exit together, with exit moved up to (0,
					// 65).
					btnRanking.gameObject.SetActive(true);
					btnExit.gameObject.SetActive(true);
					btnExit.transform.localPosition = new Vector3(0, 65);
					btnExitWatching.gameObject.SetActive(false);
				}
				else if (state == 6)//特殊处理，隐藏退出按钮，结果战斗倒计时处控制隐藏按钮显示
				{
					btnExit.gameObject.SetActive(false);
					btnExit.transform.localPosition = new Vector3(0, 65);
					btnExitWatching.gameObject.SetActive(false);
				}
				else if (state == 7)//左下角情况
				{
					btnExit.transform.localPosition = new Vector3(67, 36);
				}
				else
				{
					// Every other value, including the default 2, resumes the panel timers, hides
					// the backdrop and re-enables attack sending. States 4 to 7 leave the timers
					// as they are.
					if(ZhuXianInfoPanel.instance != null)ZhuXianInfoPanel.instance.startTimer();
					if(TaiXuInfoPanel.instance != null)TaiXuInfoPanel.instance.startTimer();
					if(BeiJiInfoPanel.instance != null)BeiJiInfoPanel.instance.startTimer();
					if(BuryGodInfoPanel.instance != null)BuryGodInfoPanel.instance.startTimer();
					if(ExpInfoPanel.instance != null)ExpInfoPanel.instance.startTimer();
					if(FubenStarPanel.instance != null)FubenStarPanel.instance.start();
					if(AIFubenInfoPanel.instance != null)AIFubenInfoPanel.instance.startTimer();
					if(SpiritBeastInfoPanel.instance != null)SpiritBeastInfoPanel.instance.startTimer();
					if(FourXiangInfoPanel.instance != null)FourXiangInfoPanel.instance.startTimer();
					if(CoupleInfoPanel.instance != null)CoupleInfoPanel.instance.startTimer();
					if(DragonDenInfoPanel.instance != null)DragonDenInfoPanel.instance.startTimer();
					if(QuartetChaseInfoPanel.instance != null)QuartetChaseInfoPanel.instance.startTimer();
					if(QuartetRescuseInfoPanel.instance != null)QuartetRescuseInfoPanel.instance.startTimer();
					if(QuartetEscapeInfoPanel.instance != null)QuartetEscapeInfoPanel.instance.startTimer();
					
					bg.gameObject.SetActive(false);
					btnStart.depth = 0;
					FightControl.can_send_attack = true;
				}
			}
		}
		
		public void loadTipsIconBodyComplete (LoadParam param)
		{		
			// Instantiated under this panel on the start button's row, and shown only if the start
			// button currently is.
			tipEffect = UnityEngine.Object.Instantiate (param.assetbundle.Load ("GUI_xinshou_zhiyin", typeof(GameObject))) as GameObject;		
			tipEffect.transform.parent = this.transform;
			tipEffect.transform.localPosition = new Vector3 (-85, -26, 0);
			tipEffect.transform.localScale = new Vector3 (1f, 1f, 1f);
			tipEffect.SetActive (true);
			tipEffect.gameObject.SetActive(btnStart.gameObject.activeSelf);

			EffectUitl.resetShader (tipEffect.transform);
			// The loaded resource is released once the instance has been created.
			LoadManager.getInstance().removeResource(param.url);

			// Only direct children are checked, so particle systems deeper in the hierarchy keep
			// their own start size.
			for ( int i = 0; i < tipEffect.transform.childCount; i++ ) {
				GameObject obj = tipEffect.transform.GetChild ( i ).gameObject;
				if ( obj != null ) {
					ParticleSystem ps = obj.GetComponent<ParticleSystem>();
					if ( ps != null ) {
						ps.startSize = 0.25f;
					}				
				}
			}
		}

		public void ShowNewbie()
		{
			PopupUtil.closeAllWin();
			NewBieUtil.curGuideFun = "tips_ok";
			// The exit button is pulled to z -10 before the guide highlights it.
			Vector3 vec = btnExit.transform.localPosition;
			vec.z = -10;
			btnExit.transform.localPosition = vec;
			NewBieUtil.ShowGuiding(btnExit);
		}
	}
}
