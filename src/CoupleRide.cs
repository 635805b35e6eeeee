/*
 * Shows wedding visuals for players. Per-user instances, cached by id through getInstance, attach
 * a mount and a body model to a player's avatar, and one global instance plays the wedding
 * cutscene. cruise picks assets by type and chains loads through completion callbacks, and stop
 * shows the avatar's own parts again and drops the cache entry. playEffect loads the cutscene; its
 * callback hides the scene roots and then loads the NPC, husband and wife, which are parented
 * under the cutscene object. Frame-timer callbacks move the couple, and dispose tears the cutscene
 * down and shows the hidden roots again.
 */
using UnityEngine;
using System;
using AssemblyCSharp;
using Proto;
using System.Collections.Generic;

public class CoupleRide {
    private GameObject mount;
    private GameObject model;               //玩家的模型
    private GameObject husband;             //丈夫的botbody
    private GameObject wife;                //妻子的botbody
    private AnimatorControl husAniCon;
    private AnimatorControl wifeAniCon;
    private int type;
    private long userId;
    private GameObject parent;               //玩家的模型父级
    private GameObject thing;
    private GameObject map;
    private GameObject mainUI;
    private GameObject effect;              //婚礼动画
    /// <summary>
    /// Set by playEffect and cleared by dispose, so only one cutscene can run at a time.
    /// </summary>
    public static CoupleRide instance;

    /// <summary>
    /// One CoupleRide per user id; getInstance adds entries and stop removes them.
    /// </summary>
    private readonly static Dictionary<long, CoupleRide> dic = new Dictionary<long, CoupleRide>();
    private int i = 0;
    /// <summary>
    /// Step counters for lerp1 and lerp2; they live on the instance, so they keep counting across
    /// calls.
    /// </summary>
    private int l1 = 0;
    private int l2 = 0;
    public CoupleRide(long id) {
        this.userId = id;
    }

    public CoupleRide() { }

    /// <summary>
    /// Repeats the last requested type; on a new instance type is 0, which loads nothing.
    /// </summary>
    public void cruise() {
        cruise(type);
    }

