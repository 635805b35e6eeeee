/*
 * Plays a scripted boss cutscene, then sets every user player's hp to 0. start fades in a black
 * full-screen sprite over one second and then loads an effect bundle. loadBodyComplete replaces
 * the sprite with the instantiated effect and loads the boss model. loadMonsterComplete parents
 * the boss into the effect, drives its Animator, starts a dialogue popup and arms a 300-tick close
 * timer. The popup ending or close leads to onEnd(GameObject), which fires the explosion; 80 ticks
 * later onEnd() tears everything down and calls onOver. dispose can stop the chain through the
 * disposed flag.
 */
using System;
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;

public class DramaExeBoss_3:global::IExeAction
{
	public UIEventListener.VoidDelegate onOver;
	private GameObject effectObj;
	private GameObject boss;
	private UISprite bg;

	public void start(){
		DramaExeFuben0.currentExe = this;
		GlobalVar.isDramaing = true;
		GlobalVar.player.stopWalking();
		bg = UICreate.createUISprite(DataUtils.getMainUIGo,"black_bg",0,0,onMask);
		bg.depth = -1;
		// The size is the screen in UI units (pixels divided by scaleRatio) plus 200 each way, so
		// the sprite's edges stay off-screen.
		bg.SetDimensions (Screen.width / GlobalVar.scaleRatio + 200,Screen.height / GlobalVar.scaleRatio + 200,1);
		// The sprite starts almost transparent so TweenAlpha can fade it up to 1 over one second
		// before the first load begins.
		bg.alpha = 0.01f;
		TweenAlpha.Begin(bg.gameObject,1f,1f).AddOnFinished(onAlphaFinish);
		ExpProgress.getInstance ().gameObject.SetActive (false);
		AppFacade.getInstance().SendNotification("hideAllMainPanel",2);
		AppFacade.getInstance().SendNotification("hideNpcHead");
	}

	private void onAlphaFinish(){
		LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("JQ_ALL","effects/newbie"),loadBodyComplete,null,null,null,2);
	}
	
	private void loadBodyComplete(LoadParam param){
		// Bundle loads finish later. If dispose ran in the meantime, this callback must not touch
		// objects that dispose already destroyed.
		if(disposed){
			return;
		}
		
		UnityEngine.Object.Destroy(bg.gameObject);
		
		effectObj = UnityEngine.Object.Instantiate(param.assetbundle.Load("JQ_ALL",typeof(GameObject))) as GameObject;
		effectObj.transform.localScale = Vector3.one;
		effectObj.transform.localPosition = Vector3.zero;
		EffectUitl.resetShader(effectObj.transform);

		LoadManager.getInstance().RemoveResourceNow(param.url);
		LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("500000033","monster"),loadMonsterComplete,null,null,null,2);
	}

	private void loadMonsterComplete(LoadParam param){
		if(disposed){
			return;
		}

		boss = UnityEngine.Object.Instantiate(param.assetbundle.Load("500000033",typeof(GameObject))) as GameObject;
		effectObj.transform.Find("action07").gameObject.SetActive(true);
		// The boss is put under the bossCHA node inside the action07 branch, which is switched on
		// first. Its local transform is then zeroed so it sits exactly on that node.
		boss.transform.parent = effectObj.transform.Find("action07/cam07_boss/bossCHA");
		boss.transform.localRotation = new Quaternion(0,0,0,0);
		boss.transform.localScale = Vector3.one;
		boss.transform.localPosition = Vector3.zero;

		boss.GetComponent<Animator>().SetInteger ("action", 22);
		// After 30 ticks, setWait hides the boss's prop child and changes the Animator's action
		// value from 22 to 23.
		FrameTimerManager.getInstance().add(30,1,setWait);

		LoadManager.getInstance().RemoveResourceNow(param.url);
		FrameTimerManager.getInstance().add(300,1,close);
		DramaPopup.play("35");
		DramaPopup.instance.onPlayEnd = onEnd;
	}

	private void setWait(){
		boss.transform.Find("mozun_daoju").gameObject.SetActive(false);
		boss.GetComponent<Animator>().SetInteger ("action", 23);
	}

	private void onMask(GameObject g){
	}

	/// <summary>
	/// Reaches onEnd(GameObject) only while an NpcTalkPopup instance is still open, and closes that
	/// popup first.
	/// </summary>
	private void close(){
		if (NpcTalkPopup.instance != null) {
			NpcTalkPopup.instance.destroy();
			onEnd(null);
		}
	}

	private void onEnd(GameObject g){
		AppFacade.getInstance().SendNotification("sBossLastHit");
		effectObj.transform.Find("action07/cam07_boss/stoneGRP/ps_boom00").gameObject.SetActive(true);
		// This schedules the parameterless onEnd overload, 80 ticks after the explosion particles
		// are switched on.
		FrameTimerManager.getInstance().add(80,1,onEnd);
	}

	private void onEnd(){
		GlobalVar.isDramaing = false;
		UnityEngine.Object.Destroy(effectObj);
		FrameTimerManager.getInstance().remove(close);
		ExpProgress.getInstance().gameObject.SetActive(true);
		onOver(null);

		Dictionary<string,ThingPlayer> list = ThingUtil.things(); 
		foreach(KeyValuePair<string,ThingPlayer> item in list){ 
			UserPlayer user = item.Value as UserPlayer;
			if(user != null){
				// Each UserPlayer in ThingUtil.things() gets hp 0 and a forced update with
				// arguments 4 and 1.
				user.usData.hp = 0;
				user.forceUpdate(4,1);
			}
		}
	}

	/// <summary>
	/// Both load callbacks check this flag; once it is true they return without instantiating
	/// anything.
	/// </summary>
	private bool disposed = false;
	public void dispose(){
		disposed = true;
		if(bg!=null)	UnityEngine.Object.Destroy(bg.gameObject);
		GlobalVar.isDramaing = false;
		UnityEngine.Object.Destroy(effectObj);
		FrameTimerManager.getInstance().remove(close);
		FrameTimerManager.getInstance().remove(onEnd);
		ExpProgress.getInstance().gameObject.SetActive(true);
	}

}
