/*
 * A vertical tab control. Each appended component type becomes a content panel under "contents"
 * and a clickable tab icon under "tabContent", and the two share the same child index. Types
 * appended before Start are queued and built once createChildren has made both containers.
 * Clicking a tab, or setting selectedIndex (applied in the next Update), shows the matching panel
 * and calls init on it. The same action hides every other panel and calls dispose on each of them.
 * Update also relays out the tab icons after any append.
 */
using AssemblyCSharp;
using System;
using System.Collections.Generic;
using UnityEngine;

public class VerticalTabbedPane : MonoBehaviour
{
    protected GameObject tabContent;
    protected GameObject content;

    private GameObject TabbedPaneIconPrab = null;

    public UISlicedSprite bg;
    public string styleName = "TabbedPane";

    private int w;
    private int h;
    private int tabHeight = 60;
    private int tabOffset = 10;

    private bool isCreate = false;

    //用完的面板加入此列表
    private List<Type> list = new List<Type>();
    /// <summary>
    /// -1 means no tab has been selected yet.
    /// </summary>
    private int _selectedIndex = -1;

    protected int tabGap = 10;

    //是否重新布局
    private bool isLayout = false;
    //元件大小是否改变
    private bool isChange = false;
    //选择改变
    private bool selectedChange = false;

    /// <summary>
    /// Counts every tab selection; it only decides whether selecting tab 0 plays the click sound.
    /// </summary>
    private int isAlreadyClickCount = 0;

    int depth = 1;

    // Use this for initialization
    void Start()
	{
		createChildren();
	}


	//创建开始创建
	protected void createChildren() 
	{
		// This local variable is the pane object itself and hides the content field; only
		// this.content refers to the panel container.
		GameObject content = gameObject;
		gameObject.transform.localScale = new Vector3(1,1,1);
		content.transform.localScale = new Vector3(1,1,1);
		
		tabContent = new GameObject("tabContent");
		tabContent.layer = content.layer;
		tabContent.transform.parent = content.transform;
		tabContent.transform.localPosition = new Vector3(-16, -80, 0);
		tabContent.transform.localScale = new Vector3(1,1,1);
		
		this.content = new GameObject("contents");
		this.content.layer = content.layer;
		this.content.transform.parent = content.transform;
        this.content.transform.localPosition =  new Vector3(0, 30, 0);     //  补偿点需求
		this.content.transform.localScale = new Vector3(1,1,1);
		
		// Set before the queued types are replayed, so later appendTab<T> calls build immediately
		// instead of queuing.
		isCreate = true;
		
		//增加面板
		for (int i = 0; i < list.Count; i ++)
		appendTab(list[i]);
	}


	public void appendTab <T>() where T : Component
	{
		if (!isCreate) 
		{
			// Queued types stay in this list, and onChange reads list[i] as the component type of
			// panel i.
			list.Add(typeof(T));
		}else appendTab(typeof(T));
	}

    /// <summary>
    /// Builds one panel and one tab icon for the given type. The type is expected to implement
    /// ITabbed, since the tab titles are read through that interface below.
    /// </summary>
    public void appendTab(Type type) 
    {
        GameObject go = new GameObject();
        Component c = go.AddComponent(type);
        go.name = "content";
        go.layer = content.layer;
        go.transform.parent = this.content.transform;
        c.transform.localScale = Vector3.one;
        go.transform.localPosition = new Vector3(0,0,0);

        //单个选项卡

        TabbedPaneIconPrab = new GameObject();
        BoxCollider boxC = TabbedPaneIconPrab.AddComponent<BoxCollider>();
        boxC.size = new Vector3(80, 40, 1);
        boxC.center = new  Vector3(70, -20, 0);
        TabbedPaneIconPrab.AddComponent<UIEventListener>();
        // Each icon gets its own UIPanel. setDepth reaches only the newest icon, because every
        // append overwrites TabbedPaneIconPrab.
        UIPanel panel = TabbedPaneIconPrab.AddComponent<UIPanel>();
        panel.depth = 2;
        UISprite sprite = UICreate.createUISprite(TabbedPaneIconPrab, "buttonListNormal",74,-21, null, MyUISettings.atlas);
        sprite.SetDimensions(71f, 45f, 1f);
        sprite.name = "bg";
        sprite.pivot = UIWidget.Pivot.BottomRight;
        UILabel label = UICreate.createLabel(TabbedPaneIconPrab, "",70,-25, 72,30, 20);
        label.color = Color.white;
        label.name = "tabName";
        label.font = MyUISettings.font;
        label.alignment = NGUIText.Alignment.Automatic;
        label.multiLine = false;
        label.overflowMethod = UILabel.Overflow.ShrinkContent;
        label.SetDimensions(72,30);
        label.depth = 3;
        label.fontSize = 18;
        label.pivot = UIWidget.Pivot.Center;

        label.transform.localPosition = new Vector3(70,-15,0);



        //设置格式大小等
        TabbedPaneIconPrab.transform.parent = this.tabContent.transform;
        // This position is temporary: isLayout is set below, so layoutTitle repositions every icon
        // on the next Update.
        TabbedPaneIconPrab.transform.localPosition = new Vector3(0, 300, -1);
        TabbedPaneIconPrab.transform.localScale = Vector3.one;

        // A new GameObject has no VerticalTabIcon yet, so one is added here; setData then finds
        // the bg and tabName children named above.
        VerticalTabIcon icon = TabbedPaneIconPrab.GetComponent<VerticalTabIcon>();

        if (icon == null)
        {
            icon = TabbedPaneIconPrab.AddComponent<VerticalTabIcon>();
        }

        //设置class名称，文本，英文
        icon.setData((c as ITabbed).getTitle(), (c as ITabbed).getEnglishTitle());

        //添加监听
        UIEventListener.Get(TabbedPaneIconPrab).onClick = onChange;

        isLayout = true;

        // Every append takes a fresh depth from PopupUtil and applies it to the newest icon's
        // panel.
        setDepth(PopupUtil.getNewDepth());
    }

