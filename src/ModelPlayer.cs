/*
 * Shows a UserPlayer as a display model under a given parent object. init discards any earlier
 * model, creates a fresh UserPlayer and starts loading it. When loading finishes, updateModel
 * reparents and places the avatar, applies appearance data stored meanwhile by updateBody(UsData),
 * and fires the caller's callback once. After that, updateBody applies new data at once. The
 * weapon helpers poll the default frame timer until a weapon and an animation control exist, then
 * play an action with the weapon in hand.
 */
using UnityEngine;
using System;
using AssemblyCSharp;

public class ModelPlayer
{
    private GameObject _parent;
    private UserPlayer playerModel = null;
    public UsData modelData = null;
    private Vector3 _position;
    private Vector3 _angle;
    private float _scale;
    private int _aciton;
    /// <summary>
    /// Shared by init, updateModel and updateBody; init resets it to false, and the first
    /// updateModel sets it to true.
    /// </summary>
    private bool isFinishLoad;
    private UsData usData;
    public LoadCallback _loadCallback = null;
    public delegate void LoadCallback();

    public ModelPlayer()
    {
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="parent">父节点</param>
    /// <param name="position">位置</param>
    /// <param name="data">响应数据结构</param>
    public void init(GameObject parent, Vector3 position, Vector3 angle, UsData data, LoadCallback loadCallBack = null, float scale=1.5f)
    {
        _parent = parent;
        _position = position;
        _angle = angle;
        _scale = scale;
        _loadCallback = loadCallBack;

        // The caller's UsData object itself is stored and has its space_id and enable_Alpha
        // changed.
        modelData = data;
        modelData.space_id = PlayerData.getInstance().data.space_id;
        isFinishLoad = false;
        // Cleared so that appearance data stored for an earlier model is not applied to the new
        // one.
        usData = null;
        modelData.enable_Alpha = false;
        // Destroys the previous model's avatar before a new UserPlayer replaces it.
        if (playerModel != null && playerModel.avatar != null)
        {
            UnityEngine.Object.Destroy(playerModel.avatar);
        }
        playerModel = new UserPlayer();
        playerModel.SetDataByModelPlayer(modelData);
        playerModel.loadCallback = updateModel;
        playerModel.loadBody();
        playerModel.setShadowVisible(false);
    }

    /// <summary>
    /// 设置模型显示
    /// </summary>
    void updateModel()
    {
        // When the parent is gone the avatar is destroyed and updateModel returns before marking
        // loading finished or firing the callback.
        if (_parent == null)
        {
            UnityEngine.Object.Destroy(this.Avatar);
            return;
        }
        // Data stored by updateBody during the first load is applied once, here; the reload it
        // starts calls back into updateModel, which must not apply it again.
        bool applyData = !isFinishLoad && usData != null;
        isFinishLoad = true;
        playerModel.modelRemoveAllTimeFrame();
        playerModel.setShadowVisible(false);
        playerModel.setPerformanceVisible(3);
        Avatar.layer = _parent.layer;
        Avatar.transform.parent = _parent.transform;
        // The scale comes from init, 1.5 by default.
        Avatar.transform.localScale = Vector3.one * _scale;
        Avatar.transform.localPosition = _position;
        Avatar.transform.localEulerAngles = _angle;
        if (applyData)
        {
            updateBody();
        }
        // Fired once and then cleared, so reloads started later by updateBody do not fire it
        // again.
        if (_loadCallback != null)
        {
            _loadCallback();
            _loadCallback = null;
        }
    }

    public void updateBody(UsData data)
    {
        usData = data;
        // Before loading ends only the data is stored; updateModel applies it once loading finishes.
        if (isFinishLoad)
        {
            updateBody();
        }
    }

    /// <summary>
    /// 检查Avatar状态
    /// </summary>
    void check()
    {
        if (Avatar != null && _parent != null)
        {
            if (Avatar.transform.parent != _parent.transform)
            {
                Avatar.transform.parent = _parent.transform;
                // When the avatar has moved under another parent it is put back, but with a scale
                // of 100 rather than the scale given to init.
                Avatar.transform.localScale = new Vector3(100, 100, 100);
                Avatar.transform.localPosition = _position;
                Avatar.transform.localEulerAngles = _angle;
                playerModel.setShadowVisible(false);
            }
        }
        // An avatar left with no parent or sitting under the thing layer is destroyed.
        if (Avatar != null && (Avatar.transform.parent == null || Avatar.transform.parent == DataUtils.getThingGo.transform))
            UnityEngine.Object.Destroy(Avatar);
    }

    /// <summary>
    /// 更改外观
    /// </summary>
    private void updateBody()
    {
        // With no stored data there is nothing to apply.
        if (usData == null) return;
        usData.enable_Alpha = false;
        playerModel.SetDataByModelPlayer(usData);
        playerModel.updateBody();
    }

    public void setActive(bool show)
    {
        if (playerModel != null && playerModel.avatar != null)
        {
            playerModel.avatar.SetActive(show);
        }
    }

    public void setAction(int action)
    {
        if (playerModel != null && playerModel.animationControl != null)
            playerModel.animationControl.SetAction(action, 1, false);
    }

    public void setActionOnArea(int action)
    {
        if (playerModel != null && playerModel.animationControl != null)
        {
            playerModel.animationControl.SetAction(action, 1, false);
        }
    }

    public void showWeapon(int action)
    {
        _aciton = action;
        // Stores the action and polls checkCanPlayWeapon on the default timer.
        FrameTimerManager.getInstance("default").add(3, 0, checkCanPlayWeapon);
    }
    void checkCanPlayWeapon()
    {
        if (playerModel != null && playerModel.animationControl != null && playerModel.weapon != null)
        {
            // The poll removes itself only once the animation control and the weapon both exist.
            FrameTimerManager.getInstance("default").remove(checkCanPlayWeapon);
            setActionWithWeapen(_aciton);
        }
    }
    public void setActionWithWeapen(int action)
    {
        if (playerModel != null && playerModel.animationControl != null && playerModel.weapon != null)
        {
            // Puts the weapon on the hand point with zero offset and unit scale before the action
            // plays.
            playerModel.weapon.transform.parent = (playerModel)._weapon_hand_p;
            playerModel.weapon.transform.localScale = new Vector3(1, 1, 1);
            playerModel.weapon.transform.localPosition = Vector3.zero;
            playerModel.weapon.transform.localRotation = new Quaternion(0, 0, 0, 0);
            playerModel.animationControl.SetAction(action, 1, false);
            // Schedules onFrame on the default timer, which makes the avatar active.
            FrameTimerManager.getInstance("default").add(10, 0, onFrame);
        }
    }
    public GameObject Avatar
    {
        get
        {
            // Requires init to have run, since playerModel is read without a null check.
            return playerModel.avatar;
        }
    }
    public void onFrame()
    {
        setActive(true);
    }
    private void onDelayToAttack()
    {
        // Takes itself off the timer before replaying the stored action; setActionWithWeapen does
        // nothing until the weapon exists.
        FrameTimerManager.getInstance("default").remove(onDelayToAttack);
        setActionWithWeapen(_aciton);
    }

    public GameObject GetWeapen()
    {
        if (playerModel == null) return null;
        return playerModel.weapon;
    }

    /// <summary>
    /// 释放
    /// </summary>
    public void dispose()
    {
        // Disposes the current UserPlayer if one was created.
        if (playerModel != null) playerModel.dispose();
    }
}
