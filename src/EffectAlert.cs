/*
 * Plays one-shot UI effects one after another through a shared static queue. show queues an id and
 * starts playback only when nothing else is queued. play creates an EffectAlert for the head id,
 * which loads the asset asynchronously and instantiates it under the main UI root at height y. It
 * then registers next and destroy on the default frame timer: next drops the finished head and
 * plays the following id, and destroy removes the object and releases the loaded resource.
 */
using System.Collections.Generic;
using System;
using AssemblyCSharp;

using UnityEngine;

public class EffectAlert
{
    private GameObject effect;
    private String name;

    public void create(string id)
    {
        // Kept so loadBodyComplete can find the asset in the bundle and destroy can release the
        // same path.
        name = id;
        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(id, "effects/mainUI"), loadBodyComplete, null, null, null, 2);
    }

    public void loadBodyComplete(LoadParam param)
    {
        effect = GameObject.Instantiate(param.assetbundle.Load(name, typeof(GameObject))) as GameObject;
        effect.transform.parent = DataUtils.getMainUIGo.transform;
        effect.transform.localScale = Vector3.one;
        effect.transform.localPosition = new Vector3(0, y, 0);
        EffectUitl.resetShader(effect.transform);

        // destroy gets the larger first timer argument (10 against 1), so the next effect can
        // start while this one is still shown.
        FrameTimerManager.getTimer("default").add(10, 1, destroy);
        FrameTimerManager.getTimer("default").add(1, 1, next);
    }

    void next()
    {
        // Guard for an empty queue. Otherwise the head is the effect that just played; if more
        // remain, the new head plays.
        if (lst.Count == 0)
            return;
        lst.RemoveAt(0);
        if (lst.Count == 0)
            return;
        play();
    }

    void destroy()
    {
        GameObject.Destroy(effect);
        LoadManager.getInstance().removeResource(UrlManager.ModelPath(name, "effects/mainUI"));
    }

    /// <summary>
    /// The head is the effect currently playing; entries behind it wait for next.
    /// </summary>
    static List<String> lst = new List<string>();

    public static EffectAlert show(string id)
    {
        lst.Add(id);
        // While another effect is playing the id only waits in the queue, and the caller gets null
        // instead of an instance.
        if (lst.Count > 1)
        {
            return null;
        }
        return play();
    }
    static EffectAlert play()
    {
        EffectAlert alert = new EffectAlert();
        alert.create(lst[0]);
        return alert;
    }

    /// <summary>
    /// Vertical local position applied when the effect is instantiated.
    /// </summary>
    public int y = 120;
    public Vector3 scale = Vector3.one;
}
