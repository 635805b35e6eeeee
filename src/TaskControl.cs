/*
 * Keeps the client's tasks in two lists: acceptList for tasks in ACCEPT state and acceptedList for
 * every other state, firing UI events as entries come and go. A full list arrives through setData,
 * and later changes arrive through update, which adds, removes or merges progress into a task and
 * moves the matching NPC marker through NpcStateControl. Most changes end in
 * TaskUpdateActioner.onUpdate, but deleting a task does not. One shared instance comes from
 * getInstance.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using ty.game.events;

public class TaskControl :  EventDispatcher
{	
	public const string LIST_CHANGE 			= "ListChange";	//数据列表变化
	public const string ITEM_ADD 				= "ItemAdd";	//条目添加
	public const string ITEM_UPDATE 						= "ItemUpdate";	//条目状态变化
	
	public const string ITEM_DEL				= "ItemDel";	//条目删除
	public const int U_ADD				=1;
	public const int U_DEL				=2;
	public const int U_UPD				=3;
	/// <summary>
	/// Scratch reference, overwritten by update, addTask and genTaskVO.
	/// </summary>
	TaskVO tmpTaskVO;
	public List<TaskVO> acceptList;
	public List<TaskVO> acceptedList;
	
	private NpcStateControl npcState;
	
	private static TaskControl instance;
	public TaskControl(){
		npcState = NpcStateControl.getInstance();
		acceptList = new List<TaskVO>();
		acceptedList = new List<TaskVO>();
	}
	
	public void setData(List<TaskVO> list){
		setTasks(list);
		npcState.notifiAllNPC();
	}
	
	private void setTasks(List<TaskVO> data)
	{
		// Null or empty input keeps the current lists; otherwise both lists are replaced, not
		// merged.
		if (data == null || data.Count <= 0) 
		{
			return;
		}
		acceptList = new List<TaskVO>();
		acceptedList = new List<TaskVO>();
		TaskVO task;
		for (int i = 0; i < data.Count; i++) 
		{
			task = data[i];
			TaskUtil.autoFill(task);
			addToTaskList(task);
		}
	}

	/// <summary>
	/// The list is chosen by state only at insert time; update changes state in place without
	/// moving the task to the other list.
	/// </summary>
	private void addToTaskList(TaskVO task){
		if (task.state == TaskConfig.ACCEPT) {
			acceptList.Add(task);
			dispatchEvent(new UIEvent(ITEM_ADD, new TaskUpdateVO(task.id, TaskConfig.ACCEPT)));
		} else {
			acceptedList.Add(task);
			dispatchEvent(new UIEvent(ITEM_ADD, new TaskUpdateVO(task.id, U_UPD)));
		}	
		taskUpdated(task.id, task.state, task.childList);
	}
	
	public void update(TaskUpdateVO vo) {
		if (vo.updateType == U_ADD) {
			addTask(vo);
		} else if (vo.updateType == U_DEL) {
			delTask(vo.id);
		} else if (vo.updateType == U_UPD){
			tmpTaskVO = getTaskVO(vo.id);
			if (tmpTaskVO == null || npcState == null) {
				return;
			}
			// ACCEPT and UNACCEPT update the accepting NPC; every other state updates the
			// completing NPC.
			if (vo.state == TaskConfig.ACCEPT || vo.state == TaskConfig.UNACCEPT) {
				npcState.updateNPCState(tmpTaskVO.acceptNPC, vo.state);
			} else {
				npcState.updateNPCState(tmpTaskVO.completeNPC, vo.state);
			}
			
			tmpTaskVO.state = vo.state;
			
			NodeValue nodeValue;
			// vo.childList must be non-null here. An index below the current count overwrites that
			// slot; anything else is appended, so with two nodes an incoming index 1 updates slot
			// 1 while index 5 lands at slot 2.
			int childListCount = vo.childList.Count;
			for (int i = 0; i < childListCount; i++) {
				nodeValue = vo.childList[i];
				if(nodeValue.index < tmpTaskVO.childList.Count){
					tmpTaskVO.childList[nodeValue.index].index = nodeValue.index;
					tmpTaskVO.childList[nodeValue.index].progress = nodeValue.progress;
				}else{
					tmpTaskVO.childList.Add(nodeValue);
				}
			}
			dispatchEvent(new UIEvent(ITEM_UPDATE, new TaskUpdateVO(vo.id, U_UPD)));
			taskUpdated(vo.id, vo.state, vo.childList);
		}
	}
	
	
	
	private TaskVO addTask(TaskUpdateVO vo) {
		tmpTaskVO = genTaskVO(vo.id, vo.state, vo.childList);
		addToTaskList(tmpTaskVO);
		return tmpTaskVO;
	}
	
	/// <summary>
	/// Returns the NPC whose marker was removed, or 0 when no task has the id.
	/// </summary>
	private int delTask(int id) {
		int npcid = 0;
		TaskVO task = getTaskVO(id);
		if (acceptList.Remove(task)) {
			dispatchEvent(new UIEvent(ITEM_DEL, new TaskUpdateVO(task.id, TaskConfig.ACCEPT)));
			// Keeps removing from acceptList while entries with this id remain, so duplicates go
			// too. task keeps the removed entry for the NPC marker removal below.
			TaskVO dup = getTaskVO(id);
			while (dup != null && acceptList.Remove(dup)) {
				dup = getTaskVO(id);
			}
		}
		else if (acceptedList.Remove(task)) {
			dispatchEvent(new UIEvent(ITEM_DEL, new TaskUpdateVO(task.id, TaskControl.U_UPD)));
		}
		
		// The NPC is picked from the task's current state, the same way update picks it.
		if (task != null) {
			if (task.state == TaskConfig.ACCEPT) {
				npcid = task.acceptNPC;
				npcState.delNPCState(task.acceptNPC, task.state);
			} else {
				npcid =	task.completeNPC;
				npcState.delNPCState(task.completeNPC, task.state);
			}
		}
			return npcid;
	}
	
	private void taskUpdated(int tid, int tState, List<NodeValue> list) {
		// The first child's type, or null when there are no children.
		string type =( list != null && list.Count >= 1 )?list[0].type:null;
        TaskUpdateActioner.onUpdate(tid, tState, type);
	}
	

	/// <summary>
	/// acceptedList is searched before acceptList, each from the end, so the most recently added
	/// entry with the id wins.
	/// </summary>
	public TaskVO getTaskVO(int tid) {
		int count = acceptedList.Count;
        for (int i = count - 1; i >= 0; i--)
        {
            TaskVO task = acceptedList[i];
            if (task.id == tid) return task;
        }
        count = acceptList.Count;
        for (int i = count - 1; i >= 0; i--)
        {
            TaskVO task = acceptList[i];
            if (task.id == tid) return task;
        }
		return null;
	}
	
	public TaskVO genTaskVO(int tid, int state, List<NodeValue> childList) {
		tmpTaskVO = new TaskVO();
		tmpTaskVO.id = tid;
		tmpTaskVO.state = state;
		// The caller's list is stored as is, so later changes to it show up in the task.
		tmpTaskVO.childList = childList;
		TaskUtil.autoFill(tmpTaskVO);
		return tmpTaskVO;
	}
	
	public bool hasTask(int type){
		TaskVO nowTask;
		foreach (TaskVO task in acceptList){
			nowTask = task;
			if(nowTask.type == type) return true;
		}
		
		foreach (TaskVO task in acceptedList){
			nowTask = task;
			if(nowTask.type == type) return true;
		}
		return false;
	}
		
	public bool hasTrialTask(){
		TaskVO nowTask;
		foreach (TaskVO task in acceptList){
			nowTask = task;
			if(nowTask.trial_lvl != 0) return true;
		}
		
		foreach (TaskVO task in acceptedList){
			nowTask = task;
			if(nowTask.trial_lvl != 0) return true;
		}
		return false;
	}
	
	public static TaskControl getInstance() {
		if (instance == null) instance = new TaskControl();
		return instance;
	}
	
	public void print(){
		SDKInterface.Print("acceptList---------");
		TaskVO task;
		foreach (TaskVO var in acceptList) {
			task = var;
			SDKInterface.Print(task.id + ":"+task.state);
		}
		SDKInterface.Print("acceptedList---------");
		foreach (TaskVO var in acceptedList) {
			task = var;
			SDKInterface.Print(task.id + ":"+task.state);
		}

	}
}
