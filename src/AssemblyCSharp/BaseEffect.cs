/*
 * Base of the pooled fight effects: it holds an effect id, a GameObject avatar cloned from a
 * per-id template in EffectManager.effectAvatarPool, and per-id settings read from the effect
 * config. When no template exists, the constructor starts an asset load. loadBodyComplete then
 * stores the template, clones the avatar, replays any play that arrived too early and fires a
 * one-shot callBack. Subclasses override play to place the avatar, and they extend disposeObject,
 * which hides and detaches the avatar and drops player references, to return the instance to its
 * pool.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
    public class BaseEffect
    {
        public string eId;
        public GameObject avatar;
        public GameObject avator_clone;

        protected ThingPlayer _self;
        protected System.Object _target;
        protected float _scale;

        /// <summary>
        /// Fired once after this effect's avatar finishes loading and then cleared; owners set it
        /// when they must wait for the load.
        /// </summary>
        public VoidCallback callBack;

        /// <summary>
        /// Placement mode taken from the config's hang entry; each subclass decides what its values
        /// mean.
        /// </summary>
        protected int hang = 0;
        protected bool _loadToPlay = false;       //等待加载模型完成后立即播放

        /// <summary>
        /// Disposal delay in timer frames, 45 unless the config has a time entry.
        /// </summary>
        public int recovery = 0;

        protected bool _has_deriction = false;
        protected float _add_time = 0f;

        protected string hangPath = null;
        public BaseEffect(string eId)
        {
            this.eId = eId;
            recovery = 45;
            // A template already pooled for this id is cloned right away, so only the first effect
            // of an id loads the asset.
            if (EffectManager.getInstance().effectAvatarPool.ContainsKey(eId) && EffectManager.getInstance().effectAvatarPool[eId] != null)
            {
                if (avatar == null)
                {
                    avatar = UnityEngine.Object.Instantiate(EffectManager.getInstance().effectAvatarPool[eId]);
                }
                avatar.SetActive(false);
                EffectUitl.resetShader(avatar.transform);

                if(_loadToPlay) {
                    play(this._self, this._scale, this._target, this._add_time);
                }
            }
            else
            {
                this.loadBody();
            }

            Dictionary<string, object> effectConfig = JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("effect"), eId) as Dictionary<string, object>;
            if (effectConfig != null)
            {
                if (effectConfig.ContainsKey("time"))
                {
                    recovery = JsonUtil.getInt(effectConfig, "time");
                }
                if (effectConfig.ContainsKey("direction"))
                {
                    _has_deriction = true;
                }
                if (effectConfig.ContainsKey("hang"))
                {
                    hang = JsonUtil.getInt(effectConfig, "hang");
                }
                if (effectConfig.ContainsKey("hangPath"))
                {
                    hangPath = JsonUtil.getString(effectConfig, "hangPath");
                }
            }
        }

        protected virtual void loadBody()
        {
            LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(eId, "effects/fight"), loadBodyComplete, null, null, null, 2);
        }

        protected virtual void loadBodyComplete(LoadParam param)
        {
            if (!EffectManager.getInstance().effectAvatarPool.ContainsKey(eId) || EffectManager.getInstance().effectAvatarPool[eId] == null)
            {
                // Only the first completed load of an id becomes the template; it stays inactive,
                // and later effects clone it.
                EffectManager.getInstance().effectAvatarPool[eId] = UnityEngine.Object.Instantiate(param.assetbundle.Load(eId, typeof(GameObject))) as GameObject;
                EffectManager.getInstance().effectAvatarPool[eId].SetActive(false);
            }
            avatar = UnityEngine.Object.Instantiate(EffectManager.getInstance().effectAvatarPool[eId]);
            avatar.SetActive(false);
            EffectUitl.resetShader(avatar.transform);
            // Replays a play call that came before the avatar existed, using the arguments it
            // stored; callBack runs after that.
            if (_loadToPlay)
            {
                play(_self, _scale, _target, _add_time);
            }
            if (callBack != null)
            {
                callBack();
                callBack = null;
            }
            // The loaded bundle's resource is released once the template exists.
            LoadManager.getInstance().removeResource(UrlManager.ModelPath(eId, "effects/fight"));
        }

        public virtual void play(ThingPlayer self, float scale = 1f, System.Object target = null, float add_time = 0f)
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
                        avatar.transform.localPosition = new Vector3(t.currentPoint.x, t.currentPoint.y, 0);
                        avatar.SetActive(true);
                    }
                }
            }
        }
        public virtual void disposeObject()
        {
            // The player's attackEffect is cleared only if it still points here, so a newer effect
            // on the same player is kept.
            if (_self != null && _self.attackEffect == this) _self.attackEffect = null;
            _self = null;
            _target = null;
            if (avatar != null)
            {
                // Detaching keeps the hidden avatar from following its former parent while it
                // waits in the pool.
                avatar.transform.parent = null;
                avatar.SetActive(false);
            }
            if (avator_clone != null)
            {
                avator_clone.transform.parent = null;
                avator_clone.SetActive(false);
            }
            // A load that finishes after disposal will not play this effect.
            _loadToPlay = false;
        }
    }
}
