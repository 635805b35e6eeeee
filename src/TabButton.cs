/*
 * Implements a selectable tab button whose background sprite, label colour and collider follow its
 * selected, enabled and size state. Start builds the sprite, an optional label, the collider, the
 * click listeners and an ImageButtonTest on the same GameObject. Size, text, enable and
 * collider-depth setters only raise isChange, and Update applies them through changeSize. Buttons
 * that share a groupName register with a ButtonGroup, so clicking one resets the others before it
 * selects itself.
 */
using UnityEngine;

public class TabButton : NewBieButton
{
    /// <summary>
    /// Key prefix for Style.getValue. The style must define tabUpSkin and tabDownSkin, and also
    /// disabledSkin if enable is ever set to false.
    /// </summary>
    public string styleName = "TabButton";
    protected UISprite bg;
    public UILabel label;

    private bool _enable = true;
    private bool _selected = false;

    public UIAtlas atlas = MyUISettings.atlas;

    public bool isClickSound = true;
    /// <summary>
    /// Used only when the label is created; setLocation later replaces it with its labelY argument.
    /// </summary>
    public int labelOffset = -2;
    string _groupName;

    public UIEventListener.VoidDelegate onClick;
    protected BoxCollider collider;
    private int _depth;
    private int w = 1;
    private int h = 1;
    /// <summary>
    /// Dirty flag raised by the setters. Update runs changeSize once and clears it, so several
    /// setter calls in one frame cost a single refresh.
    /// </summary>
    private bool isChange = false;

    private Vector3 fontSize = Vector3.zero;
    private float colliderZ = 0;

    private void Start()
    {
        createChildren();
    }

    protected void createChildren()
    {
        GameObject go = this.gameObject;

        gameObject.transform.localScale = new Vector3(1, 1, 1);
        gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
        bg = NGUITools.AddWidget<UISlicedSprite>(go);
        bg.depth = _depth;
        bg.name = "Background";
        bg.atlas = atlas;
        // The sprite starts with the unselected skin; setSelect at the end of this method corrects
        // it if Selected was set earlier.
        bg.spriteName = Style.getValue(styleName, "tabUpSkin");
        bg.transform.localPosition = new Vector3(0, 0, 0);
        bg.transform.localScale = new Vector3(w, h, 1);

        //文字
        if (MyUISettings.HeitiFont != null)
        {
            // Without HeitiFont no label is made, so label stays null and every later label access
            // is guarded.
            label = UICreate.createLabel(go, "", 0, 0, 100, 30, 20);
            label.name = "label";
            label.bitmapFont = MyUISettings.HeitiFont;
            label.text = "button";
            label.pivot = UIWidget.Pivot.Center;
            label.effectStyle = UILabel.Effect.None;
            label.color = new Color32(236, 216, 180, 255);
            label.transform.localPosition = new Vector3(0, labelOffset, -0.1f);
            label.fontSize = 22;
        }
        // Applies a setGray call that arrived before bg existed.
        if (isSetGray == 1)
        {
            setGray(_isGray);
            isSetGray = 0;
        }
        collider = NGUITools.AddWidgetCollider(gameObject);

        UIEventListener listener = UIEventListener.Get(gameObject);
        // onPress fires onClick on press-down, while onChange handles selection on the full click.
        listener.onPress += onPress;
        listener.onClick += onChange;

        ImageButtonTest itest = go.AddComponent<ImageButtonTest>();
        itest.target = this.bg;

        // Applies any Selected value and depth set before Start, since the setters skip bg and
        // label while those are still null.
        setSelect();
        setDepth(_depth);
    }

    public void setLabelOutline(bool enable = false)
    {
        if (label != null)
        {
            if (enable)
            {
                label.effectStyle = UILabel.Effect.Outline;
                label.effectColor = new Color(0.51111114f, 0.25777778f, 0.08444444f);
            }
            else
            {
                label.effectStyle = UILabel.Effect.None;
            }
        }
    }

    void onPress(GameObject g, bool press)
    {
        if (press && onClick != null)
            onClick(g);
    }

    public void setDepth(int d)
    {
        _depth = d;
        if (bg != null)
        {
            bg.depth = _depth;
        }
        if (label != null)
            label.depth = _depth + 1;
    }

    //点击播放音效
    public void showClickSound()
    {
        AssemblyCSharp.AudioUtil.playClickBtnSound();
    }

    /// <summary>
    /// Inside a group, an unselected button resets the whole group and then selects itself; val is
    /// always true here because the branch requires !_selected. Outside a group only the click
    /// sound plays, and only when the button is not already selected.
    /// </summary>
    void onChange(GameObject gameobject)
    {
        if (groupName != null && !_selected)
        {
            bool val = !_selected;
            ButtonGroup.getGroup(groupName).reset();
            Selected = val;

        }
        else if (!_selected && isClickSound)
            showClickSound();
    }

