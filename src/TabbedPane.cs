/*
 * Hosts a row of TabButtons above a stack of panel GameObjects and shows one panel at a time.
 * Child i of tabContent, child i of content and list[i] all describe the same tab, and onChange
 * relies on that match to find each panel's ITabbed component. Types queued with appendTab<T>
 * before Start are built in createChildren. Selection, layout and size changes are flagged and
 * applied in Update. Selecting a tab calls init on its panel, hides the others and, when
 * needDispose is true, calls dispose on them.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class TabbedPane : MonoBehaviour
{
    bool isCreate = false;

    private int w;
    private int h;
    protected GameObject tabContent;
    protected GameObject content;
    protected UISlicedSprite bg;

    public string styleName = "TabbedPane";

    public int tabWidth = 114;

    private int tabHeight = 49;

    public int tabNormalWidth = 114;
    public int tabNormalHeight = 45;
    public int tabOffset = 60;

    private bool bgVisible = false;

    private int isAlreadyClickCount = 0;

    /// <summary>
    /// Sets the background depth, and tab buttons get _depth + 2, so setDepth must run before Start
    /// and before any tab is appended.
    /// </summary>
    private int _depth = -1;

    public bool needDispose = true;

    public int tabGap = 20;

    public List<Type> list = new List<Type>();

    public List<TabButton> titleList;

    private bool isChange = false;

    private void Start()
    {
        titleList = new List<TabButton>();
        createChildren();
    }

    protected void createChildren()
    {
        GameObject go = this.gameObject;
        this.gameObject.transform.localScale = new Vector3(1, 1, 1);
        go.transform.localScale = new Vector3(1, 1, 1);
        tabContent = new GameObject("tabContent");
        tabContent.layer = go.layer;
        tabContent.transform.parent = go.transform;
        tabContent.transform.localPosition = new Vector3(0, 0, 0);
        tabContent.transform.localScale = new Vector3(1, 1, 1);

        content = new GameObject("contents");
        content.layer = go.layer;
        content.transform.parent = go.transform;
        // With tabHeight 49 the panels start at y -32, just below the tab row.
        content.transform.localPosition = new Vector3(0, -tabHeight + 17, 0);
        content.transform.localScale = new Vector3(1, 1, 1);

        bg = NGUITools.AddWidget<UISlicedSprite>(go);
        bg.depth = _depth;
        bg.pivot = UIWidget.Pivot.TopLeft;
        bg.name = "Background";
        bg.atlas = MyUISettings.atlas;
        bg.spriteName = Style.getValue(styleName, "contentRoundImage");
        bg.transform.localScale = Vector3.one;
        // With the same height the background sits at (-8, -36).
        bg.transform.localPosition = new Vector3(-8, -tabHeight + 13, 0);
        bg.enabled = bgVisible;
        isCreate = true;

        for (int i = 0; i < list.Count; i++)
            appendTab(list[i]);
        // Queues tab 0 for selection, which the first Update turns into an onChange call.
        if (selectedIndex == -1)
            selectedIndex = 0;
    }

    /// <summary>
    /// Before Start the type is only stored. After Start it is stored and built at once, so
    /// onChange's list[i] matches every tab appended this way.
    /// </summary>
    public void appendTab<T>() where T : Component
    {
        list.Add(typeof(T));
        if (isCreate)
            appendTab(typeof(T));
    }

    public int GetTabIndexByName(string tabName)
    {
        if (list != null)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Name == tabName)
                {
                    return i;
                }
            }
        }

        return -1;
    }

    public void setBgVisible(bool v)
    {
        bgVisible = v;
        if (bg != null)
        {
            bg.enabled = v;
        }
    }

    /// <summary>
    /// The type must implement ITabbed, as the casts below assume. Calling this method directly
    /// skips list, which breaks the index match that onChange needs.
    /// </summary>
    public void appendTab(Type type)
    {
        GameObject go = new GameObject();
        Component cc = go.AddComponent(type);
        go.name = (cc as ITabbed).getEnglishTitle();
        go.layer = content.layer;//将加载的tab panel设置为和tabbedpane 同一层
        go.transform.parent = content.transform;
        go.transform.localPosition = new Vector3(0, 0, 0);
        go.transform.localScale = Vector3.one;

        TabButton btn = UICreate.createTabButton(tabContent, "button", 0, 0, 105, 52);
        // Replaces the 105 by 52 size passed to createTabButton; TabButton applies it on its next
        // Update.
        btn.setSize(tabWidth, tabHeight);
        btn.onClick = onChange;
        // Sound is turned off on the button because the pane plays its own tab sound in onChange.
        btn.isClickSound = false;
        btn.setDepth(_depth + 2);
        btn.setText((cc as ITabbed).getTitle());
        titleList.Add(btn);
        isLayout = true;
    }

    /// <summary>
    /// Runs on press-down of any tab button. It writes _selectedIndex directly rather than through
    /// selectedIndex, so it does not queue another selection.
    /// </summary>
    void onChange(GameObject go)
    {
        for (int i = 0; i < tabContent.transform.childCount; i++)
        {
            Transform tranform = tabContent.transform.GetChild(i);   //tab下点击的对象
            Component item = content.transform.GetChild(i).GetComponent(list[i]);
            TabButton btn = tranform.GetComponent<TabButton>();
            if (btn.gameObject != go)
            {
                btn.Selected = false;
                // Unselected tabs shrink to tabNormalWidth by tabNormalHeight (114 by 45 by
                // default), while the chosen tab uses tabWidth by tabHeight (114 by 49).
                btn.setSize(tabNormalWidth, tabNormalHeight);
                content.transform.GetChild(i).gameObject.SetActive(false);
                if (needDispose)
                    (item as ITabbed).dispose();
            }
            else
            {
                _selectedIndex = i;
                btn.Selected = true;
                btn.setSize(tabWidth, tabHeight);
                content.transform.GetChild(i).gameObject.SetActive(true);
                (item as ITabbed).init();

                //选中选项卡为0时只在多次点击后播放点击音效
                if ((_selectedIndex == 0 && isAlreadyClickCount > 1) || (_selectedIndex >= 1))
                {
                    AssemblyCSharp.AudioUtil.biaoqianClickBtnSound();
                }

                // Counts selections of any tab. The automatic first selection of tab 0 sees 0 and
                // the next selection sees 1, so tab 0 stays silent until the third selection
                // overall; tabs 1 and above always play the sound.
                isAlreadyClickCount++;

            }
        }
        isLayout = true;
    }

    public void setDepth(int d)
    {
        this._depth = d;
    }

    void setSelected(int index)
    {
        // Out-of-range indexes are ignored, but _selectedIndex keeps whatever value the setter
        // stored.
        if (index >= 0 && index < tabContent.transform.childCount)
        {
            onChange(tabContent.transform.GetChild(index).gameObject);
        }
    }

    public int selectedIndex
    {
        get
        {
            return _selectedIndex;
        }
        set
        {
            // Selection is only queued here; the visible change happens in the next Update.
            if (value == _selectedIndex)
                return;
            _selectedIndex = value;
            selectedChange = true;
        }
    }

    /// <summary>
    /// 选中选项卡tab名字  方便外部使用
    /// </summary>
    public string selectedTabName
    {
        get
        {
            // Returns null when nothing is selected, including the -1 value held before Start.
            if (list == null || selectedIndex < 0 || selectedIndex >= list.Count)
                return null;
            return list[selectedIndex].Name;
        }
        set
        {
            // An unknown name gives -1, which setSelected then ignores.
            selectedIndex = GetTabIndexByName(value);
        }
    }

    public GameObject getPanelByIndex(int index)
    {
        if (content == null)
        {
            return null;
        }
        if (index >= 0 && index < content.transform.childCount)
        {
            GameObject board = content.transform.GetChild(index).gameObject;
            return board;
        }
        return null;
    }

    public GameObject getPanelByName(string tabName)
    {
        return getPanelByIndex(GetTabIndexByName(tabName));
    }

    protected void changeSize()
    {
        bg.SetDimensions(w, h);
        this.isChange = false;
    }

    public void setLocation(int x, int y)
    {
        gameObject.transform.localPosition = new Vector3(x, y, 0);
    }

    public void setSize(int w, int h)
    {
        this.w = w;
        this.h = h;
        this.isChange = true;
    }

    private void layoutTitle()
    {
        float x = tabOffset;
        for (int i = 0; i < tabContent.transform.childCount; i++)
        {
            Transform tranform = tabContent.transform.GetChild(i);   //tab下点击的对象         
            TabButton btn = tranform.GetComponent<TabButton>();
            if (selectedIndex != i)
            {
                // With the defaults tabGap 20, tabWidth 114 and tabOffset 60, tabs sit at x 60,
                // 194 and 328. Unselected tabs sit at y -16 (49/2 is 24 in integer division) with
                // the label at -9, and the selected tab sits at -15 with the label at -7.
                btn.setLocation((tabGap + tabWidth) * i + tabOffset, -tabHeight / 2 + 8,0,-9);
            }
            else
            {
                btn.setLocation((tabGap + tabWidth) * i + tabOffset, -tabHeight / 2 + 9,0,-7);
            }
        }
     }

    /// <summary>
    /// 设置按钮的文字image的字体灰色
    /// </summary>
    /// <param name="grayList"></param>
    public void SetTabBtnGray(List<bool> grayList)
    {
        int nCount = titleList.Count;
        for (int i = 0; i < nCount; i++)
        {
            // Stops at the shorter of the two lists. SetBtnGray needs each button's bg, so call
            // this only after the buttons have started.
            if (i > (grayList.Count - 1))
                return;
            titleList[i].SetBtnGray(grayList[i]);
        }
    }

#region logic
    bool isLayout = false;
    bool selectedChange = false;
    private int _selectedIndex = -1;
#endregion
    /// <summary>
    /// onChange, run through setSelected, raises isLayout again, so layoutTitle reruns on the next
    /// frame with the new selectedIndex.
    /// </summary>
    void Update()
    {
        if (this.isChange)
        {
            changeSize();
        }
        if (isLayout)
        {
            isLayout = false;
            layoutTitle();
        }
        if (selectedChange)
        {
            setSelected(_selectedIndex);
            selectedChange = false;
        }
    }
}
