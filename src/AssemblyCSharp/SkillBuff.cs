/*
 * Plays a skill buff visual from the pooled BaseEffect body and disposes it when its lifetime
 * ends. play either records its arguments and sets _loadToPlay while the avatar is not yet loaded,
 * or places the avatar and arms a FrameTimerManager "default" timer. With a positive recovery,
 * that timer calls disposeObject once. Otherwise onFrameTimer polls the animation until it stops.
 * disposeObject cancels the poll and hands the instance back to EffectManager through
 * returnSkillBuff.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    internal class SkillBuff : BaseEffect
    {
        public int id;

        public SkillBuff(string eId, int sId) : base(eId)
        {
            // sId is kept as id, separate from the effect resource id eId that goes to the base
            // constructor.
            id = sId;
        }

        protected override void loadBody()
        {
            base.loadBody();
        }

        protected override void loadBodyComplete(LoadParam param)
        {
            base.loadBodyComplete(param);
        }

        public override void play(ThingPlayer self, float scale = 1f, object target = null, float add_time = 0f)
        {
            // A null caster falls back to GlobalVar.player, so the later self.direction read
            // always has an object.
            if (self == null) {
                self = GlobalVar.player;
            }

            _self = self;
            _target = target;
            _scale = scale;

            // Without a loaded avatar only the arguments and _loadToPlay are set; nothing is
            // placed and no timer is armed.
            if (!avatar) {
                _loadToPlay = true;
            } else {
                _loadToPlay = false;

                if (target != null) {
                    // A Vector2 target detaches the avatar, so localPosition is world position:
                    // target (3, 5) lands at (3, 0, 5), mapping the 2D point onto the XZ plane,
                    // yawed by the negated caster direction.
                    if (target is Vector2) {
                        avatar.transform.parent = null;

                        Quaternion quaternion = Quaternion.Euler(new Vector3(0f, -self.direction, 0f)) * Direction2D.RIGHT;
                        avatar.transform.rotation = quaternion;
                        avatar.transform.localPosition = new Vector3(((Vector2)target).x, 0f, ((Vector2)target).y);
                        avatar.transform.localScale = new Vector3(scale, scale, scale);
                        avatar.SetActive(true);
                    }
                }

                avatar.name = eId;

                // This one eId is then re-parented to the main camera at its origin with unit
                // scale and no rotation, overriding any placement done above.
                if (eId == "417010201") {
                    avatar.transform.parent = DataUtils.getMainCamera.transform;
                    avatar.SetActive(true);
                    avatar.transform.localPosition = Vector3.zero;
                    avatar.transform.localScale = Vector3.one;
                    avatar.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
                }

                // recovery > 0 disposes once after that many ticks; otherwise a 60-tick poll runs
                // onFrameTimer until disposeObject removes it.
                if (recovery > 0) {
                    FrameTimerManager.getInstance("default").add(recovery, 1, new FrameTimeItem.OnTick0(disposeObject), null, -1);
                } else {
                    FrameTimerManager.getInstance("default").add(60, 0, new FrameTimeItem.OnTick0(onFrameTimer), null, -1);
                }
            }
        }

        private void onFrameTimer()
        {
            if (avatar != null) {
                // Disposes when the root animation stops, or when the first child carries the same
                // id and its animation stops; a childless avatar is judged by its root animation only.
                if ((avatar.animation != null && !avatar.animation.isPlaying) || (avatar.transform.childCount > 0 && avatar.transform.GetChild(0).name == eId && avatar.transform.GetChild(0).animation != null && !avatar.transform.GetChild(0).animation.isPlaying)) {
                    disposeObject();
                }
            }
        }

        public override void disposeObject()
        {
            base.disposeObject();
            // Removal matches the callback registered in play because delegates compare equal on
            // target and method.
            FrameTimerManager.getInstance("default").remove(new FrameTimeItem.OnTick0(onFrameTimer));
            EffectManager.getInstance().returnSkillBuff(this);
        }
    }
}
