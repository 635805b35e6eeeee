/*
 * Shows a single overlay that blocks taps while data is in transit. Show builds a dimmed
 * full-screen mask with a collider that catches input, requests an animated loading asset, and
 * registers Hide on the default frame timer. The static obj field is the shared state: Show does
 * nothing while it exists, LoadActivityComplete attaches the loaded animation to it, and Hide
 * destroys it and unregisters itself.
 */
using AssemblyCSharp;
using UnityEngine;

/// <summary>
/// 菊花,防止在传输数据的时候误触
/// </summary>
public class ActivityIndicatorPrefab
{
    public static GameObject obj = null;
    public static GameObject parentObj;
    public static void Show(GameObject parent)
    {

        // Only one indicator exists at a time; a second Show call keeps the first overlay and its
        // timer.
        if (obj) return;
        parentObj = parent;
        obj = Object.Instantiate(Resources.Load("testGameObject")) as GameObject;
        obj.name = "ActivityIndicatorGameObject";
        obj.transform.parent = parent.transform;
        obj.layer = parent.layer;
        obj.transform.localRotation = Quaternion.identity;
        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = Vector3.zero;
        UIPanel panel = obj.AddComponent<UIPanel>();
        panel.depth = 20;
        panel.renderQueue = UIPanel.RenderQueue.StartAt;
        // Starting its render queue at 4010 makes the mask draw after panels with lower queues.
        panel.startingRenderQueue = 4010;
        UISprite mask = UICreate.createUISprite(obj, "black_bg", 0, 0);
        mask.depth = 50;
        mask.alpha = 0.7f;
        mask.SetDimensions(5000, 5000, 1);
        mask.transform.localPosition = new Vector2(400, 0);
        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_selLoading", "effects/mainUI"), LoadActivityComplete);
        BoxCollider bc = obj.AddComponent<BoxCollider>();
        bc.size = new Vector3(mask.width, mask.height, 0);
        mask.autoResizeBoxCollider = true;
        // Registering Hide here removes the overlay even if no caller hides it; Hide removes this
        // registration again.
        FrameTimerManager.getInstance("default").add(150, 1, Hide, null, -1);
    }

    public static void LoadActivityComplete(LoadParam param)
    {
        GameObject loacdActivity = Object.Instantiate(param.assetbundle.Load("GUI_selLoading")) as GameObject;
        // The bundle loads later, so Hide may already have run; the animation is then destroyed
        // instead of being left without a parent.
        if (obj == null)
        {
            Object.Destroy(loacdActivity);
            return;
        }
        if (obj != null)
        {
            loacdActivity.transform.parent = obj.transform;
            loacdActivity.layer = obj.layer;
        }   

        loacdActivity.transform.localScale = Vector3.one;
    }

    public static void Hide()
    {
        if (obj)
        {
            Object.Destroy(obj);
            FrameTimerManager.getInstance("default").remove(Hide);
        }
    }
}
