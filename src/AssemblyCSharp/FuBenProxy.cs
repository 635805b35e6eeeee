/*
 * Lets the game client send FuBen requests to the server and react to the server's answers. Public
 * methods build a BaseCmd or a Proto request and send it on the shared connection. Private
 * handlers registered in the constructor decode incoming events with MsgUtil.unSerialize. Decoded
 * data leaves in one of three ways: as a PureMVC notification, as a direct call on a static UI
 * instance when that instance exists, or as a write to a static field. Several flows run over more
 * than one step and share fields: a purchase reply records fubenId for addTimes, onFubenSwitch
 * hands fubenTeamId to a frame-timer poll, and onFinish stores its message in msg for the
 * drop-item countdown built from delayShow, ShowCountDown and FubenOver.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Patterns;
using UnityEngine;
using Proto;

namespace AssemblyCSharp
{
	/// <summary>
	/// A PureMVC Proxy registered under NAME. Its SendNotification calls go through the facade the
	/// proxy belongs to, while a few handlers call AppFacade.getInstance() directly.
	/// </summary>
	public class FuBenProxy : Proxy
	{
		public static string NAME = "FuBenProxy";
		
		/// <summary>
		/// Used for every outgoing request. It is fetched once in the constructor and never
		/// reassigned, so all sends use the connection returned at that moment.
		/// </summary>
		private IConnection con;
		
	    /// <summary>
	    /// Script id from the last purchase-info reply; only onUseMoney sets it. addTimes,
	    /// onAddTimes and the parameterless onMopup read it, so they act on whatever that reply
	    /// named, or on 0 before any reply has arrived.
	    /// </summary>
	    private int fubenId;
		
		/// <summary>
		/// Carries the fb_id from onFubenSwitch to DelayFubenTeam, which runs later from a frame
		/// timer and takes no arguments.
		/// </summary>
		private int fubenTeamId = 0;
		
		/// <summary>
		/// The finish message saved by onFinish when flag is 1. FubenOver forwards it in
		/// rFubenResult, so it must be stored before the countdown or Confirm reaches FubenOver.
		/// </summary>
		private object msg;

		private float lastTime = 0f;

        /// <summary>
        /// Static switch set to false by onFinish when FuBenUtil.isDragonDen() is true, and by
        /// Confirm when FuBenUtil.isDemon() is true. No code in this class sets it back to true
        /// after the initializer.
        /// </summary>
        public static bool ShowCard = true;
		/// <summary>
		/// All listeners are registered once, here, when the proxy is created. No code in this
		/// class removes them.
		/// </summary>
		public FuBenProxy():base(NAME)
		{
			con = ConnectionManager.getConnection("default");
			
			// Handlers are keyed by string message ids, and each callback receives the raw event
			// as object and casts it to ByteCode. Several replies share trailing digits with the
			// request that triggers them: getInfo sends 10400903, and onGetInfo is registered on
			// "50400903".
			MsgUtil.addEventListener("50400901",onIntoScene);
			MsgUtil.addEventListener("50400903",onGetInfo);
			MsgUtil.addEventListener("50400904",onPause);
			MsgUtil.addEventListener("50400905",onStart);
			
			MsgUtil.addEventListener("50400909",onZhanyaoInfo);
			MsgUtil.addEventListener("50400910",onCardList);
            MsgUtil.addEventListener("50400911", onGetChapter);
			
			MsgUtil.addEventListener("51401201",onMopupInfo);
			MsgUtil.addEventListener("51401202",onMopup);
			MsgUtil.addEventListener("51401204",onStopMopup);
            MsgUtil.addEventListener("50100416", onAvatarList);
			MsgUtil.addEventListener("51401203",onFastMopup);
			
			MsgUtil.addEventListener("50100403",onTeamFriend);
			MsgUtil.addEventListener("51401205",onMopupAward);
			MsgUtil.addEventListener("50400912",onMoupTime);
			MsgUtil.addEventListener("50400913",onMoupFastTime);
			MsgUtil.addEventListener("51401207",onMoupMoney);
			
			MsgUtil.addEventListener("50100410",onResonseTeam);
			MsgUtil.addEventListener("50100415",onDissolveTeam);
			
			MsgUtil.addEventListener("51401208",onMopupLeftTimes);
			MsgUtil.addEventListener("50400914",onFubenLeftTimes);
			
			MsgUtil.addEventListener("50400916",onGetReveiveInfo);
			
			MsgUtil.addEventListener("50400918",onFubenList);
			
			MsgUtil.addEventListener("50400919",onUseMoney);
			MsgUtil.addEventListener("50400920",onAddTimes);
			
			MsgUtil.addEventListener("50100162", onAddStrength);
            MsgUtil.addEventListener("50400931", onDramaFubenStep);
            //战瑶奖励信息获取
            MsgUtil.addEventListener("50400933", onZhanyaoAwardInfo);
            //领取奖励
            MsgUtil.addEventListener("50400934", onGetZhanyaoAward);
            //领取四象buff
            MsgUtil.addEventListener("50400940", onGetQuartetBuff);
            //队伍副本
            MsgUtil.addEventListener("80100403", onFubenSwitch);
            MsgUtil.addEventListener("80100406", onTeamLeftTimes);
            MsgUtil.addEventListener("80100401", onInvite);

            MsgUtil.addEventListener("80400901", onLianZhanBuf);

            MsgUtil.addEventListener("80100404", onPrepareInfo);
            MsgUtil.addEventListener("80100405", onTeamPompt);
			MsgUtil.addEventListener("80100407", onCloseTeamWindow);

            MsgUtil.addEventListener("80400902", onMonsterInfo);
            MsgUtil.addEventListener("80400903", onReveiveInfo);
            MsgUtil.addEventListener("80400904", onBoUpdate);
            MsgUtil.addEventListener("80400906", onFinish);

            MsgUtil.addEventListener("50400112", rJump);
            
            MsgUtil.addEventListener("80400908", onNext);
            MsgUtil.addEventListener("80400909", onBloodUpdate);
            MsgUtil.addEventListener("80400910", onMpUpdate);
            MsgUtil.addEventListener("80400913", onBossAppear);
            MsgUtil.addEventListener("80400916", onContractUpdate);
            MsgUtil.addEventListener("80400926", onDragonDenUpdate);
            MsgUtil.addEventListener("80400370", onXianzhongUpdate);
            MsgUtil.addEventListener("80400371", onShowMissionAwardsPanel);
            MsgUtil.addEventListener("80400364", onXianzhongEffectUpdate);
            MsgUtil.addEventListener("80400917", onUpdatePuppet);
            MsgUtil.addEventListener("80400918", onMarkText);
            MsgUtil.addEventListener("80400919", onDramaFubenWaveUpdate);
            MsgUtil.addEventListener("80400920", onRobotUpdate);
            MsgUtil.addEventListener("80400921", onBossWalk);
            MsgUtil.addEventListener("80400922", onMonsterEachKilled);
            MsgUtil.addEventListener("80400923", onBeastCount);

            MsgUtil.addEventListener("80401401", onFactionSiegeActionPanelInfo);

            MsgUtil.addEventListener("80401501", onShengShenShow);
            MsgUtil.addEventListener("80401502", onShengShenDis);
            MsgUtil.addEventListener("80400924", onChangeStone);
            MsgUtil.addEventListener("80400925", onChangeStoneTime);
            MsgUtil.addEventListener("80401411", KillPeople);
            //宝宝技能触发
            MsgUtil.addEventListener("80400236", onAddSkill);

            MsgUtil.addEventListener("80401412", onGetBall);
            MsgUtil.addEventListener("80401511", onShentaiUpdate);
            MsgUtil.addEventListener("80400929", onSelectProperty);
            MsgUtil.addEventListener("80401811", onFaeriesIslandUpdate);
            MsgUtil.addEventListener("81401821", onFaeriesTaskUpdate);

            MsgUtil.addEventListener("80400928", aMateEnterCoupleFuben);
            //隐藏BOSS出现
            MsgUtil.addEventListener("80400930", onHiddenBossShow);
            //四象拯救美女信息
            MsgUtil.addEventListener("80400931", onQuartetRescueKeyNum);
            //四象逃离
            MsgUtil.addEventListener("80400932", onQuartetEscapeBuffInfo);
            
		}
		
		public void exitNewbie()
		{
			BaseCmd cmd = new BaseCmd(10400907);
			con.sendMsg(cmd);
		}
		
		/// <summary>
		/// Enters a scene by script id, piece and chapter. FuBenUtil.fuBenId is set first, even
		/// when the call diverts to a purchase, and onAddTimes later treats a nonzero value as a
		/// pending entry to resume.
		/// </summary>
		public void intoScene(int id, int piece, int chapter)
		{
			FuBenUtil.fuBenId = id;
			
			Hashtable fb = new Hashtable();
			fb.Add("id", id);
			fb.Add("num", 1);
			fb.Add("gold", PlayerData.getInstance().data.moneyData.gold);
			// A chapter of 100 does not enter the scene. Instead the prepared table (id, num 1,
			// current gold) goes to getUseMoney, and onUseMoney and addTimes continue that flow.
			// onAddTimes re-enters with chapter 0, so this branch is skipped on the second pass.
			if(chapter == 100)
			{
				getUseMoney(fb);
				return;
			}
			
			Proto.Proto10400901 cmd = new Proto.Proto10400901();
			cmd.script_sort = id;
			cmd.piece = piece;
			cmd.chapter = chapter;
			con.sendMsg(cmd);
		}
		
		public void exitScene()
		{
			BaseCmd cmd = new BaseCmd(10400902);
			con.sendMsg(cmd);
		}
		
		public void getInfo()
		{
			BaseCmd cmd = new BaseCmd(10400903);
			con.sendMsg(cmd);
		}
		
		public void getZhanyaoInfo(int id)
		{
			Proto.Proto10400909 cmd = new Proto.Proto10400909();
			cmd.piece = id;
			con.sendMsg(cmd);
		}
		
		public void getMopupInfo()
		{
			BaseCmd cmd = new BaseCmd(11401201);
			con.sendMsg(cmd);
		}
		
		public void getMopupAward()
		{
			BaseCmd cmd = new BaseCmd(11401205);
			con.sendMsg(cmd);
		}
		
		public void mopup(int id)
		{
			Proto.Proto11401202 cmd = new Proto.Proto11401202();
			cmd.script_sort = id;
			con.sendMsg(cmd);
		}
		
		public void fastMopup()
		{
			BaseCmd cmd = new BaseCmd(11401203);
			con.sendMsg(cmd);
		}
		
		public void moneyPopup()
		{
			BaseCmd cmd = new BaseCmd(11401206);
			con.sendMsg(cmd);
		}
		
		public void overMopup()
		{
			BaseCmd cmd = new BaseCmd(11401204);
			con.sendMsg(cmd);
		}
		
		public void getTeamInfo(int id)
		{
			Proto.Proto10100401 cmd = new Proto.Proto10100401();
			cmd.fb_id = id;
			con.sendMsg(cmd);
		}
		
		public void responseTeam(int type)
		{
			Proto.Proto10100410 cmd = new Proto.Proto10100410();
			cmd.oper_type = type;
			con.sendMsg(cmd);
		}
		
		public void recruitAll()
		{
			BaseCmd cmd = new BaseCmd(10100402);
			con.sendMsg(cmd);
		}
		
		public void prepare(bool b)
		{
			Proto.Proto10100409 cmd = new Proto.Proto10100409();
			cmd.ready_state = b;
			con.sendMsg(cmd);
		}
		
		public void getAvatarList()
		{
        }
		
		public void recruit(long id)
		{
			Proto.Proto10100417 cmd = new Proto.Proto10100417();
			cmd.role_id = id;
			con.sendMsg(cmd);
		}
		
		public void dissolveTeam()
		{
			BaseCmd cmd = new BaseCmd(10100415);
			con.sendMsg(cmd);
		}
		
		/// <summary>
		/// This overload takes no id and sends a different command, 10100301, instead of the fb_id
		/// request above.
		/// </summary>
		public void getTeamInfo()
		{
			BaseCmd cmd = new BaseCmd(10100301);
			con.sendMsg(cmd);
		}
		
		public void getFubenTeamFriend()
		{
			BaseCmd cmd = new BaseCmd(10100403);
			con.sendMsg(cmd);
		}
		
		public void getFubenMopupTime(int id)
		{
			Proto.Proto10400912 cmd = new Proto.Proto10400912();
			cmd.script_sort = id;
			con.sendMsg(cmd);
		}
		
		public void getFubenMopupTime2()
		{
			BaseCmd cmd = new BaseCmd(10400913);
			con.sendMsg(cmd);
		}
		
		public void getFubenMopupMoney()
		{
			BaseCmd cmd = new BaseCmd(11401207);
			con.sendMsg(cmd);
		}
		
		/// <summary>
		/// Only the team leader may switch. For anyone else the method returns before anything is
		/// sent.
		/// </summary>
		public void switchFuben(int id)
		{
			if (!PlayerData.getInstance().data.teamVo.isLeager) return;
			Proto.Proto10100413 cmd = new Proto.Proto10100413();
			cmd.fb_id = id;
			con.sendMsg(cmd);
		}
		
		public void mopupLeftTimes()
		{
			BaseCmd cmd = new BaseCmd(11401208);
			con.sendMsg(cmd);
		}
		
		public void fubenLeftTimes(int id)
		{
			Proto.Proto10400914 cmd = new Proto.Proto10400914();
			cmd.script_sort = id;
			con.sendMsg(cmd);
		}
		
		/// <summary>
		/// Works like intoScene but sends Proto10100414 with the script id. A flag of -1 diverts to
		/// getUseMoney instead, and onAddTimes calls this with flag 0 to re-enter after a purchase.
		/// </summary>
		public void intoFuben2(int id, int flag)
		{
			FuBenUtil.fuBenId = id;
			
			Hashtable fb = new Hashtable();
			fb.Add("id", id);
			fb.Add("num", 1);
			fb.Add("gold", PlayerData.getInstance().data.moneyData.gold);
			
			if(flag == -1)
			{
				getUseMoney(fb);
				return;
			}
			
			Proto.Proto10100414 cmd = new Proto.Proto10100414();
			cmd.script_sort = id;
			con.sendMsg(cmd);
		}
		
		// 四象
		public void enterFourXiang()
		{
			BaseCmd cmd = new BaseCmd(10401501);
			con.sendMsg(cmd);
		}
		// 蓬莱海岸
		public void enterFaeriesIsland()
		{
			BaseCmd cmd = new BaseCmd(10401801); 
			con.sendMsg(cmd);
		}

        public void enterMountainKing()
        {
            BaseCmd cmd = new BaseCmd(10401601);
            con.sendMsg(cmd);
        }
        // 领取四象buff
        public void getQuartetBuff(int id)
        {
            Proto.Proto10400940 cmd = new Proto.Proto10400940();
            cmd.buff_id = id;
            con.sendMsg(cmd);
        }

		/// <summary>
		/// Sends the same 11401204 command as overMopup.
		/// </summary>
		public void stopMopup()
		{
			BaseCmd cmd = new BaseCmd(11401204);
			con.sendMsg(cmd);
		}
		
		/// <summary>
		/// start sends a Proto10400905 with no fields set, and stop sends a plain 10400904. Their
		/// replies land in onStart and onPause, which set PauseAndExit to states 2 and 1.
		/// </summary>
		public void start()
		{
			Proto.Proto10400905 cmd = new Proto.Proto10400905();
			con.sendMsg(cmd);
		}
		
		public void stop()
		{
			BaseCmd cmd = new BaseCmd(10400904);
			con.sendMsg(cmd);
		}
		
		public void start0()
		{
			BaseCmd cmd = new BaseCmd(10400915);
			con.sendMsg(cmd);
		}
		
		public void getReveiveInfo(int type)
		{
			Proto.Proto10400916 cmd = new Proto.Proto10400916();
			cmd.relive_mode = type;
			con.sendMsg(cmd);
		}
		
		public void buyAndUse(int type)
		{
			Proto.Proto10400917 cmd = new Proto.Proto10400917();
			cmd.relive_mode = type;
			con.sendMsg(cmd);
		}
		
		public void teamerCloseWindow()
		{
			BaseCmd cmd  = new BaseCmd(10100418);
			con.sendMsg(cmd);
		}
		
		public void getFubenList()
		{
			BaseCmd cmd = new BaseCmd(10400918);
			con.sendMsg(cmd);
		}
		
		public void bossLastHit()
		{
			BaseCmd cmd = new BaseCmd(10400935);
			con.sendMsg(cmd);
		}
		
		public void sRecruitNewbie(int type)
		{
			Proto.Proto10100416 cmd = new Proto.Proto10100416();
			cmd.is_introduction = type;
			con.sendMsg(cmd);
		}
		
		/// <summary>
		/// The int cast truncates the pixel coordinates toward zero: (12.7, -3.9) is sent as (12,
		/// -3). The server's answer is handled by rJump.
		/// </summary>
		public void sJump(Vector2 pos)
		{
			Proto.Proto10400112 cmd = new Proto.Proto10400112();
			cmd.pixel_x = (int)pos.x;
			cmd.pixel_y = (int)pos.y;
			con.sendMsg(cmd);
		}
		
		/// <summary>
		/// Takes a Vector3, but only x and y are sent; z is dropped.
		/// </summary>
		public void sJumpOver(Vector3 pos)
		{
			Proto.Proto10400114 cmd = new Proto.Proto10400114();
			cmd.pixel_x = (int)pos.x;
			cmd.pixel_y = (int)pos.y;
			con.sendMsg(cmd);
		}
		
		public void sSlide(Vector2 pos)
		{
			Proto.Proto10400113 cmd = new Proto.Proto10400113();
			cmd.pixel_x = (int)pos.x;
			cmd.pixel_y = (int)pos.y;
			con.sendMsg(cmd);
		}
		
		/// <summary>
		/// The reply is handled by onCardList, which forwards the whole message as rTurnCard.
		/// </summary>
		public void turnCard(int index)
		{
			Proto.Proto10400910 cmd = new Proto.Proto10400910();
			cmd.index = index;
			con.sendMsg(cmd);
		}
		
		/// <summary>
		/// The reply is handled by onGetChapter, which forwards only max_piece as rFubenChapter.
		/// </summary>
		public void getChater()
		{
			BaseCmd cmd = new BaseCmd(10400911);
			con.sendMsg(cmd);
		}
		
		public void newBieFubenFight()
		{
			BaseCmd cmd = new BaseCmd(10400936);
			con.sendMsg(cmd);
		}
		
		/// <summary>
		/// Unpacks a table built by intoScene or intoFuben2. Each value is unboxed with (int), so
		/// every entry must hold a boxed int. A missing key yields null, and the unboxing then
		/// throws. The reply arrives in onUseMoney.
		/// </summary>
		public void getUseMoney(Hashtable hash)
		{
			Proto.Proto10400919 cmd = new Proto.Proto10400919();
			cmd.script_sort = (int)hash["id"];
			cmd.inc_times = (int)hash["num"];
			cmd.cur_gold = (int)hash["gold"];
			con.sendMsg(cmd);
		}
		
		/// <summary>
		/// Uses fubenId from the last onUseMoney reply instead of an argument, so it must follow
		/// that reply. The answer is handled by onAddTimes.
		/// </summary>
		public void addTimes(int time)
		{
			Proto.Proto10400920 cmd = new Proto.Proto10400920();
			cmd.script_sort = fubenId;
			cmd.inc_times = time;
			con.sendMsg(cmd);
		}
		
		/// <summary>
		/// On success, onAddStrength shows an alert and calls getFubenList, whose reply becomes the
		/// rFubenList notification.
		/// </summary>
		public void addStrength(int time)
		{
			Proto.Proto10100162 cmd = new Proto.Proto10100162();
			cmd.one_mount = time;
			con.sendMsg(cmd);
		}
		
		public void GoToKillPeople()
		{
			BaseCmd cmd = new BaseCmd(10401401);
			con.sendMsg(cmd);
		}
		
		public void zhenFaLvlUp(int id)
		{
			Proto.Proto10400908 cmd = new Proto.Proto10400908();
			cmd.puppet = id;
			con.sendMsg(cmd);
		}
		
		public void sEnterDramaFuben(int sceneId)
		{
			Proto.Proto10400930 cmd = new Proto.Proto10400930();
			cmd.scene_id = sceneId;
			con.sendMsg(cmd);
		}
		
		public void sDramaFubenStep(int step)
		{
			Proto.Proto10400906 cmd = new Proto.Proto10400906();
			cmd.novice_step = step;
			con.sendMsg(cmd);
		}
		
		/// <summary>
		/// The reply is forwarded as rZhayaoAwardInfo by onZhanyaoAwardInfo. A successful
		/// sGetZhanyaoAward reply raises rGetZhanyaoAward without data.
		/// </summary>
		public void sZhanyaoAwardInfo(int piece)
		{
			Proto.Proto10400933 cmd = new Proto.Proto10400933();
			cmd.piece = piece;
			con.sendMsg(cmd);
		}
		
		public void sGetZhanyaoAward(int piece, int lvl)
		{
			Proto.Proto10400934 cmd = new Proto.Proto10400934();
			cmd.piece = piece;
			cmd.award_star = lvl;
			con.sendMsg(cmd);
		}
		
		public void sEnterFieldFuben()
		{
			BaseCmd cmd = new BaseCmd(10401511);
			con.sendMsg(cmd);
		}
		
		public void sEnterFiveFuben()
		{
			BaseCmd cmd = new BaseCmd(10400939);
			con.sendMsg(cmd);
		}
		
		/// <summary>
		/// Handles the mopup-time reply. With left_times 0 it shows a text alert and stops;
		/// otherwise it opens the mopup modules through the private mopup(). A non-success error
		/// code does nothing at all.
		/// </summary>
		private void onMoupTime(object evt)
		{
			if(((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
			{
				Proto50400912 msg = (Proto50400912)MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50400912));
				if(msg.left_times == 0)
				{
					OperateAlert.getInstance().show(LanUtil.getValue("102323"));
					return;
				}
				mopup();
			}
		}
		
		/// <summary>
		/// Sets FuBenMopupWindow.selectedId to 20300 before the two menuOpen notifications, so the
		/// value is in place before either module opens. The overload that takes an int is the one
		/// that actually sends Proto11401202.
		/// </summary>
		private void mopup()
		{
			FuBenMopupWindow.selectedId = 20300;
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("fuBenMopup", 0, ModuleParam.ACTION_AUTO));
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("fuBenZhanYao", 0, ModuleParam.ACTION_AUTO));
		}
		
		private void onMopup()
		{
			mopup(fubenId);
		}
		
		/// <summary>
		/// Shows a confirm dialog whose text embeds use_tick as formatted by transSeconds6.
		/// Confirming calls fastMopup, and the reply to that is reported by onFastMopup as
		/// rFubenMopup with left_tick.
		/// </summary>
		private void onMoupFastTime(object evt)
		{
			if(((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
			{
				Proto50400913 msg = (Proto50400913)MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50400913));
				MyAlert.getInstance().showWindow(string.Format(LanUtil.getValue("102329"), TimeTransform.getInstance().transSeconds6(msg.use_tick)), fastMopup, LanUtil.getValue(107508));
			}
		}
		
		/// <summary>
		/// Same pattern for the gold cost: the dialog shows p.gold, and confirming calls
		/// moneyPopup.
		/// </summary>
		private void onMoupMoney(object evt)
		{
			if(((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
			{
				Proto51401207 p = (Proto51401207)MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51401207));
				MyAlert.getInstance().showWindow(string.Format(LanUtil.getValue("102330"), p.gold), moneyPopup, LanUtil.getValue(107509));
			}
		}
		
		/// <summary>
		/// Prepares FubenBuyWindow from a purchase-info reply and records msg.script_sort in
		/// fubenId for a later addTimes. BuyCost is fixed at 5, and ServerCost comes from the
		/// reply.
		/// </summary>
		private void onUseMoney(object evt)
		{
			if(((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
			{
				Proto50400919 msg = (Proto50400919)MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50400919));
				FubenBuyWindow.MyTitle = string.Format("[279A38]{0}[-]{1}", JsonUtil.getString(ConfigManager.getInstance().getMiniJson("fuben"), "" + msg.script_sort + ".name"), "次数购买");
				fubenId = msg.script_sort;
				FubenBuyWindow.BuyCost = 5;
				FubenBuyWindow.ServerCost = msg.gold;
				// For any script other than 22000 the title is rebuilt with the second color and
				// MaxCanBuyNum is taken from left_times. For 22000 the first title stays and
				// MaxCanBuyNum keeps its previous value. The window is refreshed only if it
				// already exists; otherwise the values just stay in the static fields.
				if (msg.script_sort != 22000)
				{
					FubenBuyWindow.MaxCanBuyNum = msg.left_times;
					FubenBuyWindow.MyTitle = string.Format("[00ff00]{0}[-]{1}", JsonUtil.getString(ConfigManager.getInstance().getMiniJson("fuben"), "" + msg.script_sort + ".name"), "次数购买");
					
				}
				if(FubenBuyWindow.instance != null)
					FubenBuyWindow.instance.FreshData();
			}
		}
		
		/// <summary>
		/// After a successful time purchase, a nonzero FuBenUtil.fuBenId means an entry was
		/// pending, so fubenId is entered again with a flag or chapter of 0, which skips the
		/// purchase branch. With fuBenId 0 the method only alerts and raises rFubenAddTimes.
		/// </summary>
		private void onAddTimes(object evt)
		{
			if(((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
			{
				if(FuBenUtil.fuBenId != 0)
				{
				    // Integer division picks the route. 20605 / 100 = 206 and 20815 / 100 = 208 go
				    // to intoFuben2, while 20301 / 100 = 203 falls to intoScene.
				    if (fubenId/100 == 206)
				    {
				        intoFuben2(fubenId, 0);
                    }
                    else if (fubenId / 100 == 208)
                    {
                        intoFuben2(fubenId, 0);
                    }
                    else
				    {
                        intoScene(fubenId, 0, 0);
				    }
				}
				else
				{
					OperateAlert.getInstance().show(LanUtil.getValue("102332"));
					SendNotification("rFubenAddTimes", fubenId);
				}
				
			}
		}
		
		private void onAddStrength(object evt)
		{
			if(((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
			{
				OperateAlert.getInstance().show("购买成功");
				getFubenList();
			}
		}
		
		private void onMopupAward(object evt)
		{
			if(((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
			{
			}
		}
		
		/// <summary>
		/// No error-code check here: the body is deserialized whatever code the event carries.
		/// </summary>
		private void onFubenList(object evt)
		{
			Proto50400918 msg = (Proto50400918)MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50400918));
			SendNotification("rFubenList", msg);
		}
		
		/// <summary>
		/// The revive info is delivered only if PlayerDeadWindow3 is open; otherwise the reply is
		/// dropped.
		/// </summary>
		private void onGetReveiveInfo(object evt)
		{
			ByteCode byteCode = (ByteCode)evt;
			Proto50400916 msg = (Proto50400916)MsgUtil.unSerialize(byteCode.getBody(), typeof(Proto50400916));
			if (PlayerDeadWindow3.instance != null)
			{
				PlayerDeadWindow3.instance.setData(msg);
			}
			
			
		}
		
		/// <summary>
		/// Records in AIFuBenData whether the new fb_id is an AI script: the id as a string, or an
		/// empty string otherwise. This happens for every receiver. After that, only a team member
		/// who is not the leader updates FuBenTeamWindow.
		/// </summary>
		private void onFubenSwitch(object evt)
		{
			ByteCode byteCode = (ByteCode)evt;
			Proto80100403 msg = (Proto80100403)MsgUtil.unSerialize(byteCode.getBody(), typeof(Proto80100403));
			
			if (AIFuBenUtil.isAiFuBen(msg.fb_id))
			{
				//缓存AI副本id
				AIFuBenData.getInstance().fubenID = msg.fb_id.ToString();
			}else{
				//缓存AI副本id
				AIFuBenData.getInstance().fubenID = "";
			}
			
			if (PlayerData.getInstance().data.teamVo != null && PlayerData.getInstance().data.teamVo.hasTeam && !PlayerData.getInstance().data.teamVo.isLeager)
			{
				FuBenTeamWindow.selectedId = int.Parse(msg.fb_id.ToString());
				// grade is the fourth digit of fb_id: for 20612, "20612".Substring(3,1) is "1", so
				// grade is 1. An id with fewer than four digits makes Substring throw.
				FuBenTeamWindow.grade = int.Parse(msg.fb_id.ToString().Substring(3,1));
				fubenTeamId = msg.fb_id;
				// The switch is applied by DelayFubenTeam from the default frame timer, not here,
				// with the id passed through fubenTeamId.
				FrameTimerManager.getTimer("default").add(1, 1, DelayFubenTeam);
			}
		}
		
		
		/// <summary>
		/// Removes itself from the timer only once FuBenTeamWindow.instance exists, and then
		/// applies fubenTeamId. While the window is missing it does nothing and leaves the timer
		/// entry as the add call set it up.
		/// </summary>
		private void DelayFubenTeam()
		{
			if (FuBenTeamWindow.instance != null)
			{
				FrameTimerManager.getTimer("default").remove(DelayFubenTeam);
				FuBenTeamWindow.instance.changeFuben2(fubenTeamId);
			}
		}
		
		/// <summary>
		/// Opens the team module only when FubenTeamConfirm.choose is 1; any other choice ends
		/// here.
		/// </summary>
		private void onResonseTeam(object evt)
		{
			if(((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
			{
				if(FubenTeamConfirm.choose == 1)
					SendNotification("menuOpen", new ModuleParam("fuBenTeam", 0, ModuleParam.ACTION_OPEN));
			}
		}
		
		private void onDissolveTeam(object evt)
		{
			if(((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
			{
				OperateAlert.getInstance().show(LanUtil.getValue("102333"));
				SendNotification("menuOpen", new ModuleParam("fuBenTeam", -1, ModuleParam.ACTION_AUTO));
			}
		}
		
		private void onMopupLeftTimes(object evt)
		{
			if(((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
			{
				Proto51401208 msg = (Proto51401208)MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51401208));
				SendNotification("rMopupLeftTimes", msg.script_info);
			}
		}
		
		private void onFubenLeftTimes(object evt)
		{
			if(((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
			{
				Proto50400914 msg = (Proto50400914)MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50400914));
				SendNotification("rFubenLeftTimes", msg);
			}
		}
		
		/// <summary>
		/// A nonzero result spawns the scene buff and raises rGetQuartetBuff. A result of 0 is
		/// ignored, even with a success code.
		/// </summary>
		private void onGetQuartetBuff(object evt)
		{
			if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
			{
				Proto50400940 msg = (Proto50400940)MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50400940));
				if (msg.result != 0)
				{
					GlobalVar.thingContainer.genrateSceneBuff(msg.buff_id);
					SendNotification("rGetQuartetBuff", msg.buff_id);
				}
			}
		}

		private void onTeamLeftTimes(object evt)
		{
			Proto80100406 msg = (Proto80100406)MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto80100406));
			SendNotification("rTeamLeftTimes", msg.use_times_set);
		}
		
		private void rJump(object evt)
		{
			if(((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
			{
				Proto50400112 msg = (Proto50400112)MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50400112));
				// base_speed arrives as an int scaled by 100 and is divided as a double, so 250
				// becomes 2.5. The third argument passed is always 0.
				GlobalVar.player.jumpTo(msg.pixel_x,msg.pixel_y,0,msg.base_speed / 100d);
			}
		}

		private void onInvite(object evt)
		{
			Proto80100401 msg = (Proto80100401)MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto80100401));
			TeamUtil.addToTeam(0, msg.invitor.role_id, msg.invitor.role_name, msg.invitor.role_level, msg.invitor.role_force);
		}
		
		private void onTeamFriend(object evt)
		{
			Proto50100403 msg = (Proto50100403)MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50100403));
			SendNotification("rFubenTeamFriend", msg.role_list);
		}
		
		private void onAvatarList(object evt)
		{
			if(((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
			{
                Proto50100416 msg = (Proto50100416)MsgUtil.unSerialize((((ByteCode)evt).getBody()), 
                    typeof(Proto50100416));
                SendNotification("rFubenAvatarList", msg.replacement_role_list);
			}
		}
		
		private void onTeamPompt(object evt)
		{
			FubenTeamConfirm.getInstance().show();
		}
		
		private void onPrepareInfo(object evt)
		{
			Proto80100404 msg = (Proto80100404)MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto80100404));
			SendNotification("rFubenPrepareUpdate", msg);
		}
		
		/// <summary>
		/// The request to open the mopup module is sent before rFubenMopupInfo carries the decoded
		/// info.
		/// </summary>
		private void onMopupInfo(object evt)
		{
			if(((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
			{
				Proto51401201 msg = (Proto51401201)MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51401201));
				SendNotification("menuOpen", new ModuleParam("fuBenMopup", 0,ModuleParam.ACTION_OPEN));
				SendNotification("rFubenMopupInfo",msg);
			}
		}
		
		/// <summary>
		/// The normal and the fast mopup replies both report left_tick through the same rFubenMopup
		/// notification.
		/// </summary>
		private void onMopup(object evt)
		{
			if(((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
			{
				Proto51401202 msg = (Proto51401202)MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51401202));
				SendNotification("rFubenMopup", msg.left_tick);
			}
		}
		
		private void onStopMopup(object evt)
		{
			if(((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
			{
			}
		}
		
		private void onFastMopup(object evt)
		{
			if(((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
			{
				Proto51401203 msg = (Proto51401203)MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51401203));
				SendNotification("rFubenMopup", msg.left_tick);
			}
		}
		
		private void onBloodUpdate(object evt)
		{
			Proto80400909 msg = (Proto80400909)MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto80400909));
			if(TaiXuInfoPanel.instance != null)
				TaiXuInfoPanel.instance.updateBlood(msg);
            if (AIFubenInfoPanel.instance != null)
            {
                AIFubenInfoPanel.instance.updateBlood(msg);
            }
		}
		
		private void onZhanyaoInfo(object evt)
		{
			Proto50400909 msg = (Proto50400909) MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50400909));
			SendNotification("rFubenZhanyao", msg);
		}
		
		private void onGetChapter(object evt)
		{
			Proto50400911 msg = (Proto50400911) MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50400911));
			SendNotification("rFubenChapter", msg.max_piece);
		}
		
		private void onCardList(object evt)
		{
			Proto50400910 msg = (Proto50400910)MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50400910));
			SendNotification("rTurnCard", msg);
		}
		
		private void onZhanyaoAwardInfo(object evt)
		{
			Proto50400933 msg = (Proto50400933)MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50400933));
			SendNotification("rZhayaoAwardInfo", msg);
		}
		
		private void onGetZhanyaoAward(object evt)
		{
			if(((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
			{
				SendNotification("rGetZhanyaoAward");
			}
		}
		
		/// <summary>
		/// Handles the end-of-run message. It is ignored in a base scene, or when the fubenOver
		/// module is already a FuBenOverPopup, so a second finish message while that popup exists
		/// does nothing.
		/// </summary>
		private void onFinish(object evt)
		{

            if (MapUtil.isBaseScene(PlayerData.getInstance().data.sceneId) || ModuleConfig.getInstance().getModule("fubenOver", false) is FuBenOverPopup)
            {
                return;
            }
            Proto80400906 msg = (Proto80400906)MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto80400906));
            
            //真魔第一层显示倒计时ui
            if (FuBenUtil.isZhenMoFuben() && !FuBenUtil.isZhenMoLastFuben() && msg.flag == 1)
            {
                // With flag 1 in a ZhenMo script that is not its last layer, only the countdown
                // window is shown, fed with used_tick, ai_score and 3. None of the result handling
                // below runs.
                MagicCountDownWindow.Instance.SetData(msg.used_tick, msg.ai_score, 3);
                MagicCountDownWindow.Instance.InitUI();
                return;
            }
		    // isShowCard is true only when no_card is 0. ShowCard is a separate static, turned off
		    // here for DragonDen.
		    FuBenOverPopup.isShowCard = msg.no_card == 0;
			if(FuBenUtil.isDragonDen()) ShowCard = false;
			// Flag 1 lets the PauseAndExit button call Confirm, which jumps straight to the
			// result; any other flag clears that hook.
			if(msg.flag == 1)
				PauseAndExit.instance.onclick = Confirm;
			else
				PauseAndExit.instance.onclick = null;
			// For flag 1 the message is kept in msg and delayShow is added to TimeManager, which
			// starts the drop-item wait. For any other flag, FubenFailPopup is shown through
			// delayShow2 after a delay of 30 on the default frame timer, and msg is left
			// unchanged.
			if (msg.flag == 1)
			{
                this.msg = msg;
                TimeManager.add(delayShow);
			}
			else
			{
                FrameTimerManager.getInstance("default").add(30,1,delayShow2);
			}
			if(FubenStarPanel.instance != null) FubenStarPanel.instance.stop();
            if (TaiXuInfoPanel.instance != null) TaiXuInfoPanel.instance.DestroyGuideEffect();
			// On a first pass of chapter 1, piece 1 in a ZhanYao script, GuideUpgradeSkill is
			// queued as NewBieUtil.callBackAfterFuben.
			if (msg.is_first_pass == 1 && FuBenUtil.isZhanYaoFuBen())
			{
                if (FuBenUtil.chapter == 1 && FuBenUtil.piece == 1) NewBieUtil.callBackAfterFuben = NewBieUtil.GuideUpgradeSkill;
			}
		}

        void delayShow2()
        {
            FubenFailPopup.getInstance().show();
        }

        /// <summary>
        /// Public way to restart the drop-item wait. It relies on the current value of first, which
        /// FubenOver leaves at true, so the first tick after this is skipped again.
        /// </summary>
        public void Delay()
        {
            TimeManager.add(delayShow);
        }
		
		/// <summary>
		/// Holds the countdown label under the main panel. It is created by the first ShowCountDown
		/// call and destroyed by FubenOver.
		/// </summary>
		private GameObject go;
		private UILabel lbl_time;
		/// <summary>
		/// Value shown in the label. It starts at 30, drops by one on each ShowCountDown call after
		/// the label exists, and FubenOver resets it to 30.
		/// </summary>
		private int time = 30;
		private bool haveItem = false;
		/// <summary>
		/// Makes delayShow ignore its first call after being added. FubenOver sets it back to true,
		/// so the next run starts the same way.
		/// </summary>
		private bool first = true;
		/// <summary>
		/// Called repeatedly by TimeManager until removed. After the skipped first call, each call
		/// scans all things for a DropItemThing. With none left, the result is shown at once
		/// through FubenOver; otherwise one countdown step runs. Since the scan repeats every call,
		/// picking up the last drop ends the wait early.
		/// </summary>
		private void delayShow()
		{
            if (first)
            {
                first = false;
                return;
            }
			haveItem = false;
			Dictionary<string, ThingPlayer> things = ThingUtil.things();
			foreach (KeyValuePair<string, ThingPlayer> t in things)
			{
				if (t.Value is DropItemThing)
				{
					haveItem = true;
				}
			}
			if (!haveItem)
			{
				TimeManager.remove(delayShow);
				GameObject.Destroy(go);
				FubenOver();
			}
			if (haveItem)
			{
				ShowCountDown();
			}
		}
		
		/// <summary>
		/// The first call only builds the label at (-100, 208) with empty text and does not
		/// decrement. Later calls count down: starting from 30, the second call shows 29, and the
		/// 31st call reaches 0 and ends the wait through FubenOver.
		/// </summary>
		private void ShowCountDown()
		{
			if (go == null)
			{
				go = UICreate.createGameObject(DataUtils.getMainPanelGo,-100f,208f,0f);
				lbl_time = UICreate.createLabel(go,"", 0, 0, 100, 30, 20);
				lbl_time.text = "";
				lbl_time.gameObject.name = "CountDown";
			}
			else
			{
				time--;
				lbl_time.text = string.Format(LanUtil.getValue(110303), time.ToString());
				if (time <= 0)
				{
					TimeManager.remove(delayShow);
					GameObject.Destroy(go);
					FubenOver();
				}
			}
		}
		
		/// <summary>
		/// Common exit of the result flow, reached from delayShow, ShowCountDown and Confirm. It
		/// repeats the timer removal and destruction so that Confirm, which arrives without them,
		/// gets the same cleanup. It then closes newbie windows, re-enables the PauseAndExit object
		/// and clears its hook.
		/// </summary>
		private void FubenOver()
		{
			TimeManager.remove(delayShow);
			if (go != null) GameObject.Destroy(go);
			NewBieUtil.closeAllWin();
            PauseAndExit.instance.gameObject.SetActive(true);
			PauseAndExit.instance.onclick = null;

            // The fubenOver module opens only outside normal scenes, but rFubenResult is sent in
            // every case with the stored msg.
            if (!FuBenUtil.isNormalScene())
            {
                SendNotification("menuOpen", new ModuleParam("fubenOver", 0, ModuleParam.ACTION_OPEN));
            }
			SendNotification("rFubenResult", msg);
			// Resetting time and first here prepares the next countdown run.
			time = 30;
            first = true;
		}
		
		/// <summary>
		/// Hooked to PauseAndExit by onFinish when flag is 1. It turns ShowCard off in Demon
		/// scripts and shows the result at once, skipping the drop wait.
		/// </summary>
		private void Confirm()
		{
            if (FuBenUtil.isDemon()) ShowCard = false;
			FubenOver();
			PauseAndExit.instance.onclick = null;
		}
		
		/// <summary>
		/// Stops the ZhuXian panel timer at once, then shows the exit after a delay of 30 on the
		/// default frame timer.
		/// </summary>
		private void onNext(object evt)
		{
            if (ZhuXianInfoPanel.instance != null) ZhuXianInfoPanel.instance.stopTimer();
            
            FrameTimerManager.getInstance("default").add(30, 1, showExit);
		}
        void showExit()
        {
            FuBenUtil.getInstance().showExit(true);
        }
		
		/// <summary>
		/// Each open panel receives the wave update, but SpiritBeastInfoPanel gets only
		/// current_wave.
		/// </summary>
		private void onBoUpdate(object evt)
		{
			Proto80400904 msg = (Proto80400904)MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto80400904));
			if(BeiJiInfoPanel.instance != null){
				BeiJiInfoPanel.instance.updateBo(msg);
				// When finish_wave is 5, BeiJiInfoPanel.lastBo is set to -1 after its updateBo
				// call.
				if (msg.finish_wave == 5)
				{
					BeiJiInfoPanel.instance.lastBo = -1;
				}
			}
			if(TaiXuInfoPanel.instance != null)
				TaiXuInfoPanel.instance.updateBo(msg);
			if (SpiritBeastInfoPanel.instance != null)
				SpiritBeastInfoPanel.instance.updateBo(msg.current_wave);
            if (AIFubenInfoPanel.instance != null)
            {
                AIFubenInfoPanel.instance.updateBo(msg);
            }
            if (DemonInfoPanel.instance != null)
            {
                DemonInfoPanel.instance.updateBo(msg);
            }
            if (BuryGodInfoPanel.instance != null)
            {
                BuryGodInfoPanel.instance.updateBo(msg);
            }
			if(QuartetEscapeInfoPanel.instance != null)
			{
				QuartetEscapeInfoPanel.instance.updateBo(msg);
			}
		}
		
		private void onCloseTeamWindow(object evt)
		{
			OperateAlert.getInstance().show(LanUtil.getValue("102334"));
			SendNotification("menuOpen", new ModuleParam("fuBenTeam",-1, ModuleParam.ACTION_CLOSE));
		}
		
		/// <summary>
		/// On a successful entry, the countdown panel is created unless one already exists or the
		/// script is ZhuXian. onGetInfo has a similar rule, and the shared instance check keeps the
		/// two from creating two panels.
		/// </summary>
		private void onIntoScene(object evt)
		{
			if(((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
			{
                if (FubenCountDownPanel2.instance == null && !FuBenUtil.isZhuXianFuBen())
					UICreate.create<FubenCountDownPanel2>(DataUtils.getMainUIGo, 0,0,0);
			}
		}
		
		private void onPause(object evt)
		{
			if(((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
				PauseAndExit.instance.setState(1);
		}
		
		private void onStart(object evt)
		{
			if(((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
				PauseAndExit.instance.setState(2);
		}
		
		private void onMpUpdate(object evt)
		{
			Proto80400910 msg = (Proto80400910)MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto80400910));
			if(TaiXuInfoPanel.instance != null)
				TaiXuInfoPanel.instance.updateMp(msg);
		}
		
		private void onBossAppear(object evt)
		{
			Proto80400913 msg = (Proto80400913)MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto80400913));
			if(ZhuXianInfoPanel.instance != null)
				ZhuXianInfoPanel.instance.updateThing(msg.floor);
		}
		
		private void onContractUpdate(object evt)
		{
			Proto80400916 msg = (Proto80400916)MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto80400916));
			SendNotification("contractUpdate", msg.date_tick);
		}
		
		/// <summary>
		/// Fans one info reply out to every open info panel. Each panel is checked separately, so
		/// several can be updated from the same message. ZhuXianInfoPanel.Num is written even when
		/// that panel is closed, and PauseAndExit takes script_status as its state.
		/// </summary>
		private void onGetInfo(object evt)
		{
			
			Proto50400903 msg = (Proto50400903)MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50400903));
            ZhuXianInfoPanel.Num = msg.day_pass_time;
			if(ZhuXianInfoPanel.instance != null)
            {
				ZhuXianInfoPanel.instance.setData(msg);
                ZhuXianInfoPanel.instance.SetAward(msg.day_pass_time);
            }
			if(BeiJiInfoPanel.instance != null)
				BeiJiInfoPanel.instance.setData(msg);
			if(ExpInfoPanel.instance != null)
				ExpInfoPanel.instance.setData(msg);
			if(DragonDenInfoPanel.instance != null)
				DragonDenInfoPanel.instance.setData(msg);
			if(DemonInfoPanel.instance != null)
				DemonInfoPanel.instance.setData(msg);
			if(BuryGodInfoPanel.instance != null)
				BuryGodInfoPanel.instance.setData(msg);
			if(FiveInfoPanel.instance != null)
				FiveInfoPanel.instance.setData(msg);
			if(TaiXuInfoPanel.instance != null)
				TaiXuInfoPanel.instance.setData(msg);
			if(PauseAndExit.instance != null)
				PauseAndExit.instance.setState(msg.script_status);
			if(FubenStarPanel.instance != null)
				FubenStarPanel.instance.usedTime(msg.used_sec);
            if (AIFubenInfoPanel.instance != null)
            {
                AIFubenInfoPanel.instance.setData(msg);
            }
            if (FourXiangInfoPanel.instance != null)
            {
                FourXiangInfoPanel.instance.setData(msg);
            }
			
			if(CoupleInfoPanel.instance != null)
			{
				CoupleInfoPanel.instance.setData(msg);
			}
            if (PoemInfoPanel.instance != null)
            {
                PoemInfoPanel.instance.setPoem(msg.poem_appear_index, msg.poem_text);
            }
			if(SpiritBeastInfoPanel.instance != null)
			{
				SpiritBeastInfoPanel.instance.setData(msg);
			}
			if(QuartetChaseInfoPanel.instance != null)
			{
				QuartetChaseInfoPanel.instance.setData(msg);
			}
			if(QuartetRescuseInfoPanel.instance != null)
			{
				QuartetRescuseInfoPanel.instance.setData(msg);
			}
			if(QuartetEscapeInfoPanel.instance != null)
			{
				QuartetEscapeInfoPanel.instance.setData(msg);
			}
			// The info reply also creates a countdown panel when FuBenUtil.fuBenId is 0 and
			// script_status is 3, provided none exists and the script is neither ZhuXian nor
			// FiveElement.
			if(FuBenUtil.fuBenId == 0 && msg.script_status == 3 && FubenCountDownPanel2.instance == null && !FuBenUtil.isZhuXianFuBen() && !FuBenUtil.isFiveElement())
				UICreate.create<FubenCountDownPanel2>(DataUtils.getMainUIGo, 0,0,0);
		}
		/// <summary>
		/// tip_id is shifted down by one before reaching the panel, so tip_id 1 becomes 0.
		/// </summary>
		private void onUpdatePuppet(object evt)
		{
			Proto80400917 msg = (Proto80400917)MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto80400917));
			if(FourXiangInfoPanel.instance != null)
                FourXiangInfoPanel.instance.UpdatePuppet(msg.tip_id-1);
		}
		
		private void onDramaFubenWaveUpdate(object evt)
		{
			Proto80400919 msg = (Proto80400919)MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto80400919));
			if(DramaExeFuben0.instance != null)
				DramaExeFuben0.instance.updateWave(msg.wave_id);
			if(DramaExeFuben2.instance != null)
				DramaExeFuben2.instance.updateState(msg.wave_id);
			if(DramaExeFuben3.instance != null)
				DramaExeFuben3.instance.fubenOver();
			// In scene "60200", a repeating entry on the default frame timer is added, with
			// checkPick as the step and checkOver as the second callback passed to add.
			if(MapConfig.currSceneId == "60200")
				FrameTimerManager.getInstance("default").add(30,30,checkPick,checkOver);
		}
        //检测是否捡完掉落物
        private void checkPick()
        {
            // Stops at the first DropItemThing found. When no drops remain, it removes itself and
            // schedules checkExit after a delay of 150.
            bool hasDrop = false;
            Dictionary<string, ThingPlayer> things = ThingUtil.things();
            foreach (KeyValuePair<string, ThingPlayer> t in things)
            {
                DropItemThing dropItem = t.Value as DropItemThing;
                if (dropItem != null)
                {
                    hasDrop = true;
                    break;
                }
            }
            //捡完自动退出
            if (!hasDrop)
            {
                FrameTimerManager.getInstance("default").remove(checkPick);
                FrameTimerManager.getInstance("default").add(150, 1, checkExit);
            }
        }
        /// <summary>
        /// Returns at once outside scene "60200". Otherwise it stops checkPick, schedules checkExit
        /// after 150, and calls pickup on every remaining DropItemThing.
        /// </summary>
        private void checkOver()
        {
            if (MapConfig.currSceneId != "60200") return;
            FrameTimerManager.getInstance("default").remove(checkPick);
            FrameTimerManager.getInstance("default").add(150, 1, checkExit);
            Dictionary<string, ThingPlayer> things = ThingUtil.things();
            foreach (KeyValuePair<string, ThingPlayer> t in things)
            {
                DropItemThing dropItem = t.Value as DropItemThing;
                if (dropItem != null)
                {
                    dropItem.pickup();
                }
            }
        }
        /// <summary>
        /// Shows the newbie exit only when no MyAlert window is shown, no NewBieEquip child exists
        /// under the window UI root, and PopupUtil.openNum is 0. Otherwise it schedules itself
        /// again after 30, retrying until all three hold or the scene is no longer "60200".
        /// </summary>
        private void checkExit()
        {
            if (MapConfig.currSceneId == "60200")
            {
                if (!MyAlert.isWinShow && DataUtils.getWindowUIGo.transform.Find("NewBieEquip") == null && PopupUtil.openNum == 0)
                {
                    PauseAndExit.instance.ShowNewbie();
                    FrameTimerManager.getInstance("default").remove(checkExit);
                }
                else
                    FrameTimerManager.getInstance("default").add(30, 1, checkExit);
            }
        }
		private void onRobotUpdate(object evt)
		{
			Proto80400920 msg = (Proto80400920)MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto80400920));
			
			OperateAlert.getInstance().show(string.Format(LanUtil.getValue(110304), msg.killer_name, msg.bekill_name));
		}
		
		private void onMonsterEachKilled(object evt)
		{
			Proto80400922 msg = (Proto80400922)MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto80400922));
			OperateAlert.getInstance().show(string.Format(LanUtil.getValue(110305), msg.red_name, msg.bekill_name));
		}
		private void onBeastCount(object evt)
		{
			Proto80400923 msg = (Proto80400923)MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto80400923));
			if (SpiritBeastInfoPanel.instance != null)
				SpiritBeastInfoPanel.instance.beastCount(msg.rescue_id, msg.rescue_sort, msg.rescue_left);
		}
		private void onBossWalk(object evt)
		{
			DramaExeFuben0.instance.updateState();
		}
		
		private void onLianZhanBuf(object evt)
		{
			Proto80400901 msg = (Proto80400901)MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto80400901));
			// prop_rate is capped at 100 by Math.Min: a rate of 130 is passed as 100, while 80
			// passes unchanged.
			LianZhanPanel.update(System.Math.Min(msg.prop_rate, 100),msg.even_cut);
			if (ExpInfoPanel.instance != null)
				ExpInfoPanel.instance.updateLianZhan(msg);
		}

        //隐藏BOSS出现
        public void onHiddenBossShow(object evt)
        {
            if (((ByteCode)evt).getErrorCode() == ErrorCode.SUCCESS)
            {
                Proto80400930 msg = (Proto80400930)MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto80400930));
                ImageAlert.show("zangshengu",150);
            }
        }
		
		private void onMarkText(object evt)
		{
			Proto80400918 msg = (Proto80400918)MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto80400918));
			if (PoemInfoPanel.instance != null)
				PoemInfoPanel.instance.markIndex(msg.poem_text_index, msg.ai_id);
		}
		
		private void onShowMissionAwardsPanel(object evt)
		{
			Proto80400371 msg = (Proto80400371)MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto80400371));
			if(XianZhongInfoPanel.instance != null && msg != null)
			{
				XianZhongInfoPanel.instance.ShowMissionAwardsPanel(msg);
			}
		}
		
		private void onXianzhongUpdate(object evt)
		{
			Proto80400370 msg = (Proto80400370)MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto80400370));
			// The message is stored in XianZhongInfoPanel.data even when the panel is closed;
			// setData runs only when the panel is open.
			XianZhongInfoPanel.data = msg;
			if(XianZhongInfoPanel.instance != null)
				XianZhongInfoPanel.instance.setData(msg);
		}
		
		private void onDragonDenUpdate(object evt)
		{
			Proto80400926 msg = (Proto80400926)MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto80400926));
			if(DragonDenInfoPanel.instance != null)
				DragonDenInfoPanel.instance.updateMonster(msg);
		}
		
		private void onXianzhongEffectUpdate(object evt)
		{
		}
		
		private void onMonsterInfo(object evt)
		{
			Proto80400902 msg = (Proto80400902)MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto80400902));
			if(BeiJiInfoPanel.instance != null)
				BeiJiInfoPanel.instance.updateMonster(msg);
			if(ExpInfoPanel.instance != null)
				ExpInfoPanel.instance.updateMonster(msg);
			if(ZhuXianInfoPanel.instance != null)
				ZhuXianInfoPanel.instance.updateMonster(msg);
			if(FourXiangInfoPanel.instance != null)
				FourXiangInfoPanel.instance.updateMonster(msg);
			if(AIFubenInfoPanel.instance!= null)
            {
                AIFubenInfoPanel.instance.updateMonster(msg);
			}
            if (DemonInfoPanel.instance != null)
                DemonInfoPanel.instance.updateMonster(msg);
            if (BuryGodInfoPanel.instance != null)
                BuryGodInfoPanel.instance.updateMonster(msg);
			if (QuartetChaseInfoPanel.instance != null)
			    QuartetChaseInfoPanel.instance.updateMonster(msg);
			if(QuartetEscapeInfoPanel.instance != null)
			    QuartetEscapeInfoPanel.instance.updateMonster(msg);
		}

        //神态更新
        private void onShentaiUpdate(object evt)
        {

            Proto80401511 msg = (Proto80401511)MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto80401511));
            // If ShentaiPanel does not exist yet, the update is retried once after a delay of 30.
            // The anonymous method captures msg, and if the panel is still missing by then the
            // update is dropped.
            if (ShentaiPanel.instance != null)
                ShentaiPanel.instance.setData(msg);
            else
                FrameTimerManager.getInstance("default").add(30, 1, delegate
                {
                    if (ShentaiPanel.instance != null)
                        ShentaiPanel.instance.setData(msg);
                });
        }
        //蓬莱海岸最终挑战面板
		private void onFaeriesIslandUpdate(object evt)
		{
			Proto80401811 msg = (Proto80401811)MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto80401811));
			// Same single retry as onShentaiUpdate, applied to FaeriesIslandInfoPanel;
			// onFaeriesTaskUpdate does the same for task data.
			if(FaeriesIslandInfoPanel.instance != null)
				FaeriesIslandInfoPanel.instance.setData(msg);
			else
				FrameTimerManager.getInstance("default").add(30, 1, delegate
				{
					if(FaeriesIslandInfoPanel.instance != null)
						FaeriesIslandInfoPanel.instance.setData(msg);
				});
		}
        //蓬莱海岸任务更新面板
		private void onFaeriesTaskUpdate(object evt)
		{
			Proto81401821 msg = (Proto81401821)MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto81401821));
			if(FaeriesIslandInfoPanel.instance != null)
				FaeriesIslandInfoPanel.instance.setTaskData(msg);
			else
				FrameTimerManager.getInstance("default").add(30, 1, delegate
				{
					if(FaeriesIslandInfoPanel.instance != null)
						FaeriesIslandInfoPanel.instance.setTaskData(msg);
				});
		}
        //五行玄胎选择神魔属性信息更新
        private void onSelectProperty(object evt)
        {
            Proto.Proto80400929 t = (Proto.Proto80400929)MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto.Proto80400929));
            // The window is closed when left_time is 0 or is_ok is 1, and opened otherwise.
            if (t.left_time == 0 || t.is_ok == 1)
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("fubenFiveWindow", 0, ModuleParam.ACTION_CLOSE));
            else
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("fubenFiveWindow", 0, ModuleParam.ACTION_OPEN));
            // rFiveSelectPropeety is sent after a delay of 5 on the default frame timer, so it
            // follows the open or close request. The anonymous method captures t.
            FrameTimerManager.getInstance("default").add(5, 1, delegate
            {
                SendNotification("rFiveSelectPropeety", t);
            });
        }
        //选择神魔属性后发送选择的属性数据
        public void UpdatePropertyId(int id)
        {
            Proto.Proto10400938 cmd = new Proto.Proto10400938();
            cmd.chosen = id;
            con.sendMsg(cmd);
        }
		
		private void onReveiveInfo(object evt)
		{
			Proto80400903 msg = (Proto80400903)MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto80400903));
			// left_relive is stored in FuBenUtil before any panel update, so it is kept even when
			// no panel is open.
			FuBenUtil.left_relive = msg.left_relive;
			if(BeiJiInfoPanel.instance != null)
				BeiJiInfoPanel.instance.updateReveive(msg);
			if(FourXiangInfoPanel.instance != null)
				FourXiangInfoPanel.instance.updateReveive(msg);
			if(ZhuXianInfoPanel.instance != null)
				ZhuXianInfoPanel.instance.updateReveive(msg);

		}
		
		/// <summary>
		/// Only stages 0, 4 and 2 have an effect, calling step1, step4 and step2 respectively; any
		/// other stage is ignored.
		/// </summary>
		private void onDramaFubenStep(object evt)
		{
			Proto50400931 msg = (Proto50400931)MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto50400931));
			if(msg.stage == 0)
			{
				DramaFubenControl.getInstance().step1();
			}
			if(msg.stage == 4)
			{
				DramaFubenControl.getInstance().step4();
			}
			if(msg.stage == 2)
			{
				DramaFubenControl.getInstance().step2();
			}
		}

        //Faction_Siege_Action_Scene信息
        private void onFactionSiegeActionPanelInfo(object obj)
        {
            if (((ByteCode)obj).getErrorCode() == ErrorCode.SUCCESS)
            {
                Proto.Proto80401401 msg = (Proto.Proto80401401)MsgUtil.unSerialize(((ByteCode)obj).getBody(), typeof(Proto.Proto80401401));
                if (FactionSiegeActionScenePanel.Instance != null)
                {
                    FactionSiegeActionScenePanel.Instance.setData(msg);
                }
                // showExit gets true only when show_transfer is 1. Both the panel update and the
                // exit toggle run only on a success code.
                FuBenUtil.getInstance().showExit(msg.show_transfer == 1);
                return;
            }
        }

        //圣劫神谷入口
        public void onShengShenShow(object evt)
        {
            Proto.Proto80401501 msg = (Proto.Proto80401501)MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto.Proto80401501));
            // FubenPanel.instance is called without a check here, and ShengShenJingShi only if it
            // exists.
            FubenPanel.instance.ShenSheng(true);
            if (ShengShenJingShi.instance != null) ShengShenJingShi.instance.setData(msg);
			// The two effects are added only when neither "666" nor "777" is present already, so a
			// repeated show message does not duplicate them. onShengShenDis removes them by the
			// same numeric ids.
			if(ThingUtil.getAllOtherThingPlayer().get("666")==null && ThingUtil.getAllOtherThingPlayer().get("777")==null){
				ThingUtil.addEffect(new ScData 
				{ 
					roleId = 666, 
					kind = AnKind.EFFECT, 
					category = "sceneEffect", 
					srcCid = "zhuFuPurple", 			
					px = 6507, 
					py = 6122, 
					dir = 180,
				});
	            ThingUtil.addEffect(new ScData 
				{ 
					roleId = 777, 
					kind = AnKind.EFFECT, 
					category = "sceneEffect", 
					srcCid = "zhuFuBlue", 			
					px = 6534, 
					py = 6258, 
					dir = 180,
				});
			}

        }

        //圣劫神谷离开
        public void onShengShenDis(object evt)
        {
            // Removes the two effects that onShengShenShow added, by their role ids.
            FubenPanel.instance.ShenSheng(false);
			ThingUtil.removeThing(666);
			ThingUtil.removeThing(777);
        }

        //玩家石化信息
        public void onChangeStone(object obj)
        {
            if (((ByteCode)obj).getErrorCode() == ErrorCode.SUCCESS)
            {
                Proto.Proto80400924 msg = (Proto.Proto80400924)MsgUtil.unSerialize(((ByteCode)obj).getBody(), typeof(Proto.Proto80400924));
                // Applies the stone state to the thing if it is a UserPlayer. For state 1 on
                // another player, a TeachVO with that role id is added through TeachControl; the
                // player's own role gets no such panel. Unknown role ids skip this part but still
                // reach the alert and clearing steps below.
                ThingPlayer thing = ThingUtil.getThingById(msg.role_id);
                if (thing != null)
                {
                    if (thing is UserPlayer)
                    {
                        (thing as UserPlayer).SetStone(msg.state == 1);
                    }
                    if (msg.state == 1)
                    {
                        if (msg.role_id != PlayerData.getInstance().data.roleId)
                        {
                            TeachVO vo = new TeachVO();
                            vo.ID = msg.role_id;
                            TeachControl.Instance.AddPanel(vo);
                        }
                    }
                }
                // The alert needs a nonempty role_name and state 1. State 0 clears the countdown
                // panel and the teaching effect for that role.
                if (msg.role_name != "" && msg.state == 1) OperateAlert.getInstance().show(string.Format("{0}已被石化", msg.role_name));
                if (msg.state == 0)
                {
                    CountDownControl.Instance.ClearPanel(msg.role_id);
                    TeachControl.Instance.RemoveEffect(msg.role_id);
                }
            }
        }

        //石化倒计时信息
        public void onChangeStoneTime(object obj)
        {
            if (((ByteCode)obj).getErrorCode() == ErrorCode.SUCCESS)
            {
                Proto.Proto80400925 msg = (Proto.Proto80400925)MsgUtil.unSerialize(((ByteCode)obj).getBody(), typeof(Proto.Proto80400925));
                // A last_sec of 1 clears the countdown panel instead of showing it. Any other
                // value is shown, so 5 calls SetData(5).
                if (msg.last_sec != 1) CountDownControl.Instance.GetPanel(msg.role_id).SetData(msg.last_sec);
                else CountDownControl.Instance.ClearPanel(msg.role_id);
            }
        }

        //宠物技能触发
        public void onAddSkill(object obj)
        {
            Proto.Proto80400236 msg = (Proto.Proto80400236)MsgUtil.unSerialize(((ByteCode)obj).getBody(), typeof(Proto.Proto80400236));
            if (DragonDenInfoPanel.instance != null) DragonDenInfoPanel.instance.showSkill(msg.gather_skill_id);
        }

        //是否杀到士兵
        public void KillPeople(object obj)
        {
            if (((ByteCode)obj).getErrorCode() == ErrorCode.SUCCESS)
            {
                Proto.Proto80401411 msg = (Proto.Proto80401411)MsgUtil.unSerialize(((ByteCode)obj).getBody(), typeof(Proto.Proto80401411));
                // The data is kept in GetMonyKillSoldie.data even when the panel is closed; only
                // an open panel is updated now.
                GetMonyKillSoldie.data = msg;
                if (GetMonyKillSoldie.instance != null) GetMonyKillSoldie.instance.SetData(msg);
            }
        }

        //发送摧毁材料
        public void SendMaterial(Proto.Proto10401402 msg)
        {
            // Only sort is copied from the passed message into a new command before sending.
            Proto.Proto10401402 cmd = new Proto.Proto10401402();
            cmd.sort = msg.sort;
            con.sendMsg(cmd); 
        }

        //杀士兵气泡信息
        public void onGetBall(object obj)
        {
            if (((ByteCode)obj).getErrorCode() == ErrorCode.SUCCESS)
            {
                Proto.Proto80401412 msg = (Proto.Proto80401412)MsgUtil.unSerialize(((ByteCode)obj).getBody(), typeof(Proto.Proto80401412));
                // Stores sort in KillPeopleTalk.buff; nothing else is updated here.
                KillPeopleTalk.buff = msg.sort;
            }
        }

        public void aMateEnterCoupleFuben(object obj)
        {
			if(((ByteCode)obj).getErrorCode()==ErrorCode.SUCCESS)
			{
				// cancelEnable is set to true before the dialog opens. Confirming runs sureClick.
				MyAlert.cancelEnable = true;
				MyAlert.getInstance().showWindow(MarryUtil.partnerName + "已经开启夫妻副本，现在要进入吗", sureClick, "");
			}
        }
		
		private void sureClick()
		{
			// The list 21201, 0, 1 is passed unchanged as the body of sExchallengeFuben.
			AppFacade.getInstance().SendNotification("sExchallengeFuben",new System.Collections.Generic.List<int>{21201,0,1});
		}
        
        //四象拯救美女数量信息
        public void onQuartetRescueKeyNum(object obj)
        {
            if (((ByteCode)obj).getErrorCode() == ErrorCode.SUCCESS)
            {
                Proto.Proto80400931 msg = (Proto.Proto80400931)MsgUtil.unSerialize(((ByteCode)obj).getBody(), typeof(Proto.Proto80400931));
                TaskUtil.quartetRescueKeyNum = msg.key_num;
                // help_girl holds the current count and then the total, and both are read only
                // when it has at least two entries. With exactly one entry the panel still
                // refreshes, but the current and total counts keep their previous values. With no
                // entries, only key_num changes.
                if (msg.help_girl.Count > 1)
                {
                    TaskUtil.quartetRescueCurNum = msg.help_girl[0];
                    TaskUtil.quartetRescueTotalNum = msg.help_girl[1];
                }
                if (QuartetRescuseInfoPanel.instance != null && msg.help_girl.Count > 0)
                {
                    QuartetRescuseInfoPanel.instance.updateInfo();
                }
            }
        }
	

        //四象逃离BUFF物品信息
        public void onQuartetEscapeBuffInfo(object obj)
        {
            if (((ByteCode)obj).getErrorCode() == ErrorCode.SUCCESS)
            {
                Proto.Proto80400932 msg = (Proto.Proto80400932)MsgUtil.unSerialize(((ByteCode)obj).getBody(), typeof(Proto.Proto80400932));
                // Each buff becomes one effect ScData at its pixel location, with rotation (0, 0,
                // 180).
                List<ScData> buffList = new List<ScData>();
                for(int i = 0; i < msg.buffs.Count; i++)
                {
                    ScData data = new ScData();
                    data.roleId = msg.buffs[i].id;
                    data.kind = AnKind.EFFECT;
                    data.category = "effects";
                    // Type 0 uses bloodBall at scale one and type 1 uses GUI_flyShoes at five
                    // times scale. Other types leave srcCid and scale as ScData set them.
                    if(msg.buffs[i].type == 0)
                    {
                        data.srcCid = "bloodBall";
                        data.scale = Vector3.one;
                    }
                    else if(msg.buffs[i].type == 1)
                    {
                        data.srcCid = "GUI_flyShoes";
                        data.scale = Vector3.one * 5;
                    }
                    data.px = msg.buffs[i].location.pixel_x;
                    data.py = msg.buffs[i].location.pixel_y;
                    data.rotation = new Vector3(0, 0, 180);
                    buffList.Add(data);
                }
                // The whole list is handed to genrateSceneBuff in one call, even when it is empty.
                GlobalVar.thingContainer.genrateSceneBuff(buffList);
            }
        }
    }
}
