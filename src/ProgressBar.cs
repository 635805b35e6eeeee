/*
 * Draws a horizontal NGUI bar: a background track, a foreground fill whose width follows value /
 * max, and an optional text label. Settings are kept as objects in the obj dictionary. Setters
 * only store a value and raise isChange, and Update then calls setData on the next frame to resize
 * everything. setSize must be called before Start, since createChildren and setData read "w" and
 * "h" and the dictionary lookup throws without them.
 */
using UnityEngine;
using System.Collections.Generic;

public class ProgressBar : MonoBehaviour
{

    // definitions //
    public string styleName = "ProgressBar";
    public int fgHeight = 0;
    public int fgWidth = 0;
    public int fgX = 3;
    /// <summary>
    /// Set by setScale so createChildren keeps a scale given before Start instead of resetting it
    /// to 1.
    /// </summary>
    bool scaleChange = false;
    bool isMove = false;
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
    /// Holds "w", "h", "max", "value" and "label"; numbers are read back through ToString and then
    /// float.Parse or int.Parse.
    /// </summary>
    private Dictionary<string, object> obj = new Dictionary<string, object>();
    /// <summary>
    /// Fill fraction computed by setData and clamped to at most 1.
    /// </summary>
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
        fg.atlas = MyUISettings.atlas;
        fg.spriteName = Style.getValue(styleName, "barSkin");
        fg.transform.localPosition = new Vector3(fgX, 0f, 0f);
        fg.transform.localScale = Vector3.one;
        fg.SetDimensions(17, 20);
        
      
        if (MyUISettings.font != null)
        {
            label = NGUITools.AddWidget<UILabel>(go);
            label.bitmapFont = MyUISettings.font;
            label.fontSize = 20;
            label.pivot = UIWidget.Pivot.Center;
            label.text = "50%";
            label.transform.localScale = Vector3.one;
            label.keepCrispWhenShrunk = UILabel.Crispness.Never;

            // Centres the label on the bar, since bg starts at x 0 with a left pivot.
            label.transform.localPosition = new Vector3((int.Parse(obj["w"].ToString()) / 2), 0, -1);
            label.width = 200;
            label.SetDimensions(int.Parse(obj["w"].ToString()), int.Parse(obj["h"].ToString()));
        }

        // Applies any depth set before the widgets existed, then sizes them from obj.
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
    /// Can be called at any time; widgets not yet created are skipped and get the depth in
    /// createChildren. The fill is one above the track, and the text and side sprites are two
    /// above.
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
        // 0 becomes 0.01 so setData never divides by zero; a value of 5 then gives 500, clamped to
        // 1. isChange is not set, so the new max applies at the next refresh.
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
        // Example: value 3 and max 4 give 0.75.
        value = Mathf.Min((tempValue / tempMax), 1);
		
        bg.SetDimensions(int.Parse(obj["w"].ToString()), int.Parse(obj["h"].ToString()));
        // By default the fill is 7 narrower and 9 shorter than the track; fgWidth or fgHeight
        // override this.
        fg.SetDimensions(fgWidth == 0 ? int.Parse(obj["w"].ToString()) - 7 : fgWidth, fgHeight == 0 ? int.Parse(obj["h"].ToString()) - 9 : fgHeight);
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
      
		// Hidden for zero or negative values.
		fg.gameObject.SetActive(value>0);
		isChange = false;
        // Up to 0.1 the fill keeps its full width and is squeezed by its x scale; above that its
        // width is cut. With w = 200 the full fill is 193, so 0.75 gives 144 and 0.05 gives a
        // scale of 0.05.
        if (value <= 0.1f)
        {
			fg.transform.localScale = new Vector3 (value,1);
        }else{
        	fg.transform.localScale = Vector3.one;
           	// The width was just reset by SetDimensions, so repeated refreshes do not compound the
           	// multiplication.
           	fg.width = (int)(fg.width * value);
		}
        
    }
 
	void Update()
	{
		if(isChange)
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
