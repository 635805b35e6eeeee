/*
 * Shows the player's tasks as a sorted, scrollable list of TaskCell2 rows and turns a row click
 * into an action: opening a window, starting an instance, or walking toward a target. TaskControl
 * events add, refresh or remove rows. listData is kept sorted, and a delayed layout pass places
 * each row in that order. Start must run before any event arrives, because it creates listData and
 * cells. A repeating timer controls a guide effect at low level, and a finished-looking task
 * (state 4) is clicked automatically once movement is allowed.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using ty.game.events;

public class TaskPanel : MonoBehaviour {

	/// <summary>
	/// Set in Start, so it stays null until the panel has started.
	/// </summary>
	public static TaskPanel instance;
	
	private ScrollContainer cellContainer;
	/// <summary>
	/// Maps each task id to its row; layout rebinds the entries so that each id points at the row
	/// for that task's sorted position.
	/// </summary>
	private Dictionary<int, TaskCell2> cells;
	/// <summary>
	/// TaskVO entries kept sorted by SortClass; layout reads it by index alongside the content's
	/// children.
	/// </summary>
	private ArrayList listData;
	
	private UIEffect mouse;
	private UISprite bg;
	/// <summary>
	/// Id of the task that the repeating delay call will click.
	/// </summary>
	private int taskId;
	
	/// <summary>
	/// Counts check calls, which run once per second; onClick resets it to 0.
	/// </summary>
	int tick = 0;
	void Start () {
		instance = this;
		listData = new ArrayList();
		cells = new Dictionary<int, TaskCell2>();
		
		TaskControl.getInstance().addEventListener("ItemAdd", onTaskUpdate);
		TaskControl.getInstance().addEventListener("ItemDel", onTaskDel);
		TaskControl.getInstance().addEventListener("ItemUpdate", onTaskUpdate);
		
		mouse = UICreate.createEffect(gameObject, UrlManager.ModelPath("GUI_xinshou_zhiyin", "effects"), 155, 0, 0);
		// The guide timer runs below level 30 or in scene 60100; otherwise the effect is hidden
		// and never polled.
		if (PlayerData.getInstance().data.lvl < 30 || MapConfig.currSceneId == "60100") {
			InvokeRepeating("check", 1, 1);
		} else {
			mouse.gameObject.SetActive(false);
		}
		if (PlayerData.getInstance().data.lvl >= 33 && MapConfig.currSceneId != "60100") Invoke("showExtraTask", 2);
		
		cellContainer = UICreate.create<ScrollContainer>(gameObject, 3, 0, 0);
		cellContainer.setSize(250, 220);
		cellContainer.depth = 5;
		cellContainer.dragable = true;
		// The background and the click hook need the container to exist, so they are deferred to
		// onInitUI.
		cellContainer.onComplete = onInitUI;
	}
	
	void onInitUI(GameObject g) {
		bg = UICreate.createUISprite(gameObject, "task_bg", 0f, 0f);
		bg.pivot = UIWidget.Pivot.TopLeft;
		bg.SetDimensions(216, 65);
		bg.transform.localPosition = new Vector3(7, 32, 0);
		// The task list is requested only after the container is ready to receive rows.
		AppFacade.getInstance().SendNotification("sTaskList");
		// One click handler on the whole content area finds the row by the click's height; see
		// onChange.
		UIEventListener.Get(cellContainer.content.gameObject).onClick = onChange; 
	}
	private void check(){
		tick++;
		// The integer division picks the scene range, e.g. sceneId 10500 / 10000 = 1 passes, while
		// 20500 gives 2 and hides the effect.
		if(PlayerData.getInstance().data.sceneId/10000==1 && !NewBieUtil.IsGuiding() && 
			!NewBieWindow.isShow && PlayerData.getInstance().data.lvl<30) {
			// With one call per second, the effect appears again about every 10 seconds after a
			// click reset tick.
			if (tick%10==0) mouse.gameObject.SetActive(true);
		} 
		else if (mouse.gameObject.activeSelf) {
				mouse.gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// Builds two synthetic updates with ids 101 and 102 (i runs 1 and 2), state 2, one node each,
	/// and passes them to TaskControl.update.
	/// </summary>
	public void showExtraTask() {
		for (int i =1;i<3;i++) {
			TaskUpdateVO vo = new TaskUpdateVO(0, 0, 0);
			vo.id = 100 + i;
			vo.state = 2;
			vo.updateType = 1;
			vo.addNode(0, 0, 1);
			TaskControl.getInstance().update(vo);
		}
	}
	public void print() {
		SDKInterface.Print("listData---------");
		foreach(TaskVO vo in listData) 
			SDKInterface.Print(vo.id+":"+vo.state);
	}
	/// <summary>
	/// Serves both ItemAdd and ItemUpdate: an id that already has a row is refreshed in place; any
	/// other id gets a new row.
	/// </summary>
	protected void onTaskUpdate(UIEvent evt) {
		TaskUpdateVO vo = evt.data as TaskUpdateVO;
		TaskVO task = TaskControl.getInstance().getTaskVO(vo.id);
		if (cells.ContainsKey(vo.id)) {
			// Type-6 tasks entering state 3 trigger an immediate follow-up chosen by subType,
			// before the row is refreshed.
			if (task.type == 6) {
				TaskUtil.quartetTask = task;
				if (task.state == 3) {
					switch (task.subType ) {
						case 306:
							TaskUtil.quartUIType = 1;
							AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("QuartetTaskWindow", 0, ModuleParam.ACTION_AUTO));
							break;
						case 307:					
							Hashtable pack = PackListUtil.getInstance().getDataProvides(0);
							// Sends a use request for each matching map item in the pack, so
							// several matches send several requests.
							foreach(object o in pack.Values) {
								if (o is ToolVO) {
									if (PackUtil.getInstance().isQuartetMap(o as ToolVO)) {
										 AppFacade.getInstance().SendNotification("sUseQuartetMapGood", (o as ToolVO).index);
									}
								}
							}							
							break;
						case 308:
							TaskUtil.quartUIType = 3;
							Hashtable packInfo = PackListUtil.getInstance().getDataProvides(0);
							foreach(object o in packInfo.Values) {
								if (o is ToolVO) {
									if (PackUtil.getInstance().isQuartetChase(o as ToolVO)) {
										 // If several items match, the last one iterated sets the
										 // quality.
										 TaskUtil.quartUIQuality = (o as ToolVO).color;
									}
								}
							}
							AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("QuartetTaskWindow", 0, ModuleParam.ACTION_OPEN));
							break;
						case 310:							
							// The prompt appears only while the first child objective has progress
							// 0.
							if (task.childList[0].progress == 0) MyAlert.getInstance().showWindow(LanUtil.getValue(112514),delegate(){
								AppFacade.getInstance().SendNotification("sExchallengeFuben",new List<int>{25200,0,0});
							},task.name,null,0,false,24,400,250);
							break;
						case 311:
							if (task.childList[0].progress == 0) MyAlert.getInstance().showWindow(LanUtil.getValue(112515),delegate(){
								AppFacade.getInstance().SendNotification("sExchallengeFuben",new List<int>{25300,0,0});
							},task.name,null,0,false,24,400,250);
							break;							
						}
				}
			}
			cells[vo.id].setValue(task);
			// State 4 starts the once-per-second delay poll, which clicks this row when movement
			// is possible.
			if (task.state == 4) {
				taskId = vo.id;
				InvokeRepeating("delay",1,1);
			}
			return;
		}
		// New rows skip the type-6 handling above and are placed only by the deferred layout.
		cells[vo.id] = UICreate.create<TaskCell2>(cellContainer.content.gameObject);
		cells[vo.id].setValue(task);
		cells[vo.id].onSelect = onClick;
		listChange(vo.id,1);
		// Cancelling first means several adds within 0.1 s share one layout pass.
		CancelInvoke("layout");
		Invoke("layout", 0.1f);
	}
	
	protected void onTaskDel(UIEvent evt) {
		TaskUpdateVO vo = evt.data as TaskUpdateVO;
		if (cells.ContainsKey(vo.id)) {
			// Only between levels 32 and 44 inclusive, and only when a type-1 task is removed,
			// does the tip check run one second later.
			if (PlayerData.getInstance().data.lvl>=32 && PlayerData.getInstance().data.lvl<45 && cells[vo.id].data.type == 1) Invoke("checkTask",1);
			Destroy(cells[vo.id].gameObject);
			cells.Remove(vo.id);
			listChange(vo.id,2);
			CancelInvoke("layout");
			Invoke("layout", 0.1f);
		}
	}
	private void listChange(int id,int updateType){
		if (updateType == 2) {
			// Walks backwards so RemoveAt does not skip the element that shifts into index i;
			// every entry with the id is removed.
			for(int i=listData.Count-1; i>=0; i--) {
			    if ((listData[i] as TaskVO).id == id) {
			      listData.RemoveAt(i);
			    }
			  }
		}else{
			TaskVO vo = TaskControl.getInstance().getTaskVO(id);
			listData.Add(vo);			
			// Re-sorting after each add keeps listData ordered for layout.
			listData.Sort(new SortClass());
		}
	}
	/// <summary>
	/// Returns early if any type-1 task is in a state other than 1; the popup shows only when none
	/// is and a type-3 or trial task exists.
	/// </summary>
	public void checkTask(){
		for (int i=0;i<listData.Count;i++){
			if(listData[i]!=null) {
				TaskVO task = listData[i] as TaskVO;
				if(task.type == 1 && task.state!=1){
					return;	
				}
			}
		}
		if (TaskControl.getInstance().hasTask(3)||TaskControl.getInstance().hasTrialTask()) TaskTipsPopup.getInstance().show();
	}
	private class SortClass:IComparer  
    {  
        #region IComparer 成员  
  
        public int Compare(object a, object b)  
        {  
        	// When both tasks have a trial level, higher levels come first: trial_lvl 5 vs 2
        	// returns -1, so 5 sorts ahead.
        	if ((a as TaskVO).trial_lvl!=0 && (b as TaskVO).trial_lvl!=0 ) {
        		if ((a as TaskVO).trial_lvl<(b as TaskVO).trial_lvl) return 1;
        		else if ((a as TaskVO).trial_lvl>(b as TaskVO).trial_lvl) return -1;
        		else return 0;
        	}
        	// Otherwise tasks sort by ascending type, e.g. type 1 before type 6; this case also
        	// applies when only one of them has a trial level.
        	if ((a as TaskVO).type > (b as TaskVO).type) return 1;
        	else if ((a as TaskVO).type < (b as TaskVO).type) return -1;
          	else return 0;  
        }  
  
        #endregion  
    }

	public void refresh() {
		cellContainer.content.Refresh();
	}

	public void layout() {
		Transform cellParent = cellContainer.content.transform;
		for (int i = 0; i < cellParent.childCount; i++) {
			// Row i gets the task at listData[i], so the children's order need not match the sort;
			// cells is re-pointed so lookups by id reach the row now showing that task.
			TaskVO task = TaskControl.getInstance().getTaskVO((listData[i] as TaskVO).id);
			cells[task.id] = cellParent.GetChild(i).GetComponent<TaskCell2>();
			cellParent.GetChild(i).GetComponent<TaskCell2>().setValue(task);
			cellParent.GetChild(i).localPosition = new Vector3(0, -i * 65, 0);
		}
		// 65 px per row, capped at 218: two rows give 130, while four rows would give 260 and are
		// capped.
		bg.height = Math.Min(cellParent.childCount * 65,218);
		cellContainer.content.transform.localPosition = new Vector3(3, 0, 0);
		cellContainer.content.clipOffset = new Vector2(0, 0);
    	cellContainer.content.clipRange = new Vector4(cellContainer.w/2, -75, cellContainer.w, cellContainer.h);
		cellContainer.setBarLocation(new Vector3(250, -68));
		// Dragging and its collider turn on only with more than three rows, the number that fits
		// the visible height.
		cellContainer.content.GetComponent<UIDraggablePanel>().enabled = cellParent.childCount > 3;
		cellContainer.content.GetComponent<BoxCollider>().enabled = cellParent.childCount > 3;
	}
	/// <summary>
	/// Asks each subType-308 row to update its countdown.
	/// </summary>
	public void setCountDown() {
		foreach(TaskCell2 cell in cells.Values) {
			if (cell.data.subType ==308) {
				cell.setCountDown();
			}
		}
	}
	/// <summary>
	/// Refreshes the accepted-description text of each subType-306 row.
	/// </summary>
	public void updateRouteVO() {
		foreach(TaskCell2 cell in cells.Values) {
			if (cell.data.subType == 306) {
				cell.setAcceptedDesc();
			}
		}
	}
	
	/// <summary>
	/// Keeps polling while the task exists, has trial level 0, no drama is playing and the scene is
	/// a base scene; if any of these fails, polling stops.
	/// </summary>
	private void delay(){
		if(!GlobalVar.isDramaing && TaskControl.getInstance().getTaskVO(taskId)!=null && TaskControl.getInstance().getTaskVO(taskId).trial_lvl==0 && MapUtil.isBaseScene(0)){//主角在基础场景才能使用
			if (MoveUtil.canMove()) {
				// The row is found by its GameObject name, which must be the task id; onClick
				// cancels this poll, so the click happens once.
				onClick(cellContainer.content.transform.FindChild(taskId.ToString()).gameObject);
			}	
		}else{
			CancelInvoke("delay");
		}
	}
	
	private void onChange(GameObject g) {
		Vector3 pos = cellContainer.content.transform.InverseTransformPoint(UICamera.lastHit.point);
		// The cast applies before the division, which truncates toward zero: a local y of -100
		// gives -140/65 = -2, so row 2; a y of -20 gives 0.
		int i = (int)(pos.y-40)/65;
		i = Mathf.Abs(i);
		Transform p = cellContainer.content.transform;
		if (i>=p.childCount || i < 0) return;
		TaskCell2 cell = p.GetChild(i).GetComponent<TaskCell2>();
		cell.onClick(null);
	}
	
	/// <summary>
	/// The GameObject name must parse as a task id, or int.Parse throws.
	/// </summary>
	private void onClick(GameObject g) {
		CancelInvoke("delay");
		if (GlobalVar.isDramaing) return;
		mouse.gameObject.SetActive(false);
		tick=0;
		TaskVO vo = TaskControl.getInstance().getTaskVO(int.Parse(g.transform.name));
		 
		// For tasks in state 3, an open string wins over an instance id; otherwise state 3
		// branches by subType, and unmatched cases fall through to tracking.
		if (vo.traceVO.openStr !=null && vo.state == 3) {
			AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam(vo.traceVO.openStr.Split(',')[0],0,ModuleParam.ACTION_AUTO));
		} else if (vo.isFuben && vo.fubenID!=0 && vo.state == 3) {
			AppFacade.getInstance().SendNotification("sDramaFubenStart",vo.fubenID);
		} else {
			if (vo.state == 3) {
				switch (vo.subType ) {
					case 306:
						// Only swaps the route; execution continues to the movement code below.
						vo.traceVO.routeVO = TaskUtil.QuartetXianNvRouteVo;
						break;
					case 307:
						// Stops when the player already stands on the dig point while
						// SkillPrepare.instance exists, or when digging at the current point
						// succeeds.
						if(SkillPrepare.instance!=null && TaskUtil.QuartetDigRouteVo != null && GlobalVar.player.currentPoint == TaskUtil.QuartetDigRouteVo.absolute)
							return;
						if (GlobalVar.player.digQuartetMap(GlobalVar.player.currentPoint))
							return;
						
						// With no dig route known, map items are used to get one; otherwise the
						// quartet window opens with UI type 2.
						if(TaskUtil.QuartetDigRouteVo == null){
							Hashtable pack = PackListUtil.getInstance().getDataProvides(0);
							foreach(object o in pack.Values) {
								if (o is ToolVO) {
									if (PackUtil.getInstance().isQuartetMap(o as ToolVO)) {
										 AppFacade.getInstance().SendNotification("sUseQuartetMapGood", (o as ToolVO).index);
									}
								}
							}
						}else{
							TaskUtil.quartUIType = 2;
							AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("QuartetTaskWindow", 0, ModuleParam.ACTION_AUTO));
						}
						return;
					case 308:
						TaskUtil.quartUIType = 3;
						Hashtable packInfo = PackListUtil.getInstance().getDataProvides(0);
						foreach(object o in packInfo.Values) {
							if (o is ToolVO) {
								if (PackUtil.getInstance().isQuartetChase(o as ToolVO)) {
									 TaskUtil.quartUIQuality = (o as ToolVO).color;
								}
							}
						}
						AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("QuartetTaskWindow", 0, ModuleParam.ACTION_AUTO));
						return;	
					case 310:
						MyAlert.getInstance().showWindow(LanUtil.getValue(112514),delegate(){
							AppFacade.getInstance().SendNotification("sExchallengeFuben",new List<int>{25200,0,0});
						},vo.name,null,0,false,24,400,250);
						return;
					case 311:
						MyAlert.getInstance().showWindow(LanUtil.getValue(112515),delegate(){
							AppFacade.getInstance().SendNotification("sExchallengeFuben",new List<int>{25300,0,0});
						},vo.name,null,0,false,24,400,250);
						return;
					case 312:
						return;
					}
			}
			
			// Task 101 picks its tracking from rows of the form [min, max, track]; level 40
			// matches [35, 45, ...] because both bounds are inclusive, and the first matching row
			// wins.
			if (vo.id == 101) {
				int lvl = PlayerData.getInstance().data.lvl;
				List<object> list = JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("extra_task"),"101.hook") as List<object>;
				foreach(object o in list){
					List<object> data = o as List<object>;
					if (lvl>=Convert.ToInt32(data[0]) && lvl <=Convert.ToInt32(data[1])) {
						vo.track_accept = new TaskTrackVO(data[2].ToString());
						break;
					}
				}
			}
			// Any running hook is stopped before a new route or window is chosen.
			HookControl.Instance.Stop();
			TaskTrackVO tv = vo.traceVO;
			string thingId = vo.traceVO.routeVO.thingId.ToString();
			if (tv.openStr !=null) {
				AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam(tv.openStr.Split(',')[0],0,ModuleParam.ACTION_AUTO));
			} else {
				// Sets the route action: none for subType 306 in state 3, NPC talk for thing ids
				// starting with "8", produce-hook if the thing can be collected, otherwise hook.
				if (vo.state==3 && vo.subType == 306)
					tv.routeVO.action = RolePlayer.NONE;
				else if(thingId.Substring(0,1) == "8" ) 
					tv.routeVO.action = RolePlayer.NPC_TALK;
				else if(FightControl.canCollect(thingId))
					tv.routeVO.action = RolePlayer.PRODUCE_HOOK;
				else
					tv.routeVO.action = RolePlayer.HOOK;
				// Shows the walking tip, then stores the route as the end point before moving
				// there.
				WarmTip.GetInstance().Show(TipOption.Walking,false);
				WorldMapUtil.endPoint = tv.routeVO;
				WorldMapUtil.moveTo(WorldMapUtil.endPoint);
				if (ExpPanel.isShow) ExpPanel.getInstance().hide();
			}
		}
	}
}
