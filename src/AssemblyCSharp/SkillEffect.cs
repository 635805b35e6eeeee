/*
 * Plays an attack skill visual, choosing where it appears, which way it faces and what it hangs
 * from, then schedules its own disposal. play stores its arguments; while the avatar is unloaded
 * it only sets _loadToPlay. Once loaded, _position picks the point, _has_deriction picks the yaw
 * and hang picks the parent. After that it arms one "default" timer that calls disposeObject and
 * registers itself as self.attackEffect. disposeObject cancels that timer and returns the instance
 * to EffectManager.
 */
using System;
using UnityEngine;

namespace AssemblyCSharp
{
    internal class SkillEffect : BaseEffect
    {
        private int _position;
        public AttackVO _vo;

        public SkillEffect(string eId, int position, AttackVO vo) : base(eId)
        {
            _position = position;
            _vo = vo;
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
            // self is not replaced when null here, and the loaded branch reads self.currentPoint,
            // self.direction or self.avatar, so a loaded play needs a non-null caster.
            _self = self;
            _target = target;
            _scale = scale;
            _add_time = add_time;

            if (!avatar) {
                _loadToPlay = true;
            } else {
                _loadToPlay = false;
                Vector2 position;
                ThingPlayer player;

                // _position 0 uses the caster's point. Any other value uses the target's point
                // when the target is a ThingPlayer, and otherwise falls back to _vo.targetPoint,
                // for example when the target is a Vector2 or null.
                if (_position == 0) {
                    position = self.currentPoint;
                } else {
                    player = target as ThingPlayer;

                    if (player == null)
                        position = _vo.targetPoint;
                    else
                        position = player.currentPoint;
                }

                Quaternion quaternion;

                // Without a direction the effect gets a fixed -90 degree yaw instead of following
                // the caster.
                if (_has_deriction) {
                    quaternion = Quaternion.Euler(new Vector3(0f, -self.direction, 0f)) * Direction2D.RIGHT;
                } else {
                    quaternion = Quaternion.Euler(new Vector3(0f, -90f, 0f)) * Direction2D.RIGHT;
                }

                // hang 0 keeps the current parent and places the effect on the XZ plane at the
                // chosen point with uniform scale. 3 hangs it on the first camera at a fixed
                // offset. 4 hangs it on the caster's weapon. Any other value attaches it to the
                // caster's avatar origin.
                if (hang == 0) {
                    avatar.transform.rotation = new Quaternion(0, 0, 0, 0);
                    avatar.transform.rotation = quaternion;
                    avatar.transform.localPosition = new Vector3(position.x, 0, position.y);
                    avatar.transform.localScale = new Vector3(scale, scale, scale);
                } else if (hang == 3) {
                    avatar.transform.parent = Camera.allCameras[0].transform;
                    avatar.transform.localScale = new Vector3(1, 1, 1);
                    avatar.transform.localPosition = new Vector3(0, -288, 0);
                    avatar.transform.localRotation = new Quaternion(0, 0, 0, 0);
                }
                else if (hang == 4) {
                    // hang 4 casts the caster to UserPlayer, so it needs a caster with weapon set.
                    UserPlayer uPlayer = self as UserPlayer;
                    avatar.transform.parent = uPlayer.weapon.transform;
                    avatar.transform.localScale = new Vector3(1, 1, 1);
                    avatar.transform.localPosition = Vector3.zero;
                    avatar.transform.localRotation = new Quaternion(0, 0, 0, 0);

                    // A second weapon gets its own instantiated copy of the avatar, attached the
                    // same way.
                    if (uPlayer.weapon2 != null) {
                        avator_clone = UnityEngine.Object.Instantiate(avatar);
                        avator_clone.transform.parent = uPlayer.weapon2.transform;
                        avator_clone.transform.localScale = new Vector3(1, 1, 1);
                        avator_clone.transform.localPosition = Vector3.zero;
                        avator_clone.transform.localRotation = new Quaternion(0, 0, 0, 0);
                    }
                } else {
                    avatar.transform.parent = self.avatar.transform;
                    avatar.transform.localScale = new Vector3(1, 1, 1);
                    avatar.transform.localPosition = Vector3.zero;
                    avatar.transform.localRotation = new Quaternion(0, 0, 0, 0);
                }

                avatar.SetActive(true);
                // Lifetime in ticks is recovery plus add_time at 30 ticks per unit, truncated:
                // recovery 20 and add_time 0.55 give 20 + 16 = 36.
                FrameTimerManager.getInstance("default").add(recovery + (int)(add_time * 30f), 0, new FrameTimeItem.OnTick0(disposeObject), null, -1);

                // Recording the effect on the caster lets the caster reach its current attack
                // effect.
                self.attackEffect = this;
            }
        }

        public override void disposeObject()
        {
            // For this one eId, AnimalPlayer.SetSkillIsAttacking is scheduled once 9 ticks later;
            // this happens before the base dispose.
            if (eId == "412210003") FrameTimerManager.getInstance("default").add(9, 1, new FrameTimeItem.OnTick0(AnimalPlayer.SetSkillIsAttacking), null, -1);
            base.disposeObject();
            // Cancels the count-0 timer that play registered, so disposeObject is not scheduled
            // again.
            FrameTimerManager.getInstance("default").remove(new FrameTimeItem.OnTick0(disposeObject));
            EffectManager.getInstance().returnSkillEffect(this);
        }
    }
}
