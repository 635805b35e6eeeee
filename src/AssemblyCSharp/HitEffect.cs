/*
 * Shows a hit effect on the attacker or on the target, as set by the position given at
 * construction. It faces the attacker's way or a fixed angle, depending on the effect config. With
 * hang 1 it is parented under the chosen player's hangPath child or avatar; otherwise it stands in
 * the world at that player's point. It disposes itself after recovery timer frames and returns to
 * the hit-effect pool.
 */
using System;
using UnityEngine;
namespace AssemblyCSharp
{
    public class HitEffect : BaseEffect
    {
        /// <summary>
        /// 0 puts the effect on the attacker; any other value puts it on the target ThingPlayer.
        /// </summary>
        private int _position;

        public HitEffect(string eId, int position)
            : base(eId)
        {
            _position = position;
        }
        public override void play(ThingPlayer self, float scale = 1f, System.Object target = null, float add_time = 0f)
        {
            _self = self;
            _target = target;
            _scale = scale;
            if (!avatar)
            {
                _loadToPlay = true;
            }
            else
            {
                _loadToPlay = false;
                if (target != null)
                {
                    if (target is Vector2)
                    {

                    }
                    else if (target is ThingPlayer)
                    {
                        ThingPlayer t;

                        if (_position == 0)
                        {
                            t = self;
                        }
                        else
                        {
                            t = target as ThingPlayer;
                        }
                        Quaternion quatern;
                        if (_has_deriction)
                        {
                            quatern = Quaternion.Euler(new Vector3(0, -self.direction, 0)) * Direction2D.RIGHT;
                        }
                        else
                        {
                            quatern = Quaternion.Euler(new Vector3(0, -90, 0)) * Direction2D.RIGHT;
                        }
                        if (hang == 1)
                        {
                            // A failure while attaching, such as a missing avatar, is only logged,
                            // and the effect is still rotated, scaled and shown.
                            try
                            {
                                if (hangPath != null)
                                    avatar.transform.parent = t.self.transform.FindChild(hangPath);
                                else
                                    avatar.transform.parent = t.avatar.transform;
                                avatar.transform.localPosition = Vector3.zero;
                            }
                            catch (Exception e)
                            {
                                Debug.Log(e.StackTrace);
                            }
                        }
                        else
                        {
                            avatar.transform.localPosition = new Vector3(t.currentPoint.x, 0, t.currentPoint.y);
                        }
                        // Rotation is set after parenting and as a world rotation, so the parent's
                        // orientation does not change where the effect faces.
                        avatar.transform.rotation = new Quaternion(0, 0, 0, 0);
                        avatar.transform.rotation = quatern;
                        avatar.transform.localScale = new Vector3(scale, scale, scale);
                        avatar.SetActive(true);
                    }
                }

                // As in the dead effect, the timer is set for any target type.
                FrameTimerManager.getInstance().add(recovery, 0, disposeObject);
            }
        }
        public override void disposeObject()
        {
            base.disposeObject();
            FrameTimerManager.getInstance().remove(disposeObject);
            EffectManager.getInstance().returnHitEffect(this);
        }
    }
}
