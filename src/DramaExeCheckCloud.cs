/*
 * Moves the player avatar in a straight line to data.point and carries the object named "100"
 * along by the same offset. It then writes the final position into the player data and calls
 * onOver. Movement is locked and walking is stopped first, and the scene view follows only when
 * data.moveCamera is set.
 */
using UnityEngine;
using AssemblyCSharp;

public class DramaExeCheckCloud
{
	public UIEventListener.VoidDelegate onOver;
	public DramaExeVO data;

	private Vector2 path,path2;
	private Vector3 cloudPath;
	private Vector2 sourcePath;
	private GameObject cloud;
	private float count;
	
	public void start(){
		DramaControl.getInstance().canMove = false;
		GlobalVar.player.stopWalking();

		path = new Vector2(GlobalVar.player.avatar.transform.localPosition.x,GlobalVar.player.avatar.transform.localPosition.y);
		// path2 keeps the starting point so that onMove can shift the cloud by the distance
		// travelled so far.
		path2 = new Vector2(GlobalVar.player.avatar.transform.localPosition.x,GlobalVar.player.avatar.transform.localPosition.y);
		cloud = GameObject.Find("100");
		cloudPath = cloud.transform.localPosition;

		sourcePath = new Vector2(path.x,path.y);
		count = DataUtils.absFloat((data.point.y - path.y) / data.step);
		if(DataUtils.absFloat(data.point.x - path.x) > DataUtils.absFloat(data.point.y - path.y)) count = DataUtils.absFloat((data.point.x - path.x) / data.step);

		// This is the same step count as the camera glide, but never below 1. From (100,100) to
		// (100,400) with step 100 gives 3 steps of 100 on y, which move the cloud by 100, 200 and
		// then 300.
		count = Mathf.Max(1f,Mathf.Ceil(count));
		FrameTimerManager.getInstance().add(1,(int)count,onMove,onEnd,-1);
	}

	private void onEnd(){
		// The stored px and py are truncated to int, and the avatar keeps z at 200.
		PlayerData.getInstance().data.px = (int)path.x;
		PlayerData.getInstance().data.py = (int)path.y;
		GlobalVar.player.targetTilePoint = path;
		GlobalVar.player._currentPoint = path;
		GlobalVar.player.avatar.transform.localPosition = new Vector3(path.x,path.y,200f);
		
		onOver(null);
	}

	private void onMove(){
		path.x += (data.point.x - sourcePath.x) / count;
		path.y += (data.point.y - sourcePath.y) / count;
		GlobalVar.player.avatar.transform.localPosition = new Vector3(path.x,path.y,200f);
		GlobalVar.player._currentPoint = path;
		cloud.transform.localPosition = new Vector3(cloudPath.x + path.x - path2.x,cloudPath.y + path.y - path2.y,cloudPath.z);

		if(data.moveCamera) GlobalVar.player.updateSceneXY();
	}

}
