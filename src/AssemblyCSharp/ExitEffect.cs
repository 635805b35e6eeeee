/*
 * Shows a scene-exit portal and drives the player's departure and arrival. After its prefab loads,
 * a player standing exactly on the portal is hidden and the arrival effect plays. playExit hides
 * the player and shows the departure child, then schedules a scene change and playOver, which
 * restores the player, its movement and its skills. An exit requested before the prefab loads is
 * stored in isPlay and replayed when loading completes. The static showEffect switch turns the
 * whole effect off.
 */
using System;
using UnityEngine;

namespace AssemblyCSharp
{
	public class ExitEffect : ThingPlayer
	{
        public static bool showEffect = true;
        private bool isPlay = false;

        public ExitEffect()
		{
			// Takes this thing off the default frame timer, so it gets no per-frame script.
			FrameTimerManager.getInstance("default").remove(frameScript);
		}

        public override void loadBodyComplete(LoadParam param)
        {
			// Ignores a load callback that arrives when no load is pending.
			if(!isLoading) return;
			isLoading = false;
			GameObject newPrefab = UnityEngine.Object.Instantiate(param.assetbundle.Load(data.srcCid)) as GameObject;
			_avatar = newPrefab;
			_avatar.SetActive(showEffect);
            newPrefab.transform.localScale = new Vector3(1,1,1);
			newPrefab.transform.eulerAngles = new Vector3(0, 0, 180);
			newPrefab.transform.position = new Vector3(data.px, -35, data.py);
            EffectUitl.resetShader(newPrefab.transform);
			// An exact match with the player's point counts as arriving through this portal: the
			// player is hidden until playInto and playOver bring it back.
			if(data.px == GlobalVar.player._currentPoint.x && data.py == GlobalVar.player._currentPoint.y)
			{
               GlobalVar.player.avatar.SetActive(false);
               FrameTimerManager.getInstance("default").add(60, 1, playInto);
			}
            // Replays an exit that was requested before the avatar existed.
            if (isPlay) playExit();
        }

        protected override void onEnterView()
	    {
            if (!showEffect) return;
            base.onEnterView();
		}

        public void playExit()
		{
            if (MainWinUtil.isNeedToLoadNewResources(this)) return;
            if (!showEffect) return;
            GlobalVar.player.stopWalking(); /// 此时需要清除手动加入的路径点
			// In these instance types the scene changes at once, with no effect or hiding of the
			// player.
			if(FuBenUtil.isZhuXianFuBen(0) || FuBenUtil.isFactionSiegeFuben() || FuBenUtil.isTaiXuMiShi())
			   changeScene();
			else if(_avatar == null)
               isPlay = true;
		    else
            {
			   isPlay = false;
               // Skills stay disabled until playOver sets this back.
               FightConfig.canUseSkill = false;
               GlobalVar.player.avatar.SetActive(false);
               GlobalVar.player.checkVisibile();
               _avatar.transform.FindChild("chuansongUP").gameObject.SetActive(true);
               // changeScene and playOver are both queued on the default timer, playOver with the
               // larger delay value.
               FrameTimerManager.getInstance("default").add(60, 1, changeScene);
               FrameTimerManager.getInstance("default").add(100, 1, playOver);
            }
        }

		public void changeScene()
        {
             AppFacade.getInstance().SendNotification("sSceneChange", (data as ExitData).sceneId);
		}
		
        public void playInto()
        {
			if(_avatar != null) _avatar.transform.FindChild("chuansongDOWN").gameObject.SetActive(true);
            FrameTimerManager.getInstance("default").add(40, 1, playOver);
        }
		
        void playOver()
        {
            // Shows the player again, sets the mount action (1 if a world-map end point is
            // pending, else 0), resumes that move, restores the soul weapon and re-enables skills.
            GlobalVar.player.avatar.gameObject.SetActive(true);
			if(GlobalVar.player.usData.mountsData != null)
               GlobalVar.player.animationControl.SetAction((WorldMapUtil.endPoint == null) ? 0 : 1, 2, true);
			if(WorldMapUtil.endPoint != null)
			{
				WorldMapUtil.moveTo(WorldMapUtil.endPoint);
			}
            if(GlobalVar.player.usData.soulId != 0)	GlobalVar.player.InitSoulWeapon();
			RolePlayer.isExit = false;
			FightConfig.canUseSkill = true;
        }

        public override void dispose()
        {
            UnityEngine.Object.Destroy(_avatar);
            base.dispose();
			// Cancels a pending playOver and releases the loaded model resource.
			FrameTimerManager.getInstance("default").remove(playOver);
			LoadManager.getInstance().removeResource(UrlManager.ModelPath(data.srcCid, data.category));
        }
	}
}
