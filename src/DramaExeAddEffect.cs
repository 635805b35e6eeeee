/*
 * Attaches an effect to a scene thing's avatar. start registers itself as DramaControl2.currentExe
 * and then polls check until the avatar exists. check either reuses the existing "effect_cloud"
 * object or loads the effect bundle. Once the effect is placed, onUpdatePosition keeps it at the
 * avatar plus data.point, onDestroy removes it after destroyDelay, and onEnd releases the bundle
 * and reports completion one tick later. dispose removes all four timers that this class
 * registers.
 */
using UnityEngine;
using AssemblyCSharp;

public class DramaExeAddEffect :IExeAction{
	public UIEventListener.VoidDelegate
		onOver;
	public DramaExeVO data;
	GameObject ball;
	GameObject target;
	public void start() {
		DramaControl2.currentExe = this;

		target = ThingUtil.getThingById(data.thingId).avatar;
		if(target==null) FrameTimerManager.getInstance().add(5,0,check);
		else check();
	}
	void check() {
		target = ThingUtil.getThingById(data.thingId).avatar;
		if(target==null) return;
		// This stops the repeating poll if start began one. When start called check directly,
		// there is no poll to stop.
		FrameTimerManager.getInstance().remove(check);
		if (data.cid == "cloud") {
			ball = GameObject.Find("effect_cloud");
			FrameTimerManager.getInstance().add(1,0,onUpdatePosition);
			FrameTimerManager.getInstance().add(1,1,onEnd);
			return;
		}


		LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(data.cid, data.effectCategory), loadBodyComplete,null,null,null,LoadPriority.LOW);
	}
	public void loadBodyComplete(LoadParam param){
				target = ThingUtil.getThingById(data.thingId).avatar;

		ball = GameObject.Instantiate (param.assetbundle.Load(data.cid, typeof(GameObject))) as GameObject;
		if(data.destroyDelay!=0)ball.name="effectBall";
		else ball.name="ball";
		ball.transform.localScale = Vector3.one;
		// Each listed cid gets its own fixed rotation. Any cid not listed copies the avatar's
		// rotation instead.
		if(data.cid=="2006")ball.transform.Rotate(new Vector3(25,0,0));
		else if(data.cid=="JPbubbleGRP")ball.transform.Rotate(new Vector3(0,180,0));		
		else if(data.cid=="jq_shocked")ball.transform.Rotate(new Vector3(0,0,180));
		else if(data.cid=="jq_bubble_shake")ball.transform.Rotate(new Vector3(0,0,90));
		else if(data.cid=="JQ_EF01")ball.transform.Rotate(new Vector3(90,0,0));	
		else if(data.cid=="doubt"){
			// "doubt" is parented to the main UI instead of tracking the avatar. Its x is 345
			// minus half the screen width, so a 1280 wide screen gives -295. It finishes at once
			// with no position updates.
			ball.transform.parent=DataUtils.getMainUIGo.transform;
			ball.transform.localPosition = new Vector3(345-Screen.width/2,-100,0);
			ball.transform.localScale=Vector3.one;
			ball.transform.Rotate(0,180,0);
			EffectUitl.resetShader(ball.transform);
			onEnd();
			return;
		}
		else ball.transform.rotation = target.transform.rotation;
		
		EffectUitl.resetShader(ball.transform);
		
		onUpdatePosition();
		FrameTimerManager.getInstance().add(1,0,onUpdatePosition);
		// destroyDelay is multiplied by 60 to get the timer delay, so 1.5 gives 90.
		if(data.destroyDelay!=0)FrameTimerManager.getInstance().add((int)(data.destroyDelay*60),1,onDestroy);
		FrameTimerManager.getInstance().add(1,1,onEnd);
	}
	
	void onEnd() {
		LoadManager.getInstance().removeResource (UrlManager.ModelPath(data.cid, data.effectCategory));
		if(onOver!=null)onOver(null);
	}

	void onDestroy() {
		GameObject.Destroy (ball);
		ball = null;
	}

	public void dispose(){
		FrameTimerManager.getInstance().remove(onUpdatePosition);
		FrameTimerManager.getInstance().remove(onDestroy);
		FrameTimerManager.getInstance().remove(onEnd);
		FrameTimerManager.getInstance().remove(check);
		if(ball!=null)GameObject.Destroy(ball);onEnd();
	}

	void onUpdatePosition(){
		// x and y follow the avatar offset by data.point, while z stays fixed at 400. The update
		// stops by itself once the ball or the avatar is gone.
		if(ball!=null && ball.transform !=null && target!=null && target.transform!=null)
			ball.transform.localPosition = new Vector3(target.transform.localPosition.x + data.point.x, target.transform.localPosition.y + data.point.y, 400);
		else FrameTimerManager.getInstance().remove(onUpdatePosition);
		// Tracking also stops as soon as DramaControl reports canMove.
		if(DramaControl.getInstance().canMove)FrameTimerManager.getInstance().remove(onUpdatePosition);
	}
	
}
