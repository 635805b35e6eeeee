// Part of the NGUI toolkit replacement: scrolling (UIScrollView, UIDraggablePanel, UIDragPanelContents, UIDragScrollView, SpringPanel, UICenterOnChild).
using UnityEngine;

/// <summary>Moves the panel on its object by drags, keeping the clip area in place (transform and clipOffset move together).</summary>
[RequireComponent (typeof (UIPanel))]
public class UIScrollView : MonoBehaviour
{
	public enum Movement { Horizontal, Vertical, Unrestricted, Custom }
	public enum DragEffect { None, Momentum, MomentumAndSpring }
	public enum ShowCondition { Always, OnlyIfNeeded, WhenDragging }
	public delegate void OnDragFinished ();
	public delegate void OnDragStart ();

	public Movement movement = Movement.Horizontal;
	public DragEffect dragEffect = DragEffect.MomentumAndSpring;
	public bool restrictWithinPanel = true;
	public bool disableDragIfFits = false;
	public bool smoothDragStart = true;
	public float momentumAmount = 35f;
	public float scrollWheelFactor = 0.25f;
	public Vector2 relativePositionOnReset = Vector2.zero;
	public Vector2 customMovement = new Vector2 (1f, 0f);
	public ShowCondition showScrollBars = ShowCondition.OnlyIfNeeded;
	public OnDragFinished onDragFinished;
	public OnDragStart onDragStart;

	UIPanel mPanel;
	UIScrollBar mHorizontal;
	UIScrollBar mVertical;
	bool mPressed = false;
	bool mDragStarted = false;
	bool mIgnoreCallbacks = false;

	/// <summary>Old form of movement: (1,0,0) horizontal, (0,1,0) vertical.</summary>
	public Vector3 scale {
		get {
			switch (movement) {
				case Movement.Horizontal: return new Vector3 (1f, 0f, 0f);
				case Movement.Vertical: return new Vector3 (0f, 1f, 0f);
				case Movement.Unrestricted: return new Vector3 (1f, 1f, 0f);
				default: return new Vector3 (customMovement.x, customMovement.y, 0f);
			}
		}
		set {
			if (value.x == 1f && value.y == 0f) movement = Movement.Horizontal;
			else if (value.x == 0f && value.y == 1f) movement = Movement.Vertical;
			else if (value.x == 1f && value.y == 1f) movement = Movement.Unrestricted;
			else { movement = Movement.Custom; customMovement = new Vector2 (value.x, value.y); }
		}
	}

	public UIScrollBar horizontalScrollBar {
		get { return mHorizontal; }
		set { mHorizontal = value; if (value != null) EventDelegate.Add (value.onChange, OnScrollBar); UpdateScrollbars (true); }
	}

	public UIScrollBar verticalScrollBar {
		get { return mVertical; }
		set { mVertical = value; if (value != null) EventDelegate.Add (value.onChange, OnScrollBar); UpdateScrollbars (true); }
	}

	public UIPanel panel { get { if (mPanel == null) mPanel = GetComponent<UIPanel> (); return mPanel; } }
	public bool isDragging { get { return mPressed; } }

	/// <summary>Bounds of the content in the panel's space.</summary>
	public Bounds bounds { get { return NGUIMath.CalculateRelativeWidgetBounds (transform, transform); } }

	public bool canMoveHorizontally { get { return scale.x != 0f; } }
	public bool canMoveVertically { get { return scale.y != 0f; } }

	/// <summary>Whether the content is larger than the clip area along a direction it moves in.</summary>
	public bool shouldMove {
		get {
			if (!disableDragIfFits) return true;
			if (panel == null) return false;
			Vector4 clip = panel.finalClipRegion;
			Bounds b = bounds;
			float hx = clip.z * 0.5f, hy = clip.w * 0.5f;
			if (canMoveHorizontally && (b.min.x < clip.x - hx || b.max.x > clip.x + hx)) return true;
			if (canMoveVertically && (b.min.y < clip.y - hy || b.max.y > clip.y + hy)) return true;
			return false;
		}
	}

	void Start () { UpdateScrollbars (true); }

	/// <summary>Moves the content by the offset (panel space); the clip area stays where it is.</summary>
	public void MoveRelative (Vector3 relative)
	{
		transform.localPosition += relative;
		if (panel != null) {
			Vector2 co = panel.clipOffset;
			co.x -= relative.x;
			co.y -= relative.y;
			panel.clipOffset = co;
		}
		UpdateScrollbars (false);
	}

	public void DisableSpring ()
	{
		SpringPanel sp = GetComponent<SpringPanel> ();
		if (sp != null) sp.enabled = false;
	}

	/// <summary>Brings the content back inside the clip area, at once or with a SpringPanel. True if it had to move.</summary>
	public bool RestrictWithinBounds (bool instant) { return RestrictWithinBounds (instant, true, true); }

