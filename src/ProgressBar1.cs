/*
 * Draws the same kind of bar as ProgressBar but with its own layout. The fill sits 35 to the
 * right, uses atlas3, and is 70 narrower and 36 shorter than the track. Left and right end sprites
 * can be added, and value is not clamped. Setters store into obj and raise isChange, and Update
 * calls setData on the next frame. setSize must come before Start because createChildren and
 * setData read "w" and "h".
 */
using UnityEngine;
using System.Collections.Generic;

public class ProgressBar1 : MonoBehaviour
{

    // definitions //
    public string styleName = "CustomProgressBarBg2";
    public int fgHeight = 0;
    bool scaleChange = false;
    bool isMove = false;
    /// <summary>
    /// Must be 0 before Start for the end sprites to be created.
    /// </summary>
    public int showLeftRight = -1;//-1不显示 0显示
	public UISlicedSprite bg;
    protected UISlicedSprite fg;
    private UISprite left;
    private UISprite right;
    protected UILabel label;
    protected BoxCollider collider;
    private int _depth;
    private Vector3 labelPosition;
    private bool textVisible = true;
    /// <summary>
    /// Holds "w", "h", "max", "value" and "label", read back through ToString and parsing.
    /// </summary>
    private Dictionary<string, object> obj = new Dictionary<string, object>();
    public float value;

    private int length;
    private int width;
    private bool isChange = false;

    void Start()
    {
        // Defaults give a full bar reading "1/1" unless setters ran first.
        if (!obj.ContainsKey("max"))
            obj["max"] = 1;
        if (!obj.ContainsKey("label"))
            obj["label"] = "1/1";
        if (!obj.ContainsKey("value"))
            obj["value"] = 1;
        createChildren();
    }

    /// <summary>
    /// 设置数字可见性
    /// </summary>
    /// <param name="visible"></param>
    public void setTextVisible(bool visible = true)
    {
        textVisible = visible;
        isChange = true;
    }

    protected void createChildren()
    {
        GameObject go = gameObject;        
        
        if (!scaleChange)
            gameObject.transform.localScale = new Vector3(1, 1, 1);

        bg = NGUITools.AddWidget<UISlicedSprite>(go);
        bg.name = "Background";
        bg.pivot = UIWidget.Pivot.Left;
        bg.atlas = MyUISettings.atlas;
        bg.spriteName = Style.getValue(styleName, "trackSkin");
        bg.transform.localPosition = Vector3.zero;
        bg.transform.localScale = Vector3.one;
        bg.SetDimensions(43, 29);
        fg = NGUITools.AddWidget<UISlicedSprite>(go);
        fg.name = "Foreground";
        fg.pivot = UIWidget.Pivot.Left;
        fg.atlas = MyUISettings.atlas3;
        fg.spriteName = Style.getValue(styleName, "barSkin");
        fg.transform.localPosition = new Vector3(35, 0f, 0f);
        fg.transform.localScale = Vector3.one;
        fg.SetDimensions(17, 20);
        
        // The left cap sits at x -5; setData moves the right cap to x = w + 7.
        if (showLeftRight == 0)
        {
            left = UICreate.createUISprite(go, "bar_left", -5, 1, null, null);
            left.name = "leftSp";
            left.SetDimensions(23, 27);
            right = UICreate.createUISprite(go, "bar_right", 0, 0, null, null);
            right.name = "rightSp";
            right.SetDimensions(23, 27);
        }
        if (MyUISettings.font != null)
        {
            label = NGUITools.AddWidget<UILabel>(go);
            label.bitmapFont = MyUISettings.font;
            label.fontSize = 20;
            label.pivot = UIWidget.Pivot.Center;
            label.text = "50%";
            label.transform.localScale = Vector3.one;
            label.keepCrispWhenShrunk = UILabel.Crispness.Never;

            // Centres the label on the track, which starts at x 0 with a left pivot.
            label.transform.localPosition = new Vector3((int.Parse(obj["w"].ToString()) / 2), 0, -1);
            label.width = 200;
            label.SetDimensions(int.Parse(obj["w"].ToString()), int.Parse(obj["h"].ToString()));
        }

        // Applies a depth set before creation, then sizes everything from obj.
        setDepth(_depth);
        setData();
    }

