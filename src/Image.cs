/*
 * A clickable image widget built on NGUI. Start calls createChildren, which adds a UITexture
 * child, applies the stored gray, depth and url, then adds a collider and forwards clicks and
 * presses through UIEventListener. Setters called before Start only store values, and this setup
 * applies them later. Images load asynchronously through LoadManager, and each reply is matched
 * against the current url so only the latest request is shown. Size changes are flagged and
 * applied in the next Update by changeSize, which resizes the texture and collider together.
 */
using System;
using UnityEngine;
using AssemblyCSharp;

public class Image : NewBieButton
{
    public int w = 1; //原始宽度
    public int h = 1; //原始高度
    public bool autoSize = false; //是否自动设置原始宽高,当设置autoSize为true后，加载图片成功后会自动使用真实大小

    public UIEventListener.VoidDelegate onClick;
    public UIEventListener.BoolDelegate onPress;
    public UIEventListener.VoidDelegate onLoadComplete;

    protected UITexture texture;
    private string _url = "";
    private bool _enable = true;
    private bool isGray = false;
    private UIWidget.Pivot _pivot = UIWidget.Pivot.Center;
    protected BoxCollider boxCollider;
    private bool isChange = false;
    private int depth = 0;
    private string name = "image";

    private bool _isEnable = true;
    private bool hasEventListener = false;

    protected UIEventListener listener;

    void Start()
    {
        createChildren();
    }
    protected virtual void createChildren()
    {
        initTexture();

        gameObject.transform.localScale = new Vector3(1, 1, 1);
        //为文字添加碰撞体
        boxCollider = NGUITools.AddWidgetCollider(gameObject);
        listener = UIEventListener.Get(gameObject);
        // The delegate values are copied at this moment, so onClick and onPress must be assigned
        // before Start; later changes to the fields do not reach the listener.
        listener.onClick = this.onClick;
        listener.onPress = onPress;

        boxCollider.enabled = _isEnable;
        // This replaces the "image" name that initTexture set, using whatever SetName stored
        // beforehand.
        gameObject.name = name;
    }

    public void SetName(string _name)
    {
        this.name = _name;
    }

    public bool addRemoveListener
    {
        get
        {
            return hasEventListener;
        }
        // This needs listener, which exists only after createChildren. Setting the value to true
        // just records the flag and does not restore onClick.
        set
        {
            hasEventListener = value;
            if (!hasEventListener)
            {
                listener.onClick = null;
            }
        }
    }

    void OnPress(bool pressed)
    {
        // While pressed the texture is tinted 186/255 grey; gray or disabled images keep their
        // colour.
        if (enable && !isGray)
        {
            if (pressed)
                texture.color = new Color(186 / 255.0F, 186 / 255.0F, 186 / 255.0F, 255);
            else
                texture.color = new Color(255, 255, 255, 255);
        }
    }

    protected virtual void initTexture()
    {
        GameObject go = gameObject;
        go.name = "image";
        texture = NGUITools.AddWidget<UITexture>(go);
        texture.name = "texture";
        texture.transform.localPosition = new Vector3(0, 0, -1);
        texture.shader = Shader.Find("Unlit/Transparent Colored");
        setGray(isGray);
        setDepth(depth);

        // If Url was set before Start, LoadUrl returned early because texture was null, so this
        // call performs that load.
        LoadUrl(_url);
    }

    public override int width
    {
        get
        {
            return w;
        }
        set
        {
            w = value;
        }
    }

    public override int height
    {
        get
        {
            return h;
        }
        set
        {
            h = value;
        }
    }

    /**
     * 启用图片，默认为true
     */
    public bool enable
    {
        get
        {
            return _enable;
        }
        set
        {
            if (_enable == value)
                return;
            _enable = value;
            // This only flags isChange, so the next Update runs changeSize; the value itself is
            // read by OnPress.
            isChange = true;
        }
    }

    /*
     * url
     */
    public string Url
    {
        get
        {
            return _url;
        }
        set
        {
            // Null and unchanged values are ignored, so setting the same url again does not reload
            // it.
            if (value == null)
                return;
            if (_url == value)
                return;
            _url = value;
            LoadUrl(value);
        }
    }

