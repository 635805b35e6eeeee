/*
 * Flies a projectile from the caster to a target ThingPlayer in the ground plane, stepping it
 * along a LineGenerator on every frame-timer tick. On arrival it either turns back once toward the
 * caster, when the skill config sets pullBack, or it disposes itself and plays the target's hit
 * reaction for skills that are neither self-targeted nor healing. Disposal stops the tick and
 * returns the instance to the arrow pool.
 */
using System;
using UnityEngine;
namespace AssemblyCSharp
{
    class ArrowEffect : BaseEffect
    {
        LineGenerator _lineGenerator;
        Vector2 _tempPoint;
        int _moveSpeed;
        public AttackVO _vo;
        public bool pullBack;

        public ArrowEffect(string eId, int move_speed, AttackVO vo)
            : base(eId)
        {
            _lineGenerator = new LineGenerator();
            _tempPoint = new Vector2();
            // Integer division by 30: 300 gives a step of 10 per tick, and anything under 30 gives
            // 0.
            _moveSpeed = move_speed / 30;
            _vo = vo;
        }
        public override void play(ThingPlayer self, float scale = 1f, System.Object target = null, float add_time = 0f)
        {
            _self = self;
            _target = target;
            _scale = scale;
            // This is read again on every play, because PullBackTheClaw clears it after one return
            // trip.
            pullBack = JsonUtil.getInt(SkillConfig.getConfig(), eId + ".pullBack") == 1;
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
                        ThingPlayer t = (target as ThingPlayer);
                        Quaternion quatern = Quaternion.Euler(new Vector3(0, -self.direction, 0)) * Direction2D.RIGHT;
                        avatar.transform.rotation = new Quaternion(0, 0, 0, 0);
                        avatar.transform.rotation = quatern;
                        avatar.transform.localPosition = new Vector3(self.currentPoint.x, 0, self.currentPoint.y);
                        avatar.transform.localScale = new Vector3(scale, scale, scale);
                        avatar.SetActive(true);
                        _tempPoint = self.currentPoint;
                        _lineGenerator.start(self.currentPoint, t.currentPoint);
                    }
                }
                // The tick starts even for a Vector2 target, which gets no position here, and it
                // keeps running until disposeObject removes it.
                FrameTimerManager.getInstance().add(1, 0, onFrameTimer);
            }
        }
        private void onFrameTimer()
        {
            if (_lineGenerator.hasNext())
            {
                _tempPoint = _lineGenerator.next(_tempPoint, _moveSpeed);
                avatar.transform.localPosition = new Vector3(_tempPoint.x, 0, _tempPoint.y);
            }
            else
            {
                terminate();
            }
        }
        private void terminate()
        {
            // While the claw is heading back, PullBackTheClaw returns true and the arrow keeps
            // ticking along the new line.
            if (avatar != null && !PullBackTheClaw())
            {
                // Disposal does not clear _vo, so the target id can still be read below.
                disposeObject();
                AnimalPlayer animalPlayer = ThingUtil.getThingById(_vo.targetsOne) as AnimalPlayer;
                if (animalPlayer != null)  // 找不到 animalPlayer 就不管了
                {
                    if (SkillUtil.aSelf(_vo.skillType)) //对自己有效的，不管了，由manager去统一管理
                    {
                    }
                    else if (SkillUtil.aGain(_vo.skillType)) //是治疗
                    {
                        //由manager去统一管理
                    }
                    else //播动作
                    {
                        FightPlay.getInstance().playAttacked(_vo, animalPlayer);
                    }
                }
            }
        }

        private bool PullBackTheClaw()
        {
            // The original target must be an AnimalPlayer. The return line starts from where that
            // target stands now, not from where the arrow stopped.
            if (!pullBack) return false;
            AnimalPlayer animalPlayer = _target as AnimalPlayer;
            if (animalPlayer != null)
            {
                pullBack = false;
                _lineGenerator.start(animalPlayer.currentPoint, _self.currentPoint);
                return true;
            }
            else return false;
        }

        public override void disposeObject()
        {
            base.disposeObject();
            avatar.SetActive(false);
            FrameTimerManager.getInstance().remove(onFrameTimer);
            EffectManager.getInstance().returnArrowEffect(this);
        }
    }
}