    //传入序号，是否显示，显示数目
    public void setTabNoticeSHow(int index, bool isSHow, int countNum)
    {
        if (tabContent == null)
        {
            return;
        }

        // Indices outside the current tab count are ignored.
        if (index >= 0 && index < tabContent.transform.childCount)
        {
            GameObject go = tabContent.transform.GetChild(index).gameObject;
            VerticalTabIcon icon = go.GetComponent<VerticalTabIcon>();
            icon.noticeShowOrHide(isSHow, countNum);
        }
    }

    //传入序号，得到对应的画板信息
    public GameObject getPanelByIndex(int index)
    {
        if (content == null)
        {
            return null;
        }
        if (index >= 0 && index < this.content.transform.childCount)
        {
            GameObject go = this.content.transform.GetChild(index).gameObject;
            return go;
        }
        return null;
    }

    //选项的监听
    private void onChange(GameObject go)
    {
        // go is the clicked tab icon; icons and panels are matched only by child index.
        VerticalTabIcon box = go.GetComponent<VerticalTabIcon>();
        box.changeBg(true);

        for (int i = 0; i < tabContent.transform.childCount; i++)
        {
            GameObject go1 = tabContent.transform.GetChild(i).gameObject;
            // Looks up the panel component by the i-th type in list, so that order must match the
            // panel order.
            Component c = content.transform.GetChild(i).GetComponent(list[i]);
            if (go1 != go)
            {
                VerticalTabIcon icon = go1.GetComponent<VerticalTabIcon>();
                icon.changeBg(false);

                (c as ITabbed).dispose();

                //选项按钮框内容要隐藏！
                content.transform.GetChild(i).gameObject.SetActive(false);
            }
            else
            {
                _selectedIndex = i;

                (c as ITabbed).init();
                content.transform.GetChild(i).gameObject.SetActive(true);


                // Tab 0 stays silent until two selections have been counted. For example: select 0
                // (count 0, silent), select 1 (sound), select 0 again (count 2, sound).
                if ((_selectedIndex == 0 && isAlreadyClickCount > 1) || _selectedIndex >= 1)
                {
                    AudioUtil.biaoqianClickBtnSound();
                }
                isAlreadyClickCount++;
            }
        }
    }

    private void setSelected(int index)
    {
        if(index >= 0 && index < this.tabContent.transform.childCount)
        {
            this.onChange(this.tabContent.transform.GetChild(index).gameObject);
        }
        // The pending flag is cleared even for an out-of-range index, so such a value is dropped
        // while _selectedIndex keeps it.
        this.selectedChange = false;
    }

    public int selectedIndex
    {
        get { return _selectedIndex; }

        set
        {
            // Only stores the index and flags it; the switch happens in the next Update through
            // setSelected. A click already sets _selectedIndex directly, so setting the clicked
            // index again does nothing.
            if (value == this._selectedIndex)
            return;
            this._selectedIndex = value;
            this.selectedChange = true;
        }
    }

    //重新改变布局
    protected void changeSize()
    {
        isChange = false;
    }

    public void setLocation(int x, int y)
    {
        gameObject.transform.localPosition = new Vector3(x, y, 0);
    }

    /// <summary>
    /// Only stores the size and raises isChange; changeSize merely clears that flag.
    /// </summary>
    public void setSize(int w, int h)
    {
        this.w = w;
        this.h = h;

        isChange = true;
    }

    public void setDepth(int d)
    {
        depth = d;

        if (TabbedPaneIconPrab != null)
        {
            TabbedPaneIconPrab.GetComponent<UIPanel>().depth = depth;
        }
    }

    /// <summary>
    /// Stacks the icons downward 80 units apart at x = -72, so tab 2 sits at y = -160.
    /// </summary>
    private void layoutTitle()
    {
        float offX = tabOffset;
        for (int i = 0; i < tabContent.transform.childCount; i++)
        {
            GameObject go = tabContent.transform.GetChild(i).gameObject;
            go.transform.localPosition = new Vector3(-72, -i * 80, 0);
        }

        this.isLayout = false;
    }

    /// <summary>
    /// Layout runs before a pending selection, so a tab added and selected in the same frame is
    /// already positioned when it is selected.
    /// </summary>
    void Update()
    {
        if (isChange)
        {
            changeSize();
        }
        if (isLayout)
        {
            layoutTitle();
        }
        if (selectedChange)
        {
            setSelected(_selectedIndex);
        }
    }
}
