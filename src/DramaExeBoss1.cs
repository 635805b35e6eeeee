/*
 * Plays a boss cutscene: a full-screen black sprite fades in, the boss bundle loads, and the boss
 * is shown while drama popup "35" plays. The scene ends when the popup finishes or when a
 * frame-timer fallback fires, whichever comes first, and onEnd cancels the other path. start
 * raises the global drama and hooking flags and pauses HookControl; onEnd or dispose restores
 * them. onOver fires last, from a second short timer.
 */
using System;
using UnityEngine;
using AssemblyCSharp;

public class DramaExeBoss1 : IExeAction
{
    public UIEventListener.VoidDelegate onOver;
    UISprite bg;
    GameObject bossObj;
    public void start()
    {
        GlobalVar.isDramaing = true;
        GlobalVar.player.stopWalking();
        DramaExeFuben0.currentExe = this;

        bg = UICreate.createUISprite(DataUtils.getMainUIGo, "black_bg", 0, 0, onMask);
        bg.depth = -1;
        // The size is the screen size divided by scaleRatio plus a 200 margin on each axis, so the
        // sprite overshoots the edges; e.g. a width of 1280 at ratio 1 gives 1480.
        bg.SetDimensions(Screen.width / GlobalVar.scaleRatio + 200, Screen.height / GlobalVar.scaleRatio + 200, 1f);
        bg.alpha = 0.01f;
        // The boss bundle is requested only after this one-second fade to full alpha ends.
        TweenAlpha.Begin(bg.gameObject, 1, 1).AddOnFinished(onAlphaFinish);
        
        ExpProgress.getInstance().gameObject.SetActive(false);

        AppFacade.getInstance().SendNotification("hideAllMainPanel", 2);
        AppFacade.getInstance().SendNotification("hideNpcHead");
        GlobalVar.hooking = true;
        HookControl.Instance.isPause = true;
    }

    void onAlphaFinish()
    {
        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("boss_zs", "effects/newbie"), loadBodyComplete);
    }

    void loadBodyComplete(LoadParam param)
    {
        // If dispose ran during the load, the bundle is released and nothing is built.
        if (disposed)
        {
            LoadManager.getInstance().RemoveResourceNow(param.url);
            return;
        }
        UnityEngine.Object.Destroy(bg.gameObject);
        
        bossObj = GameObject.Instantiate(param.assetbundle.Load("boss_zs", typeof(GameObject))) as GameObject;
        bossObj.transform.localScale = Vector3.one;
        bossObj.transform.localPosition = Vector3.zero;
        bossObj.GetComponent<Animator>().SetInteger("action", 2);
        EffectUitl.resetShader(bossObj.transform);
        LoadManager.getInstance().RemoveResourceNow(param.url);

        // Fallback: close runs once after a delay of 150 and ends the scene only if the NPC talk
        // popup is still open.
        FrameTimerManager.getInstance("default").add(150, 1, close);

        DramaPopup.play("35");
        DramaPopup.instance.onPlayEnd = onEnd;
    }

    void onMask(GameObject g)
    {
    }

    void close()
    {
        if (NpcTalkPopup.instance != null)
        {
            NpcTalkPopup.instance.destroy();
            onEnd(null);
        }
    }

    void onEnd(GameObject g)
    {
        GlobalVar.hooking = false;
        GlobalVar.isDramaing = false;
        HookControl.Instance.isPause = false;
        GameObject.Destroy(bossObj);
        // This stops a later close from calling onEnd a second time.
        FrameTimerManager.getInstance("default").remove(close);
        FrameTimerManager.getInstance("default").add(10, 1, playEffect);
        ExpProgress.getInstance().gameObject.SetActive(true);
    }

    void playEffect()
    {
        AppFacade.getInstance().SendNotification("sBossLastHit");
        // onOver must be set before start; it receives null.
        onOver(null);
    }

    bool disposed = false;
    public void dispose()
    {
        disposed = true;
        if (bg != null) GameObject.Destroy(bg.gameObject);
        GlobalVar.hooking = false;
        GlobalVar.isDramaing = false;
        HookControl.Instance.isPause = false;
        GameObject.Destroy(bossObj);
        FrameTimerManager.getInstance("default").remove(close);
        FrameTimerManager.getInstance("default").remove(playEffect);
        ExpProgress.getInstance().gameObject.SetActive(true);
    }
}
