/*
 * Sends red-point balls from the listed start points to the single targetPoint. load builds
 * DramaExeBallMove objects with a two-point path (start point, then target) at step 80, and loads
 * them. The balls must be loaded before start runs. start clears DramaControl's canMove and starts
 * one ball each time onUpdatePosition fires. After the last ball, it removes its own timer and
 * schedules onEnd, which restores canMove and reports completion.
 */
using UnityEngine;
using System.Collections.Generic;


public class DramaExeBallMove2{
	public UIEventListener.VoidDelegate onOver;

	public DramaExeVO data;
	GameObject ball;
	private Vector2 targetPoint=new Vector2(1142,2507);
	List<Vector2> list=new List<Vector2>(){
		             new Vector2(434 ,2445),new Vector2(1064 ,2746),new Vector2(463 ,2504),new Vector2(1247,2145),
		             new Vector2(851 ,2477),new Vector2(1517 ,2295),new Vector2(1063,2655),new Vector2(526 ,2562),
		             new Vector2(1304 ,2058),new Vector2(1007,2565),new Vector2(1426 ,2027),new Vector2(702,2561),
		             new Vector2(1515,2087),new Vector2(943,2504),new Vector2(1543,2176),new Vector2(586,2593)
	             };
	private int index;
	private List<DramaExeBallMove> ballList;
	
	public void load() {
		ballList = new List<DramaExeBallMove>();
		for (int i=0;i<list.Count;i++) {
			var move = new DramaExeBallMove();
			move.data = new DramaExeVO(){
				cid="redPoint",
				step=80
			};
			move.list = new List<Vector2>();
			move.list.Add(list[i]);
			move.list.Add(targetPoint);
			move.load();
			ballList.Add(move);
			i++;
		}
	}
	
	public void start(){
		DramaControl.instance.canMove = false;
		FrameTimerManager.getInstance().add(30,0,onUpdatePosition);
	}
	
	void onEnd() {
		DramaControl.instance.canMove = true;
		onOver(null);
	}

	void onUpdatePosition() {
		if (index<ballList.Count) {
			ballList[index].start();
			index++;
		}else {
			FrameTimerManager.getInstance().remove(onUpdatePosition);
			FrameTimerManager.getTimer().add(1,1,onEnd);
		}
	}
}
