/*
 * Combines one main action effect with a number of secondary action effects that hang from its
 * sub01, sub02 and following children, and are shown, timed and disposed as one group. Play waits
 * until every part's avatar has loaded, using each part's callBack to re-enter through
 * loadedToPlay. It then places the group at the caster, the target or the attack's target point.
 * Disposal passes each part back to the action-effect pool and the group itself to its own pool,
 * from which reuse takes fresh parts.
 */
using System;
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;

class CombineActionEffect
{
    public string eId1;
    public ActionEffect actionEffect1;

    protected int _add_count;

    protected ThingPlayer _self;
    protected System.Object _target;
    protected float _scale;

    /// <summary>
    /// 0 places the group at the caster; any other value places it at the target.
    /// </summary>
    private int _position;

    public List<ActionEffect> actionEffectList = new List<ActionEffect>();

    protected int hang = 0;
    protected bool _loadToPlay = false;       //等待加载模型完成后立即播放

    public int recovery = 0;

    protected bool _has_deriction = false;
    protected float _add_time = 0f;

    protected string hangPath = null;
    public AttackVO _vo;

    public CombineActionEffect(string eId1, string eId2, int add_count, int position = 0, AttackVO vo = null)
    {
        this.eId1 = eId1;
        _add_count = add_count;
        _position = position;
        _vo = vo;

        // Parts created here may still be loading their avatars when play is called.
        actionEffect1 = EffectManager.getInstance().createActionEffect(eId1);
        for (int i = 0; i < add_count; ++i)
        {
            actionEffectList.Add(EffectManager.getInstance().createActionEffect(eId2));
        }

        recovery = 45;

        // Settings are read for the main id only, so the secondary effects' own configs do not
        // affect the group's placement or timing.
        Dictionary<string, object> effectConfig = JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("effect"), eId1) as Dictionary<string, object>;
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

    /// <summary>
    /// Readies a pooled group for another use: its parts went back to the action effect pool when
    /// it was disposed, so it takes them anew, of this use's second id and count.
    /// </summary>
    public void reuse(string eId2, int add_count, int position)
    {
        _add_count = add_count;
        _position = position;
        actionEffect1 = EffectManager.getInstance().createActionEffect(eId1);
        actionEffectList.Clear();
        for (int i = 0; i < add_count; ++i)
        {
            actionEffectList.Add(EffectManager.getInstance().createActionEffect(eId2));
        }
    }

    public void play(ThingPlayer self, float scale = 1f, System.Object target = null, float add_time = 0f)
    {
        _self = self;
        _target = target;
        _scale = scale;
        _add_time = add_time;

        // Each part's load completion calls loadedToPlay. Parts that are already loaded never fire
        // it, which is why the check there looks at every avatar.
        if (!actionEffect1.avatar || actionEffectList.Exists(e => !e.avatar))
        {
            actionEffect1.callBack = loadedToPlay;
            for (int i = 0; i < _add_count; ++i)
            {
                actionEffectList[i].callBack = loadedToPlay;
            }
            _loadToPlay = true;
        }
        else
        {
            _loadToPlay = false;
            // Reading actionEffectList[0] assumes there is at least one secondary effect.
            if (actionEffect1.avatar == null || actionEffectList[0].avatar == null || self == null || self.avatar == null)
            {
                disposeObject();
                return;
            }

            Vector2 p;
            if (_position == 0)
            {
                p = self.currentPoint;
            }
            else {
                ThingPlayer thp = target as ThingPlayer;
                // A target that is not a ThingPlayer falls back to the attack's target point,
                // which needs _vo.
                if (thp == null) p = _vo.targetPoint;
                else p = thp.currentPoint;
            }
            Quaternion quatern;
            if (_has_deriction)                 {
                quatern = Quaternion.Euler(new Vector3(0, -self.direction, 0)) * Direction2D.RIGHT;
            }
            else
            {
                quatern = Quaternion.Euler(new Vector3(0, -90, 0)) * Direction2D.RIGHT;
            }
            if (hang == 0)
            {
                actionEffect1.avatar.transform.rotation = quatern;
                actionEffect1.avatar.transform.localPosition = new Vector3(p.x, 0, p.y);
                actionEffect1.avatar.transform.localScale = Vector3.one;

                for (int i = 0; i < _add_count; ++i)
                {
                    // The child name is plain concatenation: i = 0 gives sub01, and i = 9 gives
                    // sub010.
                    actionEffectList[i].avatar.transform.parent = actionEffect1.avatar.transform.Find("sub0" + (i + 1));
                    actionEffectList[i].avatar.transform.localEulerAngles = Vector3.zero;
                    actionEffectList[i].avatar.transform.localPosition = Vector3.zero;
                }
            }

            // Parts are shown only after placement; with a hang other than 0, they are shown
            // wherever they already are.
            for (int i = 0; i < _add_count; ++i)
            {
                actionEffectList[i].avatar.SetActive(true);
            }
            actionEffect1.avatar.SetActive(true);

            if (recovery > 0)
            {
                // Example: recovery 45 and add_time 1 give 75 timer frames before the whole group
                // is disposed.
                FrameTimerManager.getInstance().add(recovery + (int)(add_time * 30f), 0, disposeObject);
            }
        }
    }

    protected void GetOffEffectFromSelf()
    {
        actionEffect1.avatar.transform.parent = null;
    }

    protected void loadedToPlay()
    {
        // Returns early until the main part and every secondary part have avatars, so only the
        // last load to finish starts play. Callbacks are cleared first so that later loads do not
        // replay it.
        if (actionEffect1.avatar != null)
        {
            for (int i = 0; i < _add_count; ++i)
            {
                if (actionEffectList[i].avatar == null)
                {
                    return;
                }
                actionEffectList[i].callBack = null;
            }
            actionEffect1.callBack = null;
            this.play(_self, _scale, _target, _add_time);
        }
    }

    public void disposeObject()
    {
        this._self = null;
        this._target = null;
        // Each part's own disposal hides it, cancels its timer and returns it to the action-effect
        // pool.
        actionEffect1.disposeObject();
        for (int i = 0; i < _add_count; ++i)
        {
            actionEffectList[i].disposeObject();
        }
        FrameTimerManager.getInstance().remove(disposeObject);
        EffectManager.getInstance().returnCombineActionEffect(this);
    }

    public void destroy()
    {

    }
}
