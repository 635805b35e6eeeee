/*
 * Runs the player's side of combat. FightConfig keeps static state that both classes share: the
 * selected id, whether an area skill is pending, and the last attacker. It also collects up to 20
 * role ids around a point. useSkill reads the skill config and moves the player toward a point or
 * a target, and sendAttack, sendProduce and sendPeople set the target object. Each call to
 * onAttackTimer checks that target, the cooldown of the last skill and the range, then
 * playerAttack builds an AttackVO and sends it through PlayerConnect. The constructor registers
 * the instance in GlobalVar.fight, which getAttacksByRange calls, so a FightControl must exist
 * first.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Collections;
namespace  AssemblyCSharp
{
	class FightConfig
	{
		/// <summary>
		/// Set by useSkill through mulitSkill when an area skill is chosen; cleared by
		/// useMulitSkill (unless hooking) and by cancelUseSkill.
		/// </summary>
		public static bool useMulit;
		public static bool canUseSkill = true;
		/// <summary>
		/// useSkill treats a value of 0 or less as "nothing selected".
		/// </summary>
		public static long selectedId;
		/// <summary>
		/// Compared with a target's role id in canAttack when pk_state is 4.
		/// </summary>
		public static long lastAttackerId;
		public static void mulitSkill (bool isUse)
		{
			useMulit = isUse;
		}

		/// <summary>
		/// The selected id is added first, with no distance or kind check, unless it is the
		/// player's own id, and it counts toward the cap of 20. Other things are added only if
		/// their kind is in incl, they lie within dis (distance truncated to int), and canAttack
		/// accepts them. Example: target (0,0), dis 90, a thing at (60,80) is 100 away and is
		/// skipped.
		/// </summary>
		public static ArrayList getAttacksByRange (Vector2 target, int dis, ArrayList incl)
		{
			ArrayList roleIds = new ArrayList();
			Dictionary<string, ThingPlayer> data = ThingUtil.things();
			if(selectedId != PlayerData.getInstance().data.roleId){
				roleIds.Add(selectedId);
			}

			foreach(KeyValuePair<string, ThingPlayer> entry in data)
			{
				ThingPlayer thing = entry.Value;
				if(thing == null || incl.IndexOf(thing.data.kind) == -1) {continue;}
				int d = (int)Vector2.Distance(thing.currentPoint, target);
				if(d > dis){
					continue;
				}
				if(GlobalVar.fight.canAttack(thing)){
					roleIds.Add(thing.data.roleId);
					// The scan stops as soon as 20 ids are gathered, so which extra things make
					// the list depends on dictionary order.
					if(roleIds.Count >= 20){
						break;
					}
				}
			}
			return roleIds;
		}
	}
	
	public class FightControl
	{
		public static float attackTime;
		/// <summary>
		/// currSkill is what onAttackTimer and playerAttack use; mulitSkill only holds the kid of a
		/// pending area skill until useMulitSkill copies it into currSkill through setCurrSkill.
		/// </summary>
		public BaseSkill currSkill = new BaseSkill();
		public BaseSkill nextSkill = new BaseSkill();
		public BaseSkill mulitSkill = new BaseSkill();
		/// <summary>
		/// Config entry for currSkill, replaced by each setCurrSkill call; playerAttack reads
		/// aoeType, radius and no_object_limit from it.
		/// </summary>
		private Dictionary<string, object> _skillData;
		
		public static float STOP_INTERVAL = 0;
		private RolePlayer _player;
		private PlayerData _playerData;
		/// <summary>
		/// Combo step for base attacks, kept in 1..4 by onAttackTimer; it also picks the last_time
		/// index for the cooldown and, at step 2, the rush range in isInAttackRange.
		/// </summary>
		public int _attack_step = 1;
		/// <summary>
		/// Cleared when an attack request is sent in playerAttack and set again by
		/// setLastAttackTime.
		/// </summary>
		public static bool can_send_attack = true;

		private Vector2 _targetPoint = new Vector2();
		/// <summary>
		/// Either a ThingPlayer/AnimalPlayer or a boxed Vector2 point; null makes onAttackTimer do
		/// nothing.
		/// </summary>
		private object _target;
		/// <summary>
		/// Kid of the last sent skill; onAttackTimer reads its last_time entry to get the cooldown
		/// before the next attack.
		/// </summary>
		public int _lastSkill;
		private Dictionary<string, object> _last_skillData;
		public float lastAttackTime = 0;
		/// <summary>
		/// Time of the previous base attack; a gap of more than 2 seconds restarts the combo at
		/// step 1.
		/// </summary>
		private float _lastBaseAttack = 0;
		
		public FightControl (RolePlayer player)
		{
			_player = player;
			// Registers this instance globally; constructing another FightControl replaces it.
			GlobalVar.fight = this;
			_playerData = PlayerData.getInstance();
		}

		public void create ()
		{
			nextSkill.clear();
			setBasicSkill();
		}
		/// <summary>
		/// Does nothing while the current skill is already a base skill; otherwise loads the
		/// player's base skill from PlayerData.
		/// </summary>
		public void setBasicSkill ()
		{
			if (SkillUtil.isBase(currSkill.kid)){
				return;
			}
			if (_playerData != null){
				setCurrSkill(_playerData.baseSkill);
			}
		}

		/// <summary>
		/// Loads the config entry for id. A positive per-skill override in skill_attack_dis wins
		/// over the config "distance". rushRange stays in cells (isInAttackRange scales it), while
		/// the knock-back range is turned into map units at once: with backrange [2,4] and a
		/// cellWidth of 30 it becomes 60..120.
		/// </summary>
		public void setCurrSkill (int id)
		{
			currSkill.kid = id;
			_skillData = JsonUtil.getMiniObject(SkillConfig.getConfig(), id.ToString()) as Dictionary<string, object>;
			if(_playerData.skill_attack_dis.ContainsKey(id) && _playerData.skill_attack_dis[id] > 0){
				currSkill.attackDis = _playerData.skill_attack_dis[id];
			}else{
				currSkill.attackDis = JsonUtil.getInt(_skillData, "distance");
			}
			currSkill.used = false;
			if(_skillData.ContainsKey("onrushRange")){//crushRange技能的冲锋距离 如殊死一搏
				currSkill.rushRange = JsonUtil.getInt(_skillData, "onrushRange");
			}else{
				currSkill.rushRange = 0;
			}
			
			
			if(_skillData.ContainsKey("backrange")){//击退距离
				currSkill.minBackRange = JsonUtil.getInt(_skillData, "backrange.0") * MapConfig.cellWidth;
				currSkill.maxBackRange = JsonUtil.getInt(_skillData, "backrange.1") * MapConfig.cellWidth;
			}else{
				currSkill.minBackRange = 0;
				currSkill.maxBackRange = 0;
			}
		}
		
		/// <summary>
		/// The attack tick. It drops the target when an animal target is dead or no longer
		/// attackable, and it waits while the cooldown runs or the target is out of range.
		/// Otherwise it advances the combo and sends one attack.
		/// </summary>
		public void onAttackTimer ()
		{
			if(_target == null){
				return;
			}
			AnimalPlayer anPlayer = _target as AnimalPlayer;
			
			//处理摔死怪物
			if(anPlayer != null )
			{
				if(anPlayer.isDead)
				{
					cancelAttack();
					return;
				}
			}

			if(anPlayer!=null&&(anPlayer.data.cid=="505000002"||anPlayer.data.cid=="505000005"))
			{
				// The GetComponent check keeps the tick from attaching a second DelayDispose to
				// the same avatar.
				if(anPlayer.avatar != null && anPlayer.avatar.GetComponent<DelayDispose>() == null)
				{
					anPlayer.avatar.AddComponent<DelayDispose>();
				}
			}

			bool isBase = SkillUtil.isBase(_lastSkill);
			float interval = 0;
			// The cooldown comes from the last sent skill: base skills use last_time at index
			// step-1 (step 3 reads "last_time.2"), other skills use "last_time.0". If the config
			// has no entry the interval stays 0.
			_last_skillData = JsonUtil.getMiniObject(SkillConfig.getConfig(), _lastSkill.ToString()) as Dictionary<string, object>;
			if(_last_skillData != null){
				interval = JsonUtil.getFloat(_last_skillData, "last_time." + (isBase ? (_attack_step - 1)+"" : (0 + "")));
			}
			float realtime = Time.realtimeSinceStartup;
			//播放是攻击且存在下一个攻击
			if(_player.actionState == 0 && _player.nextAttackVO != null){
				_player.nextAttackVO = null;
				_player.anData.attacking = null;
			}
			
			if(realtime - lastAttackTime > interval && _player.nextAttackVO == null){
				if(anPlayer != null){
					if(!canAttack(anPlayer)){
						_target = null;
						return;
					}else{
						// An out-of-range target is kept, so a later tick can attack once the
						// player is close enough; isInAttackRange may also start a rush.
						if(!isInAttackRange(anPlayer.currentPoint) ){
							return;
						}
					}
				}
				
				bool isBaseSkill = SkillUtil.isBase(currSkill.kid);
				if(isBaseSkill){
					// The step is pre-incremented: step 4 becomes 5 and wraps to 1; step 2 becomes
					// 1 if more than 2 seconds passed since the last base attack.
					if (++_attack_step > 4 || realtime - _lastBaseAttack > 2){
						_attack_step = 1;
					}
					_lastBaseAttack = realtime;
					playerAttack(_attack_step);
				}else{
					playerAttack(1);
				}
				lastAttackTime = realtime;
			}
			if(anPlayer != null)
			{
				// These targets are recorded each time the tick reaches here; sendProduce checks
				// this list to refuse opening the same one again.
				if(anPlayer.data.srcCid == 505003707.ToString())
				{
					TaskUtil.quartetRescueIDList.Add(anPlayer.data.roleId);
				}
			}
		}

		/// <summary>
		/// Returns false when skills are disabled, the id is missing from the config, an area skill
		/// has no selection, or a single-target skill has no selected id. Area skills pick a centre
		/// and go through useMulitSkill. Single-target skills become currSkill and either attack
		/// the player itself, walk to a point ahead, or walk to the selected target (PRODUCE for
		/// collectables, FIGHT otherwise).
		/// </summary>
		public bool useSkill (int id)
		{
			if(!FightConfig.canUseSkill)return false;
			Dictionary<string, object> skill = JsonUtil.getMiniObject(SkillConfig.getConfig(), id.ToString()) as Dictionary<string, object>;
			if(skill == null){
				return false;
			}
			bool isMulit = SkillUtil.isMulit(id);
			FightConfig.mulitSkill(isMulit);
			if(isMulit){
				mulitSkill.kid = id;
				int aoeType = JsonUtil.getInt(skill, "aoeType");
				ThingPlayer thingPlayer;
				// For these aoe types the centre is the selected thing's position only if it is an
				// AnimalPlayer; otherwise _targetPoint keeps its previous value.
				if(aoeType == 1 || aoeType == 13){//以目标点为中心的范围
					if(FightConfig.selectedId > 0){
						thingPlayer = ThingUtil.getThingById(FightConfig.selectedId);
						if(thingPlayer != null && thingPlayer is AnimalPlayer){
							_targetPoint = thingPlayer.currentPoint;
						}
					}else{
						FightConfig.mulitSkill(false);
						return false;
					}
				}else if(aoeType == 2 || aoeType == 15){
					//以角色为中心，朝目标方向的一个小范围
					_targetPoint = _player.currentPoint;
				}else if(aoeType == 4){//我目标方向和目标为中心
					//以目标角色为中心，朝目标方向的一个小范围
					if(FightConfig.selectedId > 0){
						thingPlayer = ThingUtil.getThingById(FightConfig.selectedId);
						if(thingPlayer != null && thingPlayer is AnimalPlayer){
							_targetPoint = thingPlayer.currentPoint;
						}
					}else{
						FightConfig.mulitSkill(false);
						return false;
					}
				}else{
					if(FightConfig.selectedId > 0){
						thingPlayer = ThingUtil.getThingById(FightConfig.selectedId);
						if(thingPlayer != null && thingPlayer is AnimalPlayer){
							_targetPoint = thingPlayer.currentPoint;
						}
					}else{
						FightConfig.mulitSkill(false);
						return false;
					}
				}
				useMulitSkill(_targetPoint);
			}else{
			
				setCurrSkill(id);
				long roleId = FightConfig.selectedId;
				
				//这里的类型为6的主动击飞测试技能里用到了
				if (SkillUtil.aGain(SkillUtil.getType(id)))
				{
					// For these skill types the player itself becomes the target and the tick runs
					// at once, without walking.
					sendAttack(_player);
					onAttackTimer();
					return true;
				}	
				if(((IDictionary)skill).Contains("no_object_limit"))
				{
					int direction = _player.direction;
					// The direction is in degrees, and cos(90 - direction) equals sin(direction),
					// so this steps (distance - 1) cells of 30 units ahead of the player. Example:
					// direction 90, distance 3 gives deltaX 0 and deltaY 60.
					float deltaX = (float)System.Math.Cos(direction * System.Math.PI / 180) * (JsonUtil.getInt(skill,"detail.0.use_cond.distance") - 1) * 30f;
					float deltaY = (float)System.Math.Cos((90 - direction) * System.Math.PI / 180) * (JsonUtil.getInt(skill,"detail.0.use_cond.distance")-1) * 30f;
					_targetPoint = new Vector2(_player.currentPoint.x + deltaX, _player.currentPoint.y +deltaY );   
					RolePlayer.getInstance().moveToObject(_targetPoint, RolePlayer.FIGHT);
					return true;
				}
				
				if(roleId == 0){
					return false;
				}
				ThingPlayer target = ThingUtil.getThingById(FightConfig.selectedId);
				if(target != null && canAttack(target, id)){
					if(canCollect(target.data.cid)){
						RolePlayer.getInstance().moveToObject(target, RolePlayer.PRODUCE);
					}else{
						RolePlayer.getInstance().moveToObject(target, RolePlayer.FIGHT);
					}
				}else{
					// A missing or unattackable target falls back to the base skill, but the
					// method still returns true.
					cancelUseSkill ();
				}
			}
			return true;
		}
		
		//使用群攻技能
		private bool useMulitSkill (Vector2 targetPoint)
		{
			// Only acts while useMulit is set. The flag is cleared here unless hooking is on, so
			// under hooking the area skill stays armed for the next use.
			if(FightConfig.useMulit)
			{
				if(!GlobalVar.hooking){
					FightConfig.mulitSkill(false);
				}
				setCurrSkill(mulitSkill.kid);
				RolePlayer.getInstance().moveToObject(targetPoint, RolePlayer.FIGHT);
				return true;
			}
			else
				return false;
			
		}
		
		public void sendAttack (object target)
		{
			// Only records the target; the attack itself happens on the next onAttackTimer.
			_target = target;
		}
		
		/// <summary>
		/// Accepts a ThingPlayer, or an AutoRouteVO whose thingId is passed to getCollectThing.
		/// That call matches it against each animal's cid and requires the animal to be the
		/// selected one. Nothing starts while a prepare bar is already running.
		/// </summary>
		public void sendProduce (object target)
		{
			ThingPlayer thing = target as ThingPlayer;
			if(thing == null && target is AutoRouteVO){
				thing = getCollectThing((target as AutoRouteVO).thingId.ToString());
			}
			if(thing != null){
				_target = thing;
				if(!SkillPrepare.getInstance().ProduceIsRunning())
				{
					// Some cid ranges only send a request and return, skipping the collect
					// animation below; others show a prepare bar whose callback is onAttackTimer,
					// which then sends the collect.
					if(int.Parse(thing.data.cid)>=505000021&&int.Parse(thing.data.cid)<=505000024)
					{
						PlayerConnect.sCollectPrepare(thing.data.roleId);
						return;
					}else if(thing.data.cid == "505020002"){
						SkillPrepare.getInstance().show(thing,30,onAttackTimer);
					}else if(int.Parse(thing.data.cid)>=505000031&&int.Parse(thing.data.cid)<=505000034)
					{
						if (GlobalVar.player.animationControl.CurAction != 10001)
							AppFacade.getInstance().SendNotification("sFactionOccupyRes",thing.data.roleId);
						return;
					}else if(thing.data.cid == "505020005"){
						SkillPrepare.getInstance().show(thing,6,onAttackTimer);
					}else{
						if(thing.data.srcCid == 505003707.ToString())
						{
							// A target already recorded by onAttackTimer is refused silently; with
							// no keys left an alert is shown instead of the bar.
							for(int i = 0; i < TaskUtil.quartetRescueIDList.Count;i ++)
							{
								if(thing.data.roleId == TaskUtil.quartetRescueIDList[i])
								{
									return;
								}
							}
							if(TaskUtil.quartetRescueKeyNum <= 0)
							{
								OperateAlert.getInstance().show(ErrorUtil.getValue(-1840));
								return;
							}
							
							SkillPrepare.getInstance().EffectName = "GUI_kaiSuo";
							SkillPrepare.getInstance().EffectPath = "effects/quartetEffect";
							SkillPrepare.getInstance().show(thing,3,onAttackTimer,"",false,-150);
						}
						else
						SkillPrepare.getInstance().show(thing,3,onAttackTimer);
					}
					if (thing == null )return;
					if (thing.avatar==null)return;
					
					// After a bar starts, the player plays PreShoot, the server is told a collect
					// began, and the player dismounts if riding.
					_player.animationControl.SetAction((int)ActionType.PreShoot, 1, false);
					PlayerConnect.sCollectAction();
					if(GlobalVar.player.animationControl.IsRideOnMount())
						GlobalVar.player.jumpDownMounts();
				}
			}
		}
		
		/// <summary>
		/// Complete reads _target when the bar ends, so changing the target before then changes
		/// which role id is saved.
		/// </summary>
		public void sendPeople(ThingPlayer thingPlayer)
		{
			_target = thingPlayer;

			TeachControl.Instance.RemoveEffect((_target as ThingPlayer).data.roleId);
			SkillPrepare.getInstance().show(thingPlayer,3,Complete,"",true);
		}

		private void Complete()
		{
			AppFacade.getInstance().SendNotification("sSavePeople",(_target as ThingPlayer).data.roleId);

		}

		public bool isBossScene (){
			return PlayerData.getInstance().data.sceneId == 40103 || PlayerData.getInstance().data.sceneId == 40104 || PlayerData.getInstance().data.sceneId == 40113;
		}

		//是否可以攻击
		public bool canAttack (ThingPlayer target, int kid = 0)
		{
			if(target == null){
				return false;
			} 
			if(target is RolePlayer){
				return true;
			}
			// For this skill the target must also be reachable over a walkable path.
			if(kid == 411100004 && !MapUtil.CanWalkThePath(GlobalVar.player.currentPoint, target.currentPoint))
			{
				return false;
			}
			
			if((MapUtil.isBaseScene() || isBossScene() || FuBenUtil.isShentai() || FuBenUtil.isFaeries()) && target is UserPlayer ){
				UserPlayer userPlayer = target as UserPlayer;
				
				if(userPlayer == null){
					return false;
				}
				
				if(_playerData.data.pk_state == 3 && _playerData.data.factionVo.index != userPlayer.usData.factionVo.index){
					return true;
				}
				if(_playerData.data.pk_state == 2 && !TeamUtil.isInMyTeam((target as UserPlayer).data.roleId)){
					return true;
				}
				if(_playerData.data.pk_state == 1){
					return true;
				}
				if(_playerData.data.pk_state == 4){
					if(FightConfig.lastAttackerId == target.data.roleId ){
						return true;
					}
					int colorId = (target as UserPlayer).usData.colorId;
					return colorId == 98 || colorId == 99;
				}
				return false;
			}
			else if((40003 == PlayerData.getInstance().data.sceneId  || 40010 == PlayerData.getInstance().data.sceneId ) && target is UserPlayer)
			{
				UserPlayer userPlayer = target as UserPlayer;
				
				if(userPlayer == null)
				{
					return false;
				}
				
				if(_playerData.data.camp_id == userPlayer.usData.camp_id)
				{
					return false;
				}
				
				return true;
			}
			else if(30001 == PlayerData.getInstance().data.sceneId)
			{
				if(target.data.cid == "506040001")
				{
					TitleVo _title = PlayerData.getInstance().data.titleList[ToolUtil.PART_TITLE];
					if(_title.id == 1000060)
						return false;
				}
				
				UserPlayer userPlayer = target as UserPlayer;
				if(target is UserPlayer)
					return 	_playerData.data.factionVo.name != (target as UserPlayer).usData.factionVo.name;
				else
					return true;
			}
			else if(FuBenUtil.isFuben() && target is UserPlayer)
			{
				return false;
			}
			else if(FuBenUtil.isPeakPromot() || FuBenUtil.isPeakEliminate())
			{
				// Example: a sceneId ending in 1 refuses every target; otherwise non-players are
				// allowed and players only from another camp.
				if(_playerData.data.sceneId % 10 == 1){
					return false;
				}
				else{
					return !(target is UserPlayer) || _playerData.data.camp_id != (target as UserPlayer).usData.camp_id;
				}
			}
			else if(FuBenUtil.isFactionVS())
			{
				// Players are judged by faction index, collectables by whether their nickname
				// contains the player's faction name, and other things by their flag.
				if(target is UserPlayer)
					return FactionVSData.factionId != (target as UserPlayer).usData.factionVo.index;
				else if(canCollect(target.data.cid))
					return target.data.nickname.IndexOf(_playerData.data.factionVo.name) == -1;
				else
					return target.data.flag != FactionVSData.factionId;
			}
			
			else 
			{
				if(FuBenUtil.isFactionSiegeFuben())
				{
					if(target is AnimalPlayer && !(target is UserPlayer))
					{
						AnimalPlayer anplayer = target as AnimalPlayer;
						if(anplayer.anData.hp == 0)
							return false;
					}
					if(target.data.cid == "506040002")
					{
						TitleVo _title = PlayerData.getInstance().data.titleList[ToolUtil.PART_TITLE];
						if(_title.id == 1000056)
							return false;
					}
				}
				
				if(target.data.kind == AnKind.BiaoChe)
				{
					// Carts cannot be attacked in peace mode or when they are the player's own. A
					// flagged cart is judged by recursing on the thing whose id is its flag
					// (default kid 0); if that thing is gone, the cart is attackable.
					if(BattleMode.Instance.CurrentModel == BattleModel.Peace || target.data.roleId == DeliveryData.myCar || target.data.roleId == FECarData.FECar)
						return false;
					else if(target.data.flag > 0 && DeliveryData.myCar > 0)
					{
						target = ThingUtil.getThingById(target.data.flag);
						if(target != null)
							return canAttack(target);
						else
							return true;
					}
					else if(target.data.flag > 0 && FECarData.FECar > 0)
					{
						return target.data.flag != PlayerData.getInstance().data.factionVo.index;
					}
				}
				
				// Monsters follow their canSelect flag; anything else reaching here is attackable.
				if(target.data.kind == AnKind.MONSTER)
					return target.data.canSelect;
				return true;
			}
		}
		//是否可以攻击 攻击距离 
		public bool isInAttackRange (Vector2 target)
		{
			Vector2 rolePoint = _player.currentPoint;
			int dis = (int)Vector2.Distance(rolePoint, target);
			int range = (_attack_step == 2 && currSkill.rushRange > 0) ? currSkill.rushRange : currSkill.attackDis;
			if(dis > range * MapConfig.cellWidth){
				return false;
			}
			//but 目标距离大于技能的攻击距离，小于冲锋距离
			if(dis > currSkill.attackDis *MapConfig.cellWidth && dis < currSkill.rushRange *MapConfig.cellWidth) {
				_player.Rush (target);
			}
			return true;
		}

		public int getDinstance(Vector2 target){
			Vector2 rolePoint = _player.currentPoint;
			return (int)Vector2.Distance(rolePoint, target);
		}
		
		//是否可以消耗
		
		private bool enoughDeplete (Dictionary<string, object> skill)
		{
			if(skill != null && ((IDictionary)skill).Contains("magic") && JsonUtil.getInt(_skillData, "magic") > 0){
				if(_player.roleData.mp < JsonUtil.getInt(_skillData, "magic")){
					OperateAlert.getInstance().show(LanUtil.getValue(110220));
					return false;
				}
			}
			return true;
		}
		
		/// <summary>
		/// The parameter hides the field of the same name. An animal target gives one target id and
		/// its point. aoeType 1 or 2 replaces the ids with everything in radius (cells times
		/// cellHeight) of the kinds MONSTER and USER. A Vector2 target overrides the point, and
		/// no_object_limit empties the ids. Collectables are sent as a collect request instead of
		/// an attack.
		/// </summary>
		private void playerAttack (int _attack_step)
		{
			//attack_step=0同步气血魔法,attack_step=1普通攻击或者技能攻击,attack_step=2连击,attack_step=3连击,attack_step=4连击,attack_step=5抬起,attack_step=6蓄力
			AttackVO avo = new AttackVO ();
			AnimalPlayer anPlayer;
			if (_target is AnimalPlayer) {
				anPlayer = _target as AnimalPlayer;
				avo.targetPoint = anPlayer.currentPoint;
				avo.targets.Add (anPlayer.data.roleId);
			}
			// With -1, a skill without aoeType enters neither branch below and keeps the single
			// target.
			int aoeType = -1;//必须有个初始化，9代的技能没这个字段
			if (_skillData.ContainsKey ("aoeType")) {
				aoeType = JsonUtil.getInt(_skillData, "aoeType");
				//1以目标为中心的AOE,2以释放者为中心的AOE,3 持续性为中心的AOE,4以目标角色为中心，朝目标方向的一个小范围
			}
			
			if(aoeType == 3 || aoeType == 4){
			}else if(aoeType == 2 || aoeType == 1){
				if(_target is Vector2){
					avo.targetPoint = (Vector2)_target;
				}
				avo.targets = FightConfig.getAttacksByRange(avo.targetPoint, JsonUtil.getInt(_skillData, "detail.0.use_cond.radius") * MapConfig.cellHeight, getAttackKinds());
			}
			
			if(_target is Vector2){
				avo.targetPoint = (Vector2)_target;
			}
			
			if(_skillData.ContainsKey("no_object_limit"))
			{
				if(_target is Vector2){
					avo.targetPoint = (Vector2)_target;
				}
				avo.targets.Clear();
			}
			
			_lastSkill = currSkill.kid;
			
			avo.skillId = currSkill.kid;
			avo.attack_step = _attack_step;
			
			currSkill.used = true;

			if(_target is ThingPlayer && canCollect((_target as ThingPlayer).data.cid)){
				PlayerConnect.sPlayerCollect((_target as ThingPlayer).data.roleId);
				// The collected thing's id is kept for HookControl.
				HookControl.Instance.lastThingID = (_target as ThingPlayer).data.roleId;
			}else{
				can_send_attack = false;
				PlayerConnect.sPlayerAttack(avo);
			}
		}
		
		private ArrayList getAttackKinds ()
		{
			// A new list is built on each call, so callers can keep it.
			return new ArrayList(){AnKind.MONSTER, AnKind.USER};
		}

		
		//取消攻击 只是除掉攻击目标，避免自动攻击
		public void cancelAttack ()
		{
			_target = null;
		}
		
		//取消使用技能
		public void cancelUseSkill ()
		{
			FightConfig.useMulit = false;
			cancelAttack();
			setBasicSkill();
		}
		/// <summary>
		/// True when the cid begins with "505": "505000021" is collectable and "506040001" is not.
		/// A null cid gives false.
		/// </summary>
		public static bool canCollect (string cid)
		{
			return cid != null && cid.Substring (0, 3) == "505";
		}

		private ThingPlayer getCollectThing (string cid)
		{
			Dictionary<string, ThingPlayer> things = ThingUtil.things();
			foreach (KeyValuePair<string, ThingPlayer> pair in things) {
				AnimalPlayer animal = pair.Value as AnimalPlayer;
				if (animal == null) {
										continue;
								}
				if (animal.data.cid == cid && canCollect (animal.data.cid) 
					&& FightConfig.selectedId == animal.data.roleId)
						return pair.Value;
			}
			return null; 
		}

		public void setLastAttackTime ()
		{
			can_send_attack = true;
			lastAttackTime = Time.realtimeSinceStartup;
		}

		//清除最近使用的技能
		public void clearLastSkill ()
		{
			// With kid 0 the tick looks up config entry "0"; without one the interval is 0, so the
			// next attack is not delayed.
			_lastSkill = 0;
		}
	}
}
