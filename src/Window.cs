/*
 * Base class for popup windows. It builds a frame with a title bar, close button and title label
 * on its own UIPanel, plus a sliced background sprite, and keeps their size, position and depth in
 * step with the window. Start runs createChildren, the subclass's OnStart, setLocation and then
 * OnLaterStart in that order, so subclasses can use content, closeBtn and bg inside OnStart. The
 * frame and background are siblings under the window's parent and are reused when already there.
 * The 978 by 510 size gets its own layout: a visible title, an offset background and a window
 * raised by 61.
 */
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// 窗口基类
/// </summary>
public class Window : Popup
{
    /// <summary>背景图</summary>
    protected UISlicedSprite bg;

    protected UISprite closeBg;
    protected Button closeBtn;
    protected GameObject content;

    protected GameObject imageContain;
    protected GameObject frameGo;
    private UIPanel frameUIpanel;
    /// <summary>是否静态窗口</summary>
    public bool isStatic = true;

    protected UILabel pTitleLable;

    private Vector2 bgPos = Vector2.zero;

    private int titleSpriteHeight = 50;
    private bool isChangeSize;

    void Start()
    {
        MainWinUtil.startTime = Time.realtimeSinceStartup;
        isModel = false;
        resetReaderQ();
        createChildren();
        OnStart();

        // Places the window's top-left at (-w/2, h/2) so it is centred, before OnLaterStart
        // adjusts it for the chosen size.
        setLocation(-w / 2, h / 2, -10);

        OnLaterStart();
        transform.localScale = Vector3.one;
    }

    protected override void OnLaterStart()
    {
        base.OnLaterStart();

        // Without a frame panel, none of the frame depth or layout below is applied.
        if (frameUIpanel == null) {
            return;
        }
        // setCloseBtnDepth then overrides this with its own d + 2, so the panel ends at parent
        // depth + 4: for parent depth 10 it is set first to 11, then to 14.
        frameUIpanel.depth = getParentDepth() + 1;
        setCloseBtnDepth(getParentDepth() + 2);

        if (closeBtn != null && closeBtn.gameObject.activeSelf)
            NewBieUtil.closeBtn = closeBtn;

        // The title bar and module name show only for a named module at 978 by 510.
        if (string.IsNullOrEmpty(moduleName) || w != 978 || h != 510)
            closeBg.gameObject.SetActive(false);
        else 
        {
            closeBg.gameObject.SetActive(true);
            pTitleLable.text = moduleName;
        }

        // bgPos is set before setLocation, which reads it to offset the background.
        if (w == 978 && h == 510)
        {
            bgPos = new Vector2(12,-19);
            closeBtn.transform.localPosition = new Vector3(w, -5, -0.01f);
            if (MainWinUtil.isContainExpPanel(gameObject.name))
            {
                // Windows that MainWinUtil reports as holding an exp panel are shifted 20 to the
                // right.
                setLocation(-w / 2 + 20, h / 2, -10);
            }
            else
            {
                setLocation(-w / 2, h / 2, -10);
            }
            
        }
        else 
        {
            bgPos = Vector2.zero;
			setLocation(-w / 2, h / 2, -10);
			closeBtn.transform.localPosition = new Vector3(w - 10, -10, -0.01f);
		}
    }

    public override void show()
    {
        base.show();
        setCloseBtnDepth(getParentDepth() + 2);
    }

    #region 设置属性

    /// <summary>
    /// 刷新背景大
    /// </summary>
    public void refreshBg()
    { //解决123 setlocation bug
        // Reapplies the size and the whole OnLaterStart layout, then shows the background again,
        // which destroy hides.
        setSize(w, h);
        OnLaterStart();

        if (bg != null)
            bg.gameObject.SetActive(true);
    }

    public void _refreshBg()
    { //解决SchoolWindow下swich后面BackGround自动消失问题
        // Switching the object off and then on makes its disable and enable steps run again.
        if (bg != null)
        {
            bg.gameObject.SetActive(false);
            bg.gameObject.SetActive(true);
        }
    }

    public void setCloseBtnDepth(int d)
    {
        // Only the frame panel uses d; the close button and title sprite keep fixed depths 2 and 1
        // inside that panel.
        if (frameUIpanel != null)
        {
            frameUIpanel.depth = d + 2;
        }
        if (closeBtn != null)
        {
            closeBtn.setDepth(2);
        }
        if (closeBg != null)
        {
            closeBg.depth = 1;
        }
    }

    protected virtual void OnStart()
    { }

