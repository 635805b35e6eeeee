/*
 * Waits until the player avatar comes near data.point, checking every 5 ticks, and then calls
 * onOver. dispose stops the polling.
 */
using AssemblyCSharp;
using UnityEngine;

public class DramaExeCheckWalk:global::IExeAction
{
	public UIEventListener.VoidDelegate onOver;
	public DramaExeVO data;
	public void start(){
		DramaExeFuben0.currentExe = this;
		FrameTimerManager.getInstance().add(5,0,check);
	}

	private const float NUM_HUNDRED = 100f;
	private void check(){
		// The tick is skipped while the player or its avatar is missing.
		if(GlobalVar.player == null || GlobalVar.player.avatar == null) return;
		Vector3 path = GlobalVar.player.avatar.transform.localPosition;

		// data.point.y is compared with the avatar's z, not its y. The window is 100 units on each
		// axis, widened to 200 when the current scene id is "60100".
		if(DataUtils.absFloat(path.x - data.point.x) < NUM_HUNDRED && DataUtils.absFloat(path.z - data.point.y) < NUM_HUNDRED){
			FrameTimerManager.getInstance().remove(check);
			if(onOver!=null) onOver(null);
		}
		else if(DataUtils.absFloat(path.x - data.point.x) < 200f && DataUtils.absFloat(path.z - data.point.y) < 200f && MapConfig.currSceneId == "60100"){
			FrameTimerManager.getInstance().remove(check);
			if(onOver!=null) onOver(null);
		}
		
	}

	public void dispose(){
		FrameTimerManager.getInstance().remove(check);
	}
}
