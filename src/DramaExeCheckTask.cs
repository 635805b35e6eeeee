/*
 * Waits through TimeManager until task data.taskId reaches data.state, then calls onOver. For one
 * task id, while that task exists, checkThing takes the place of the world's auto-select timer,
 * and auto-select is restored once the state is reached.
 */
using UnityEngine;
using AssemblyCSharp;
using System.Collections.Generic;

public class DramaExeCheckTask
{
	public UIEventListener.VoidDelegate onOver;
	public DramaExeVO data;
	
	public void start(){
		TimeManager.add(check);
	}

	private void check(){
		TaskVO vo = TaskControl.getInstance().getTaskVO(data.taskId);

		if(data.taskId == 100100004 && vo != null){
			FrameTimerManager.getInstance().remove(GlobalVar.gameWorld.autoSelectThing);
			FrameTimerManager.getInstance().add(10,0,checkThing);
		}

		if(vo != null && vo.state == data.state){
			TimeManager.remove(check);
			onOver(null);
			FrameTimerManager.getInstance().add(10,0,GlobalVar.gameWorld.autoSelectThing);
			FrameTimerManager.getInstance().remove(checkThing);
		}
	}

	private void checkThing(){
		// Selects the first collectible thing within 200 units of the role player and records its
		// roleId as the selected id. If nothing is that close, nothing changes.
		Dictionary<string,ThingPlayer> list = ThingUtil.things(); 
		foreach(KeyValuePair<string,ThingPlayer> item in list){ 
			ThingPlayer thing = item.Value;
			if(FightControl.canCollect(thing.data.cid)){
				if(UnityEngine.Vector2.Distance(thing.currentPoint, RolePlayer.getInstance().currentPoint ) < 200f){
					thing.selected = true;
					FightConfig.selectedId = thing.data.roleId;
					break;
				}
			}
		}
	}

}
