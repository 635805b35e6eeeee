/*
 * Static helper state and actions for the faction feature, shared across windows through public
 * static fields. Role checks compare the player's faction position with the leader and assistant
 * codes, and config loads the faction table once on first read. Icon clicks and server replies go
 * through AppFacade notifications to open or close faction windows. Activity handlers spawn and
 * remove scene effects by role id. A frame timer waits until the player nears the treasure point,
 * and a top-left banner counts an activity's time down once per tick.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
namespace AssemblyCSharp{
	public class FactionUtil {
		public const int ATTACK=0;
		public const int DEFENSE=1;
		public static Dictionary<string,object> skillConfig;
		
		public static int LEADER_TYPE=40;
		public static int ASSISTANT_LEADER_TYPE=30;
		public static int CIVILIAN_TYPE=0;
		/// <summary>
		/// Cache behind config; it is filled on first read and reused after that.
		/// </summary>
		private static Dictionary<string,object> _config;
		public static int currentDonate;
		
		public static int introMax=88;
		public static bool isClickIcon=false;
		public static int treasureMapItemIndex=0; 
		public static  long TREASUREEFFECT_ID=13234659132;
		public static bool isFinishTreasureShowEffect=false;
		public static Vector2 treasureEndPoint;
		public static int dragListDepth;
		public static MyVector targetPos;
		
		public static int donateCopperLeft;
		public static int donateGlodLeft;
		public static int toalCopper;
		public static int toalGlod;
		
		public static bool isAutoAccept=false;
		public static int autoAcceptFighting = 0;
		public static bool isGuard=false;
		public static bool isGetSalary = false;
		
		public static int state = -1;
		
		public static List<object> oldFactionListAllData = new List<object>();
		
		public static UIAtlasSimpleBg lightBg;
		public static List<ThingPlayer> guardList;
		public static bool warehouseOpen = false;

		private static  ThingPlayer protectEffect;
		/// <summary>
		/// Role ids of the spawned activity effects; a non-empty list means they are already in the
		/// scene.
		/// </summary>
		private static List<long> fightExitsList= new List<long>() ;
		
		private static UILabel activityText;
		private static int leftActivityTime;
		private static UIAtlasSimpleBg activityBG;
		
		public static bool isLeader(){
			return PlayerData.getInstance().data.factionVo.position==LEADER_TYPE;
			}	
		public static bool isLeaderOrAssistant(){
			return PlayerData.getInstance().data.factionVo.position==LEADER_TYPE || PlayerData.getInstance().data.factionVo.position==ASSISTANT_LEADER_TYPE;
			}	
		public static bool isAssistant(){
			return PlayerData.getInstance().data.factionVo.position==ASSISTANT_LEADER_TYPE;
			}
		
		public static Dictionary<string,object> config{
			get{
				if(_config==null){
					_config=ConfigManager.getInstance().getMiniJson("faction");
					}
				return _config;
			}
		}
		
		public static int maxMember(int lv){
			// Levels start at one but the table index starts at zero, so level 3 reads the key
			// maxFaction.2.
			return Convert.ToInt32(JsonUtil.getMiniObject(config,"maxFaction."+(lv-1).ToString()));
			}
		
		public static void clickFactionIcon(){
			// Clicks are ignored while in scene 60100.
			if(PlayerData.getInstance().data.sceneId == 60100) return;
			// The flag is cleared again in rHasFaction once the server answers.
			isClickIcon=true;
			AppFacade.getInstance().SendNotification("sHasFaction");
			}
		/// <summary>
		/// Reply to sHasFaction: members get the faction window and others get the faction list,
		/// and both open at targetPos.
		/// </summary>
		public static void rHasFaction(){
			if(PlayerData.getInstance().data.factionVo.hasFaction){
				AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("faction",0,ModuleParam.ACTION_OPEN,targetPos));
			}else{
				AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("factionListWindow",0,ModuleParam.ACTION_OPEN,targetPos));
			}
			isClickIcon=false;
		}
		public static void rCreateFaction(){
			// After a faction is created, the create and list windows close and the faction window
			// opens in auto mode.
			AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("factionCreate",-1,ModuleParam.ACTION_CLOSE,null));
			AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("factionListWindow",0,ModuleParam.ACTION_CLOSE,null));
			AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("faction",0,ModuleParam.ACTION_AUTO,null));
        }
		public static void rFactionList(Hashtable result){
			if(result==null)return;
			// Players already in a faction see the list in OtherFactionListWindow; others get it
			// through the rFactionList notification.
			if(PlayerData.getInstance().data.factionVo.hasFaction){
				OtherFactionListWindow.getInstance().setData(result);
			}else{
				AppFacade.getInstance().SendNotification("rFactionList",result);
			}
			
		}
		/*
		 * parent：父节点
		 * isShow: 是否显示
		 * x: 位置x
		 * y: 位置y
		 * z: 位置z
		 * w: 宽度
		 * h: 长度
		 * depth: 深度
		 */
		public static void showLightBg(GameObject parent,bool isShow,int x=0,int y=0,int z=0,int w=200,int h=200,int depth=0){
			// One shared highlight sprite is built on the first call with the given size; later
			// calls reuse it and move it.
			if(lightBg==null){
				lightBg=UICreate.createUIAtlasSimpleBg (parent, "", 0, 0, w, h, 0);
				lightBg.setUIAtlas(MyUISettings.atlas,"task_select");
				lightBg.type=UISprite.Type.Sliced;
				lightBg.setPivot(UIWidget.Pivot.Left);
			}
			
			// The shared sprite is detached and re-attached so it follows whichever parent the
			// caller passes, then it gets the visibility, size, depth and position.
			lightBg.gameObject.transform.parent=null;
			lightBg.gameObject.transform.parent=parent.transform;
			lightBg.gameObject.SetActive(isShow);
			lightBg.setSize(w,h);
			lightBg.setDepth(depth);
			lightBg.setLocation(x,y,z);
		} 
		
		/*
		 * 庄园的通知 普通、精英
		 * activity_type [1: 打死来犯匪徒  2：养鱼 ]
		 * activity_state [1: 开启  0: 关闭 ]
		 * */
		public static void activity(int activity_type,int activity_state){
			// Type 1 with state 1 spawns the effects and any other state removes them; type 2 does
			// nothing here.
			if(activity_type == 1){
				if(activity_state == 1){
					//普通攻击
					addFightExits();
				}else{
					removeFightExits();
				}
				
			}
			else if(activity_type == 2){
				//养鱼活动
			}	
		}
		
		
		/*
		 * 拡散匪徒
		 * */
		public static void addFightExits(){			
			// Returns early so that repeated open notices do not spawn a second set.
			if(fightExitsList.Count > 0) return; 
			Dictionary<string,object> wave = ConfigManager.getInstance().getMiniJson("factionActivity");
			List< object> bornPosArr = JsonUtil.getMiniObject(wave,"1.npcs") as List<object> ;
			Dictionary<string,object> bornPos;
			// Each entry in the 1.npcs list of factionActivity gives a cid and posX/posY for one
			// effect.
			int spawnCount = bornPosArr.Count;
			for(int i = 0;i < spawnCount;i++){
				bornPos = bornPosArr[i] as  Dictionary<string,object>;
				//存储户数据
				ActivityData data= new ActivityData();
				data.kind = AnKind.ACTIVITY_THING;
				data.category="effects";
				data.srcCid = bornPos["cid"].ToString();
				data.px  =  Convert.ToInt32(bornPos["posX"]);
				data.py = Convert.ToInt32(bornPos["posY"]);
				// Ids count up from 10000 by index, so three entries give 10000, 10001 and 10002,
				// and removeFightExits removes things by these stored ids.
				data.roleId = 10000+i;
				data.activityData = i;
				//创建特效
				ThingUtil.add(new FightEffect(){data=data});
				fightExitsList.Add(data.roleId);
			}
		}
		
		public static void removeFightExits(){
			int exitCount = fightExitsList.Count;
			for(int i = 0;i < exitCount;i++){
				ThingUtil.removeThing(fightExitsList[i]);
			}
			// Clearing the list lets addFightExits spawn again next time.
			fightExitsList.Clear();
		}
		/**
		 * 检查藏宝图
		 * */
		public static void checkTreasure(int px,int py)
		{
			         	
	        // The point is stored on every call, but the proximity timer starts only once the
	        // show-effect flag is set.
	        treasureEndPoint.x = px;
	        treasureEndPoint.y = py;
			if(isFinishTreasureShowEffect){
				FrameTimerManager.getInstance().add(30,0, onTreasureFrame);
			}
	         	
		}
		
		public static void onTreasureFrame(){
			if(PlayerData.getInstance().data.sceneId == 10500){
		    	// In scene 10500, once the player is under 500 units from the stored point, the
		    	// timer removes itself so the effect is shown once.
		    	if(MathUtil.getDistanceByTwoPoint(GlobalVar.player._currentPoint,treasureEndPoint) < 500){
		    		FrameTimerManager.getInstance().remove(onTreasureFrame);
		    		showTreasureEffect();
			   }
			}
		}
		
		//显示播放藏宝图的特效
		private static void showTreasureEffect()
		{
			ActivityData data= new ActivityData();
    		data.kind=AnKind.ACTIVITY_THING;
    		data.category="effects";
    		data.srcCid="System_Chanzi";
    		data.px = (int)treasureEndPoint.x;
    		data.py = (int)treasureEndPoint.y;
    		// The fixed id lets removeTreasureEffect find this effect later.
    		data.roleId = TREASUREEFFECT_ID;
    		data.activityData = "treasureMap";
    		ThingUtil.add(new FightEffect(){
					data=data
			});
	 	}
		
		
		public static void removeTreasureEffect(){
			ThingUtil.removeThing(TREASUREEFFECT_ID);
		}
		
		public static void addGuardMonster(ThingPlayer monster){
			if(guardList==null){
				guardList = new List<ThingPlayer>();
			}
			// A monster is added only once, because IndexOf finds repeats.
			if(guardList.IndexOf(monster)<0){
				guardList.Add(monster);
			}
			
		}
		
		public static void refreshGuardMonsterTime(){
			if(guardList==null) return;
			ThingPlayer thingPlayer;
			int guardCount=guardList.Count;
			for(int i=0;i<guardCount;i++){
				thingPlayer=guardList[i];
				// Null entries are skipped rather than removed.
				if(thingPlayer!=null){
					thingPlayer.refreshTime();
				}
			}
		}
		public static void showAlertFight(){
			MyAlert.getInstance().showWindow(LanUtil.getValue(100706),onJoinFactionfight,"",null,0,false,24,400,250);
		}
		
		private static void onJoinFactionfight(){
			AppFacade.getInstance().SendNotification("sJoinFightFaction");
		}
		
		public static void showEnterFight(){
			// The button captions are set on the shared MyAlert statics before the window opens.
			MyAlert.OK_STR = LanUtil.getValue (100203);
			MyAlert.CANCEL_STR = LanUtil.getValue (101633);
			MyAlert.getInstance().showWindow(LanUtil.getValue(100707),onEnterQuanFactionfight,"",null,0,false,24,400,250);
		}
		private static void onEnterQuanFactionfight(){
			AppFacade.getInstance().SendNotification("sJoinFightFactionQuan");
		}
		
		public static void playProtectUpEffect(){
			// Thing 100 is kept in protectEffect so that changeScene can reach the same avatar.
			protectEffect = ThingUtil.getThingById (100);
			if (protectEffect != null && protectEffect.avatar != null && protectEffect.avatar.transform.FindChild("chuansongUP")!=null) {
				// Turning the child off and then on makes it start again even if it was already
				// active.
				protectEffect.avatar.transform.FindChild("chuansongUP").gameObject.SetActive(false);
				protectEffect.avatar.transform.FindChild("chuansongUP").gameObject.SetActive(true);
				FrameTimerManager.getInstance().add(60,1,changeScene);
			}
		}
		private static void changeScene(){
			// Removes its own timer so that the child is hidden a single time.
			FrameTimerManager.getInstance().remove(changeScene);
			if (protectEffect != null && protectEffect.avatar != null && protectEffect.avatar.transform.FindChild("chuansongUP")!=null) {
				protectEffect.avatar.transform.FindChild("chuansongUP").gameObject.SetActive(false);
			}
		}
		
		/*
		 *   活动剩余时间   
		 * */
		public static void ShowActivityTime(int leftTime,bool isShow=true){
			if(!isShow)
			{
				// Hiding stops the countdown and destroys the banner; the next show builds it
				// again.
				FrameTimerManager.getTimer().remove(OnLeftTimeCountDown);
				if(activityBG!=null){
					GameObject.Destroy(activityBG.gameObject);
					activityBG = null;
				}
			}
			else
			{
				if(activityBG==null)
				{
					// The banner is built once under MainPanel.topLeft with its label as a child;
					// later calls only update the text.
					activityBG=UICreate.createUIAtlasSimpleBg(MainPanel.topLeft,UrlManager.ModuleAtlasPath("BossSystem","bossbg","uiatlas"),0,-200,202,26,0);
					activityBG.pivot=UIWidget.Pivot.Left;
					activityBG.setLocation(0,-200,0);
					activityBG.setDepth(1);
					activityText=UICreate.createLabel(activityBG.gameObject,"",10,0,100, 30,20);
					activityText.pivot=UIWidget.Pivot.Center;
					activityText.transform.localPosition = new Vector3(100,0,0);
					activityText.depth=2;
				}
				
				string act_time = LanUtil.getValue(2);
				
				leftActivityTime=leftTime;
				// A zero or negative time leaves the default text and starts no countdown.
				if(leftActivityTime>0){
					FrameTimerManager.getTimer().add(1,0,OnLeftTimeCountDown);
					act_time=string.Format(LanUtil.getValue(101414), TimeTransform.getInstance().transSeconds5(leftActivityTime));
				}
				
				// The [4af441]...[-] tags colour the text through the label's markup.
				activityText.text=string.Format("[4af441]{0}[-]", act_time);
			}
		}

		/// <summary>
		/// Shows the current value, then decrements it. Starting from 3, the ticks show 3, 2 and 1,
		/// and on reaching 0 ShowActivityTime(0) restores the default text while the banner stays.
		/// </summary>
		private static void OnLeftTimeCountDown(){
			activityText.text = string.Format("[4af441]"+LanUtil.getValue(101414)+"[-]",TimeTransform.getInstance().transSeconds5(leftActivityTime));
			if((--leftActivityTime)==0){
				ShowActivityTime (0);
				FrameTimerManager.getTimer().remove(OnLeftTimeCountDown);
			}
		}
	}
}
