/*
 * Reacts to task state changes by triggering newbie-guide steps and scripted dramas. Callers use
 * the static onUpdate, which creates the single instance if needed and forwards to _onUpdate. The
 * first call after creation is treated as the initial load: the guide's accept, accepted, finish
 * and update hooks are skipped, and isFirst is cleared at the end of that call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Timers;
using AssemblyCSharp;
using UnityEngine;

public class TaskUpdateActioner
{
	Dictionary<string,object> actionData;
	AppFacade facade;
	private static TaskUpdateActioner instance;

	private bool isFirst = true;
	
	private static TaskUpdateVO data;
	private bool isFindThing = false;
	private int findTime = 0;
	private int lastAcceptedTaskID;
	private static bool accetedTaskInFuben = false;

	public static void onUpdate(int tid, int tState, string type)
	{
		getInstance();
		instance._onUpdate(tid, tState, type);

	}
	public TaskUpdateActioner()
	{
		facade = AppFacade.getInstance();
	}
	
	/// <summary>
	/// States 2, 3 and 4 each have their own guide hook and task-specific dramas; other states only
	/// reach the calls after the switch.
	/// </summary>
	private void _onUpdate(int tid, int tState, string type)
	{
		switch(tState)
		{
				case 2:
					if(!isFirst) NewBieUtil.AcceptTask(tid);
					break;
				case 3:
				// lastAcceptedTaskID keeps AcceptedTask from firing twice in a row for the same
				// tid.
				if (lastAcceptedTaskID != tid && !isFirst)
				{
					lastAcceptedTaskID = tid;
					NewBieUtil.AcceptedTask(tid);
				}
				if(tid == 100100019) new DramaExeFuben1().start();
				if(tid == 100100053) new DramaExeFuben2().start();
				if(tid == 100100056) new DramaExeFuben3().start();
					break;
				case 4:
					if(!isFirst) NewBieUtil.FinishTask(tid);
				// getTaskVO must return a task for tid here. Hooking and movement stop only when
				// trial_lvl is 0 and the base-scene check passes.
				if (TaskControl.getInstance().getTaskVO(tid).trial_lvl == 0 && MapUtil.isBaseScene(0))
					{
					HookControl.Instance.Stop();
					if (GlobalVar.player != null) GlobalVar.player.stopMove();
					}
					
				if(tid == 100100011) new DramaExeRealizeSkill().start(1);
				if(tid == 100100020) new DramaExeRealizeSkill().start(2);
				if(tid == 100100058) new DramaExeRealizeSkill().start(3);
				if(tid == 100100053) new DramaExeFuben2().start();
				if(tid == 100100056) new DramaExeFuben3().start();

					break;
		}
			

		
		// Runs on every call, the first included.
		NewBieUtil.transferByTaskId(tid, tState);

		if (!isFirst)
		NewBieUtil.UpdateTask(tid, tState);

		isFirst = false;
	}

	/// <summary>
	/// Polled by the frame timer until movement is allowed; it removes itself before clicking, so
	/// the click happens once.
	/// </summary>
	void check()
	{
		if (MoveUtil.canMove())
		{
			FrameTimerManager.getInstance("default").remove(check);
			TaskCell.Instance.onClick(null);
		}
	}

	/// <summary>
	/// Parses "scene,x,y,thing": "10400,5500,4600,7" gives scene 10400, point (5500,4600) and thing
	/// 7. Null, empty or fewer than four parts return early.
	/// </summary>
	void go(string pos)
	{
		if (pos == null || pos == "") return;
		string[] t = pos.Split(',');
		if (t.Length < 4) return;
		AutoRouteVO vo = new AutoRouteVO();
		vo.sceneId = int.Parse(t[0]);
		vo.thingId = int.Parse(t[3]);
		vo.absolute = new Vector2(int.Parse(t[1]), int.Parse(t[2]));
	}

	void close(ArrayList targets)
	{
		
	}
	void useThing(ArrayList items)
	{
		return;
	}
	void checkAndUse(ArrayList array)
	{
	}

	private static void getInstance()
	{
		if(instance == null) instance = new TaskUpdateActioner();
	}

   
}
class ActionConfig
{
	public const string A_Close = "close";
	public const string A_Use = "use";
	public const string A_GO = "go";
	public const string A_FOLLOW = "follow";
	public const int Max_Find_Thing_Times= 10;

}
