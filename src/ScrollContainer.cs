/*
 * Awake builds a "content" child that carries the clipping panel, the draggable panel, the
 * collider, the drag contents and a disabled spring panel. It also builds a "scrollbar" child
 * whose two sliced sprites serve as the draggable panel's vertical bar. Start sizes all of these
 * from w and h and then calls onComplete. Calling setSize before Awake only stores the size; after
 * Awake it lays everything out again at once.
 */
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Clipped area of w by h (top-left at the container's origin) whose content scrolls up and down
/// by drags on it, with a scroll bar. Callers put their widgets under content once onComplete
/// tells that the container is made.
/// </summary>
public class ScrollContainer : MonoBehaviour
{
	public int w = 100;
	public int h = 100;
	/// <summary>Clipping panel that holds the scrolled widgets.</summary>
	public UIPanel content;
	public UIDraggablePanel dragPanel;
	public UIDragPanelContents dragContent;
	public SpringPanel spritepanel;
	public UIEventListener.VoidDelegate onComplete;

	private UIScrollBar bar;
	private BoxCollider box;
	private int _depth = 0;
	private bool _dragable = true;

	void Awake ()
	{
		GameObject go = new GameObject ("content");
		go.layer = gameObject.layer;
		go.transform.parent = transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;
		content = go.AddComponent<UIPanel> ();
		// Soft clipping fades the edges over 2 pixels instead of cutting them hard.
		content.clipping = UIDrawCall.Clipping.SoftClip;
		content.clipSoftness = new Vector2 (2f, 2f);
		content.depth = _depth;
		dragPanel = go.AddComponent<UIDraggablePanel> ();
		// A scale of zero on x and one on y allows vertical drags only.
		dragPanel.scale = new Vector3 (0f, 1f, 0f);
		// When the content fits inside the area, dragging is turned off.
		dragPanel.disableDragIfFits = true;
		box = go.AddComponent<BoxCollider> ();
		dragContent = go.AddComponent<UIDragPanelContents> ();
		dragContent.draggablePanel = dragPanel;
		spritepanel = go.AddComponent<SpringPanel> ();
		spritepanel.enabled = false;

		GameObject barGo = new GameObject ("scrollbar");
		barGo.layer = gameObject.layer;
		barGo.transform.parent = transform;
		barGo.transform.localScale = Vector3.one;
		bar = barGo.AddComponent<UIScrollBar> ();
		UISlicedSprite barBg = NGUITools.AddWidget<UISlicedSprite> (barGo);
		barBg.name = "Background";
		barBg.atlas = MyUISettings.atlas;
		barBg.spriteName = "ScrollBar_verticalBGImage";
		UISlicedSprite barFg = NGUITools.AddWidget<UISlicedSprite> (barGo);
		barFg.name = "Foreground";
		barFg.atlas = MyUISettings.atlas;
		barFg.spriteName = "ScrollBar_thumbVertical_defaultImage";
		bar.backgroundWidget = barBg;
		bar.foregroundWidget = barFg;
		bar.fillDirection = UIProgressBar.FillDirection.TopToBottom;
		dragPanel.verticalScrollBar = bar;
	}

	void Start ()
	{
		layout ();
		if (onComplete != null)
			onComplete (gameObject);
	}

	/// <summary>Clip area, drag area and bar follow the size.</summary>
	private void layout ()
	{
		// The clip rect is centred at (w/2, -h/2), so it extends right and down from the origin: w
		// 300, h 200 give centre (150, -100), size 300 by 200.
		content.baseClipRegion = new Vector4 (w / 2f, -h / 2f, w, h);
		content.clipOffset = Vector2.zero;
		// The collider covers the same rect, so a drag anywhere in the area reaches the drag
		// contents.
		box.center = new Vector3 (w / 2f, -h / 2f, 1f);
		box.size = new Vector3 (w, h, 0f);
		// The bar sits at the right edge, x = w, and runs the full height.
		bar.transform.localPosition = new Vector3 (w, 0f, 0f);
		bar.backgroundWidget.SetDimensions (4, h);
		bar.foregroundWidget.SetDimensions (6, h);
		bar.ForceUpdate ();
	}

	public void setSize (int w, int h)
	{
		this.w = w;
		this.h = h;
		// content is null before Awake, so the stored size is applied later by Start.
		if (content != null)
			layout ();
	}

	public void setLocation (float x, float y, float z = 0f)
	{
		transform.localPosition = new Vector3 (x, y, z);
	}

	public bool dragable {
		get { return _dragable; }
		set {
			_dragable = value;
			// Only the draggable panel is switched off; the collider and the bar stay.
			dragPanel.enabled = value;
		}
	}

	public int depth {
		get { return _depth; }
		set { setDepth (value); }
	}

	public void setDepth (int d)
	{
		_depth = d;
		// Only the clipping panel's depth changes; the bar's depth is left as it is.
		content.depth = d;
	}

	public void setBarLocation (Vector3 pos)
	{
		bar.transform.localPosition = pos;
	}

	public void showBar (bool show)
	{
		bar.gameObject.SetActive (show);
	}
}