    public void cruise(int type) {
        this.type = type;
        // A mount or model that already exists means the load has already run, so a second call
        // does not stack duplicates.
        if (mount != null || model != null) return;
        ThingPlayer thingPlayer = ThingUtil.getThingById(userId);
        if (thingPlayer == null || thingPlayer.avatar == null) return;
        // The avatar becomes the parent for the mount and the object whose children showBody
        // toggles.
        parent = thingPlayer.avatar;
        // Type 1 loads only the body; type 2 loads the mount first and its callback then loads the
        // body. Any other type only stores the type.
        if (type == 1)
            LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("jiehun", "roles"), loadBodyComplete, null, null, null, 2);
        else if (type == 2) { //坐骑
            LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("huaxhe", "mounts"), loadMountComplete, null, null, null, 2);

        }
    }

    /// <summary>
    /// showBody(true) also destroys the mount, and removing the cache entry makes the next
    /// getInstance for this id create a fresh object.
    /// </summary>
    public void stop() {            //显示角色身上的东西
        if (this.parent != null) showBody(true);
        CoupleRide.dic.Remove(userId);
    }

    private void loadMountComplete(LoadParam param) {
        mount = UnityEngine.Object.Instantiate(param.assetbundle.Load("huaxhe", typeof(GameObject))) as GameObject;
        // Parenting first and then resetting the local transform puts the mount exactly at the
        // avatar's origin, facing its way.
        mount.transform.parent = parent.transform;
        mount.transform.localRotation = new Quaternion();
        mount.transform.localScale = Vector3.one;
        mount.transform.localPosition = Vector3.zero;
        mount.animation.Play("walk");
        EffectUitl.resetShader(mount.transform);
        // The bundle is released once its object has been instantiated; the body load is chained
        // only after the mount is in place.
        LoadManager.getInstance().removeResource(param.url);
        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("jiehun", "roles"), loadBodyComplete, null, null, null, 2);
    }

    private void loadBodyComplete(LoadParam param) {
    }

    private void loadNpcComplete(LoadParam param) {
        GameObject npc = UnityEngine.Object.Instantiate(param.assetbundle.Load("801050021", typeof(GameObject))) as GameObject;
        // The NPC goes under the cutscene's "yueLao" child, which exists because this load is
        // started only after effect is created.
        npc.transform.parent = effect.transform.Find("yueLao");
        npc.transform.localRotation = new Quaternion();
        npc.transform.localScale = Vector3.one;
        npc.transform.localPosition = Vector3.zero;
        AnimatorControl ani = new AnimatorControl(npc);
        ani.SetAction(0,1,false);
        LoadManager.getInstance().removeResource(param.url);
    }

    private void loadEffectsCompleted(LoadParam param) {   //预加载动作 
        // GameObject.Find returns only active objects, so these roots must be active when the
        // cutscene loads; dispose reactivates each one it found.
        this.thing = GameObject.Find("Thing");
        this.map = GameObject.Find("map");
        this.mainUI = GameObject.Find("mainUI");
	    this.thing.gameObject.SetActive(false);
        this.map.gameObject.SetActive(false);
        this.mainUI.gameObject.SetActive(false);
        this.effect = UnityEngine.Object.Instantiate(param.assetbundle.Load("jieHunAnimation")) as GameObject;
        this.effect.transform.parent = null;
        this.effect.transform.localScale = Vector3.one;
        this.effect.transform.localPosition = Vector3.zero;
        EffectUitl.resetShader(this.effect.transform);
        // Removing the listener from the cutscene's camera keeps the scene from having a second
        // AudioListener, which Unity expects to be unique.
        AudioListener al = this.effect.transform.FindChild("camAnimationGRP/Main Camera").GetComponent<AudioListener>();
        if (al != null) UnityEngine.Object.Destroy(al);
        LoadManager.getInstance().removeResource(param.url);
        // All three loads start after effect is set, because their callbacks parent the new
        // objects under its children.
        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("801050021", "npc"), loadNpcComplete, null, null, null, 2);
        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(MarryUtil.getHubandSrc(), "roles"), loadHusbandComplete, null, null, null, 2);
        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("xianlv3", "roles"), loadwifeComplete, null, null, null, 2);
    }


    private void loadHusbandComplete(LoadParam param) {
        // The husband sits at x -30 under "zhuJue"; when an animation ends the listener switches
        // him to action 0 through his AnimatorControl.
        husband = UnityEngine.Object.Instantiate(param.assetbundle.Load(MarryUtil.getHubandSrc(), typeof(GameObject))) as GameObject;
        husband.transform.parent = effect.transform.Find("zhuJue");
        husband.transform.localRotation = new Quaternion();
        husband.transform.localScale = Vector3.one;
        husband.transform.localPosition = new Vector3(-30, 0);
        husband.transform.animation.Play("attack");
        husAniCon = new AnimatorControl(husband);
        husband.AddComponent<AnimationListener>().onExitAnimation = ()=>{ husAniCon.SetAction(0,1,false); };
        // The first timer argument is 155, 305, 320 and 500 for the repeated attack, the turn, the
        // cross step and stop0, so they fire in that order.
        FrameTimerManager.getInstance().add(155, 1, () =>
        {
            husband.transform.animation.Play("attack");
        });
        FrameTimerManager.getInstance().add(305, 1, rotate1);
        FrameTimerManager.getInstance().add(320, 1, cross1);
        FrameTimerManager.getInstance().add(500, 1, stop0);
        LoadManager.getInstance().removeResource(param.url);
    }

    private void stop0() { }

    /// <summary>
    /// Starts both turning callbacks at once, so the wife's turn is driven from the husband's
    /// schedule, not from her own load.
    /// </summary>
    private void rotate1() {
        FrameTimerManager.getInstance().add(1, 30, lerp1);
        FrameTimerManager.getInstance().add(1, 30, lerp2);
    }

    /// <summary>
    /// Each call advances t by 1/15: at l1 = 5 the angle is 30 degrees, and Vector3.Lerp clamps t,
    /// so from l1 = 15 on it stays at 90.
    /// </summary>
    private void lerp1() {
        l1++;
        this.husband.transform.localEulerAngles = Vector3.Lerp(Vector3.zero, new Vector3(0, 90),  l1 / 15f);
    }
    private void lerp2() {
        l2++;
        // Mirrors lerp1 toward -90 degrees so the pair turn to face each other.
        this.wife.transform.localEulerAngles = Vector3.Lerp(Vector3.zero, new Vector3(0, -90), l2 / 15f);
    }

    private void loadwifeComplete(LoadParam param) {
        wife = UnityEngine.Object.Instantiate(param.assetbundle.Load("xianlv3", typeof(GameObject))) as GameObject;
        wife.transform.parent = effect.transform.Find("zhuJue");
        wife.transform.localRotation = new Quaternion();
        wife.transform.localScale = Vector3.one;
        // The wife starts at x 75, facing the husband at -30; she schedules only her cross step,
        // since rotate1 turns her.
        wife.transform.localPosition = new Vector3(75, 0);
        wife.transform.animation.Play("attack");
        wifeAniCon = new AnimatorControl(wife);
        wife.AddComponent<AnimationListener>().onExitAnimation = () => { wifeAniCon.SetAction(0, 1, false); };
        FrameTimerManager.getInstance().add(155, 1, () =>
        {
            wife.transform.animation.Play("attack");
        });
        FrameTimerManager.getInstance().add(320, 1, cross2);
        LoadManager.getInstance().removeResource(param.url);
    }

    /**
     * 婚姻动画播放设置为全局,即为静态类比较合理
     */
    public void playEffect(Proto80101401 msg) {
        // Returns while another cutscene is playing; selfData and instance are set before the load
        // so the callbacks can use them.
        if (instance != null) return;
        MarryUtil.selfData = msg;
        CoupleRide.instance = this;
        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("jieHunAnimation", "effects"), loadEffectsCompleted, null, null, null, 2);
    }

    private void cross1() {
        husband.transform.animation.Play("attack");
        // Snaps to x -40 at 90 degrees, the same angle lerp1 ends on.
        husband.transform.localPosition = new Vector3(-40, 0);
        husband.transform.localEulerAngles = new Vector3(0, 90);
    }

    private void cross2() {
        wife.transform.animation.Play("attack");
        // Snaps to x 80 at -90 degrees, matching where lerp2 ends.
        wife.transform.localPosition = new Vector3(80, 0);
        wife.transform.localEulerAngles = new Vector3(0, -90);
    }

    private void action1() {
        husAniCon.SetAction(2, 1, false);
    }

    private void action2() {
    }

    public void dispose() {
        // Clearing instance first lets playEffect start a new cutscene; the null checks cover a
        // dispose before loadEffectsCompleted has found the roots.
        instance = null;
        UnityEngine.Object.Destroy(this.effect);
        if (this.thing != null)  this.thing.gameObject.SetActive(true);
        if (this.map != null) this.map.gameObject.SetActive(true);
        if (this.mainUI != null) this.mainUI.gameObject.SetActive(true);
        MarryUtil.selfData = null;
        FrameTimerManager.getInstance().remove(action1);
        FrameTimerManager.getInstance().remove(action2);
        FrameTimerManager.getInstance().remove(rotate1);
        FrameTimerManager.getInstance().remove(lerp1);
        FrameTimerManager.getInstance().remove(lerp2);
        FrameTimerManager.getInstance().remove(dispose);
    } 

    private void showBody(bool s) {
        // Toggles the avatar's first two children, so the avatar must have at least two.
        this.parent.transform.GetChild(0).gameObject.SetActive(s);
        this.parent.transform.GetChild(1).gameObject.SetActive(s);
        if (s) {
            if (mount != null) UnityEngine.Object.Destroy(mount);
        }
    }

    public static CoupleRide getInstance(long id) {
        // Creates an instance on first request for an id and returns the same one afterwards until
        // stop removes it.
        if (CoupleRide.dic.ContainsKey(id)) return CoupleRide.dic[id];
        CoupleRide.dic[id] = new CoupleRide(id);
        return CoupleRide.dic[id];
    }
 }


/// <summary>
/// Copies the parent's "wait" or "walk" animation onto this object each frame. It plays only when
/// that clip is not already playing, so the clip is not restarted every frame.
/// </summary>
class Action : MonoBehaviour {
    private void Update() {
        if (transform.parent.animation.IsPlaying("wait"))
        {
            if (!transform.animation.IsPlaying("wait"))
            transform.animation.Play("wait");
        }
        else if (transform.parent.animation.IsPlaying("walk"))
        {
            if (!transform.animation.IsPlaying("walk"))
            transform.animation.Play("walk");
        }
    }
  
}