    protected virtual void OnUpdate()
    { }

    /// <summary>
    /// 创建子对象
    /// </summary>
    protected void createChildren()
    {
        GameObject go = base.gameObject;
        base.gameObject.transform.localScale = new Vector3(1, 1, 1);
        base.gameObject.transform.localPosition = Vector3.zero;
        /** 背景 **/
        if (go.transform.parent != null && base.gameObject.transform.parent.FindChild("frameGo") != null)
        {
            frameGo = base.gameObject.transform.parent.FindChild("frameGo").gameObject;
            frameUIpanel = frameGo.GetComponent<UIPanel>();
            closeBg = frameGo.transform.FindChild("titleSprite").gameObject.GetComponent<UISprite>();
            closeBtn = frameGo.transform.FindChild("closeButton").gameObject.GetComponent<Button>();
            pTitleLable = frameGo.transform.FindChild("titleLabel").gameObject.GetComponent<UILabel>();
        }
        else
        {
            // Building a new frame reads go.transform.parent.gameObject, so the window needs a
            // parent by the time Start runs.
            frameGo = UICreate.createGameObject(go.transform.parent.gameObject, 0, 0, 0);
            frameGo.transform.localPosition = new Vector3(0, 0, -2);
            frameGo.name = "frameGo";
            frameUIpanel = frameGo.AddComponent<UIPanel>();

            closeBg = NGUITools.AddWidget<UISprite>(frameGo);
            closeBg.type = UIBasicSprite.Type.Sliced;
            closeBg.name = "titleSprite";
            closeBg.depth = 0;//设置TitleSprite，closeBtn和titleLabel的depth都统一设置为0，时间仓促暂时想不到其他解决办法
            closeBg.atlas = MyUISettings.atlas;
            closeBg.spriteName = "window_title";
            closeBg.transform.localScale = new Vector3(1, 1, 1);
            closeBg.SetDimensions(w, 50); //Set Size to fix gTitleHeight


            closeBtn = UICreate.createButton(frameGo, "", 0, 0, 125, 60, 24);
            closeBtn.gameObject.name = "closeButton";
            closeBtn.setSize(73, 73);
            closeBtn.isClickSound = true;
            closeBtn.styleName = "closeButton";
            pTitleLable = UICreate.createLabel(frameGo, "", 0, 0, 100, 30, 20);
            pTitleLable.color = new Color32(104, 64, 37, 255);
            pTitleLable.name = "titleLabel";
            pTitleLable.spacingX = 10;
            pTitleLable.fontSize = 26;
            pTitleLable.fontStyle = FontStyle.Bold;
            pTitleLable.pivot = UIWidget.Pivot.Center;

            pTitleLable.transform.localPosition = new Vector3(497, -2, 0);
            pTitleLable.depth = 2;

        }
        closeBg.spriteName = "window_title";

        pTitleLable.transform.localPosition = new Vector3(497, -2, 0);
        closeBtn.gameObject.SetActive(true);
        // Placed 10 in from the right edge; OnLaterStart and changeSize move it again for the
        // final size.
        closeBtn.transform.localPosition = new Vector3(w - 10, -5, -0.01f);

        closeBtn.onClick = onClose;
        content = new GameObject("content");
        content.layer = go.layer;
        content.transform.parent = go.transform;
        // content starts 50 below the top, under the title bar, and subclasses add their widgets
        // to it.
        content.transform.localPosition = new Vector3(0, -titleSpriteHeight, 0);
        content.transform.localScale = new Vector3(1, 1, 1);
        imageContain = UICreate.createGameObject(base.gameObject, 0, 0, 0);
        imageContain.name = "bgImagePanel";
        // The image container sits 0.3 further along z than the window's other children.
        imageContain.transform.localPosition = new Vector3(0, 0, 0.3f);
        imageContain.transform.localScale = Vector3.one;

        // The background is shared the same way and is found by the name Background under the
        // parent.
        if (go.transform.parent != null && base.gameObject.transform.parent.FindChild("Background") != null)
            bg = base.gameObject.transform.parent.FindChild("Background").gameObject.GetComponent<UISlicedSprite>();
        else//初始化背景
        {
            bg = NGUITools.AddWidget<UISlicedSprite>(go.transform.parent.gameObject);
            // Depth -1 keeps the background under widgets at depth 0 and above.
            bg.depth = -1;
            bg.pivot = UIWidget.Pivot.TopLeft;
            bg.name = "Background";
        }
        bg.atlas = MyUISettings.atlas;
        bg.spriteName = "window_bg";
        bg.gameObject.SetActive(true);
    }

