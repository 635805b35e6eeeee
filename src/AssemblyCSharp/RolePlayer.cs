/*
 * Controls the local player's role. It turns joystick pushes, clicks and route targets into walks,
 * and reports upcoming path points to the server through PlayerConnect.sPlayerMove. When the role
 * comes within an action-dependent distance of its target, onReachTarget runs the action kept in
 * _actionType: attack, gather, save, hook, NPC talk, jump or activity click. While moving, onMove
 * recentres the view and scans exits, scene effects, jump points and buffs near the role. On death
 * a handler picks a revive window by scene or tries auto revive. One instance is built lazily by
 * getInstance and cleared by dispose.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

namespace AssemblyCSharp
{
	public class RolePlayer : UserPlayer, IFollower {

		/// <summary>
		/// Action codes kept in _actionType; getAttackDis maps them to arrival distances and
		/// onReachTarget branches on them.
		/// </summary>
		public static int NONE = 0;
		public static int FIGHT = 1;
		public static int FIGHTING = 2;
		public static int PRODUCE = 3;
		public static int FOLLOW = 4;
		public static int VIEW = 5;
		public static int SCENE = 6;
		public static int NPC_TALK = 7;
		public static int HOOK = 8;
		public static int JUPM = 9;
		public static int ACTIVITY_THING = 10;
		public static int RUSH = 11;
		public static int PRODUCE_HOOK = 12;
		public static int SAVE = 13;

		public const int HERO_UP = 0;
		public const int HERO_RIGHT = 1;
		public const int HERO_DOWN = 2;
		public const int HERO_LEFT = 3;

		/// <summary>
		/// checkJump looks up jump points by thing ids ROLE_OFFST to ROLE_OFFST + 4.
		/// </summary>
		private const int ROLE_OFFST = 100;
		/// <summary>
		/// These NPC ids are matched against FightConfig.selectedId in onReachTarget's NPC_TALK
		/// branch, each opening its own window or request.
		/// </summary>
		public const long FactionExpressNPC_ID = 803040103;
		public const long DeliveryReceiveNpcId = 803040101;
		public const long LoopTaskNpcId = 801040012;
		public const long TrialTaskNpcId = 801040022;
		public const long WarehouseNpcId = 801040020;
		public const long MarryNpcId = 801040021;
		public const long SwornNpcId = 803040105;
		private const int StatueNpcId = 10000001;
		private const int loopTaskId1 = 506040003;
		private const int loopTaskId2 = 506040004;
		private const int loopTaskId3 = 506040005;
		private const int killPeopleId = 804000701;
		public const long QuartetTaskNpcId = 801040023;
		public const long QuartetTaskXianNvId = 801040025;
		/// <summary>
		/// Together with QuartetTaskETuIdEnd this forms an inclusive id range tested in
		/// onReachTarget.
		/// </summary>
		public const long QuartetTaskETuId = 506000133;
		public const long QuartetTaskETuIdEnd = 506000137;
		public const long QuartetCage = 505003707;
		/// <summary>
		/// Holds 95 squared, so comparing it with sqrMagnitude gives a 95-pixel radius without a
		/// square root.
		/// </summary>
		private const float DISTANCE_95 = 9025f;

		private static RolePlayer _instance;

		/// <summary>
		/// checkExits sets this once the target tile is outside every exit's radius. While it is
		/// true, coming within an exit's radius plays that exit's effect.
		/// </summary>
		public static bool isExit = false;
		/// <summary>
		/// Set after checkJump sends a jump. While it stays true, later checkJump calls only test
		/// whether the role has moved away from the jump points.
		/// </summary>
		public static bool isOutJump = false;
		/// <summary>
		/// Counts checkJump calls in which all but one jump point are farther than 200. At 3, the
		/// jump block is lifted.
		/// </summary>
		public static int timeCount = 0;

		public int state = 0;

		/// <summary>
		/// Path held back by walking while an attack runs. walking stores the caller's list itself,
		/// so the Clear in moveOnTimer empties that same list.
		/// </summary>
		private ArrayList _tempPointAry = new ArrayList();
		/// <summary>
		/// Reused buffer of points sent by moveToServer. Every sender clears it first.
		/// </summary>
		private ArrayList _pointArr = new ArrayList();
		private int _attackDis = 2;

		/// <summary>
		/// Registers the role as GlobalVar.player and builds its fight and click helpers. When an
		/// instance already exists, all setup is skipped; getInstance is the call that stores the
		/// instance.
		/// </summary>
		public RolePlayer()
		{
			if(_instance != null) return;
			GlobalVar.player = this;
			fight = new FightControl(this);
			fight.create();
			_playerClick = new PlayerClick(this);

			// Arrival distances in cells. getAttackDis multiplies them by MapConfig.cellWidth, and
			// actions not listed here fall back to 0.
			distanceList = new Dictionary<int,int>();
			distanceList[PRODUCE] = 3;
			distanceList[PRODUCE_HOOK] = 3;
			distanceList[FOLLOW] = 10;
			distanceList[VIEW] = 3;
			distanceList[NPC_TALK] = 3;
			distanceList[HOOK] = 2;
		}
		
		/// <summary>
		/// Creates the role on first use. After dispose clears _instance, the next call builds a
		/// fresh one.
		/// </summary>
		public static RolePlayer getInstance()
		{
			if(_instance == null)
			{
				_instance = new RolePlayer();
			}
			return _instance;
		}

		/// <summary>
		/// The camera follows the body only when the role is not a UI display copy.
		/// </summary>
		public override void loadBodyComplete(LoadParam param)
		{
			base.loadBodyComplete(param);
			if(!usData.IsUI)
			{
				CameraControl.Instance.SetFollowTarget(root.transform);
			}
		}
		
		protected override void initBoxCollider()
		{
		}
		
		/// <summary>
		/// Mounts only after initialisation finishes and while the role is not already riding, so
		/// repeated calls do not remount.
		/// </summary>
		protected override void initMounts()
		{
			if(roleData.mountsData != null && isInitComplete && !isMount)
			{
				rideOnMounts(roleData.mountsData);
			}
		}
		
		protected override void initMountsCollider()
		{
		}
		
		public MyPet myPet
		{
			get
			{
				return pet as MyPet;
			}
		}
		
		public override void CallOutPet(Pet data)
		{
			base.CallOutPet(data);
		}
		
		public override void loadMountsComplete(LoadParam param)
		{
			base.loadMountsComplete(param);
		}
		
		public override void changeBody()
		{		
			base.changeBody();
			CameraControl.Instance.SetFollowTarget(root.transform);
		}
		
		/// <summary>
		/// Replays a path deferred by walking once moving is allowed. It clears the list after
		/// handing it over.
		/// </summary>
		private void moveOnTimer()
		{
			if(!MoveUtil.canMove()) return;
			if(_tempPointAry.Count > 0)
			{
				walking(_tempPointAry);
				_tempPointAry.Clear();
			}
		}
		
		/// <summary>
		/// Installs a new path. If the role is already moving, only the path is swapped and the
		/// current step goes on; otherwise walking or flying starts and the first point is taken.
		/// </summary>
		public override void walking(ArrayList paths)
		{
			// An empty path ends the walk at once. During an attack, unless _isXuanZhuan is set,
			// the path is parked for moveOnTimer.
			if(paths.Count == 0) { walkEnd(); return; }
			else if(IsAttacking() && !_isXuanZhuan){ _tempPointAry = paths; return; }
			if(data == null || isDead) return;
			if(piFeng != null)
			{
				Animator animator = piFeng.GetComponent<Animator>();
				animator.SetInteger("action",1);
			}
			// Both copies are clones, so later changes to the caller's list do not alter the walk.
			walkingPath = (ArrayList)paths.Clone();
			GlobalVar.allPlayerWalkingPath = (ArrayList)paths.Clone();
			// Setting the step counter to 2 makes the next walkGridStart report a fresh batch of
			// points to the server.
			_step = 2;
			if(!_isMove)
			{
				if(roleData.flying == 0)
				{
					startMove();
				}else{
					startFly();
				}
				nextPathPoint(true);
				direction = _speed.direction;
			}		
		}

		/// <summary>
		/// Route targets (AutoRouteVO) count as reached only within the action's distance, and
		/// digQuartetMap runs for them either way. Any other kept target is treated as reached when
		/// the walk ends.
		/// </summary>
		protected override void walkEnd()
		{
			base.walkEnd();
			FriendUtil.nearId = 0;
			if(_movingTarget != null)
			{
				if(_movingTarget is AutoRouteVO)
				{
					// For example, an NPC_TALK route target triggers the talk only when it is
					// under 3 cell widths away.
					if(fight.getDinstance((_movingTarget as AutoRouteVO).absolute) < getAttackDis(_actionType)) onReachTarget();
					digQuartetMap(currentPoint);
				}else
				{
					onReachTarget();
				}
			}
			WarmTip.GetInstance().Show(TipOption.None,false);
 			
		}
		
		/// <summary>
		/// Snaps back to the last point only when it is less than 50 away by fight.getDinstance.
		/// </summary>
		public void setLastPoint()
		{
			if(fight.getDinstance(_lastPoint) < 50) _currentPoint = _lastPoint;
		}
		
		public override void stopWalking()
		{
			base.stopWalking();
			_pointArr.Clear();
		}
		
		/// <summary>
		/// Runs the per-step scans only while a move is active. Jump points and quartet buffs are
		/// checked only in their own instances.
		/// </summary>
		protected override void onMove()
		{
			if(!_isMove) return;
			base.onMove();
			updateSceneXY();
			checkExits();
			checkEffect();
			if(FuBenUtil.isInXianYuZhengBa)
			{
				checkJump();
			}
			if(FuBenUtil.isInQuartetEscape)
			{
				checkBuffs();
			}
		}
		
		/// <summary>
		/// While the joystick is pushed and the role stands and may move, it walks a cell's width in
		/// the push's direction (a push up walks up the map, where the pixel y falls), its point the
		/// new target, so the target of a walk before is dropped; a cell of the walking grid that
		/// can't be walked stops it.
		/// </summary>
		public override void frameScript()
		{
			base.frameScript();
			if(Joystick.position == Vector2.zero || _isMove || !MoveUtil.canMove()) return;
			// The push is scaled to unit length and then by one cell. For example, a push of (3,
			// 4) gives (0.6, -0.8) cell widths from the current point.
			Vector2 end = currentPoint + new Vector2(Joystick.position.x, -Joystick.position.y) / Joystick.position.magnitude * MapConfig.cellWidth;
			if(!MapUtil.CanWalkThePath(currentPoint, end)) return;
			moveToObject(end);
		}
		
		//仙域争霸跳跃结界
		public void checkJump()
		{
			// Dead or already jumping roles skip the scan. Points are collected only in
			// XianYuZhengBa or world boss maps.
			if(GlobalVar.player.isDead || isJumping)return;
			//点击结界跳跃
			List< ThingPlayer > thingPlayerList = new List< ThingPlayer >();
			if(FuBenUtil.isInXianYuZhengBa || FuBenUtil.isWorldBoss)
			{
				// Collects jump points with ids 100 to 104. In XianYuZhengBa, id 103 is skipped.
				int i = ROLE_OFFST;
				while(i < ROLE_OFFST + 5) 
				{
					if(FuBenUtil.isInXianYuZhengBa && i - ROLE_OFFST == 3)
					{
						i++;
						continue;
					}
					ThingPlayer thingPlayer = ThingUtil.getThingById(i);
					if(thingPlayer != null)
					{
						thingPlayerList.Add(thingPlayer);
					}
					i++;
				}
				ThingPlayer minDistanceThingPlayer;
				int count = 0;
				int length = 0;
				int j;
				//自动跳跃
				if(isOutJump)
				{
					// Counts points farther than 200. If all are far, the block is lifted; if
					// exactly one is near, the block lifts on the third such call. Example: with 4
					// points and 3 far, timeCount goes 1, 2, 3 and then resets.
					j = 0;
					count = thingPlayerList.Count;
					length = 0;
					for(; length < count; length++)
					{
						minDistanceThingPlayer = thingPlayerList[length];
						if(MathUtil.getDistanceByTwoPoint(minDistanceThingPlayer.currentPoint,GlobalVar.player.currentPoint) > 200)
						{
							j++;
						}
					}

					// With no jump points at all, j and Count are both 0, so the block is cleared.
					if(j == thingPlayerList.Count)isOutJump = false;
					if(j == thingPlayerList.Count - 1)
					{
						timeCount++;
						if(timeCount >= 3)
						{
							isOutJump = false;
							timeCount = 0;
						}					
					}
					if(isOutJump)return;
				}
				ThingPlayer minDistanceThingPlayer1 = null;
				int cintTemp = 0;
				//世界boss地图边界
				if(FuBenUtil.isWorldBoss)
				{
					// cintTemp counts how often the running minimum improved, not the index.
					// Distances [80, 300] give 1, and [300, 80] give 2, so 1 and 2 tell which end
					// point is nearest.
					double minDistance = 10000000;
					count = thingPlayerList.Count;
					length = 0;
					for(; length < count; length++)
					{
						minDistanceThingPlayer = thingPlayerList[length];
						if(minDistance > MathUtil.getDistanceByTwoPoint(minDistanceThingPlayer.currentPoint,GlobalVar.player.currentPoint))
						{
							minDistance = MathUtil.getDistanceByTwoPoint(minDistanceThingPlayer.currentPoint,GlobalVar.player.currentPoint);
							minDistanceThingPlayer1 = minDistanceThingPlayer;
							cintTemp++;
						}
					}
					// The jump fires when the role's x is past the point's x minus 70 and still
					// short of WorldBossUtil.endPoint.x.
					if(minDistanceThingPlayer1 != null && cintTemp == 1)
					{
						if( GlobalVar.player.currentPoint.x > DataUtils.absFloat(minDistanceThingPlayer1._currentPoint.x - 70)
						    && GlobalVar.player.currentPoint.x < WorldBossUtil.endPoint.x )
						{
							isOutJump = true;
							AppFacade.getInstance().SendNotification("sPlayerJump",
							                                         new Vector2((minDistanceThingPlayer1.data as ScData).endX,(minDistanceThingPlayer1.data as ScData).endY));
							return;
						}
					}
					// The other side fires between endPoint.x minus 50 and the point's x plus 50.
					if(minDistanceThingPlayer1 != null && cintTemp == 2)
					{
						if( GlobalVar.player.currentPoint.x < DataUtils.absFloat(minDistanceThingPlayer1._currentPoint.x + 50)
						    && GlobalVar.player.currentPoint.x > WorldBossUtil.endPoint.x - 50 )
						{
							// On this side, hooking suppresses the jump.
							if(GlobalVar.hooking) return;
							isOutJump = true;
							AppFacade.getInstance().SendNotification("sPlayerJump",
							                                         new Vector2((minDistanceThingPlayer1.data as ScData).endX,(minDistanceThingPlayer1.data as ScData).endY));
						}
					}
				}else
				{
				//平常状态
					count = thingPlayerList.Count;
					// Outside world boss maps, the first point in list order within 100 is used,
					// not the nearest one.
					length = 0;
					for(; length < count; length++)
					{
						minDistanceThingPlayer = thingPlayerList[length];
						if(MathUtil.getDistanceByTwoPoint(minDistanceThingPlayer.currentPoint,GlobalVar.player.currentPoint) < 100)
						{
							minDistanceThingPlayer1 = minDistanceThingPlayer;
							break;
						}
					}
					if(minDistanceThingPlayer1 != null)
					{
						isOutJump = true;
						AppFacade.getInstance().SendNotification("sPlayerJump",
					                                         new Vector2((minDistanceThingPlayer1.data as ScData).endX,(minDistanceThingPlayer1.data as ScData).endY));
					}
				}
			}
		}
		
		private void checkExits()
		{
			// Takes the first exit, in list order, within 95 pixels of the target tile.
			ExitData exitData = null;
			ExitData temp;
			int len = GlobalVar.thingContainer.exitData.Count;
			for(int i = 0; i < len; i ++)
			{
				temp = GlobalVar.thingContainer.exitData[i] as ExitData;
				if((_targetTilePoint - new Vector2(temp.px, temp.py)).sqrMagnitude <= DISTANCE_95)
				{
					exitData = temp;
					break;
				}
			}
			
			if(exitData != null)
			{
				// The exit effect plays only when isExit is set; without any exit in range, isExit
				// is raised again.
				if(isExit)
				{
					ExitEffect exitEffect = ThingUtil.getThingById(exitData.roleId) as ExitEffect;
					if(exitEffect != null) exitEffect.playExit();
				}
			}else
			{
				isExit = true;
			}
		}
		
		private void checkEffect()
		{
			// Runs only in scenes whose id string starts with '1'.
			if(MapConfig.currSceneId[0] != '1') return;
			bool hasEffect = false;
			ScData data;
			int len = GlobalVar.thingContainer.effectData.Count;
			for(int i = 0; i < len; i ++)
			{
				data = GlobalVar.thingContainer.effectData[i];
				// dir 0 marks a rectangle from (px, py) to (endX, endY); any other value marks a
				// circle of the given radius around (px, py).
				if(data.dir == 0)
				{
					Rect rect = new Rect(data.px, data.py,data.endX - data.px,data.endY - data.py);
					if(rect.Contains(_targetTilePoint))
					{
						hasEffect = true;
						effect = data;
						break;
					}
				}else
				{
					if(data.radius * data.radius > (_targetTilePoint - new Vector2(data.px,data.py)).sqrMagnitude)
					{
						hasEffect = true;
						effect = data;
						break;
					}
				}
			}
			if(hasEffect)
			{
				// isTrigger stops a reload on every move frame while the role stays inside.
				// UnloadSceneEffect clears it, and the previous effect is unloaded before the new
				// load starts.
				if(!isTrigger)
				{
					isTrigger = true;
					UnloadSceneEffect();
					LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(effect.srcCid, "sceneEffect"),
				                                           new LoadRequest.DownCompleteDelegate(OnLoadEfffectComplete), null, null, null, LoadPriority.NORMAL);
				}
			}
		}
		
		private GameObject _effect;
		
		private void OnLoadEfffectComplete(LoadParam param)
		{
			// The clone is first placed under the camera at zero local position, turned 180
			// degrees about z.
			_effect = UnityEngine.Object.Instantiate(param.assetbundle.Load(effect.srcCid,typeof(GameObject))) as GameObject;
			_effect.transform.parent = Camera.main.transform;
 			_effect.transform.localScale = Vector3.one;
 			_effect.transform.localPosition = Vector3.zero;
			_effect.transform.localEulerAngles= new Vector3(0f,0f,180f);
			// Unity's parent setter keeps world placement, so the effect keeps its camera-aligned
			// position under the UI root.
			_effect.transform.parent = DataUtils.getUIRootGo.transform;
			EffectUitl.resetShader (_effect.transform);
		}
		
		private bool isTrigger = false;
		private bool isShieldSelfEffect = false;
		private ScData effect = null;
		
		/// <summary>
		/// Does nothing until a loaded effect exists. The resource is removed by the same path it
		/// was loaded with, and isTrigger is cleared so a later area can load again.
		/// </summary>
		public void UnloadSceneEffect()
		{
			if(_effect != null)
			{
				isTrigger = false;
				UnityEngine.Object.Destroy(_effect);
				_effect = null;
				LoadManager.getInstance().removeResource(UrlManager.ModelPath(effect.srcCid,"sceneEffect"));
				effect = null;
			}
		}
		
		/// <summary>
		/// Takes the first buff within 95 pixels of the target tile.
		/// </summary>
		private void checkBuffs()
		{
			ScData buffData = null;
			ScData temp;
			int len = GlobalVar.thingContainer.sceneBuffData.Count;
			for(int i = 0; i < len; i ++)
			{
				temp = GlobalVar.thingContainer.sceneBuffData[i];
				if((_targetTilePoint - new Vector2(temp.px, temp.py)).sqrMagnitude <= DISTANCE_95)
				{
					buffData = temp;
					break;
				}
			}

			if(buffData != null)
			{
				// Sent on every move frame while the role stays in range.
				AppFacade.getInstance().SendNotification("sGetQuartetBuff",buffData.roleId);
			}
		}
		
		public override void moveAction()
		{
			if(!MoveUtil.canMove()) return;
			base.moveAction();
		}
		
		/// <summary>
		/// Reports up to three upcoming points: the next point, the next grid point and the next
		/// path point. _step is set to 0, 1 or 2 by how many were sent, so fewer lookahead points
		/// bring the next report sooner.
		/// </summary>
		protected override void walkStart(Vector2 nextPoint)
		{
 			base.walkStart(nextPoint);
			_pointArr.Clear();
			if(walkingPath.Count > 0)
			{
				_pointArr.Add(nextPoint);
				_pointArr.Add(_nextPointAry[0]);
				_pointArr.Add(walkingPath[0]);
				moveToServer(_pointArr);
				_step = 0;
			}else if(_nextPointAry.Count > 0){
				_pointArr.Add(nextPoint);
				_pointArr.Add(_nextPointAry[0]);
				moveToServer(_pointArr);
				_step = 1;
			}else{
				_pointArr.Add(nextPoint);
				moveToServer(_pointArr);
				_step = 2;
			}
		}
		
		/// <summary>
		/// True when the last batch already reached the path end, with at most one point left in
		/// both lists.
		/// </summary>
		private bool _move_to_server_over = false;
		
		/// <summary>
		/// _step counts grid steps since the last report. On reaching 2, a fresh batch of up to
		/// three points goes out.
		/// </summary>
		protected override void walkGridStart(Vector2 nextPoint)
		{
			_pointArr.Clear();
			if(_step == 2)
			{
				if(walkingPath.Count > 0)
				{
					_pointArr.Add(nextPoint);
					_pointArr.Add(_nextPointAry[0]);
					_pointArr.Add(walkingPath[0]);
				}else if(_nextPointAry.Count > 0){
					_pointArr.Add(nextPoint);
					_pointArr.Add(_nextPointAry[0]);
				}else{
					_pointArr.Add(nextPoint);
				}
				_step = 0;	
				// For example, walkingPath with 1 point and _nextPointAry with 1 point marks the
				// batch as final, so the end-of-path report below is skipped.
				if(walkingPath.Count <= 1 && _nextPointAry.Count <= 1)
				{
					_move_to_server_over = true;
				}else{
					_move_to_server_over = false;
				}
				moveToServer(_pointArr);		
			}else{
				// With both lists empty and no final batch sent yet, the tile target and next
				// point are reported. This return skips the counter and base.walkGridStart for
				// that step.
				if(walkingPath.Count == 0 && _nextPointAry.Count == 0)
				{
					if(!_move_to_server_over)
					{
						_pointArr.Add(targetTilePoint);
						_pointArr.Add(nextPoint);
						_step = 0;
						moveToServer(_pointArr);	
						return;
					}
				}
			}
			_step ++;
			base.walkGridStart(nextPoint);
		}
		
		/// <summary>
		/// Sends the facing together with the points. The global copy is a clone, so later clears
		/// of _pointArr leave it intact.
		/// </summary>
		private void moveToServer(ArrayList pointArr)
		{
			// Movement is never reported while MoveUtil forbids moving. Note that walking's
			// moveOnTimer uses the same test.
			if(!MoveUtil.canMove()) return;
			// Flags that the pet may move.
			GlobalVar.canPetMove = true;
			GlobalVar.playerWalkingPath = (ArrayList)pointArr.Clone();
			BlockPlayerMove data;
			data.pointArr = pointArr;
			data.toward = direction;
			PlayerConnect.sPlayerMove(data);
		}

		/// <summary>
		/// Computes the view offset so the role is centred, clamped to the map. The role's y is
		/// shifted up by 100 first.
		/// </summary>
		public void updateSceneXY()
		{
			float sceneX = _currentPoint.x;
			float sceneY = _currentPoint.y - 100;
			float sceneViewX;
			// A map narrower than the screen is centred. Otherwise the offset is half the screen
			// minus the role's x, clamped to between screen minus map and 0. Example: screen 1000,
			// map 3000, x 2900 gives -2400, which is clamped to -2000.
			if(SceneRange.map.width < MapConfig.M_width)
			{
				sceneViewX = (MapConfig.M_width - SceneRange.map.width)/2;
			}else
			{
				sceneViewX = MapConfig.M_width/2 - sceneX;
				if(sceneViewX > 0)
				{
					sceneViewX = 0;
				}else if(SceneRange.map.width + sceneViewX < MapConfig.M_width)
				{
					sceneViewX = MapConfig.M_width - SceneRange.map.width;
				}
			}
			float sceneViewY ;
			if(SceneRange.map.height < MapConfig.M_height)
			{
				sceneViewY = (MapConfig.M_height - SceneRange.map.height)/2;
			}else
			{
				sceneViewY = MapConfig.M_height/2 - sceneY;
				if(sceneViewY > 0)
				{
					sceneViewY = 0;
				}else if(SceneRange.map.height + sceneViewY < MapConfig.M_height)
				{
					sceneViewY = MapConfig.M_height - SceneRange.map.height;
				}
			}
			// The clamped offsets are zero or negative, so taking absolute values passes positive
			// view coordinates.
			sceneViewX = DataUtils.absFloat(sceneViewX);
			sceneViewY = DataUtils.absFloat(sceneViewY);
			GlobalVar.gameWorld.setViewCenter(sceneViewX,sceneViewY);
		}
		
		public RoleData roleData
		{
			get
			{
				return anData as RoleData;
			}
		}
		public FightControl fight;
		public ThingPlayer clcikThingInfo;
		public static long selectId = 0;
		private PlayerClick _playerClick;
		private int _step = 0;
		/// <summary>
		/// Holds a ThingPlayer, a boxed Vector2, an AutoRouteVO or a BaseVo. moveToObject and
		/// nextPathPoint each handle these types by their own checks.
		/// </summary>
		private object _movingTarget = null;
		/// <summary>
		/// Set to the leader's id when a tracked target dies or leaves; cancelAutoPath resets it.
		/// </summary>
		private long _trackingId = 0;
		private int _actionType = 0;
		public Vector2 targetPoint = new Vector2();
		
		/// <summary>
		/// Selects a clicked thing and starts the action for its kind: talk for NPCs, jump for
		/// effects, activity click, otherwise an attack through PlayerClick.
		/// </summary>
		public void clickThing(ThingPlayer target)
		{
			if(target == null) return;
			// In scene 40001, clicks on other user players are ignored.
			if (PlayerData.getInstance().data.sceneId == 40001) {
				if(target is UserPlayer)
				{
					return;
				}
			}

			clcikThingInfo = target;
			// Choosing a different target stops a running skill preparation.
			if (selectId != 0 && clcikThingInfo.data != null && clcikThingInfo.data.roleId != selectId) {
				SkillPrepare.getInstance ().stop (false, false);
			}
			if (clcikThingInfo.data != null)
				selectId = clcikThingInfo.data.roleId;

			// Deselects the previous selection before the new one is stored. Clicked effects never
			// become the selection.
			if(FightConfig.selectedId > 0)
			{
				ThingPlayer temp = ThingUtil.getThingById(FightConfig.selectedId);
				if(temp != null)
				{
					temp.selected = false;
				}
			}
			if(target.data.kind != AnKind.EFFECT)
			{
				FightConfig.selectedId = target.data.roleId;
			}

			if(target.data.kind == AnKind.NPC || target.data.kind == AnKind.MONSTER ||
			   target.data.kind == AnKind.PET) AppFacade.getInstance().SendNotification("showNpcHead",target.data);
			if(target.data.kind == AnKind.NPC)
			{
				moveToObject(target,NPC_TALK);
			}else if(target.data.kind == AnKind.EFFECT)
			{
				moveToObject(target,JUPM);
			}else if (target.data.kind == AnKind.ACTIVITY_THING) {
				moveToObject (target, ACTIVITY_THING);
			}else
			{
				// In mountain-king maps, clicks on own-side objects are swallowed here before any
				// attack starts.
				if(checkFubenClick(target)) return;

				fight.setBasicSkill();

				//点击怪物
				bool b = _playerClick.clickThing(target);
			}
		}
		
		/// <summary>
		/// Cancels the previous walk and attack, resolves the target point by the target's type,
		/// then reaches the target at once, rushes, or walks. For AnimalPlayer targets that are
		/// walked to or already in range, the role registers as a follower so onTargetMoved keeps
		/// chasing.
		/// </summary>
		public void moveToObject(object target,int action = 0)
		{	
			cancelAutoPath();
			fight.cancelAttack();
			WarmTip.GetInstance().Show(TipOption.Walking, false);
			// FIGHTING is turned back into FIGHT only if the target can be attacked now.
			if( action == FIGHT || action == FIGHTING){
				if( target is ThingPlayer && fight.canAttack(target as ThingPlayer,0) ){
					action = FIGHT;
					_attackDis = fight.currSkill.attackDis;
				}
			}
			// The target point is read once here; nextPathPoint re-reads it on each path step.
			_movingTarget = target;
			_actionType = action;
			if(_movingTarget is ThingPlayer)
			{
				targetPoint = (_movingTarget as ThingPlayer).currentPoint;
			}else if(_movingTarget is Vector2)
			{
				targetPoint = ( Vector2 )_movingTarget;
			}else if(_movingTarget is AutoRouteVO)
			{
				targetPoint = (_movingTarget as AutoRouteVO).absolute;
			}else if(_movingTarget is BaseVo){
				targetPoint.x = (_movingTarget as BaseVo).posX;
				targetPoint.y = (_movingTarget as BaseVo).posY;
			}
			// With action 0, getAttackDis returns 0, so a plain point, as from the joystick, is
			// reached only when the role stands on it.
			int dis = fight.getDinstance(targetPoint);
			//不是跟随 && 已到位
			if( action != FOLLOW && dis <= getAttackDis(_actionType) )
			{
				// When the role is already in range while still walking, its current point is
				// reported so the server also stops it.
				if(walkingPath.Count > 0 || _nextPointAry.Count > 0)
				{
					_pointArr.Clear();
					_pointArr.Add(currentPoint);
					moveToServer(_pointArr);
				} 
				onReachTarget();
			}else
			{
				//不是URSH且可RUSH 目标存在,
				if(action == FIGHT && fight.currSkill.rushRange > 0 && _movingTarget is AnimalPlayer 
				   && (_movingTarget as AnimalPlayer).data.kind == AnKind.MONSTER && !animationControl.IsRideOnMount() && !IsAttacking()){
					// 目标点可被RUSH到
					bool canWalk = MapUtil.CanWalkThePath(currentPoint,targetPoint);
					//不可RUSH or 不可行走时 移动到目标靠近并不走向目标;
					if( dis > fight.currSkill.rushRange * MapConfig.cellWidth || !canWalk){
						// Too far for the rush, or a blocked path: the role walks. If the path is
						// clear, RUSH is set so arrival rushes from within rush range.
						if(canWalk) _actionType = RUSH;
						moveTo(targetPoint, false);
					}else{
						// Rushes straight away when the monster is within rushRange cells along a
						// walkable line.
						Rush(targetPoint, 6);
					}
					return;
				}
				
				//跟随 && 未距离打断
				if( action == FOLLOW && dis < getAttackDis(_actionType)){
					return ;
				}
				
				if(!MoveUtil.canMove()) return;
				moveTo(targetPoint, false);
			}
			//添加目标到追踪者队列
			if(_movingTarget is AnimalPlayer)
			{
				(_movingTarget as AnimalPlayer).addFollower(this);
			}
		}
		
		/// <summary>
		/// Routes through the game world's pathing. Dead roles do not move.
		/// </summary>
		private void moveTo (Vector2 end, bool near)
		{
			if (isDead)
			{
				return;
			} 
			GlobalVar.gameWorld.moveTo (end);
		}
		
		/// <summary>
		/// Runs the arrival action kept in _actionType. Several branches reset or change
		/// _actionType, which sets what a later arrival does.
		/// </summary>
		public void onReachTarget()
		{
			if(HookControl.Instance.isPause)
				HookControl.Instance.Resume();
			WarmTip.GetInstance().Show(TipOption.None,false);
			WarmTip.GetInstance().ActiveArrow(false,0,0);
			//临时处理 地图移动时处理SCENE可能造成的问题
			if(GlobalVar.player.usData.mountsData != null && _actionType == SCENE ) stopMove();
			
			//影响寻路时停下
			AnimalPlayer animal = _movingTarget as AnimalPlayer;

			//11-14 挂机移动到物体  HookControl初始化载该方法点击里; 去掉移除；
			if(!GlobalVar.hooking)
			{
				// Outside hooking the role stops following the target; while hooking, following
				// stays on.
				if(animal != null)
				{
					animal.removeFollower(this);
				}
			}
			
			//攻击
			if(_actionType == RUSH)
			{
				if( animal != null ) Rush(animal.currentPoint,6);
			}else if(_actionType == FIGHT)
			{
				//一键挂机技能释放
				if(GlobalVar.hooking && FightConfig.useMulit && animal != null){
					// With hooked multi-skill use, the attack goes at the target's tile point
					// instead of the thing.
					FightConfig.mulitSkill(false);
					fight.sendAttack(animal.targetTilePoint);
				}else{
					fight.sendAttack(_movingTarget);
					fight.onAttackTimer();
				}
				_actionType = FIGHTING;
			}else if(_actionType == PRODUCE)
			{
				// Gathering snaps the role to its tile and faces the target. A non-thing target
				// starts auto produce instead.
				_currentPoint = new Vector2(targetTilePoint.x,targetTilePoint.y);
				if(_movingTarget is ThingPlayer)
				{
					ThingPlayer thing = _movingTarget as ThingPlayer;
					direction = MapConfig.getDirectionByPoint(currentPoint,thing.currentPoint);
					FightConfig.selectedId = thing.data.roleId;
					fight.sendProduce(_movingTarget);
				}else{
					FightConfig.selectedId = 0;
					HookControl.Instance.autoProduce(10);
				}
				_actionType = PRODUCE;
			}else if(_actionType == SAVE)
			{
				_currentPoint = new Vector2(targetTilePoint.x,targetTilePoint.y);
				ThingPlayer thing = _movingTarget as ThingPlayer;
				direction = MapConfig.getDirectionByPoint(currentPoint,thing.currentPoint);
				FightConfig.selectedId = thing.data.roleId;
				fight.sendPeople(thing);
				_actionType = SAVE;
			}else if(_actionType == PRODUCE_HOOK && !GlobalVar.isDramaing){
				FightConfig.selectedId = 0;
				HookControl.Instance.autoProduce(10);
				//触发挂机
			}else if(_actionType == HOOK)
			{
				HookControl.Instance.Start();
			}else if(_actionType == NPC_TALK)
			{
				//寻路目标点移动可能会出现MonsterVO 类型在下面判断不出来
				if (_movingTarget is ThingPlayer)
					NpcTalkConfig.selectNpcId = int.Parse((_movingTarget as ThingPlayer).data.cid);
				else if (_movingTarget is AutoRouteVO)
					NpcTalkConfig.selectNpcId =(_movingTarget as AutoRouteVO).thingId;
				
				// Clears the old selection only when it names a thing still present. The NPC id
				// then becomes the selection either way.
				if(FightConfig.selectedId != NpcTalkConfig.selectNpcId)
				{
					ThingPlayer oldThing = ThingUtil.getThingById(FightConfig.selectedId);
					if(oldThing != null)
					{
						oldThing.selected = false;
						FightConfig.selectedId = 0;			
					}
				}
				FightConfig.selectedId = NpcTalkConfig.selectNpcId;
				ThingPlayer thingDynamic = ThingUtil.getThingById(FightConfig.selectedId);
				if(thingDynamic != null && MainWinUtil.canSelected(thingDynamic.data))
				{
					thingDynamic.selected = true;
					AppFacade.getInstance().SendNotification("showNpcHead",thingDynamic.data);
				}

				// Each special NPC below ends the talk with its own window and returns. Only
				// unmatched ones reach the general talk panel.
				if(FightConfig.selectedId == LoopTaskNpcId)
				{
					if(TaskControl.getInstance().hasTask(3)||usData.lvl >35){
						_actionType = SCENE;
						AppFacade.getInstance().SendNotification("sLoopTaskState");
						return;
					}
				}
				if(FightConfig.selectedId == QuartetTaskNpcId)
				{
					if(TaskControl.getInstance().hasTask(6)||usData.lvl >35){
						_actionType = SCENE;
						if(TaskUtil.quartetTask != null){
							// Quartet state 6 plays the drama and then falls through to the
							// remaining NPC checks without returning.
							if(TaskUtil.quartetTask.state == 6){
								DramaPopup.play("10018");
							}else{
								AppFacade.getInstance().SendNotification("sQuartetTaskState");
								return;
							}
						}else{
							AppFacade.getInstance().SendNotification("sQuartetTaskState");
							return;
						}
						
					}
				}
				if(FightConfig.selectedId == QuartetTaskXianNvId)
				{
					if(_movingTarget is ThingPlayer)
					{
						if(_movingTarget != null)
						{
							(_movingTarget as ThingPlayer).selected = true;
						}
					}else if(_movingTarget is AutoRouteVO)
					{
						foreach(ThingPlayer next in ThingUtil.things().Values)
						{
							ThingPlayer temp = next;
							if(temp is NpcPlayer)
							{
								if(int.Parse(temp.data.cid) == QuartetTaskXianNvId)
								{
									temp.selected = true;
								}
							}
						}
					}

					DramaPopup.play("10015");
					return;
				}
				// Any id in the inclusive range counts. The confirm panel shows only when the NPC
				// was called by this role.
				if(FightConfig.selectedId >= QuartetTaskETuId && FightConfig.selectedId <= QuartetTaskETuIdEnd)
				{
					if(_movingTarget is ThingPlayer)
					{
						(_movingTarget as ThingPlayer).selected = true;
						// caller_id is compared with the player's own roleId.
						if((_movingTarget as ThingPlayer).data.caller_id == PlayerData.getInstance().data.roleId)
						{
							QuartetTaskConfirmPanel.Show(1);
						}else
						{
							DramaPopup.play("10017");
						}
					}else
					{
						foreach(ThingPlayer next in ThingUtil.things().Values)
						{
							ThingPlayer temp = next;
							if(temp is NpcPlayer && int.Parse(temp.data.cid) == FightConfig.selectedId)
							{
								temp.selected = true;
								if (temp.data.caller_id == PlayerData.getInstance().data.roleId)
								{
									QuartetTaskConfirmPanel.Show(1);
								}
								else
								{
									DramaPopup.play("10017");
								}
							}
						}
					}
					return;
				}
				//军师的任务二
				if(FightConfig.selectedId == WarehouseNpcId)
				{
					if(PlayerData.getInstance().data.lvl >=NewBieUtil.openWarehouse){
						WarehouseUtil.openOnNpc = true;
						MainWinUtil.OpenFunction("Warehouse", true);
						AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("Warehouse",0,ModuleParam.ACTION_AUTO));
					}else
						OperateAlert.getInstance().show(JsonUtil.getString(MainWinUtil.GetModuleConfig(),"Warehouse.1"));
					
					return;
				}
				//镇魔古飞升点     镇魔古树  炼魂树  剑冢远古石像
				if (FightConfig.selectedId == StatueNpcId || FightConfig.selectedId == loopTaskId1 || 
				    FightConfig.selectedId == loopTaskId2 || FightConfig.selectedId == loopTaskId3)
				{
					StatueRespectPopup.ShowRespectWindow();	
					return;
				}
				//殺人者迷雾森林摧毁结界
				if(FightConfig.selectedId == killPeopleId)
				{
					//修炼塔结界，被攻击之后，结界碎片掉落后，使用此方法
					if (KillPeopleTalk.HaveBuff())
					{
						KillPeopleTalk.Instance.StartWindow();
						return;
					}
				}
				//试炼之塔
				if(FightConfig.selectedId == TrialTaskNpcId && usData.lvl >32)
				{
					//所有NPC任务系统入口走相同接口
					PopupUtil.closeAllWin();
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("chooseTaskWindow",0,ModuleParam.ACTION_OPEN));
					return;
				}
				
				//判断剧情面板是否打开，如果打开：直接返回，为完成j剧情任务；如果关闭了直接进行npc对对话面板
				if( null == DramaPopup.instance && null == FirstTipDialog.instance && null == ExitTipsPopup.instance )
				{
					if(!NewBieUtil.IsGuiding()) 
						PopupUtil.closeAllWin();	
					//军师个人礼包 仙侣结婚
					if(FightConfig.selectedId == MarryNpcId)
					{
						_actionType = SCENE;
						AppFacade.getInstance().SendNotification("sRequestMarry");
						return;
					}
					//NPC 结拜
					if(FightConfig.selectedId == SwornNpcId && PlayerData.getInstance().data.teamVo.mems.Count > 1)
					{
						if(!PlayerData.getInstance().data.teamVo.isLeager)
						{
							OperateAlert.getInstance().show(LanUtil.getValue(110729));
							return;
						}
						_actionType = SCENE;
						PopupUtil.closeAllWin();
						DramaPopup.play("10010");
						UICreate.create<SwornConfirmPanel> (DataUtils.getMainUIGo, 0f, 0f, 0f);
						return;
					}
					
					if (!NewBieUtil.IsGuiding() && !NewBieWindow.isShow)
						AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("npcTalk",0,ModuleParam.ACTION_OPEN));
					else if(FpsPanel.isShow) NGUIDebug.Log(NewBieUtil.curGuideFun);
					if(FightConfig.selectedId == FactionExpressNPC_ID){
						FECarChooseView.GetInstance().Show();
					}
					else if(FightConfig.selectedId == DeliveryReceiveNpcId){
						DeliveryNPCTalk.GetInstance().Show();
					}
				}	

			}else if(_actionType == JUPM)
			{
				if(_movingTarget is JumpEffect)
				{
					float x = ((_movingTarget as JumpEffect).data as ScData).endX;
					float y = ((_movingTarget as JumpEffect).data as ScData).endY;
					float z = root.transform.localPosition.z;
					// The action is reset before the jump test, so a rejected jump does not repeat
					// on the next arrival.
					_actionType = NONE;
					// The jump request is sent only if FuBenUtil.canJump allows the effect's
					// position.
					if(FuBenUtil.canJump((_movingTarget as JumpEffect)._currentPoint.x,(_movingTarget as JumpEffect)._currentPoint.y))
					{
						AppFacade.getInstance().SendNotification("sPlayerJump",new Vector2(x,y));
					}
					return;
				}			
			}else if (_actionType == ACTIVITY_THING) {
				_actionType = NONE;
				if(_movingTarget is ActivityEffect)
				{
					(_movingTarget as ActivityEffect).onClick();
				}
			}
		}
		
		public int actionType
		{
			get
			{
				return _actionType;
			}
		}
		
		/// <summary>
		/// Stops the walk, unregisters from the target and clears target and tracking. _actionType
		/// is kept, which onTargetDead relies on.
		/// </summary>
		public void cancelAutoPath()
		{
			stopWalking();
			if(_movingTarget != null)
			{
				if(_movingTarget is AnimalPlayer)
				{
					(_movingTarget as AnimalPlayer).removeFollower(this);
				}
				_movingTarget = null;
			}
			_trackingId = 0;
			WarmTip.GetInstance().Show(TipOption.None,false);
		}
		
		/// <summary>
		/// Follower callback for a dead target. A follower walks to where the leader's walk ended.
		/// </summary>
		public void onTargetDead(AnimalPlayer leader)
		{
			cancelAutoPath();
			_trackingId =leader.anData.roleId;
			if(_actionType == FOLLOW)
			{
				moveTo(leader.walkEnding, false);
			}
		}
		
		/// <summary>
		/// Follower callback for a target that left. The leader's id is kept only while following.
		/// </summary>
		public void onTargetGone(AnimalPlayer leader)
		{
			cancelAutoPath();
			fight.cancelAttack();
			if(_actionType == FOLLOW)
			{
				_trackingId = leader.data.roleId;
			}
		}
		
		/// <summary>
		/// Follower callback for a moving target. In attack range the action fires; otherwise the
		/// walk is redirected to the leader's walk end.
		/// </summary>
		public void onTargetMoved(AnimalPlayer animal)
		{
			if(!MoveUtil.canMove()) return;
			//在攻击范围之内
			if(fight.isInAttackRange(animal.currentPoint))
			{
				onReachTarget();
			}else
			{
				moveTo(animal.walkEnding, false);
			}
		}
		
		/// <summary>
		/// Ends the walk early once the target is within the action's distance. BaseVo targets keep
		/// the sentinel point and never stop early here.
		/// </summary>
		protected override void nextPathPoint(bool isStart = false)
		{
			// -10000 marks "no target point".
			Vector2 targetPoint = new Vector2(-10000,-10000);
			if(_movingTarget is Vector2)
			{
				targetPoint = ( Vector2 )_movingTarget;
			}else if(_movingTarget is ThingPlayer)
			{
				targetPoint = (_movingTarget as ThingPlayer).currentPoint;
			}else if(_movingTarget is AutoRouteVO)
			{
				targetPoint = (_movingTarget as AutoRouteVO).absolute;
			}
			// Before stopping, the next point is reported so the server ends at the same place.
			if(targetPoint.x != -10000 && _nextPoint != null && _nextPoint.x != -1
			   && fight.getDinstance(targetPoint) < getAttackDis(_actionType))
			{
				if(walkingPath.Count > 0 || _nextPointAry.Count > 0)
				{
					_pointArr.Clear();
					_pointArr.Add(nextPoint);
					moveToServer(_pointArr);
				}
				walkingPath.Clear();
				_nextPointAry.Clear();
				walkEnd();
				return;
			}
			base.nextPathPoint(isStart);	
		}
		
		/// <summary>
		/// Shows the death window and removes the StartLight timer.
		/// </summary>
		private void Over()
		{
			PlayerDeadWindow3.getInstance().showWindow(5,3);
			FrameTimerManager.getTimer("default").remove(StartLight);
		}
		
		private void StartLight()
		{
		}
		
		/// <summary>
		/// Retried after an auto-revive attempt. If the role is still dead and reviving fails
		/// again, the full death handling runs again.
		/// </summary>
		private void checkRevive()
		{
			if(isDead)
			{
				if(PackUtil.AutoRevive()) return;
				else dead();
			}
		}
		
		/// <summary>
		/// While hooking with auto revive, outside the listed instances, revive is tried now and
		/// checkRevive is scheduled for later. Success returns before any death window.
		/// </summary>
		protected override void dead()
		{
			base.dead();
			if(GlobalVar.hooking && HookUtil.autoRevive)
			{
				//不是镇魔古屋 开启遗迹山谷.. 自动复活
				if(!FuBenUtil.isZhenMoFuben(0) && !FuBenUtil.isDragonDen() &&
				   !FuBenUtil.isDemon() && !FuBenUtil.isBuryGod() && !FuBenUtil.isFiveElement())
				{
					// 150 is in FrameTimerManager's units and runs once.
					FrameTimerManager.getInstance("default").add(150,1,checkRevive);
					if(FuBenUtil.isXianYuZhengBa()) HegemontUtil.deadHandler();
					if(PackUtil.AutoRevive()) return;
				}
			}
			int sceneId = roleData.sceneId;
			// Scene 70401 shows no death window.
			if(sceneId == 70401)
			{
				return;
			}
			// Open windows close before the death window is chosen by scene checks in order. The
			// first match wins, and some matches show nothing.
			PopupUtil.closeAllWin();
			if(ThingProxy.light)
			{
				FrameTimerManager.getTimer("default").add(2,1,StartLight,Over);
			}
			else
			{
				// Scene 30102 shows nothing.
				if (roleData.sceneId == 30102) {
				} else if (roleData.sceneId == 30201) {
					PlayerDeadWindow.getInstance().showWindow(15);
					PlayerDeadWindow.getInstance().setShowBtn(false);
					//地狱(塔格德)
					PlayerDeadWindow.getInstance().setTipLocation(150,-56);
					HegemontUtil.deadHandler();
				} else  {
					if(FuBenUtil.isDragonDen())
					{
						PlayerDeadWindow.getInstance ().showWindow (15);
						PlayerDeadWindow.getInstance ().setShowBtn (false);
						//地狱(塔格德)
						PlayerDeadWindow.getInstance ().setTipLocation (150, -56);
					}
					else if(usData.sceneId == 60100)
					{
						if(DramaExeFuben0.instance != null)
							PlayerDeadWindow3.getInstance().showWindow(10,1);
					}
					else if(FuBenUtil.isWorldBossFuBen(0))
					{
						PlayerDeadWindow3.getInstance().showWindow(5,3);
					}else if(FuBenUtil.isZhuXianFuBen(0) || FuBenUtil.isYouLinHeFuBen(0)){
						PlayerDeadWindow3.getInstance().showWindow(10,1);
						AppFacade.getInstance().SendNotification("showMiniMap",false);
					}
					else if(FuBenUtil.isDemon()){
						PlayerDeadWindow3.getInstance().showWindow(10,1);
					}
					else if (FuBenUtil.isBuryGod()) {
						PlayerDeadWindow3.getInstance().showWindow(10,1);
					}else if(FuBenUtil.isTaiXuFuBen(0) || 
					         roleData.sceneId == 60200 || 
					         roleData.sceneId == 40003){
						PlayerDeadWindow3.getInstance().showWindow(10,3);
					}else if(FuBenUtil.isFactionGuardScene()){
						//援护BOSS活动死亡休息复活
						if(FactionUtil.state == 0)
							PlayerDeadWindow3.getInstance().showWindow(5,5);
						else
							PlayerDeadWindow3.getInstance().showWindow(5,3);
					}else if(FuBenUtil.isBeiJiFuBen(0) ||
						 FuBenUtil.isZhenMoFuben(0))
					{
						if(FuBenUtil.left_relive > 0)
						{
							PlayerDeadWindow3.getInstance().showWindow(5,1);
						}
					}
					else if (FuBenUtil.isTowardsWelkin()
					         || FuBenUtil.isZhanYaoFuBen(0) ||
					         roleData.sceneId == 50001 ||
						FuBenUtil.isPeakPromot() ||
						FuBenUtil.isPeakEliminate() || 
						PlayerData.getInstance().data.sceneId <= 21107 && PlayerData.getInstance().data.sceneId >= 21101) {
						if(FuBenUtil.isZhanYaoFuBen(0)){
							AppFacade.getInstance().SendNotification("showMiniMap",true);
						}
					} else if (FuBenUtil.isTopWar()) {
						PlayerDeadWindow3.getInstance().showWindow(5,4);
					} else if (AIFuBenUtil.isAiFuBen(int.Parse(MapConfig.currSceneId))) {
						// AI instance index 7 shows no window.
						if(AIFuBenData.getInstance().index != 7){
							 PlayerDeadWindow3.getInstance().showWindow(20,3);
						}
					} else if ( FuBenUtil.isInSelfDelivery() ) {
						PlayerDeadWindow3.getInstance().showWindow(10,3);
					} else if ( FuBenUtil.isFactionVS() ) {
						PlayerDeadWindow3.getInstance().showWindow(10,2);
					} else if ( PlayerData.getInstance().data.sceneId == 40103 ||
					           PlayerData.getInstance().data.sceneId == 40104 ||
					           PlayerData.getInstance().data.sceneId == 40113) {
						HookControl.Instance.Stop();
						PlayerDeadWindow3.getInstance().showWindow(10,3);
					} else if(FuBenUtil.isKillPeople()){
						PlayerDeadWindow3.getInstance().showWindow(5,6);
					} else if(FuBenUtil.isNormalScene() || FuBenUtil.isFiveElement()){
						PlayerDeadWindow3.getInstance().showWindow(15,6);
					}else if (
						!FuBenUtil.isQuartetResuce(0) &&
						!FuBenUtil.isQuartetChase(0) &&
						!FuBenUtil.isQuartetEscape(0)
					){
						PlayerDeadWindow3.getInstance().showWindow(15,3);
					}
				}
			}
		}
		
		/// <summary>
		/// Closes whichever death window is showing.
		/// </summary>
		protected override void revive()
		{
			base.revive();
			if(PlayerDeadWindow.instance!=null && PlayerDeadWindow.getInstance().isShow)
				PlayerDeadWindow.getInstance().destroy();
			if(PlayerDeadWindow3.instance!=null && PlayerDeadWindow3.getInstance().isShow)
				PlayerDeadWindow3.getInstance().destroy();
		}
		
		/// <summary>
		/// Clearing the instance lets getInstance build a new role later.
		/// </summary>
		public override void dispose()
		{
			base.dispose();
			_instance = null;
			WarmTip.dispose();
		}

		/// <summary>
		/// Action code to arrival distance in cells, filled in the constructor.
		/// </summary>
		Dictionary<int, int> distanceList;
		
		/// <summary>
		/// Returns the arrival distance in pixels. FIGHT uses the rush range during attack step 2,
		/// otherwise the skill's attack distance. Example: attackDis 2 gives 2 cell widths, and an
		/// unknown action gives 0.
		/// </summary>
		private int getAttackDis(int action)
		{
			if( action == FIGHT )
			{
				// Rush range counts only when it is above 0.
				if(fight._attack_step == 2 && fight.currSkill.rushRange > 0) 
					return fight.currSkill.rushRange * MapConfig.cellWidth ;
				else 
					return fight.currSkill.attackDis * MapConfig.cellWidth ;
			}
			else if(action == RUSH) return fight.currSkill.rushRange * MapConfig.cellWidth ;
			else if(action == PRODUCE && FuBenUtil.isFactionVS()) return 6 * MapConfig.cellWidth;

			else if(distanceList.ContainsKey(action)) 
				return distanceList[action] * MapConfig.cellWidth;
			else return 0;
		}

		/// <summary>
		/// The parameter is not read. The shown parts are hidden or shown only when the self-effect
		/// shield setting differs from the last applied value.
		/// </summary>
		public override void setPerformanceVisible(int visible)
		{		
			// Equal settings return early, so repeated calls cost nothing.
			if(SettingData.getInstance().VoData.isShieldSelfEffect == isShieldSelfEffect) return;
			isShieldSelfEffect = SettingData.getInstance().VoData.isShieldSelfEffect;
			if(SettingData.getInstance().VoData.isShieldSelfEffect)
			{
				shieldWing(false);
				shieldRoleTitle(false);
				shieldTalisman(false);
				shieldIntensifyRing(false);
				shieldMasterpiece(false);
				shieldSoulWeapon(false);
				shieldSpoor(false);
				shieldPiFeng(false);
			}else
			{
				shieldWing(true);
				shieldRoleTitle(true);
				shieldTalisman(true);
				shieldIntensifyRing(true);
				shieldMasterpiece(true);
				shieldSoulWeapon(true);
				shieldSpoor(true);
				shieldPiFeng(true);
			}
		}
		
		/// <summary>
		/// Records the attack time. On attack step 3, for careers other than 2, the role rushes
		/// toward the target.
		/// </summary>
		protected override void PlayAttackEffect(AttackVO vo)
		{
			base.PlayAttackEffect(vo);
			fight.setLastAttackTime();
			GameWorld.isAutoSelectThing = false;
			//突进
			if(vo.attack_step == 3 && roleData.career != 2)
			{
				// A target closer than 10 cells replaces the attack point. The rush happens only
				// between attackDis cells and 10 cells.
				int dis = 0;
				if(vo.targetPlayer != null){
					dis = fight.getDinstance(vo.targetPlayer.currentPoint);
					if(dis < 10 * MapConfig.cellWidth ) vo.targetPoint = vo.targetPlayer.currentPoint;
				}
				dis = dis == 0 ? fight.getDinstance(vo.targetPoint) : dis;
				if( dis > vo.attackDis * MapConfig.cellWidth && dis < 10 * MapConfig.cellWidth) {
					Rush(vo.targetPoint, -1);	
				}
			}		
		}
		
		/// <summary>
		/// Movement needs an avatar, an active root, no attack unless _isXuanZhuan is set, and no
		/// vertigo.
		/// </summary>
		public bool CanMove()
		{
			return _avatar != null && root.activeSelf && ( _isXuanZhuan || !IsAttacking() ) && !roleData.vertigo;
		}
		public override bool CanBeAttacked ()
		{
			return false;
		}
		/// <summary>
		/// Stops 3 cells short of the target along the facing. A landing spot that cannot be walked
		/// is replaced by the nearest walkable pixel point.
		/// </summary>
		public override void Rush (Vector2 targetPos,int action = -1)
		{	
			direction = MapConfig.getDirectionByPoint(currentPoint,targetPos);
			int rushdis = 3 * MapConfig.cellWidth;
			// The direction is in degrees. cos(90 - d) equals sin(d), so the offset runs back
			// along the facing. Example: direction 0 moves x back 3 cells and leaves y unchanged.
			targetPos.x += (float)Math.Cos(direction * Math.PI/ 180)  * rushdis * -1;
			targetPos.y += (float)Math.Cos((90 - direction) * Math.PI/ 180)  * rushdis * -1;
			if(!MapUtil.mapData.isWalk(targetPos))
			{
				targetPos = MapUtil.getNearestPixPoint(currentPoint,targetPos);
			}
			base.Rush (targetPos, action);
		}
		public override void OnAttack()
		{
			if(anData.attacking == null) return;
			if(anData.attacking.shake_time > 0)ShakeUtil.beginShake(anData.attacking.shake_time,anData.attacking.shake_gapPos);
			doAttacked(anData.attacking);
		}
		/// <summary>
		/// After a rush, the action becomes FIGHT and arrival runs, so the attack fires where the
		/// rush ends.
		/// </summary>
		public override void OnCompleteRushing ()
		{
			_actionType = FIGHT;
			updateSceneXY();
			onReachTarget();
		}
		
		/// <summary>
		/// After 200 timer units, the avatar shows again and skills are enabled.
		/// </summary>
		public void checkVisibile()
		{
			//延迟显示人物 技能可用
			FrameTimerManager.getInstance("default").add(200,1,delegate{
				avatar.SetActive(true);
				FightConfig.canUseSkill = true;
			});
		}

		/// <summary>
		/// Base skills play a career and step sound; other skills play a sound named by the skill
		/// id.
		/// </summary>
		public override void playFightSound(AnData anData)
		{
			if(SkillUtil.isBase(usData.attacking.skillId))
			{
				AudioManager.play("u" + usData.career + "_atk_" + usData.attacking.attack_step);
			}else{
				AudioManager.play(anData.attacking.skillId.ToString());
			}
		}
		
		/// <summary>
		/// Being hit interrupts a running produce, except in the ZhenMo and QuartetResuce
		/// instances.
		/// </summary>
		public override void attacked (AttackVO vo)
		{
			if(SkillPrepare.getInstance().ProduceIsRunning() && !FuBenUtil.isZhenMoFuben(0) && 
			   !FuBenUtil.isQuartetResuce(0)) SkillPrepare.getInstance().stop(false,false);
		}
		
		/// <summary>
		/// Returns true to swallow the click in mountain-king maps: before the countdown ends,
		/// without a camp, or on the player's own camp's boss, points or mountains.
		/// </summary>
		private bool checkFubenClick(ThingPlayer target)
		{
			if(FuBenUtil.isMountainKing())
			{
				long id = target.data.roleId;
				// Camp 0 means no side yet, so every click is swallowed.
				if(!MountainKingUtil.countDownOver || PlayerData.getInstance().data.camp_id == 0)
				{
					return true;
				}
				if(PlayerData.getInstance().data.camp_id == 1)
				{
					//点击了自己BOSS(可操作)
					if(id == MountainKingUtil.boss1ID)
					{
						return true;
					}
					// Only the first three entries of point are checked. An entry counts as own
					// side when its obj_value equals the camp.
					for(int i = 0; i < 3; i ++)
					{
						if(MountainKingUtil.point[i].obj_value == 1 && id == MountainKingUtil.point[i].obj_id)
						{
							return true;
						}
					}
					for(int i = 0; i < MountainKingUtil.mountainInfo.Count; i ++)
					{
						if(MountainKingUtil.mountainInfo[i].obj_value == 1 && id == MountainKingUtil.mountainInfo[i].obj_id)
						{
							return true;
						}
					}
				}else
				{
					//点击了自己BOSS(可操作)
					if(id == MountainKingUtil.boss2ID)
					{
						return true;
					}
					for(int i = 0; i < 3; i ++)
					{
						if(MountainKingUtil.point[i].obj_value == 2 && id == MountainKingUtil.point[i].obj_id)
						{
							return true;
						}
					}
					for(int i = 0; i < MountainKingUtil.mountainInfo.Count; i ++)
					{
						if(MountainKingUtil.mountainInfo[i].obj_value == 2 && id == MountainKingUtil.mountainInfo[i].obj_id)
						{
							return true;
						}
					}
				}
			}
			return false;
		}
	}
}
