/*
 * Runs a multi-step boss cutscene inside one effects bundle. After a black fade-in it loads the
 * effects root, then the boss, and places the boss and a clone of the player's character on named
 * anchors inside that root, with the player's career choosing the clone's anchors. Drama popups
 * "19-1", "19-2" and "28" play in turn: each onPlayEnd drives the next step through delay-1
 * timers, while a separate timer changes the boss animation during the second. onEnd destroys the
 * effects root, which by then holds the boss and the clone, and calls onOver; dispose cleans up
 * without calling it.
 */
using System;
using UnityEngine;
using AssemblyCSharp;

public class DramaExeBoss_1 : IExeAction
{
    public UIEventListener.VoidDelegate onOver;
    UISprite bg;
    GameObject effectObj;
    GameObject modelObj;
    GameObject bossObj;
    public void start()
    {
        GlobalVar.isDramaing = true;
        GlobalVar.player.stopWalking();
        DramaExeFuben0.currentExe = this;

        bg = UICreate.createUISprite(DataUtils.getMainUIGo, "black_bg", 0, 0, onMask);
        bg.depth = -1;
        bg.SetDimensions(Screen.width / GlobalVar.scaleRatio + 200, Screen.height / GlobalVar.scaleRatio + 200, 1f);
        bg.alpha = 0.01f;
        // The effects bundle is requested only when this fade to full black finishes.
        TweenAlpha.Begin(bg.gameObject, 1, 1).AddOnFinished(onAlphaFinish);

        ExpProgress.getInstance().gameObject.SetActive(false);

        AppFacade.getInstance().SendNotification("hideAllMainPanel", 2);
        AppFacade.getInstance().SendNotification("hideNpcHead");
    }

