/*
 * Keeps a static registry of scene things in one ThingMap and routes all creation, lookup and
 * removal through it. The add methods build a typed player, attach its data and register it
 * through add, which also raises the depth-sort flag that sortDepth later consumes to renumber
 * render queues. eachThing walks the map one slice per call and refreshes visibility, limited by
 * filterList when it has entries. The remaining methods find a thing by its id, turned into a
 * string key, and pass server commands to it: moving, jumping, mounts, skills, pets and clicks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
namespace AssemblyCSharp
{
	class ThingUtil
	{
		/// <summary>
		/// Raised by add, removeThing and removeCage; sortDepth clears it after one adjustDepth
		/// pass.
		/// </summary>
		public static bool isDepthSort = false;
		public static bool isMoveChage;
		/// <summary>
		/// Keys are id strings, so every lookup by long id goes through id.ToString().
		/// </summary>
		private static ThingMap _map = new ThingMap();
		public static ThingPlayer selectEntity = null;
		public const int angle = -90;
		/// <summary>
		/// When null or empty, no filtering happens; otherwise only listed roleIds get in-view
		/// updates.
		/// </summary>
		public static ArrayList filterList = null; // 可见List
		/// <summary>
		/// ray, hit, target and target_player are reused by each onMouseDown call rather than being
		/// local.
		/// </summary>
		private static Ray ray;
		private static RaycastHit hit;
		private static GameObject target;
		private static ThingPlayer target_player;
		
		public static void add(ThingPlayer thing)
		{
			_map.add(thing);
			isDepthSort = true;
		}

		public static ThingMap getAllOtherThingPlayer ()
		{
			return _map;
		}

		/// <summary>
		/// Meant to be called repeatedly; the render queue pass runs only after the map has
		/// changed.
		/// </summary>
		public static void sortDepth()
		{
			if (isDepthSort) {
				adjustDepth();
				isDepthSort = false;
			}
		}
		
		private static void adjustDepth ()
		{
			int i = 0;
			
			// i counts only things that are neither EFFECT nor EXIT, in dictionary order, so the
			// third counted thing gets queue 3000 + 3 * 100 = 3300, leaving 100 queue slots
			// between things.
			foreach(KeyValuePair<string, ThingPlayer> kvp in _map.things)
			{
				if (kvp.Value.data.kind == AnKind.EFFECT || kvp.Value.data.kind == AnKind.EXIT)
				{
				}else{
					i++;
					if (kvp.Value != null && kvp.Value.avatar != null)
					{							
						Transform t;
						int numChildren = kvp.Value.avatar.transform.childCount;
						for (int j = 0; j < numChildren; j++) {
							t = kvp.Value.avatar.transform.GetChild(j);

							// Only direct children of the avatar are touched; the one named root
							// and any without a renderer keep their queue.
							if (t.name == NAME_ROOT || t.renderer == null) continue;
							
							t.renderer.material.renderQueue = 3000 + i * 100;
						}
					}
				}
			}
		}

		private const string NAME_ROOT = "root";
		private static int each_index = 0;
		public static void eachThing()
		{
			// each_index cycles 0 through 12, so the same index comes back every 13 calls; it is
			// handed to eachValue with the callback.
			if (each_index >= 13)
			{
				each_index = 0;
			}
			_map.eachValue(onUpdateInViewState, each_index);
			each_index++;
		}

		public static void onUpdateInViewState(ThingPlayer thing)
		{
			// Things in the sceneEffect category always update, whatever the filter holds.
			if(filterList == null || filterList.Count == 0 || thing.data.category == "sceneEffect"){//过滤加载
				thing.updateInView();
				return;
			}
			// Things whose roleId is absent from a non-empty filterList get no update at all.
			if(filterList.IndexOf(thing.data.roleId) >= 0) {
				thing.updateInView();
				return;
			}
		}

		public static bool isWatchStatue = false;
		public static UserPlayer addUser(UsData data)
		{
			UserPlayer user = new UserPlayer();
			user.data = data;
			add(user);
			return user;
		}
		
		public static AnimalPlayer addAnimal(AnData data)
		{
			AnimalPlayer animal = new AnimalPlayer();
			animal.data = data;
			add(animal);
			return animal;
		}

		public static FlowerCarPlayer addFlowerCar(AnData data){
			FlowerCarPlayer car = new FlowerCarPlayer ();
			car.data = data;
			add(car);
			return car;
		}

		public static NpcPlayer addNpc(AnData data){
			NpcPlayer npc = new NpcPlayer();
			npc.data = data;
			add(npc);
			return npc;
		}

		public static SceneEffect addEffect(ScData data)
		{
			SceneEffect effect = new SceneEffect();
			effect.data = data;
			add(effect);
			return effect;
		}

		public static JumpEffect addJumpEffect(ScData data)
		{
			JumpEffect effect = new JumpEffect();
			effect.data = data;
			add(effect);
			return effect;
		}

		public static ActivityEffect addActivityThing(ActivityData data)
		{
			ActivityEffect effect = new ActivityEffect();
			effect.data = data;
			add(effect);
			return effect;
		}
		
		public static Pet addPet(PetData data)
		{
			// An existing pet is reused unless its evolve_lvl differs from the incoming data, in
			// which case a fresh instance is built and registered.
			Pet pet = getThingById(data.roleId) as Pet;
			if(pet != null){
				if(pet.data.evolve_lvl != data.evolve_lvl){ //宠物升级、进化需要重新加载
					pet = null;
				}
			}
			if (pet == null)
			{
				// The self flag picks MyPet for the local player's pet and Pet for everyone
				// else's.
				if(!data.self){
					pet = new Pet();
				}else{
					pet = new MyPet();
				}
				pet.data = data;

				// If the owner is not in the map, the pet is still registered but not called out.
				UserPlayer user = getThingById(data.ownerId) as UserPlayer;
				if(user != null){
					user.CallOutPet(pet);
				}
				add(pet);
			}
			else
			{
				pet.data = data;

				UserPlayer user = getThingById(data.ownerId) as UserPlayer;
				if(user != null){
					user.CallOutPet(pet);
				}
			}
			return pet;
		}

		public static ExitEffect addExitEffect(ScData data)
		{
			ExitEffect effect = new ExitEffect();
			effect.data = data;
			add(effect);
			return effect;
		}

		public static SequenceThing addSquenceEffect(SquenceData data)
		{
			SequenceThing effect = new SequenceThing();
			effect.data = data;
			add(effect);
			return effect;
		}

		public static DropItemThing addDropThing(DropItemData data)
		{
			DropItemThing obj = new DropItemThing();
			obj.data = data;
			add(obj);
			return obj;
		}

		public static ThingPlayer addThing(ThingData data)
		{
			ThingPlayer thing = new ThingPlayer();
			thing.data = data;
			add(thing);
			return thing;
		}

		public static void removeThing(long id)
		{
			string key = id.ToString();
			ThingPlayer thing = _map.get(key);

			// In quartet rescue mode a listed cage is removed later by removeCage, so this method
			// returns without disposing it now.
			if(FuBenUtil.isQuartetResuce(0)){

				if(thing != null){
					if(removeCage(thing)) return;
				}
			}
			if (thing != null) {
				isDepthSort = true;
				thing.dispose();
				remove(thing);
				thing = null;
			}
		}

		public static bool removeCage(ThingPlayer _thing){
			if(_thing != null){

				// Stops at the first matching roleId; it sets action (1, 1) and schedules one
				// deferred dispose-and-remove on the default frame timer, then returns true.
				for (int i = 0; i < TaskUtil.quartetRescueIDList.Count;i++) {
					if (_thing.data.roleId == TaskUtil.quartetRescueIDList[i]) {
					_thing.animationControl.SetAction(1, 1);

						TimerFrame _timer = FrameTimerManager.getTimer ("default");
						_timer.add (4, 1, () => {
						if (_thing != null) {
							isDepthSort = true;
							_thing.dispose ();
							remove (_thing);
							_thing = null;
						}
						});

					return true;

					}
				}
			}
			return false;
		}

		public static void jumpThing(long id, float px, float py)
		{
			string key = id.ToString();
			// Only AnimalPlayer entries can jump; other kinds or unknown ids are ignored.
			AnimalPlayer thing = _map.get(key) as AnimalPlayer;
			if (thing != null) {
				thing.jumpTo(px, py, 200);
			}
		}

		/// <summary>
		/// Builds and starts a slide drama action with the id and point; it does not check the map
		/// here.
		/// </summary>
		public static void slideThing(long id, int px, int py)
		{
			DramaExeVO dramaVO = new DramaExeVO();
			dramaVO.thingId = id;
			dramaVO.point = new Vector2(px, py);
			
			DramaExeSlide action = new DramaExeSlide();
			action.data = dramaVO;
			action.start();
		}

		public static ThingPlayer getThingById(long id)
		{
			return _map.get(id.ToString());
		}

		public static UserPlayer getUserPlayerById(long id)
		{
			return _map.getUserPlayer(id.ToString());
		}
		
		/// <summary>
		/// Clears both the stored pet id and the called-out pet id on the master, if that master is
		/// in the map.
		/// </summary>
		public static void updateUserPet(long masterId,long petId){
			UserPlayer userPlayer = _map.getUserPlayer(masterId.ToString());
			if(userPlayer != null){
				userPlayer.usData.petId = 0L;
				userPlayer.callOut_pet_id = 0L;
			}
		}

		public static Dictionary<string,ThingPlayer> things()
		{
			return _map.things;
		}

		public static void remove(ThingPlayer thing)
		{
			_map.remove(thing);
		}

		public static Dictionary<string,UserPlayer> playerDic()
		{
			return _map.playerDic;
		}

		private static ArrayList move_paths = new ArrayList();
		/// <summary>
		/// pointArr must hold at least one Vector2; its last element is the destination.
		/// </summary>
		public static void thingMove(long roleId, ArrayList pointArr, int dir)
		{
			AnimalPlayer thing = _map.get(roleId.ToString()) as AnimalPlayer;
			if (thing == null) {
				return;
			}
			// A thing not in view or not yet initialised is snapped straight to the destination
			// with the new direction instead of walking.
			if(!thing.inView || !thing.isInitComplete){
				thing.data.px = (int)((Vector2)pointArr[pointArr.Count-1]).x;
				thing.data.py = (int)((Vector2)pointArr[pointArr.Count-1]).y;
				
				thing._currentPoint.x = thing.data.px;
				thing._currentPoint.y = thing.data.py;
				thing.setTitlePoint(thing.data.px, thing.data.py);
				thing.data.dir = dir;
			}else{
				// move_paths is one shared static list, cleared at the start of each call, and
				// that same list is passed to walking.
				move_paths.Clear();
				int match = -1;
				for (int i = 0; i < move_paths.Count; i++) {
					Vector2 oldPos = (Vector2)move_paths[i];
					if (oldPos.x == ((Vector2)pointArr[0]).x && oldPos.y == ((Vector2)pointArr[0]).y) {
						match = i;
						break;
					}
					if (oldPos.x == ((Vector2)pointArr[1]).x && oldPos.y == ((Vector2)pointArr[1]).y) {
						pointArr.RemoveAt(0);
						match = i;
						break;
					}
				}
				
				// With no match the whole path is appended; otherwise entries from the match on
				// are replaced, e.g. match 2 in a 5-entry list removes 3 entries before appending.
				if (move_paths.Count == 0 || match == -1) {
					move_paths.AddRange(pointArr);
				}else {
					int removeNum = move_paths.Count - match;
					move_paths.RemoveRange(match, removeNum);
					move_paths.AddRange(pointArr);
				}
				
				if (thing != null && thing.inView) {
					// Monsters skip changePath but still get walking.
					if(!(thing.data.kind == AnKind.MONSTER)){
						thing.changePath();
					}
					if (move_paths.Count > 0) {
						thing.walking(move_paths);
					}
				} else {
					if(move_paths == null)
					{
						return;
					}
					if(move_paths.Count == 0){
						return;
					}

					Vector2 lastPix = (Vector2) move_paths[move_paths.Count - 1];
					// An idle thing whose final point lies inside the scene view drops its walk
					// steps and has its title moved straight to that point.
					if(!thing.isMove() && aboveRange(thing, lastPix)){ //只要可视角色动作完成，就不播路点动作
						if(thing.anData.boss == 1){
							Debug.Log(thing.data.roleId + "," + move_paths[0] + "-" + lastPix);
						}
						thing.clearWalkSteps();
						thing.setTitlePoint((int)lastPix.x, (int)lastPix.y);
					}
				}
			}
			
		}

		private static bool aboveRange(AnimalPlayer thing, Vector2 pixel)
		{
			// Only the pixel is checked against SceneRange; the thing argument does not affect the
			// result.
			return SceneRange.isInView(pixel.x,pixel.y);
		}

		/// <summary>
		/// Returns true when the click hits a registered thing, which consumes it, and false
		/// otherwise or when FightConfig.useMulit is set.
		/// </summary>
		public static bool onMouseDown(Vector3 position)
		{
			if(FightConfig.useMulit){
				return false;
			}

			ray = Camera.main.ScreenPointToRay(position);		

			if (Physics.Raycast(ray, out hit)) {
				target = hit.collider.gameObject;
				if (target != null) {
					// The collider's GameObject name is used directly as the map key.
					target_player = _map.get(target.name);
					if (target_player != null) {					
						// A thing that cannot be selected still consumes the click without any
						// action.
						if(!MainWinUtil.canSelected(target_player.data)) return true;

						if(target_player.data.kind == AnKind.NPC){
							// Clicking an NPC stops HookControl before the click is handled.
							HookControl.Instance.Stop();
						}
						// Drop items are picked up on click; other things are passed to the local
						// player only when canSelect is set.
						if(target_player is DropItemThing){
							(target_player as DropItemThing).onPickup(null);
						}else{
							if(target_player.data.canSelect)GlobalVar.player.clickThing(target_player);
						}
						return true;
					}
				}
			}
			return false;
		}

		//骑上／跳下坐骑
		public static void rideJumpMounts (long roleId, int mounts_cid)
		{
			UserPlayer thing = getThingById (roleId)as UserPlayer;

			if (thing != null) {

				// A positive cid mounts, first dismounting any current mount; zero or below
				// dismounts.
				if (mounts_cid > 0) {
					MountsData _mountsData = new MountsData ();
					_mountsData.cid = mounts_cid.ToString ();
					_mountsData.srcCid = mounts_cid.ToString ();
					if (thing.usData.mountsData != null) {
						thing.jumpDownMounts ();
					} 

					thing.usData.mountsData = _mountsData;
					thing.rideOnMounts (_mountsData);


				} else {
					thing.jumpDownMounts ();
				}

  			}
		}

		//更新坐骑等阶
		public static void upDataMountLvl(long roleId ,int lvl){
			UserPlayer thing = getThingById (roleId)as UserPlayer;
			// Level changes apply only to a user who already has mount data.
			if (thing != null && thing.usData.mountsData != null) {

				thing.usData.mountsData.lvl = lvl;
				thing.loadMountsEffect(lvl);
			}

		}

		public static Vector3 getBodilySize(string cid)
		{
			Dictionary<string, object> bodily = JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("bodily"), cid) as Dictionary<string, object>;
			if (bodily == null) {
				// Without a config entry the default size is 0.8 by 1.8 by 0.8; present entries
				// must hold size.0 to size.2 as parseable floats or float.Parse throws.
				return new Vector3(0.8f, 1.8f, 0.8f);
			}
			return new Vector3(float.Parse(JsonUtil.getString(bodily,"size.0")), float.Parse(JsonUtil.getString(bodily,"size.1")), float.Parse(JsonUtil.getString(bodily,"size.2")));
		}

		public static Vector3 getBodilyCenter(string cid)
		{
			Dictionary<string, object> bodily = JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("bodily"), cid) as Dictionary<string, object>;
			if (bodily == null) {
				return new Vector3(0,0.9f,0);
			}
			if (bodily.ContainsKey("center")) 
			{
				return new Vector3 (float.Parse (JsonUtil.getString (bodily, "center.0")), float.Parse (JsonUtil.getString (bodily, "center.1")), 
				                    float.Parse (JsonUtil.getString (bodily, "center.2")));
			}

			// Without a center entry the center is half the height, e.g. size.1 of 1.8 gives (0,
			// 0.9, 0).
			return new Vector3(0,float.Parse(JsonUtil.getString(bodily,"size.1")) / 2,0);
		}

		public static void cancelSkill (long id, int skillId, int flag)
		{
			// Only AnimalPlayer entries can cancel skills.
			AnimalPlayer thing = _map.get(id.ToString()) as AnimalPlayer;
			if (thing != null) {
				thing.cancelSkill(skillId, flag);
			}
		}


		public static void removeAll()
		{
			// Keys are collected first so removeThing can change the map without breaking the
			// enumeration; PLAYER things are kept and each key must parse as a long.
			List<string> keys = new List<string> ();
			foreach (KeyValuePair<string,ThingPlayer> kvp in _map.thingDic) {

				if (kvp .Key != null && kvp .Value != null && kvp.Value.data.kind != AnKind.PLAYER) {
					keys.Add(kvp.Key);
				}
			}
			int len = keys.Count;
			for (int i = 0; i < len; i++) {
				removeThing(long.Parse(keys[i]));
			}
			keys.Clear ();
			keys = null;
		}

		public static void clear()
		{
			// Empties both dictionaries and the filter without disposing any thing, unlike
			// removeThing.
			_map.thingDic.Clear();
			_map.playerDic.Clear();
			if(filterList != null) filterList.Clear();
		}

		public static void SetWatchingStatue()
		{
			// Marks the local player's entry plus every MyPet in the map.
			foreach(ThingPlayer player in playerDic().Values){
				if(player.data.roleId == PlayerData.getInstance().data.roleId)
					player.SetWatchingStatue();
			}
			foreach(ThingPlayer thing in ThingUtil.things().Values){
				if(thing is MyPet)
					thing.SetWatchingStatue();
			}
		}
	}
}
