/*
 * Shows the boss in the first group of the shared effects bundle while drama popup "19" plays.
 * start fades a black sprite in and, without waiting for the fade, loads the effects root and then
 * the boss bundle in sequence; the boss is attached under the action01 anchor once both are
 * loaded. onEnd destroys the effects root and schedules over, which invokes onOver and resyncs the
 * player's 2D position from its avatar. dispose does the same cleanup without calling onOver, and
 * the disposed field makes late load callbacks return.
 */
using System;
using UnityEngine;
using AssemblyCSharp;

public class DramaExeBoss_2 : IExeAction
{
    /// <summary>
    /// This uses the nested parameterless Delegate type declared at the end of the class.
    /// </summary>
    public Delegate onOver;
    GameObject effectObj;
    GameObject boss;
    UISprite bg;
    public void start()
    {
        DramaExeFuben0.currentExe = this;

        GlobalVar.isDramaing = true;
        GlobalVar.player.stopWalking();

        bg = UICreate.createUISprite(DataUtils.getMainUIGo, "black_bg", 0, 0, onMask);
        bg.depth = -1;
        bg.SetDimensions(Screen.width / GlobalVar.scaleRatio + 200, Screen.height / GlobalVar.scaleRatio + 200, 1f);
        bg.alpha = 0.01f;
        // There is no finish callback: the load on the next line runs alongside the fade, and
        // loadMonsterComplete removes the sprite whenever the second bundle arrives.
        TweenAlpha.Begin(bg.gameObject, 1, 1);

        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("JQ_ALL", "effects/newbie"), loadBodyComplete);

        AppFacade.getInstance().SendNotification("hideAllMainPanel", 2);
        ExpProgress.getInstance().gameObject.SetActive(false);
    }

    void loadBodyComplete(LoadParam param)
    {
        // A dispose during the first load stops here, before the boss bundle is requested.
        if (disposed) return;
        effectObj = GameObject.Instantiate(param.assetbundle.Load("JQ_ALL", typeof(GameObject))) as GameObject;
        effectObj.transform.localScale = Vector3.one;
        effectObj.transform.localPosition = Vector3.zero;
        EffectUitl.resetShader(effectObj.transform);
        LoadManager.getInstance().RemoveResourceNow(param.url);

        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("500000033", "monster"), loadMonsterComplete);
    }

    void loadMonsterComplete(LoadParam param)
    {
        if (disposed) return;
        UnityEngine.Object.Destroy(bg.gameObject);
        effectObj.transform.Find("action01").gameObject.SetActive(true);
        boss = GameObject.Instantiate(param.assetbundle.Load("500000033", typeof(GameObject))) as GameObject;
        boss.transform.parent = effectObj.transform.Find("action01/cam01_boss/bossCHA");
        boss.transform.localRotation = new Quaternion(0, 0, 0, 0);
        boss.transform.localScale = Vector3.one;
        boss.transform.localPosition = Vector3.zero;
        boss.GetComponent<Animator>().SetInteger("action", 21);
        
        LoadManager.getInstance().RemoveResourceNow(param.url);
        DramaPopup.play("19");
        DramaPopup.instance.onPlayEnd = onEnd;
    }

    void onMask(GameObject g)
    {
    }

    void onEnd(GameObject g)
    {
        GlobalVar.isDramaing = false;
        GameObject.Destroy(bg);
        GameObject.Destroy(effectObj);
        ExpProgress.getInstance().gameObject.SetActive(true);
        // over runs once after a delay of 50; dispose removes it if it is still queued.
        FrameTimerManager.getInstance("default").add(50, 1, over);
    }

    bool disposed = false;
    public void dispose()
    {
        disposed = true;
        // Destroyed Unity objects compare equal to null, so a sprite already removed in
        // loadMonsterComplete is skipped.
        if (bg != null) GameObject.Destroy(bg.gameObject);
        GameObject.Destroy(effectObj);

        if (NpcTalkPopup.instance != null) NpcTalkPopup.instance.destroy();
        ExpProgress.getInstance().gameObject.SetActive(true);
        FrameTimerManager.getInstance("default").remove(over);
        GlobalVar.isDramaing = false;
        GlobalVar.isMovingCam = false;
        // Rebuilds the player's 2D point from the avatar's local x and z, dropping height, then
        // calls updateSceneXY; over does the same after onOver.
        GlobalVar.player._currentPoint = new Vector2(GlobalVar.player.avatar.transform.localPosition.x, GlobalVar.player.avatar.transform.localPosition.z);
        GlobalVar.player.updateSceneXY();
    }

    private void over()
    {
        onOver();
        GlobalVar.isDramaing = false;
        GlobalVar.isMovingCam = false;
        GlobalVar.player._currentPoint = new Vector2(GlobalVar.player.avatar.transform.localPosition.x, GlobalVar.player.avatar.transform.localPosition.z);
        GlobalVar.player.updateSceneXY();
    }

    public delegate void Delegate();
}