    void onAlphaFinish()
    {
        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("JQ_ALL", "effects/newbie"), loadBodyComplete);
    }

    void loadBodyComplete(LoadParam param)
    {
        // A dispose during the first load releases the bundle and stops the chain before the
        // monster bundle is requested.
        if (disposed)
        {
            LoadManager.getInstance().RemoveResourceNow(param.url);
            return;
        }
        effectObj = GameObject.Instantiate(param.assetbundle.Load("JQ_ALL", typeof(GameObject))) as GameObject;
        effectObj.transform.localScale = Vector3.one;
        effectObj.transform.localPosition = Vector3.zero;
        EffectUitl.resetShader(effectObj.transform);
        LoadManager.getInstance().RemoveResourceNow(param.url);

        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("500000033", "monster"), loadMonsterComplete);
    }

    void loadMonsterComplete(LoadParam param)
    {
        // This also stops when isDramaing has been cleared, which both onEnd and dispose do.
        if (disposed || !GlobalVar.isDramaing) return;
        UnityEngine.Object.Destroy(bg.gameObject);
        UnityEngine.Object.Destroy(bg.gameObject);

        bossObj = GameObject.Instantiate(param.assetbundle.Load("500000033", typeof(GameObject))) as GameObject;
        Transform root = effectObj.transform.Find("action05/cam05_boss/bossCHA");
        bossObj.transform.parent = root;
        bossObj.transform.localRotation = new Quaternion(0, 0, 0, 0);
        bossObj.transform.localScale = Vector3.one;
        bossObj.transform.localPosition = Vector3.zero;

        int career = PlayerData.getInstance().data.career;
        effectObj.AddComponent<UIPanel>();
        // Careers 1, 2 and 3 each pick a camera node; for any other value root stays at the boss
        // anchor.
        if (career == 1)
            root = effectObj.transform.Find("action02/cam02_ZS");
        if (career == 2)
            root = effectObj.transform.Find("action04/cam04_FS");
        if (career == 3)
            root = effectObj.transform.Find("action03/cam03_JK");
        // Activates the camera node's parent group, e.g. action02 for career 1.
        root.parent.gameObject.SetActive(true);

        // Moves the player's own weapon onto the hand bone at _weapon_hand_path[career - 1]
        // (career 1 reads index 0) and zeroes it there before cloning, so the copy holds it;
        // career must be a valid index into that array.
        GlobalVar.player.weapon.transform.parent = GlobalVar.player.self.transform.Find(GlobalVar.player._weapon_hand_path[career - 1]);
        GlobalVar.player.weapon.transform.localRotation = new Quaternion(0, 0, 0, 0);
        GlobalVar.player.weapon.transform.localScale = Vector3.one;
        GlobalVar.player.weapon.transform.localPosition = Vector3.zero;

        modelObj = GameObject.Instantiate(GlobalVar.player.self);
        modelObj.transform.Find("root/root_zhixing/Bip001/Bip001 Pelvis/Bip001 Spine/chibang5").gameObject.SetActive(false);
        modelObj.transform.Find("root/root_zhixing/name").gameObject.SetActive(false);
        modelObj.transform.parent = root.GetChild(1);
        modelObj.transform.localRotation = new Quaternion(0, 0, 0, 0);
        modelObj.transform.localScale = Vector3.one;
        modelObj.transform.localPosition = Vector3.zero;
        modelObj.GetComponent<Animator>().SetInteger("action", 8);

        DramaPopup.play("19-1");
        DramaPopup.instance.onPlayEnd = onSpeakEnd1;
    }

    void onSpeakEnd1(GameObject g)
    {
        bossObj.GetComponent<Animator>().SetInteger("action", 22);
        // Climbs from the clone past root.GetChild(1) and the camera node to the action group
        // activated above, and hides that group.
        modelObj.transform.parent.parent.parent.gameObject.SetActive(false);
        effectObj.transform.Find("action05").gameObject.SetActive(true);
        FrameTimerManager.getInstance("default").add(1, 1, speak2);
    }

    void speak2()
    {
        DramaPopup.play("19-2");
        DramaPopup.instance.onPlayEnd = onSpeakEnd2;
        // bossAttack3 is timed from the start of popup 19-2, so it can switch the boss to action
        // 23 while that popup is still showing; onSpeakEnd2 later sets the same value.
        FrameTimerManager.getInstance("default").add(36, 1, bossAttack3);
    }

    void speak3()
    {
        DramaPopup.play("28");
        DramaPopup.instance.onPlayEnd = onEnd;
    }

    void onSpeakEnd2(GameObject g)
    {
        effectObj.transform.Find("action05").gameObject.SetActive(false);
        effectObj.transform.Find("action06").gameObject.SetActive(true);
        // Second layout: the boss and the clone move to anchors under action06, with the career
        // again choosing the clone's anchor; for other career values the clone shares the boss
        // anchor.
        Transform root = effectObj.transform.Find("action06/cam06_cha/boss_CHA");
        bossObj.transform.parent = root;
        bossObj.transform.localRotation = new Quaternion(0, 0, 0, 0);
        bossObj.transform.localScale = Vector3.one;
        bossObj.transform.localPosition = Vector3.zero;

        int career = PlayerData.getInstance().data.career;
        if (career == 1)
            root = effectObj.transform.Find("action06/cam06_cha/ZS_CHA");
        if (career == 2)
            root = effectObj.transform.Find("action06/cam06_cha/FS_CHA");
        if (career == 3)
            root = effectObj.transform.Find("action06/cam06_cha/JK_CHA");
        modelObj.transform.parent = root;
        modelObj.transform.localRotation = new Quaternion(0, 0, 0, 0);
        modelObj.transform.localScale = Vector3.one;
        modelObj.transform.localPosition = Vector3.zero;
        modelObj.GetComponent<Animator>().SetInteger("action", 9);

        bossObj.GetComponent<Animator>().SetInteger("action", 23);
        FrameTimerManager.getInstance("default").add(1, 1, speak3);
    }

    void onSpeakEnd3(GameObject g)
    {
    }

    void bossAttack3()
    {
        bossObj.GetComponent<Animator>().SetInteger("action", 23);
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
        disposed = true;
        GlobalVar.isDramaing = false;
        // Destroying the effects root also removes the boss and the clone, both parented beneath
        // it by now.
        GameObject.Destroy(effectObj);
        FrameTimerManager.getInstance("default").remove(close);
        // This is removed in case popup 28 ends before bossAttack3's delay of 36 has run out.
        FrameTimerManager.getInstance("default").remove(bossAttack3);
        ExpProgress.getInstance().gameObject.SetActive(true);
        onOver(null);
    }

    bool disposed = false;
    public void dispose()
    {
        // Removes each timer step that may still be queued.
        disposed = true;
        if (bg != null) GameObject.Destroy(bg.gameObject);
        GlobalVar.isDramaing = false;
        GameObject.Destroy(effectObj);
        FrameTimerManager.getInstance("default").remove(close);
        FrameTimerManager.getInstance("default").remove(speak2);
        FrameTimerManager.getInstance("default").remove(speak3);
        FrameTimerManager.getInstance("default").remove(bossAttack3);
        ExpProgress.getInstance().gameObject.SetActive(true);
    }
}
