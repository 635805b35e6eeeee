/*
 * Draws a two-state task tab: a sprite that switches between on and off images and an outlined
 * label whose outline colour follows the state. Text, depth, select and size can be set before
 * Start; they are stored and applied when Start builds the sprite and the label.
 */
using UnityEngine;
public class TaskTabButton : MonoBehaviour 
{
    public UIEventListener.VoidDelegate onClick;
    UISprite bg;
    UILabel label;
    bool _select;
    public string text;
    public int depth;
    int width;
    int height;

	void Start () 
    {
        
        bg = UICreate.createUISprite(gameObject, "off_btn_icon1", 0, 0, onSelect, null);
        bg.depth = depth;
        bg.SetDimensions(70, 36);
        label = UICreate.createLabel(gameObject, text, 0, 0, 100, 30, 20);
        label.depth = depth + 1;
        label.pivot = UIWidget.Pivot.Center;
        label.effectStyle = UILabel.Effect.Outline;
        label.transform.localPosition = Vector3.zero;
        label.color = new Color32(248, 234, 194, 255);
        select = _select;
        // A zero width means setSize was never called, so the default 70 by 36 stays.
        if (width != 0)
            setSize(width, height);
        
	}

    void onSelect(GameObject g)
    {
              
        // onClick is not null-checked, so it must be assigned before the sprite can be clicked.
        onClick(this.gameObject);
    }

    public void setSize(int w,int h)
    {
        width = w;
        height = h;
        if(bg!=null)
            bg.SetDimensions(w, h);
    }
    
    public bool select
    {       
        get
        {
            return _select;
        }
        set
        {
            _select = value;
            if (bg != null)
            {
                bg.spriteName = value ? "on_btn_icon1" : "off_btn_icon1";
                label.effectColor = value ? new Color32(197, 97, 0, 255) : new Color32(64, 61, 31, 255);
            }
        }
    }

}
