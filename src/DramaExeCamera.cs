/*
 * Glides the player's logical position from the avatar's current spot to data.point, one step per
 * tick, and updates the scene view each step before calling onOver.
 */
using AssemblyCSharp;
using UnityEngine;

public class DramaExeCamera
{
	public UIEventListener.VoidDelegate onOver;
	public DramaExeVO data;

	private Vector2 path,sourcePath;
	private float count;

	public void start(){
		path = new Vector2(GlobalVar.player.avatar.transform.localPosition.x,GlobalVar.player.avatar.transform.localPosition.y);
		sourcePath = new Vector2(path.x,path.y);
		// The step count is the longer axis distance divided by data.step, rounded up. From (0,0)
		// to (300,100) with step 50 this gives 6 steps of (50, 16.7).
		count = DataUtils.absFloat((data.point.y - path.y) / data.step);
		if(DataUtils.absFloat(data.point.x - path.x) > DataUtils.absFloat(data.point.y - path.y)) count = DataUtils.absFloat((data.point.x - path.x) / data.step);
		count = Mathf.Ceil(count);
		
		// With one step or fewer nothing moves and onEnd runs at once. Otherwise movement is
		// locked, onMove runs count times, and then onEnd runs.
		if (count > 1) {
			FrameTimerManager.getInstance().add(1,(int)count,onMove,onEnd,-1);
			DramaControl.getInstance().canMove = false;
		} else {
			onEnd();
		}
	}

	private void onEnd(){
		GlobalVar.player._currentPoint = new Vector2(GlobalVar.player.avatar.transform.localPosition.x,GlobalVar.player.avatar.transform.localPosition.y);
		onOver(null);
	}

	private void onMove(){
		path.x += (data.point.x - sourcePath.x) / count;
		path.y += (data.point.y - sourcePath.y) / count;
		GlobalVar.player._currentPoint = path;
		GlobalVar.player.updateSceneXY();
	}
}