    /*
     * 获取当前的图片
     */
    public Texture MainTexture
    {
        get
        {
            if (texture == null)
                return null;
            return texture.mainTexture;
        }
    }
    /**
     * 设置尺寸
     * */
    public void setSize(int w, int h)
    {
        this.w = w;
        this.h = h;
        // The new size is applied in the next Update rather than here, so several calls in one
        // frame lead to a single resize.
        isChange = true;
    }

    public void setLocation(float x, float y, float z = 0)
    {
        gameObject.transform.localPosition = new Vector3(x, y, z);
    }
    public void setGray(bool show)
    {
        isGray = show;
        if (texture == null)
            return;
        if (show)
            texture.color = new Color32(0, 255, 255, 255);
        else
            texture.color = Color.white;
    }

    public void setEnable(bool isEnable)
    {
        _isEnable = isEnable;
        // Disabling also grays the image. Before createChildren only the fields change, and
        // createChildren and initTexture apply them later.
        isGray = !isEnable;
        if (boxCollider == null)
            return;
        boxCollider.enabled = _isEnable;
        setGray(isGray);
    }

    protected virtual void changeSize()
    {
        texture.transform.localScale = Vector3.one;
        texture.SetDimensions(w, h);

        int nextDepth = NGUITools.CalculateNextDepth(gameObject);

        if (boxCollider != null)
        {
            boxCollider.center = Vector3.zero;
            boxCollider.size = new Vector3(w, h, 0);
        }
        isChange = false;
    }

    void Update()
    {
        if (isChange)
        {
            changeSize();
        }
    }
    public void setDepth(int d)
    {
        this.depth = d;
        if (texture != null)
        {
            texture.depth = depth;
        }
    }

    protected virtual void LoadUrl(string url)
    {
        if (texture == null || url == "") return;
        texture.gameObject.SetActive(true);
        // The current _url is passed as custom data so that CompleteCallBack can drop results that
        // arrive after the url has changed.
        LoadManager.getInstance().LoadImg(url, CompleteCallBack, _url, LoadImageError, null, 2);
        texture.transform.localScale = Vector3.one;
        texture.SetDimensions(w, h);

        setPivot(_pivot);
    }

    /**
     * 设置轴心
     * */
    public void setPivot(UIWidget.Pivot p)
    {
        this._pivot = p;
        if (texture != null)
        {
            texture.pivot = p;
        }
    }

    protected virtual void Unload()
    {
        if (texture != null) texture.gameObject.SetActive(false);
        _url = "";
    }

    protected virtual void CompleteCallBack (LoadParam param)
    {
        // Example: Url is set to a and then to b before a finishes loading. The callback for a
        // carries a, which no longer equals _url, so it is ignored. Unload clears _url, which
        // drops pending results the same way.
        if (_url != (String)param.customParam) return;
        param.texture2d.Compress(false);
        texture.mainTexture = param.texture2d;

        // A size still at the 1 by 1 default, or one with autoSize set, takes the loaded texture's
        // size, for example 128 by 64.
        if ((w == 1 && h == 1) || autoSize)
        {
            w = texture.mainTexture.width;
            h = texture.mainTexture.height;
        }

        texture.SetDimensions(w, h);

        if(onLoadComplete != null)
        {
            onLoadComplete(gameObject);
        }

        boxCollider.size = new Vector3(w, h, 0);
    }
    /**
 * 有错误
 * 
 * @param error
 * 
 */
    private void LoadImageError(LoadRequest error)
    {
        // Falls back to a bundled resource and still raises onLoadComplete, but leaves w, h and
        // the collider as they were.
        texture.mainTexture = Resources.Load("image/icon/loaded_icon") as Texture2D;
        if (onLoadComplete != null)
        {
            onLoadComplete(gameObject);
        }
    }

    protected virtual void SetValue(IToolVO data)
    {

    }

    protected virtual void Clean()
    {
        Unload();
    }

    public void dispose()
    {
        Unload();
        // initTexture added the texture under this object, so its parent is this object, and the
        // whole image is destroyed.
        if (texture != null && texture.transform.parent != null)
        {
            GameObject.Destroy(texture.transform.parent.gameObject);
        }
    }
}
