/*
 * Loads an effect asset when url is assigned and places the loaded instance as this object's only
 * content child. The url setter starts the flow: it releases the previous resource and asks
 * LoadManager to load the new one with loadBodyComplete as the completion callback. On completion
 * the old content is destroyed and a fresh instance is parented at the local origin. callBack then
 * runs, and if disposeTime is set, the whole object is destroyed that many seconds later.
 * OnDestroy hands the current url and callback back to LoadManager.
 */
using System;
using AssemblyCSharp;
using UnityEngine;

public class UIEffect : MonoBehaviour
{
    public float disposeTime = -1;
    public GameObject content;

    public VoidCallback callBack;

    //加载
    string _url = null;

    void Start()
    {
    }

    public void loadBodyComplete(LoadParam param)
    {
        //实现hide之后的加载
        if (gameObject == null)
        {
            // Unity reports a destroyed object as null here, so an effect that was destroyed
            // mid-load only runs the cleanup and builds nothing.
            OnDestroy();
            return;
        }

        if (content != null)
            Destroy(content);

        string url = param.url;
        // Takes the text between the last slash and the last dot, which becomes both the object
        // name and the asset name to load: "fx/spark.unity3d" gives "spark".
        gameObject.name = url.Substring(url.LastIndexOf("/") + 1, url.LastIndexOf(".") - url.LastIndexOf("/") - 1);
        content = Instantiate(param.assetbundle.Load(gameObject.name, typeof(GameObject))) as GameObject;
        content.transform.parent = transform;
        content.transform.localRotation = new Quaternion(0, 0, 0, 0);
        content.transform.localScale = Vector3.one;
        content.transform.localPosition = Vector3.zero;

        EffectUitl.resetShader(content.transform);

        if (callBack != null)
            callBack();

        // -1 means keep the effect alive; any other value schedules dispose, which destroys the
        // whole GameObject and not just the content.
        if (disposeTime != -1)
            Invoke("dispose", disposeTime);
    }

    public string url
    {
        get
        {
            return _url;
        }

        set
        {
            // Assigning the url that is already set does nothing, so the same asset is not loaded
            // twice.
            if (_url != value)  //先前加载过资源，移除之前的资源
            {
                if (_url != null)
                    LoadManager.getInstance().removeResource(url);
                _url = value;
                LoadManager.getInstance().LoadSceneUnity3d(_url, loadBodyComplete, null, null, null, 2);
            }
        }
    }

    public void setLocation(float x, float y, float z = 0)
    {
        transform.localPosition = new Vector3(x, y, z);
    }

    public void SetScale(float x, float y, float z)
    {
        transform.localScale = new Vector3(x, y, z);
    }

    private void dispose()
    {
        Destroy(gameObject);
    }

    private void OnDestroy()
    {
        if (url != null)
            LoadManager.Instance.RemoveResource(url, loadBodyComplete);
    }
}