    /// <summary>
    /// Needs bg and the ImageButtonTest added in createChildren. Normal, hover and pressed all get
    /// the same skin, so the look changes only with selection.
    /// </summary>
    void setSelect()
    {
        ImageButtonTest tt = this.gameObject.GetComponent<ImageButtonTest>();
        if (Selected)
        {
            bg.spriteName = Style.getValue(styleName, "tabDownSkin");
            tt.normalSprite = Style.getValue(styleName, "tabDownSkin");
            tt.hoverSprite = Style.getValue(styleName, "tabDownSkin");
            tt.pressedSprite = Style.getValue(styleName, "tabDownSkin");
            if (label != null)
                label.color = new Color32(86, 63, 32, 255);
        }
        else
        {
            bg.spriteName = Style.getValue(styleName, "tabUpSkin");
            tt.normalSprite = Style.getValue(styleName, "tabUpSkin");
            tt.hoverSprite = Style.getValue(styleName, "tabUpSkin");
            tt.pressedSprite = Style.getValue(styleName, "tabUpSkin");
            if (label != null)
                label.color = new Color32(236, 216, 180, 255);
        }
    }

    /// <summary>
    /// Assigning width or height does not raise isChange, so the sprite and collider keep their old
    /// size until another setter triggers changeSize.
    /// </summary>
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

    public bool Selected
    {
        get
        {
            return _selected;
        }
        set
        {
            // While bg is still null the value is only stored, and createChildren applies it
            // later.
            if (_selected == value)
                return;
            _selected = value;
            if (bg != null)
                setSelect();
        }
    }

    public string groupName
    {
        get
        {
            return _groupName;
        }
        set
        {
            if (_groupName == value)
                return;
            // The button leaves its old group before joining the new one, so it is never
            // registered in two groups at once.
            if (_groupName != null)
                ButtonGroup.getGroup(_groupName).reomve(this);
            _groupName = value;
            ButtonGroup.getGroup(_groupName).add(this);
        }
    }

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
            ImageButtonTest tt = this.gameObject.GetComponent<ImageButtonTest>();
            isChange = true;
        }
    }

    public void setFontSize(Vector3 fSize)
    {
        fontSize = fSize;
        this.isChange = true;

    }

    public void setSize(int w, int h)
    {
        this.w = w;
        this.h = h;
        this.isChange = true;
    }

    public void setLocation(int x, int y, int z = 0, int labelY = -2)
    {
        gameObject.transform.localPosition = new Vector3(x, y, z);
        if (label != null)
        {
            label.transform.localPosition = new Vector3(0, labelY, 0.01f);
        }
    }

    string text;

    public void setText(string txt)
    {
        text = txt;
        this.isChange = true;
    }

    public string getText()
    {
        return text;
    }

    /// <summary>
    /// Resetting the scale to 1 before MakePixelPerfect and SetDimensions makes w and h the final
    /// pixel size, not the scale factor that createChildren first applied. The collider gets the
    /// same w by h, and it is disabled whenever the button is.
    /// </summary>
    void changeSize()
    {
        if (label != null)
            label.text = text;
        if (_enable == false)
        {
            bg.spriteName = Style.getValue(styleName, "disabledSkin");
            ImageButtonTest tt = this.gameObject.GetComponent<ImageButtonTest>();
            tt.normalSprite = Style.getValue(styleName, "disabledSkin");
            tt.hoverSprite = Style.getValue(styleName, "disabledSkin");
            tt.pressedSprite = Style.getValue(styleName, "disabledSkin");
        }
        else
        {
            setSelect();
        }
        bg.transform.localScale = new Vector3(1, 1, 1);
        bg.MakePixelPerfect();
        bg.SetDimensions(w, h);

        int nextDepth = NGUITools.CalculateNextDepth(gameObject);

        // Update the collider
        collider.enabled = _enable;
        collider.center = new Vector3(0f, 0f, this.colliderZ);
        collider.size = new Vector3(w, h, 0f);
        this.isChange = false;
    }

    public void setColloderZ(float z)
    {
        this.colliderZ = z;
        this.isChange = true;
    }

    void Update()
    {
        if (this.isChange)
        {
            changeSize();
        }
        // A grey tint requested through SetButtonGray waits here until bg exists.
        if (isSetBtnGray!=0)
        {
            SetDelayGray();
        }
    }

    void OnDestroy()
    {
        isSetGray = 0;
        if (_groupName != null)
            ButtonGroup.getGroup(_groupName).reomve(this);
    }

    private int isSetGray = 0;
    private bool _isGray = false;
    public void setGray(bool isGray)
    {
        // Passing false only records the flag and leaves bg.color unchanged.
        _isGray = isGray;
        if (bg == null)
        {
            isSetGray = 1;
        }
        else
        {
            if (_isGray)
                bg.color = Color.gray;
        }
    }

    /// <summary>
    /// 设置按钮的文字image的字体灰色
    /// </summary>
    /// <param name="isGray"></param>
    public void SetBtnGray(bool isGray)
    {

        // Dereferences bg directly, so code that may run before Start should call SetButtonGray
        // instead.
        if (isGray)
            bg.color = new Color(0f,255f,255f,255f);
        else
            bg.color = Color.white;
    }

    /// <summary>
    /// 0 means nothing is pending, 1 means apply the tint and 2 means return to white. SetDelayGray
    /// consumes the value once bg exists.
    /// </summary>
    private int isSetBtnGray=0;
    private void SetDelayGray()
    {
        if (isSetBtnGray == 0 || bg == null)
            return;
        SetBtnGray(isSetBtnGray == 1);
        isSetBtnGray = 0;
    }

    public void SetButtonGray(bool isGray)
    {
        isSetBtnGray = isGray ? 1 : 2;
    }
}
