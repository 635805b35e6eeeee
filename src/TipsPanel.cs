/*
 * Shows a scrollable text tip that closes when its parent object is clicked. ShowWindow stores the
 * text, size, font size and position, and OnStart later builds the panel from those values. The
 * text sits in its own clipped, draggable panel, whose clip area is sized from the window height
 * and whether a title is present. destroy clears the labels and resets the stored strings and base
 * size.
 */
using UnityEngine;

public class TipsPanel : Window
{
	private UILabel titleLabel;
	private UILabel infoLabel;
	private string titleStr;
	private string contentStr;
	private UIEventListener listener;
	private static TipsPanel instance;
	private int width;
	private int height;
	private int fontSize;
	private Vector3 location;
	private bool isNeedColor;
    public UILabel.Effect effectStyle = UILabel.Effect.Shadow;
	private UIPanel panel;
	private UIDraggablePanel dragPanel;

	public static TipsPanel getInstance(){
		if(instance == null){
			GameObject go = new GameObject();
			instance = go.AddComponent<TipsPanel>();
			go.name = "TipsPanel";
		}
		return instance;
	}

	protected override void OnLaterStart()
	{
		base.OnLaterStart();
		updateReaderQ(3420);
		// The stored location is applied only when both x and y are nonzero; otherwise the default
		// placement stays.
		if (location.x != 0 && location.y != 0)
			setLocation (location.x, location.y, -10);
	}
	protected override void OnStart(){
		base.OnStart ();
		base.closeBtn.gameObject.SetActive(false);
		setBGStyle ("defaultBaseboard0");
		setSize(width, height);
		InitUI();
		if(transform.parent!=null){
			// Clicking the parent object closes the tip; this works only if the window has a
			// parent.
			listener = UIEventListener.Get (transform.parent.gameObject);
			listener.onClick = onClick;
		}
		// Pushes the parent to z -800 three times over the first tenth of a second, so later
		// placement does not leave it behind.
		Invoke ("changeZ",0.05f);
		Invoke ("changeZ",0.08f);
		Invoke ("changeZ",0.1f);
	}

	private void changeZ(){
		getParent ().transform.localPosition = new Vector3 (0, 0,- 800);
	}

	private void onClick(GameObject go){
		// The handler is removed first, so further clicks on the parent do nothing after the
		// first.
		listener.onClick = null;
		if (isShow) {
			destroy();
		}
	}
	private void InitUI()
	{
		titleLabel = UICreate.createBlackLabel(content, titleStr, 135, 25,100, 30, 20);
		titleLabel.pivot = UIWidget.Pivot.Center;
		titleLabel.fontSize = 22;
		titleLabel.name = "title";
		titleLabel.transform.localPosition = new Vector3(width / 2, 20);
		infoLabel = UICreate.createLabel (content, contentStr, 25, 0, width - 30, 30, 20); 
        infoLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
		infoLabel.pivot = UIWidget.Pivot.TopLeft;
		infoLabel.effectStyle = effectStyle;
		// Reset after use, so a custom effect set by a caller applies to one window only.
		effectStyle = UILabel.Effect.Shadow;
		infoLabel.alignment = NGUIText.Alignment.Left;
		// With isNeedColor, the default in ShowWindow, the text is black with no effect,
		// overriding effectStyle.
		if (isNeedColor) {
			infoLabel.color = Color.black;
			infoLabel.effectStyle = UILabel.Effect.None;
		}
		infoLabel.spacingY = 8;
		infoLabel.fontSize = fontSize;
		infoLabel.name = "InfoLabel";
		infoLabel.width = width - 35;
		infoLabel.transform.localPosition = new Vector3(22,titleStr == ""? 25: 0,0);
        //滚动效果
        infoLabel.gameObject.AddComponent<HreflLabel>();
		panel = infoLabel.gameObject.AddComponent<UIPanel>();
		panel.depth = getParentDepth() + 5;
		panel.clipping = UIDrawCall.Clipping.SoftClip;
		// With a title and height 230: py = -115 + 35 + 2 = -78 and the clip height is 230 - 70 =
		// 160. Without a title, the reserved space is 40 instead of 70.
		float py = -height / 2 + (titleStr == "" ?40:70) / 2 + 2;
		float pg = height - (titleStr == ""?40:70);
		panel.baseClipRegion = new Vector4(infoLabel.width/2,py,infoLabel.width,pg);
		panel.clipOffset = Vector2.zero;
		dragPanel = infoLabel.gameObject.AddComponent<UIDraggablePanel>();
		// Dragging is vertical only and is turned off when the text fits inside the clip area.
		dragPanel.scale = Vector3.up;
		dragPanel.disableDragIfFits = true;
		infoLabel.gameObject.AddComponent<UIDragPanelContents>().draggablePanel = dragPanel;
	}

	public void ShowWindow(string content, string title = "", int w = 350, int h = 230, int fontSize = 20, int x = 0, int y = 0,bool isNeedColor= true){
		show ();
		titleStr = title;
		contentStr = content;
		width = w;
		height = h;
		this.fontSize = fontSize;
		this.location = new Vector3 (x, y);
		this.isNeedColor = isNeedColor;
	}

    public override void destroy()
    {
        base.destroy();
        // After the base destroy, the labels are emptied and the base size returns to 350 by 230.
        if (titleLabel != null)
        {
            titleLabel.text = "";
            titleLabel = null;
        }
        if (infoLabel != null)
        {
            infoLabel.text = "";
            infoLabel = null;
        }
        titleStr = "";
        w = 350;
        h = 230;
        contentStr = "";
    }
}
