/*
 * Moves one effect ball along the points in list. load takes the first target and requests the
 * bundle, and the callback spawns the ball hidden at list[0]. start must run after that callback:
 * it shows the ball and schedules check, which starts the repeating onUpdatePosition. Each update
 * moves the ball by a fixed offset. Once the ball is within data.step of nextPoint on both axes,
 * the next point is taken from the front of list. When list is empty, the ball is destroyed.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;

public class DramaExeBallMove {
	public DramaExeVO data;
	private GameObject ball;
	private Vector2 nextPoint;
	private Vector3 curPoint;
	/// <summary>
	/// The list must hold at least one point before load, and onUpdatePosition consumes it from the
	/// front.
	/// </summary>
	public List<Vector2> list;
	
	private List<Vector2> list1 = new List<Vector2>(){
		             new Vector2(1972, 944),new Vector2(1960, 864),
		             new Vector2(2062, 867),new Vector2(2082, 758),
		             new Vector2(2226, 869),new Vector2(2190, 775),
		             new Vector2(2278, 637),new Vector2(2372, 741)
	             };
	private List<Vector2> list2 = new List<Vector2>(){
		             new Vector2(3400,1071),new Vector2(3261, 1141),
		             new Vector2(3403,1243),new Vector2(3120, 1230),
		             new Vector2(3224,1339),new Vector2(1935, 767),
		             new Vector2(3414,1436),new Vector2(3295, 1485)
	             };

	public void load() {
		nextPoint = list[0];
		
		LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(data.cid, "sceneEffect"), loadBodyComplete);	
	}
	
	public void start() {
		ball.gameObject.SetActive(true);
		FrameTimerManager.getInstance().add(300,1,check);
	}
	
	public void loadBodyComplete(LoadParam param){
		ball = GameObject.Instantiate (param.assetbundle.Load(data.cid)) as GameObject;
		ball.name="ball";
		ball.transform.localScale = Vector3.one;
			EffectUitl.resetShader(ball.transform);
		ball.transform.localPosition = new Vector3(list[0].x,list[0].y,200);
		ball.gameObject.SetActive(false);
	}
	
	void check() {
		FrameTimerManager.getInstance().add(2,0,onUpdatePosition);
	}
	
	/// <summary>
	/// These hold the per-tick offset, which is kept between calls until a new point is taken.
	/// </summary>
	private float _x;
	private float _y;
	
	void onUpdatePosition() {
		curPoint = ball.transform.localPosition;
		if(DataUtils.absFloat(curPoint.x-nextPoint.x)<=data.step && DataUtils.absFloat(curPoint.y-nextPoint.y)<=data.step){
			
			if(list.Count==0){
				GameObject.Destroy(ball);
				FrameTimerManager.getInstance().remove(onUpdatePosition);
				return;
			}
			
			nextPoint = list[0];
			list.RemoveAt(0);
			// The step count is the larger axis distance divided by data.step, truncated. For
			// example, going from (434,2445) to (1142,2507) with step 80 gives 708/80, which
			// truncates to 8 steps. That makes each step 88.5 in x and 7.75 in y.
			int n=(int)(Mathf.Max(DataUtils.absFloat(nextPoint.x-curPoint.x),DataUtils.absFloat(nextPoint.y-curPoint.y))/data.step);
			if(n < 1)n = -n;
			// A zero count means the target is already within one step. The ball holds still this
			// tick and takes the next point on the following tick.
			if(n==0){
				_x=_y=(0);
			} else {
				_x = (nextPoint.x-curPoint.x)/n;
				_y = (nextPoint.y-curPoint.y)/n;
			}
		}
		
		curPoint.x += _x;
		curPoint.y += _y;
		ball.transform.localPosition = curPoint;
	}	
}
