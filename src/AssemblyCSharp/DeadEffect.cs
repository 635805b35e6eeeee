/*
 * Shows a death effect at the target ThingPlayer's avatar position with a fixed rotation and the
 * given scale. It then disposes itself after recovery timer frames and returns to the dead-effect
 * pool.
 */
using System;
using UnityEngine;
namespace AssemblyCSharp
{
    class DeadEffect : BaseEffect
    {
        public DeadEffect(string eId):base(eId)
        {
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
                        ThingPlayer tThingPlayer = (target as ThingPlayer);
                        // A target with no avatar ends the effect at once, before any timer is
                        // set.
                        if (tThingPlayer.avatar == null)
                        {
                            disposeObject();
                            return;
                        }
                        Quaternion quatern = Quaternion.Euler(new Vector3(0, -90, 0)) * Direction2D.RIGHT;
                        avatar.transform.rotation = new Quaternion(0, 0, 0, 0);
                        avatar.transform.rotation = quatern;
                        avatar.transform.localPosition = new Vector3(tThingPlayer.avatar.transform.localPosition.x, tThingPlayer.avatar.transform.localPosition.y, tThingPlayer.avatar.transform.localPosition.z);
                        avatar.transform.localScale = new Vector3(scale, scale, scale);
                        avatar.SetActive(true);
                    }
                }

                // The timer is set whatever the target type, so an effect with a Vector2 or null
                // target still gets disposed.
                FrameTimerManager.getInstance().add(recovery, 0, disposeObject);
            }
        }

        public override void disposeObject()
        {
            base.disposeObject();
            // Cancels the pending timer, so a disposal that comes before it does not leave it to
            // fire later on a pooled instance.
            FrameTimerManager.getInstance().remove(disposeObject);
            EffectManager.getInstance().returnDeadEffect(this);
        }
    }
}