	public bool RestrictWithinBounds (bool instant, bool horizontal, bool vertical)
	{
		if (panel == null) return false;
		Bounds b = bounds;
		Vector3 constraint = panel.CalculateConstrainOffset (b.min, b.max);
		if (!horizontal || !canMoveHorizontally) constraint.x = 0f;
		if (!vertical || !canMoveVertically) constraint.y = 0f;
		constraint.z = 0f;
		if (constraint.sqrMagnitude <= 0.01f) return false;
		if (instant) {
			MoveRelative (constraint);
		} else {
			SpringPanel.Begin (gameObject, transform.localPosition + constraint, 13f);
		}
		return true;
	}

	/// <summary>Scrolls so that x, y (0..1: left to right, top to bottom) of the content shows.</summary>
	public void SetDragAmount (float x, float y, bool updateScrollbars)
	{
		if (panel == null) return;
		DisableSpring ();
		Bounds b = bounds;
		if (b.min.x == b.max.x || b.min.y == b.max.y) return;
		Vector4 clip = panel.finalClipRegion;
		float hx = clip.z * 0.5f, hy = clip.w * 0.5f;
		float left = b.min.x + hx, right = b.max.x - hx;
		float bottom = b.min.y + hy, top = b.max.y - hy;
		if (left > right) left = right = (left + right) * 0.5f;
		if (bottom > top) bottom = top = (bottom + top) * 0.5f;
		float ox = Mathf.Lerp (left, right, x);
		float oy = Mathf.Lerp (top, bottom, y);
		Vector3 move = Vector3.zero;
		if (canMoveHorizontally) move.x = clip.x - ox;
		if (canMoveVertically) move.y = clip.y - oy;
		bool ignore = mIgnoreCallbacks;
		mIgnoreCallbacks = !updateScrollbars;
		MoveRelative (move);
		mIgnoreCallbacks = ignore;
	}

	void OnScrollBar ()
	{
		if (mIgnoreCallbacks) return;
		mIgnoreCallbacks = true;
		float x = mHorizontal != null ? mHorizontal.value : 0f;
		float y = mVertical != null ? mVertical.value : 0f;
		SetDragAmount (x, y, false);
		mIgnoreCallbacks = false;
	}

	/// <summary>Sets the bars from the content's place: value 0 at the start (left, top), bar size the part that shows.</summary>
	public void UpdateScrollbars (bool recalculateBounds)
	{
		if (mIgnoreCallbacks || panel == null || (mHorizontal == null && mVertical == null)) return;
		mIgnoreCallbacks = true;
		Bounds b = bounds;
		Vector4 clip = panel.finalClipRegion;
		float hx = clip.z * 0.5f, hy = clip.w * 0.5f;
		bool show = showScrollBars == ShowCondition.Always || (showScrollBars == ShowCondition.WhenDragging ? mPressed : shouldMove);
		if (mHorizontal != null) {
			float content = b.size.x, view = clip.z;
			mHorizontal.barSize = content > view ? view / content : 1f;
			mHorizontal.value = content > view ? Mathf.Clamp01 (((clip.x - hx) - b.min.x) / (content - view)) : 0f;
			mHorizontal.alpha = show ? 1f : 0f;
		}
		if (mVertical != null) {
			float content = b.size.y, view = clip.w;
			mVertical.barSize = content > view ? view / content : 1f;
			mVertical.value = content > view ? Mathf.Clamp01 ((b.max.y - (clip.y + hy)) / (content - view)) : 0f;
			mVertical.alpha = show ? 1f : 0f;
		}
		mIgnoreCallbacks = false;
	}

	/// <summary>A press on the content stops a spring; the release brings the content back in bounds and reports the drag's end.</summary>
	public void Press (bool pressed)
	{
		if (!enabled || !gameObject.activeInHierarchy) return;
		if (pressed) {
			if (!shouldMove) return;
			mPressed = true;
			mDragStarted = false;
			DisableSpring ();
		} else {
			if (!mPressed) return;
			mPressed = false;
			if (restrictWithinPanel && panel != null && panel.clipping != UIDrawCall.Clipping.None)
				RestrictWithinBounds (dragEffect == DragEffect.None, canMoveHorizontally, canMoveVertically);
			UpdateScrollbars (false);
			if (onDragFinished != null) onDragFinished ();
		}
	}

	/// <summary>Moves the content by the current touch's delta along the directions it may move in; the first move reports the drag's start.</summary>
	public void Drag ()
	{
		if (!enabled || !gameObject.activeInHierarchy || !mPressed || UICamera.currentTouch == null) return;
		if (!mDragStarted) {
			mDragStarted = true;
			if (onDragStart != null) onDragStart ();
		}
		Vector2 d = UICamera.currentTouch.delta;
		Vector3 s = scale;
		MoveRelative (new Vector3 (d.x * s.x, d.y * s.y, 0f));
	}

	public void Scroll (float delta)
	{
		if (!enabled || !gameObject.activeInHierarchy || scrollWheelFactor == 0f || !shouldMove) return;
		DisableSpring ();
		Vector3 s = scale;
		float amount = delta * scrollWheelFactor * 100f;
		MoveRelative (new Vector3 (canMoveVertically ? 0f : -amount * s.x, canMoveVertically ? amount * s.y : 0f, 0f));
		if (restrictWithinPanel && panel != null && panel.clipping != UIDrawCall.Clipping.None) RestrictWithinBounds (true);
	}
}

