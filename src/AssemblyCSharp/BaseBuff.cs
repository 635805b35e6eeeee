/*
 * Shows a buff effect on the ground at a chosen Vector2 point, with a rotation picked by effect
 * id. DYHH gets a Z tilt that follows the player's direction, ids in SKILL_SPEC get fixed angles,
 * and all others face the player's way when the effect config has a direction entry, or a fixed
 * side-on angle when it does not. Like its base, it waits for the avatar to load before playing,
 * and disposal returns it to the buff pool.
 */
using System;
using UnityEngine;
namespace AssemblyCSharp
{
    class BaseBuff : BaseEffect
    {
        public int id;
        public BaseBuff(string eId, int sId)
            : base(eId)
        {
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
        public override void play(ThingPlayer self, float scale = 1f, System.Object target = null, float add_time = 0f)
        {
            // A null caster falls back to the global player, whose direction drives the rotation
            // below.
            if (self == null) { self = GlobalVar.player; }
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
                    if (target is Vector2)//选择点的话 
                    {
                        Quaternion quatern;
                        if (eId == SkillConst.DYHH)
                        {
                            // Example: a direction of 30 gives a Z rotation of 120.
                            quatern = Quaternion.Euler(new Vector3(0, 0, self.direction + 90));
                        }
                        else if (SkillConst.SKILL_SPEC.IndexOf(eId) != -1)
                        {
                            quatern = Quaternion.Euler(new Vector3(337, 331, 191));
                        }
                        else
                        {
                            if (_has_deriction)//特效配置是否有direction这项
                            {
                                quatern = Quaternion.Euler(new Vector3(0, -self.direction, 0)) * Direction2D.RIGHT;
                            }
                            else
                            {
                                quatern = Quaternion.Euler(new Vector3(0, -90, 0)) * Direction2D.RIGHT;
                            }
                        }
                        avatar.transform.rotation = quatern;
                        // Point x maps to world x and point y to world z, at height 0.
                        avatar.transform.localPosition = new Vector3(((Vector2)target).x, 0, ((Vector2)target).y);
                        avatar.transform.localScale = new Vector3(scale, scale, scale);
                        avatar.SetActive(true);
                    }
                }
            }
        }
        public override void disposeObject()
        {
            
            base.disposeObject();
            EffectManager.getInstance().returnBaseBuff(this);
        }
    }
}
