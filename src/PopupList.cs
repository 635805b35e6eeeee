/*
 * Builds an NGUI drop-down selector on its own GameObject. Start draws the closed box: a
 * background, a label with the current value, a direction arrow, a collider and a panel. A click
 * on the box opens a list of itemsList entries, built by OnOpenSelects. A click on an entry, or on
 * the box again, goes through Close, which destroys the whole list. SetSize, SetLocation and
 * SetDepth must be called, and itemsList filled, before Start, because Start reads them once.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 通用下拉公共组件
/// </summary>
public class PopupList : MonoBehaviour
{
    public enum Direction
    {
        Up,
        Down,
    }
    /// <summary>
    /// Raised after Close with this popup's GameObject; read Index or Value to learn the choice.
    /// </summary>
    public UIEventListener.VoidDelegate OnItemSelect;	// 点击子项时的事件

    /// <summary>
    /// Each entry's ToString() is the text shown, both in the list and in the closed box.
    /// </summary>
    public List<object> itemsList = new List<object>();

    private int x, y, z;
    private UISprite backSprite;
    private UILabel label;
    private UISprite arrow;
    /// <summary>
    /// Width and height of the closed box, set by SetSize; they also size the collider, each row's
    /// click area and the dividers.
    /// </summary>
    private int w, h;

    private List<UILabel> labelList = new List<UILabel>();
    private GameObject selectPanel;
    private UISprite mBackground;

    /// <summary>
    /// Widest printed entry width seen while building the list, floored at w; Close resets it to 0
    /// so the next open measures again.
    /// </summary>
    private float labelW = 0;
    private int index = 0;
    private UIPanel panel;
    private BoxCollider bc;
    private TweenScale backTs;
    private int depth;

    private bool isOpen = false;
    public Direction dir = Direction.Up;

    public int Index
    {
        get
        {
            return index;
        }
        set
        {
            index = value;
        }
    }



    public object Value
    {
        get
        {

            // Throws if index is outside itemsList.
            return itemsList[index];
        }
        set
        {
            // IndexOf gives -1 for a value not in itemsList; the label must already exist, so this
            // setter works only after Start.
            Index = itemsList.IndexOf(value);
            label.text = value.ToString();
        }
    }


    void Start()
    {
        if (backSprite == null)
        {
            backSprite = UICreate.createUISprite(gameObject, "defaultBaseboard14", 0, 0, null, null);
            backSprite.SetDimensions(w, h);
            backSprite.name = "backSprite";
			backSprite.depth = depth;
        }


        // Closed-state click area is 20 wider and 5 taller than the box, shifted 10 right so it
        // also covers the arrow at w/2 + 5.
        bc = gameObject.AddComponent<BoxCollider>();
        bc.center = new Vector3(10, 0);
        bc.size = new Vector3(w + 20, h + 5);

        UIEventListener uel = UIEventListener.Get(gameObject);
        uel.onClick = OnOpenSelects;
        if (label == null)
        {
            // Shows the entry at index, so itemsList must not be empty here.
            label = UICreate.createLabel(gameObject, itemsList[index].ToString(), x, y, 100, 30, 20);
            label.name = "currentValue";
            label.overflowMethod = UILabel.Overflow.ClampContent;
            label.fontSize = 20;
         
            label.SetDimensions(w - 10, 22);
            label.pivot = UIWidget.Pivot.Center;
			label.transform.localPosition = Vector3.zero;
			label.depth = depth + 1;
        }
        if (arrow == null)
        {
            // Placed just right of the box; for Down it is mirrored vertically by a -1 y scale.
            arrow = UICreate.createUISprite(gameObject, "up1", w / 2 + 5, 0, null, null);
            arrow.SetDimensions(35,35);
            arrow.name = "arrow";
			arrow.depth = depth + 2;
            if (dir == Direction.Up)
            {
                arrow.transform.localScale = new Vector3(1, 1, 1);     
            }
            else
            {
                arrow.transform.localScale = new Vector3(1, -1, 1);          
            }
        }
		if (panel == null)
		{
			panel = gameObject.AddComponent<UIPanel>();
			panel.depth = depth;
		}
    }

    // 打开子项列表
    private void OnOpenSelects(GameObject go)
    {
        if (isOpen)
        {
            Close();
        }
        else
        {
            // While open, the box's own collider grows to a 1136x640 area, so a click that lands
            // on it outside the entries reaches this method again and closes the list.
            bc.size = new Vector3(1136, 640, 0);
            bc.center = new Vector3(188, 217);
            if (selectPanel == null)
            {
                selectPanel = UICreate.createGameObject(gameObject, 0, 0, 0);
                selectPanel.name = "Drop-down List";     
            }
   
        
            if (mBackground == null)
            {
                mBackground = UICreate.createUISprite(selectPanel, "defaultBaseboard11", 0, 0, null, null);
                mBackground.name = "mBackground";
				mBackground.depth = depth + 2;
            }
			// backTs is assigned only when the component is added here.
			if (mBackground.gameObject.GetComponent<TweenScale>() == null)
            	backTs = mBackground.gameObject.AddComponent<TweenScale>();

            // Rows are built only when the list is empty, which Close ensures by clearing it.
            if (labelList == null || labelList.Count <= 0)
            {
                for (int i = 0; i < itemsList.Count; i++)
                {
                    string txt = itemsList[i].ToString();
                    UILabel tempL = UICreate.createLabel(selectPanel, txt, 0, 0, 100, 30, 20);
                    tempL.name = "Label_"+i;
                    UIEventListener uel = UIEventListener.Get(tempL.gameObject);
					tempL.depth = depth + 3;
                    tempL.fontSize = 20;
                    uel.onClick = OnItemClick;
                    uel.parameter = txt;
                    // Example: w = 120 with entries printing 80 and 150 wide. The first gives
                    // labelW 120 and a 135-wide background; the second raises labelW to 150 and
                    // the width to 165. With 2 entries the height is 76.
                    if (tempL.printedSize.x > labelW)
                    {
                        labelW = tempL.printedSize.x;
                        if (labelW < w)
                            labelW = w;
                        mBackground.SetDimensions((int)(labelW) + 15, 38 * itemsList.Count);
                    }
                    TweenPosition tp = tempL.gameObject.AddComponent<TweenPosition>();
                    tp.duration = 0.15f;
                    if (dir == Direction.Up)
                    {
                        // Rows slide from just above the box to 38 + i*37, so row 2 ends at y 112;
                        // Down mirrors this below the box.
                        tp.from = new Vector3(-tempL.printedSize.x / 2, 35f, z);
                        tp.to = new Vector3(-tempL.printedSize.x / 2, 38 + i * 37, z);
                    }
                    else if (dir == Direction.Down)
                    {
                        tp.from = new Vector3(-tempL.printedSize.x / 2, -35f, z);
                        tp.to = new Vector3(-tempL.printedSize.x / 2, -38 - i * 37, z);
                    }
                   
                    BoxCollider bc = tempL.gameObject.AddComponent<BoxCollider>();
                    bc.center = new Vector3(tempL.printedSize.x / 2, 0);
                    // Click area is as wide as the box and 10 taller than the text, centred on the
                    // text's printed width.
                    bc.size = new Vector2(w, tempL.printedSize.y + 10);
                    
                   
                    labelList.Add(tempL);
                    if (i > 0)
                    {
						// Each row after the first gets a divider 20 units below its centre.
						UISprite us = UICreate.createUISprite(tempL.gameObject, "cutoffRule", tempL.printedSize.x/2, -20, null, null);
						us.SetDimensions(w,2);
						us.depth = depth + 4;
					}
                }
                // Background grows from 20% of its height to full over the same 0.15 s as the
                // rows.
                backTs.from = new Vector3(1, 0.2f, 1);
                backTs.to = Vector3.one;
                backTs.duration = 0.15f;
     
                if (dir == Direction.Up)
                {
                    // A Bottom pivot at y 15 makes the background extend upward over the rows; for
                    // Down, a Top pivot at -15 makes it extend downward.
                    mBackground.pivot = UIWidget.Pivot.Bottom;
                    mBackground.transform.localPosition = new Vector3(0, 15, z);
                }
                else if (dir == Direction.Down)
                {
                    mBackground.pivot = UIWidget.Pivot.Top;
                    mBackground.transform.localPosition = new Vector3(0, -15, z);
                }
     
            }
            isOpen = true;
        }
    }

    /// <summary>
    /// Must be called before Start and before opening; layers run from depth for the box up to
    /// depth + 4 for dividers.
    /// </summary>
    public void SetDepth(int d)
    {
        depth = d;
    }

    // 子项点击选中后事件
    private void OnItemClick(GameObject go)
    {
        UILabel ul = go.GetComponent<UILabel>();
        if (ul != null)
        {
            // The index is read before Close, which destroys the labels and empties labelList.
            int index = labelList.IndexOf(ul);
            label.text = labelList[index].text;
            this.index = index;
        }
        Close();
        if (OnItemSelect != null)
            OnItemSelect(gameObject);
    }

    // 关闭下拉菜单
    private void Close()
    {
        // Destroys all rows, the background and the container so the next open rebuilds from the
        // current itemsList, then restores the closed-state collider.
        if (labelList != null && labelList.Count > 0)
        {
            for (int i = labelList.Count, j = 0; j < i; j++)
            {
                Destroy(labelList[j].gameObject);
            }
            labelList.Clear();
        }
        labelW = 0;
        if (mBackground != null)
        {
            Destroy(mBackground.gameObject);
            mBackground = null;
        }
        if (selectPanel != null)
        {
            Destroy(selectPanel.gameObject);
            selectPanel = null;   
        }
        isOpen = false;
        bc.center = new Vector3(10, 0);
        bc.size = new Vector3(w + 20, h + 5);   
    }

    /// <summary>
    /// 设置位置
    /// </summary>
    public void SetLocation(int x, int y, int z)
    {
        // Stored only; Start and OnOpenSelects read them, and z is the depth coordinate of the
        // rows and background.
        this.x = x;
        this.y = y;
        this.z = z;
    }

    /// <summary>
    /// 设置大小
    /// </summary>
    public void SetSize(int w, int h)
    {
        this.w = w;
        this.h = h;
    }
}