/// <summary>Old name of the scroll view, as its scale, drag effect and delegates are named.</summary>
public class UIDraggablePanel : UIScrollView
{
}

/// <summary>On an item of a draggable panel: forwards its presses, drags and scrolls to the panel.</summary>
public class UIDragPanelContents : MonoBehaviour
{
	public UIDraggablePanel draggablePanel;

	UIDraggablePanel Find ()
	{
		if (draggablePanel == null) draggablePanel = NGUITools.FindInParents<UIDraggablePanel> (gameObject);
		return draggablePanel;
	}

	void OnPress (bool pressed) { if (enabled && Find () != null) draggablePanel.Press (pressed); }
	void OnDrag (Vector2 delta) { if (enabled && Find () != null) draggablePanel.Drag (); }
	void OnScroll (float delta) { if (enabled && Find () != null) draggablePanel.Scroll (delta); }
}

/// <summary>On an item of a scroll view: forwards its presses, drags and scrolls to the view.</summary>
public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;

	UIScrollView Find ()
	{
		if (scrollView == null) scrollView = NGUITools.FindInParents<UIScrollView> (gameObject);
		return scrollView;
	}

	void OnPress (bool pressed) { if (enabled && Find () != null) scrollView.Press (pressed); }
	void OnDrag (Vector2 delta) { if (enabled && Find () != null) scrollView.Drag (); }
	void OnScroll (float delta) { if (enabled && Find () != null) scrollView.Scroll (delta); }
}

/// <summary>Springs the panel on its object to a target position on the frame loop, moving its clip offset the other way.</summary>
public class SpringPanel : MonoBehaviour
{
	public delegate void OnFinished ();

	public static SpringPanel current;

	public Vector3 target = Vector3.zero;
	public float strength = 10f;
	public OnFinished onFinished;

	float mThreshold = 0f;

	void Update ()
	{
		float delta = Time.unscaledDeltaTime;
		Vector3 before = transform.localPosition;
		if (mThreshold == 0f) mThreshold = Mathf.Max ((target - before).magnitude * 0.005f, 0.01f);
		Vector3 after = NGUIMath.SpringLerp (before, target, strength, delta);
		bool done = (after - target).magnitude <= mThreshold;
		if (done) after = target;
		transform.localPosition = after;
		Vector3 offset = after - before;
		UIPanel panel = GetComponent<UIPanel> ();
		if (panel != null) {
			Vector2 co = panel.clipOffset;
			co.x -= offset.x;
			co.y -= offset.y;
			panel.clipOffset = co;
		}
		UIScrollView sv = GetComponent<UIScrollView> ();
		if (sv != null) sv.UpdateScrollbars (false);
		if (done) {
			enabled = false;
			if (onFinished != null) {
				current = this;
				onFinished ();
				current = null;
			}
		}
	}

	/// <summary>Starts (or retargets) the spring of the object's panel.</summary>
	public static SpringPanel Begin (GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel> ();
		if (sp == null) sp = go.AddComponent<SpringPanel> ();
		sp.target = pos;
		sp.strength = strength;
		sp.onFinished = null;
		sp.mThreshold = 0f;
		sp.enabled = true;
		return sp;
	}
}

/// <summary>On the content of a scroll view: springs the view so that the child nearest the clip center is centered.</summary>
public class UICenterOnChild : MonoBehaviour
{
	public float springStrength = 8f;
	public SpringPanel.OnFinished onFinished;

	UIScrollView mScrollView;

	void OnEnable () { Recenter (); }

	void OnDragFinished () { if (enabled) Recenter (); }

	public void Recenter ()
	{
		if (mScrollView == null) {
			mScrollView = NGUITools.FindInParents<UIScrollView> (gameObject);
			if (mScrollView == null) return;
			mScrollView.onDragFinished += OnDragFinished;
		}
		UIPanel panel = mScrollView.panel;
		if (panel == null) return;
		Transform pt = panel.transform;
		Vector4 clip = panel.finalClipRegion;
		Vector3 center = pt.TransformPoint (new Vector3 (clip.x, clip.y, 0f));
		Transform closest = null;
		float min = float.MaxValue;
		for (int i = 0; i < transform.childCount; ++i) {
			Transform t = transform.GetChild (i);
			if (!t.gameObject.activeInHierarchy) continue;
			float d = (t.position - center).sqrMagnitude;
			if (d < min) { min = d; closest = t; }
		}
		if (closest == null) return;
		CenterOn (closest, center);
	}

	void CenterOn (Transform target, Vector3 panelCenter)
	{
		Transform pt = mScrollView.panel.transform;
		Vector3 offset = pt.InverseTransformPoint (target.position) - pt.InverseTransformPoint (panelCenter);
		if (!mScrollView.canMoveHorizontally) offset.x = 0f;
		if (!mScrollView.canMoveVertically) offset.y = 0f;
		offset.z = 0f;
		SpringPanel.Begin (mScrollView.gameObject, pt.localPosition - offset, springStrength).onFinished = onFinished;
	}
}
