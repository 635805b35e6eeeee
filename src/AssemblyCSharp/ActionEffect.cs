/*
 * Plays an attack effect for a ThingPlayer, choosing by the configured hang value whether it
 * stands in the world at the player, rides the player's weapons, or is parented under a target
 * object, a named child or the player's avatar. If play arrives before the avatar has loaded, it
 * only records its arguments, and the base load completion replays it. Once shown, the effect
 * registers itself as the player's attackEffect and schedules its own disposal. Disposal clears
 * that link, cancels the timer and returns the instance to the action-effect pool.
 */
using System;
using UnityEngine;
namespace AssemblyCSharp
{
    class ActionEffect : BaseEffect
    {
        public ActionEffect(string eId)
            : base(eId)
        {
        }
        public override void play(ThingPlayer self, float scale = 1f, System.Object target = null, float add_time = 0f)
        {
            _self = self;
            _target = target;
            _scale = scale;
            _add_time = add_time;
            if (!avatar)
            {
                _loadToPlay = true;
            }
            else
            {
                _loadToPlay = false;
                if (avatar == null || self == null || self.avatar == null)
                {
                    disposeObject();
                    return;
                }

                // hang 0 faces the player's direction in the world and copies the player avatar's
                // local position instead of parenting, so the effect stays where it started while
                // the player moves.
                if (hang == 0)
                {
                    Quaternion quatern = Quaternion.Euler(new Vector3(0, -self.direction, 0)) * Direction2D.RIGHT;
                    avatar.transform.rotation = quatern;
                    avatar.transform.localPosition = self.avatar.transform.localPosition;
                }
                else if (hang == 4)
                {
                    var user = self as UserPlayer;
                    if (user != null && user.weapon != null)
                    {
                        avatar.transform.parent = user.weapon.transform;
                        avatar.transform.localScale = new Vector3(1f, 1f, 1f);
                        avatar.transform.localPosition = Vector3.zero;
                        avatar.transform.localRotation = new Quaternion(0, 0, 0, 0);
                        // A second weapon gets its own clone of the effect, which is shown and
                        // hidden together with the main avatar through avator_clone.
                        if (user.weapon2 != null)
                        {
                            avator_clone = UnityEngine.Object.Instantiate(avatar);
                            avator_clone.transform.parent = user.weapon2.transform;
                            avator_clone.transform.localScale = new Vector3(1f, 1f, 1f);
                            avator_clone.transform.localPosition = Vector3.zero;
                            avator_clone.transform.localRotation = new Quaternion(0, 0, 0, 0);
                        }
                    }
                }
                else
                {
                    if (target != null && target is GameObject)
                        avatar.transform.parent = (target as GameObject).transform;
                    else if (hangPath != null)
                        avatar.transform.parent = self.self.transform.FindChild(hangPath);
                    else
                        avatar.transform.parent = self.avatar.transform;

                    avatar.transform.localPosition = Vector3.zero;
                    avatar.transform.localEulerAngles = Vector3.zero;
                    // hang 2 leaves a callback on the player that unparents the effect, so the
                    // player can later detach it and leave it standing where it is.
                    if (hang == 2)
                    {
                        self.callBack = GetOffEffectFromSelf;
                    }
                }
                avatar.transform.localScale = Vector3.one; 
                avatar.SetActive(true);

                if (avator_clone != null)
                {
                    avator_clone.SetActive(true);
                }

                // The delay is in timer frames: recovery 45 with add_time 0.5 gives 45 + 15 = 60,
                // and a recovery of 0 or less leaves disposal to the caller.
                if (recovery > 0)
                {
                    FrameTimerManager.getInstance().add(recovery + (int)(add_time * 30f), 0, disposeObject);
                }

                self.attackEffect = this;
            }
        }

        protected void GetOffEffectFromSelf()
        {
            avatar.transform.parent = null;
        }
        public void reset()
        {
            _loadToPlay = false;
        }
        public override void disposeObject()
        {
            base.disposeObject();
            FrameTimerManager.getInstance().remove(disposeObject);
            EffectManager.getInstance().returnActionEffect(this);
        }
    }
}