    public void setWidgetsAreStatic(bool isSta)
    {
    }

    /// <summary>
    /// 设置大小
    /// </summary>
    /// <param name="w"></param>
    /// <param name="h"></param>
    public void setSize(int w, int h)
    {
        // Without a background the resize is deferred, and isChangeSize makes the next Update
        // apply it.
        this.w = w;
        this.h = h;
        if (bg != null)
            changeSize();
        else
        {
            isChangeSize = true;
        }
    }

    /// <summary>
    /// 设置出现位置
    /// </summary>
    /// <param name="z"></param>
    public virtual void setLocation(float x, float y, float z = -10)
    {
        // A 978 by 510 window is drawn 61 higher than its frame: for x -489, y 255 the window goes
        // to y 316, the frame stays at 255, and the background with bgPos (12, -19) goes to (-477,
        // 236).
        if (w == 978 && h == 510)
        {
            transform.localPosition = new Vector3(x, y + 61, z);
        }
        else
        {
            transform.localPosition = new Vector3(x, y + 0, z);
        }
        if (bg != null)
        {
            bg.transform.localPosition = new Vector3(x+bgPos.x, y+bgPos.y, z);

        }
        if (frameGo != null)
            frameGo.transform.localPosition = new Vector3(x,y,-2);
    }

    public void SetBGLocation(float x, float y, float z = -10)
    {
        if (bg != null)
        {
            bg.transform.localPosition = new Vector3(x, y, z);
        }
    }

    /// <summary>
    /// 设置背景样式
    /// </summary>
    /// <param name="name"></param>
    public void setBGStyle(string name)
    {
        if (bg != null)
        {
            // Sprites are searched in atlas, then atlas2, then atlas3; if none has the name, the
            // current atlas is kept and the name is still set.
            if (MyUISettings.atlas.GetSprite(name) != null)
                bg.atlas = MyUISettings.atlas;
            else if (MyUISettings.atlas2.GetSprite(name) != null)
                bg.atlas = MyUISettings.atlas2;
            else if (MyUISettings.atlas3.GetSprite(name) != null)
                bg.atlas = MyUISettings.atlas3;
            bg.spriteName = name;
        }
    }

    /// <summary>
    /// 设置关闭按钮的样式
    /// </summary>
    /// <param name="name"></param>
    public void setCloseBtnStyle(string name)
    {
        if (closeBtn != null)
        {
            // Same atlas search as setBGStyle, applied to the close button.
            if (MyUISettings.atlas.GetSprite(name) != null)
                closeBtn.atlas = MyUISettings.atlas;
            else if (MyUISettings.atlas2.GetSprite(name) != null)
                closeBtn.atlas = MyUISettings.atlas2;
            else if (MyUISettings.atlas3.GetSprite(name) != null)
                closeBtn.atlas = MyUISettings.atlas3;
            closeBtn.styleName = name;
        }
    }

    //改尺寸
    protected void changeSize()
    {
        // Needs closeBtn and closeBg from createChildren; the title sprite is fixed at 990 by 38
        // whatever w is.
        closeBtn.transform.localPosition = new Vector3(w - 10, -5, -0.01f);
        bg.SetDimensions(w, h);
        closeBg.transform.localPosition = new Vector3(w / 2 + 13, 0, 0);
        closeBg.SetDimensions(990, 38); //Set Size to fix gTitleHeight
        isChangeSize = false;
    }

    #endregion

    #region 事件监听

    public virtual void onClose(GameObject gameobject)
    {
        // While NewBieUtil does not allow window operations, the click only plays the sound.
        if (NewBieUtil.isCanOperationWin)
        {
            destroy();
        }
        AudioUtil.playClickBtnSound();
    }

    #endregion

    public override void destroy()
    {
        // MainWinUtil is told about the close by this object's name before the base destroy runs.
        MainWinUtil.closeWin(base.gameObject.name);
        base.destroy();

        // The frame parts and background sit under the parent rather than this window, so they are
        // hidden here.
        if (closeBg != null)
            closeBg.gameObject.SetActive(false);

        if (closeBtn != null)
            closeBtn.gameObject.SetActive(false);

        if (bg != null)
            bg.gameObject.SetActive(false);

        if (pTitleLable != null)
        {
            pTitleLable.text = "";
        }
    }

    public virtual void Update()
    {
        // Applies a resize deferred by setSize, then runs the subclass hook.
        if (isChangeSize)
        {
            changeSize();
        }
        OnUpdate();
    }
}
