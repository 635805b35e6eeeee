/*
 * Flies a newbie effect to the player. When its asset bundle loads, loadBodyComplete shows
 * NewBieNothingWindow, instantiates the model and starts runToPlayer. runToPlayer tweens the model
 * toward a point 40 units below the player and schedules onMoveOver and timeOut on the default
 * FrameTimerManager. Whichever of the two ends the move removes both timers, and then stop runs.
 * stop hides the window and schedules checkNewEquipTimeout, which frees the bundle through the url
 * saved at load.
 */
using UnityEngine;
using System;
using AssemblyCSharp;

namespace AssemblyCSharp
{
    public class NewBieEffect : ActivityEffect
    {
        private string url = "";
        public NewBieEffect()
        {
        }

        public override void loadBodyComplete(LoadParam param)
        {
            // Kept so checkNewEquipTimeout can release this bundle at the end of the sequence.
            url = param.url;
			NewBieNothingWindow.getInstance().show();
			_avatar = UnityEngine.Object.Instantiate(param.assetbundle.Load(data.srcCid)) as GameObject;
			_avatar.transform.localPosition = Vector3.zero;
			_avatar.transform.localScale = Vector3.one;
			_avatar.transform.localEulerAngles = Vector3.zero;
			_avatar.name = data.roleId.ToString();
            EffectUitl.resetShader(_avatar.transform);     // 修复特效光亮Bug
            initBoxCollider();
            runToPlayer();
        }

        void runToPlayer()
        { 
            iTween.MoveTo(avatar, iTween.Hash(
                "position", new Vector3(GlobalVar.player._currentPoint.x, GlobalVar.player._currentPoint.y-40, 250),
                "time", 1.5f, "islocal", true));
            FrameTimerManager.getInstance("default").add(10, 0, onMoveOver);
            FrameTimerManager.getInstance("default").add(85, 1, timeOut);


        }

        void onMoveOver()
        {
            // Arrival means within 3 units on each axis of the tween target. The target's y is the
            // player's y minus 40, hence the +40 here.
            if (DataUtils.absFloat(avatar.gameObject.transform.localPosition.x - GlobalVar.player._currentPoint.x) < 3 
                &&  DataUtils.absFloat(avatar.gameObject.transform.localPosition.y - GlobalVar.player._currentPoint.y +40) < 3)
            {
                if(avatar != null)
                {
                    avatar.transform.localScale = Vector3.one;
                    iTween.Stop(avatar);
                }
                    
                // Both timers are removed so timeOut cannot also reach stop after arrival; stop is
                // then scheduled rather than called at once.
                FrameTimerManager.getInstance("default").remove(onMoveOver);
                FrameTimerManager.getInstance("default").remove(timeOut);
                FrameTimerManager.getInstance("default").add(60, 1, stop);
            }

        }

        void timeOut()
        {
            // Does the same cleanup as onMoveOver, but calls stop directly instead of scheduling
            // it.
            FrameTimerManager.getInstance("default").remove(timeOut);
            FrameTimerManager.getInstance("default").remove(onMoveOver);

            stop();
        }

        void stop()
        {
            FrameTimerManager.getInstance("default").remove(stop);
            NewBieNothingWindow.getInstance().hide();
            FrameTimerManager.getInstance("default").add(100, 1, checkNewEquipTimeout);
        }

        void checkNewEquipTimeout()
        {
            FrameTimerManager.getInstance("default").remove(checkNewEquipTimeout);
            LoadManager.getInstance().removeResource(url);
        }

        /// <summary>
        /// Left empty, so the call in loadBodyComplete adds no collider.
        /// </summary>
        protected override void initBoxCollider()
        {
        }

        public override void onClick()
        {
        }

    }
}