    public void setText(string txt)
    {
        obj["label"] = txt;
        isChange = true;
    }

    public void hideLeftRight()
    {
        showLeftRight = -1;
        if (left != null)
        {
            left.gameObject.SetActive(false);
        }
        if (right != null)
        {
            right.gameObject.SetActive(false);
        }
    }

    public void setScale(Vector3 scale)
    {
        gameObject.transform.localScale = scale;
        scaleChange = true;
    }

    public void setLocation(float x, float y)
    {
        gameObject.transform.localPosition = new Vector3(x, y, 0);
    }

    /// <summary>
    /// Safe to call before the widgets exist; createChildren applies the stored depth. Caps and
    /// text share the level two above the track.
    /// </summary>
    public void setDepth(int d)
    {
        _depth = d;
        if (bg != null)
        {
            bg.depth = _depth;
        }
        if (fg != null)
        {
            fg.depth = _depth + 1;
        }
        if (label != null)
        {
            label.depth = _depth + 2;
        }
        if (left != null)
            left.depth = _depth + 2;
        if (right != null)
            right.depth = _depth + 2;
    }

    public void setSize(int w, int h)
    {
        obj["w"] = w;
        obj["h"] = h;
        isChange = true;
    }

    public void setMax(long max)
    {
        // 0 becomes 0.01 so setData never divides by zero; isChange is not raised, so it applies
        // at the next refresh.
        obj["max"] = (max == 0 ? 0.01f : max);
    }

    public void setValue(long value)
    {
        obj["value"] = value;
        isChange = true;
    }

    private void setData()
    {
        float tempValue = float.Parse(obj["value"].ToString());
        float tempMax = float.Parse(obj["max"].ToString());
        // Unlike ProgressBar there is no clamp: value 6 with max 4 gives 1.5, and the fill grows
        // wider than its default.
        value = tempValue / tempMax;

        bg.SetDimensions(int.Parse(obj["w"].ToString()), int.Parse(obj["h"].ToString()));
        // With w = 400 and h = 60 the fill is 330 by 24, unless fgHeight sets the height.
        fg.SetDimensions(int.Parse(obj["w"].ToString()) -70, (fgHeight == 0 ? int.Parse(obj["h"].ToString()) - 36 : fgHeight));
        // End caps are 3 taller than the track.
        if (left != null)
            left.SetDimensions(23, int.Parse(obj["h"].ToString()) + 3);
        if (right != null)
        {
            right.SetDimensions(23, int.Parse(obj["h"].ToString()) + 3);
            right.transform.localPosition = new Vector3(int.Parse(obj["w"].ToString()) + 7, 1);

        }
        if (label != null)
        {
            label.text = obj["label"].ToString();
            label.gameObject.SetActive(textVisible);
            if (isMove)
                label.transform.localPosition = labelPosition;
        }


		fg.gameObject.SetActive(value>0);
		isChange = false;
		// With a full fill of 330, 0.75 cuts the width to 247, while 0.05 keeps 330 and scales x
		// to 0.05.
		if (value <= 0.1f)
		{
			fg.transform.localScale = new Vector3 (value,1);
		}
		else{
			fg.transform.localScale = Vector3.one;
			// SetDimensions above reset the width, so repeated refreshes do not compound.
			fg.width = (int)(fg.width * value);

		}
	}

	void Update()
	{
		if (isChange) 
            setData();
	}


    public void setLabelPosition(Vector3 v)
    {
        labelPosition = v;
        isChange = true;
        // Makes setData move the label to v instead of leaving it centred.
        isMove = true;
    }
}
