/*
 * Base window component: opens, closes and scales a window through its parent transform, which
 * holds a UIPanel. show registers the window with MainWinUtil and schedules the parent's z offset.
 * For tracked windows, it also closes the window that was open before. destroy either tweens the
 * parent down toward targetPos and disposes when the tween ends, or disposes at once. OnLaterStart
 * sets the shared static scale, which Scale then returns to all popups.
 */
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// 所有窗体最上层
/// </summary>
public class Popup : MonoBehaviour
{
    public int z;
    public bool isShow = false;
    /// <summary>
    /// Passed to PopupUtil.close when the window is disposed.
    /// </summary>
    protected bool isDispose = true;
    public bool isModel = true;
    public bool isHaveModel = false;
    public bool isScale = true;
    public Vector3 targetPos = Vector3.zero;

    protected string moduleName;
    /// <summary>
    /// Static, so the value set by the last OnLaterStart applies to every popup.
    /// </summary>
    private static float scale;

    private int _w = 1;
    private int _h = 1;

    /// <summary>
    /// Set whenever w or h is assigned.
    /// </summary>
    protected bool gb;

    public static float Scale
    {
        get {
            // Until a popup sets the scale, this falls back to GlobalVar.winScale.
            return scale == 0 ? GlobalVar.winScale : scale;
        }
    }

    public Popup()
    {

    }

    protected virtual void OnLaterStart()
    {
        Transform parent = getParent();
      
        if (parent != null)
        {
            resetParentScale();

            if (!isScale) return;

            // A window sized 1136×640 counts as full screen and gets the full-screen scale.
            if (w == 1136 && h == 640)
            {
                scale = GlobalVar.fullScreenWinScale;
            }
            else
            {
                scale = GlobalVar.winScale;
            }

            // A tracked window with no target of its own reuses the last recorded one. Its
            // scale-out then heads to the same spot.
            if (MainWinUtil.isContainExpPanel(gameObject.name) && targetPos == Vector3.zero)
            {
                targetPos = MainWinUtil.lastScaleTargetPos;
            }

            if (targetPos != Vector3.zero)
            {
                MainWinUtil.lastScaleTargetPos = targetPos;
                parent.localPosition = Vector3.zero;
                parent.localScale = new Vector3(scale, scale, scale);
            }
            else
            {
                parent.localPosition = Vector3.zero;
                parent.localScale = new Vector3(scale, scale, scale);
            }
        }
    }

    /// <summary>
    /// Pins the parent panel's render queue to start at d (3400 by default) and pulls the panel
    /// forward to z = -100. resetReaderQ undoes both.
    /// </summary>
    public void updateReaderQ(int d = 3400)
    {
        Transform parent = transform.parent;
        if (parent != null)
        {
            UIPanel p = parent.GetComponent<UIPanel>();
            if (p != null)
            {
                p.renderQueue = UIPanel.RenderQueue.StartAt;
                p.startingRenderQueue = d;
            }
            parent.localPosition = new Vector3(0, 0, -100);
        }
    }

    public void resetReaderQ()
    {
        Transform parent = transform.parent;
        if (parent != null)
        {
            UIPanel p = parent.GetComponent<UIPanel>();
            if (p != null)
            {
                p.renderQueue = UIPanel.RenderQueue.Automatic;
            }
            parent.localPosition = new Vector3(0, 0, 0);
        }
    }

    public void hideWinByScale()
    {
        if (targetPos != Vector3.zero)
        {
            Transform parent = getParent();
            if (parent != null)
            {

                // The parent shrinks to 0.1 and moves to targetPos over showWinTime.
                // onDisposeFinish runs once the scale tween ends.
                TweenScale.Begin(parent.gameObject, MainWinUtil.showWinTime, new Vector3(0.1f, 0.1f, 0.1f)).AddOnFinished(onDisposeFinish);
                TweenPosition.Begin(parent.gameObject, MainWinUtil.showWinTime, targetPos);
            }
            // Clearing targetPos keeps the next destroy from playing the scale-out again.
            targetPos = Vector3.zero;
        }
    }

