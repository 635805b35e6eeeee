/*
 * Shows the boss inside its own UI panel: a black sprite fades in, the boss bundle loads, and the
 * boss is placed scaled and turned in a container. A second black sprite then fades out to reveal
 * it before drama popup "19" plays. Everything is built under that one container, so destroying it
 * in onEnd or dispose removes the boss and both sprites together. After onEnd a timer calls over,
 * which invokes onOver and resets player and global state.
 */
using System;
using UnityEngine;
using AssemblyCSharp;

public class DramaExeBoss2 : IExeAction
{
    /// <summary>
    /// Delegate resolves to the nested parameterless type declared at the end of the class, not to
    /// System.Delegate.
    /// </summary>
    public Delegate onOver;
    GameObject container;
    public void start()
    {
        DramaExeFuben0.currentExe = this;

        GlobalVar.isDramaing = true;
        GlobalVar.player.stopWalking();

        container = UICreate.createGameObject(DataUtils.getMainUIGo, 0, 0);
        container.AddComponent<UIPanel>().depth = 10;

        var bg = UICreate.createUISprite(container, "black_bg", 0, 0, onMask);
        bg.depth = -1;
        bg.SetDimensions(Screen.width / GlobalVar.scaleRatio + 200, Screen.height / GlobalVar.scaleRatio + 200, 1f);
        bg.alpha = 0.01f;
        TweenAlpha.Begin(bg.gameObject, 1, 1).AddOnFinished(onAlphaFinish);

        AppFacade.getInstance().SendNotification("hideAllMainPanel", 2);
        ExpProgress.getInstance().gameObject.SetActive(false);
    }

    void onAlphaFinish()
    {
        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("boss_zs", "effects/newbie"), loadBodyComplete);
    }

    void loadBodyComplete(LoadParam param)
    {
        // Destroyed Unity objects compare equal to null, so a load that finishes after dispose or
        // onEnd builds nothing.
        if (container == null) return;
        GameObject bossObj = GameObject.Instantiate(param.assetbundle.Load("boss_zs", typeof(GameObject))) as GameObject;
        bossObj.transform.parent = container.transform;
        bossObj.transform.localScale = Vector3.one * 3.3f;
        bossObj.transform.localPosition = new Vector3(74, -833, -500);
        bossObj.transform.Rotate(new Vector3(0, -180f, 0));
        bossObj.GetComponent<Animator>().SetInteger("action", 0);
        EffectUitl.resetShader(bossObj.transform);

        // A second full-screen black sprite at z -960 covers the boss; the tween fades it to 0
        // over one second, and the popup starts only when that tween ends.
        var bg = UICreate.createUISprite(container, "black_bg", 0, 0, onMask);
        bg.SetDimensions(Screen.width / GlobalVar.scaleRatio + 200, Screen.height / GlobalVar.scaleRatio + 200, 1f);
        bg.transform.localPosition = new Vector3(0f, 0, -960);
        TweenAlpha.Begin(bg.gameObject, 1, 0).AddOnFinished(onAlphaFinish2);
    }

    void onAlphaFinish2()
    {
        DramaPopup.play("19");
        DramaPopup.instance.onPlayEnd = onEnd;
    }

    void onMask(GameObject g)
    {
    }

    void onEnd(GameObject g)
    {
        // This returns early if dispose has already destroyed the container.
        if (container == null) return;
        GlobalVar.isDramaing = false;
        GameObject.Destroy(container);
        ExpProgress.getInstance().gameObject.SetActive(true);
        // over runs once after a delay of 50; dispose removes it if it is still queued.
        FrameTimerManager.getInstance("default").add(50, 1, over);
    }

    public void dispose()
    {
        GameObject.Destroy(container);
        if (NpcTalkPopup.instance != null) NpcTalkPopup.instance.destroy();
        ExpProgress.getInstance().gameObject.SetActive(true);
        FrameTimerManager.getInstance("default").remove(over);
        GlobalVar.isDramaing = false;
        GlobalVar.isMovingCam = false;
        // Rebuilds the player's 2D point from the avatar's local x and z, dropping height, then
        // calls updateSceneXY; over repeats the same reset.
        GlobalVar.player._currentPoint = new Vector2(GlobalVar.player.avatar.transform.localPosition.x, GlobalVar.player.avatar.transform.localPosition.z);
        GlobalVar.player.updateSceneXY();
        GlobalVar.hooking = false;
        HookControl.Instance.isPause = false;
    }

    private void over()
    {
        // This is invoked with no arguments, so it must be set by the caller.
        onOver();
        GlobalVar.isDramaing = false;
        GlobalVar.isMovingCam = false;
        GlobalVar.player._currentPoint = new Vector2(GlobalVar.player.avatar.transform.localPosition.x, GlobalVar.player.avatar.transform.localPosition.z);
        GlobalVar.player.updateSceneXY();
        GlobalVar.hooking = false;
        HookControl.Instance.isPause = false;
    }

    public delegate void Delegate();
}
