using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// Auto-play: while hooking, every half second the player goes for the nearest monster it
	/// may attack and keeps attacking it, or, with none left, for the nearest thing to gather.
	/// </summary>
	public class HookControl
	{
		private static HookControl instance;

		public static HookControl Instance {
			get {
				if (instance == null) instance = new HookControl();
				return instance;
			}
		}

		public bool isPause;
		public bool IsCanPickUp;
		/// <summary>Tick before which the player waits; -1 when new drops came.</summary>
		public int minProtectedTime;
		public long lastThingID;
		/// <summary>Scenes (ids) where hooking does not gather on its own.</summary>
		public List<string> noAutoCollecting = new List<string>();

		public void Start()
		{
			if (GlobalVar.player == null) return;
			isPause = false;
			IsCanPickUp = true;
			FrameTimerManager.getInstance("default").remove(onHook);
			FrameTimerManager.getInstance("default").add(FrameTimer.DEFAULT_FRAME_RATE / 2, 0, onHook);
			if (!GlobalVar.hooking) {
				GlobalVar.hooking = true;
				AppFacade.getInstance().SendNotification("sStartHooking");
			}
		}

		public void Stop()
		{
			FrameTimerManager.getInstance("default").remove(onHook);
			FrameTimerManager.getInstance("default").remove(checkProduce);
			isPause = false;
			if (GlobalVar.hooking) {
				GlobalVar.hooking = false;
				AppFacade.getInstance().SendNotification("sStopHooking");
			}
		}

		public void HookChange()
		{
			if (GlobalVar.hooking) Stop();
			else Start();
		}

		public void Resume()
		{
			isPause = false;
		}

		/// <summary>Forgets the last target and the wait; with stop true auto-play also ends.</summary>
		public void Reset(bool stop)
		{
			lastThingID = 0;
			minProtectedTime = 0;
			if (stop) Stop();
		}

		public void autoProduce(int delay)
		{
			FrameTimerManager.getInstance("default").remove(checkProduce);
			FrameTimerManager.getInstance("default").add(delay, 1, checkProduce);
		}

		/// <summary>Walks to the nearest thing that can be gathered.</summary>
		public void checkProduce()
		{
			RolePlayer player = GlobalVar.player;
			if (player == null || player.isDead || noAutoCollecting.Contains(MapConfig.currSceneId)) return;
			ThingPlayer thing = nearest(player, true);
			if (thing != null) player.moveToObject(thing, RolePlayer.PRODUCE);
		}

		private void onHook()
		{
			RolePlayer player = GlobalVar.player;
			if (!GlobalVar.hooking || isPause || GlobalVar.isDramaing || player == null || player.isDead) return;
			if (minProtectedTime > GlobalVar.cur_tick || player.isMove()) return;
			ThingPlayer target = ThingUtil.getThingById(FightConfig.selectedId);
			AnimalPlayer animal = target as AnimalPlayer;
			if (animal != null && animal.CanBeAttacked() && GlobalVar.fight.canAttack(target)) {
				GlobalVar.fight.onAttackTimer();
				return;
			}
			target = nearest(player, false);
			if (target != null) {
				FightConfig.selectedId = target.data.roleId;
				lastThingID = target.data.roleId;
				player.moveToObject(target, RolePlayer.FIGHT);
			} else {
				checkProduce();
			}
		}

		private ThingPlayer nearest(RolePlayer player, bool gather)
		{
			ThingPlayer best = null;
			float bestDistance = float.MaxValue;
			foreach (ThingPlayer thing in ThingUtil.things().Values) {
				if (thing == null || thing == player || thing.data == null || thing is UserPlayer) continue;
				if (gather) {
					if (!FightControl.canCollect(thing.data.cid)) continue;
				} else {
					AnimalPlayer animal = thing as AnimalPlayer;
					if (animal == null || !animal.CanBeAttacked() || FightControl.canCollect(thing.data.cid) || !GlobalVar.fight.canAttack(thing)) continue;
				}
				float distance = (thing.currentPoint - player.currentPoint).sqrMagnitude;
				if (distance < bestDistance) {
					bestDistance = distance;
					best = thing;
				}
			}
			return best;
		}
	}
}