    /// <summary>
    /// Removes both tween components so they cannot act on the parent later. It then restores the
    /// scale and disposes.
    /// </summary>
    public void onDisposeFinish()
    {
        Transform parent = getParent();
        TweenScale t = parent.gameObject.GetComponent<TweenScale>();
        TweenPosition p = parent.gameObject.GetComponent<TweenPosition>();
        if (t != null)
        {
            Destroy(t);
        }
        if (p != null)
        {
            Destroy(p);
        }
        resetParentScale();
        disposeWin();
    }

    private void disposeWin()
    {
        MainWinUtil.removeIcon(gameObject.name);
        // Cancels any pending changez so it cannot move the parent of a closed window.
        FrameTimerManager.getInstance().remove(changez);
        PopupUtil.close(gameObject, isDispose);
    }

    public void resetParentScale()
    {
        Transform parent = getParent();
        if (parent != null)
        {
            parent.localScale = new Vector3(1, 1, 1);
            parent.localPosition = Vector3.zero;
        }
    }

    public int w
    {
        get { return _w; }
        set
        {
            _w = value;
            gb = true;
        }
    }

    public int h
    {
        get { return _h; }
        set
        {
            _h = value;
            gb = true;
        }
    }

    /// <summary>
    /// Returns at once if already shown, so repeated calls do not register the window twice.
    /// </summary>
    public virtual void show()
    {
        if (isShow)
            return;
        isShow = true;
        AppFacade.getInstance().SendNotification("hideTaskTishi", false);
        PopupUtil.show(this.gameObject);
        // Sets the parent's z to this.z through FrameTimerManager instead of directly.
        FrameTimerManager.getInstance().add(2, 1, changez);
        moduleName = JsonUtil.getString(MainWinUtil.GetModuleConfig(), gameObject.name + ".0");

        if (!MainWinUtil.isContainIconPanel(gameObject.name))
        {
            MainWinUtil.AddIconPanel(gameObject.name);
            AppFacade.getInstance().SendNotification("hideAllMainPanel", 2);
        }

        if (MainWinUtil.isContainExpPanel(gameObject.name))
        {
            // For tracked windows, records the previous window and closes it when it differs from
            // this one.
            MainWinUtil.preWindowName = MainWinUtil.windowName;
            MainWinUtil.windowName = gameObject.name;
            MainWinUtil.AddPanel(gameObject.name);
            if (MainWinUtil.preWindowName != "" &&
                MainWinUtil.preWindowName != MainWinUtil.windowName)
            {
                if (ButtonList.isContain(MainWinUtil.windowName) && ButtonList.isContain(MainWinUtil.preWindowName))
                {
                    // When both windows are tabs of a ButtonList group, the close is delayed by
                    // 0.02 s instead of running at once.
                    Invoke("closeWindow", 0.02f);
                }
                else
                {
                    closeWindow();
                }
            }
        }

    }

    /// <summary>
    /// Throws if the parent has no UIPanel; setParentDepth checks for it.
    /// </summary>
    public int getParentDepth()
    {
        return transform.parent.GetComponent<UIPanel>().depth;
    }

    protected void setParentDepth(int depth)
    {
        UIPanel p = transform.parent.GetComponent<UIPanel>();
        if (p != null)
            p.depth = depth;
    }

    public Transform getParent()
    {
        return transform.parent;
    }

    public void setPanelLocation(Vector3 v)
    {
        transform.parent.localPosition = v;
    }

    private void closeWindow()
    {
        // Marks the window being closed, so its destroy skips the scale-out tween and disposes at
        // once.
        MainWinUtil.currentCloseingWindowName = MainWinUtil.preWindowName;
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam(MainWinUtil.preWindowName, -1, ModuleParam.ACTION_CLOSE));
    }

    /// <summary>
    /// The index is ignored.
    /// </summary>
    public virtual void show(int index)
    {
        show();
    }

    public void setTargetPos(Vector3 pos)
    {
        targetPos = pos;
    }

    public virtual void destroy()
    {
        isShow = false;
        resetReaderQ();
        // Plays the scale-out only when a target is set and the window is not the one being closed
        // by another window's show.
        if (targetPos != Vector3.zero && MainWinUtil.currentCloseingWindowName != gameObject.name)
        {
            hideWinByScale();
            return;
        }

        resetParentScale();
        disposeWin();
    }

    void changez()
    {
        transform.parent.localPosition = new Vector3(0, 0, z);
    }
}
