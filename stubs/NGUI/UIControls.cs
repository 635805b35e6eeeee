// Part of the NGUI toolkit replacement: controls (UIButtonColor, UIButton, UIButtonScale, UICheckbox, UIProgressBar, UISlider, UIScrollBar).
using System.Collections.Generic;
using UnityEngine;

/// <summary>Tints the target widget on hover and press.</summary>
public class UIButtonColor : MonoBehaviour
{
	public GameObject tweenTarget;
	public Color hover = new Color (225f / 255f, 200f / 255f, 150f / 255f, 1f);
	public Color pressed = new Color (183f / 255f, 163f / 255f, 123f / 255f, 1f);
	public Color disabledColor = Color.grey;
	/// <summary>
	/// In this stub duration is unused and the colour is set at once, unlike NGUI's UIButtonColor,
	/// which fades to the new colour with a TweenColor over duration seconds.
	/// </summary>
	public float duration = 0.2f;

	protected Color mDefaultColor;
	protected bool mInitDone = false;
	protected UIWidget mWidget;

	public Color defaultColor {
		get { if (!mInitDone) OnInit (); return mDefaultColor; }
		set { if (!mInitDone) OnInit (); mDefaultColor = value; }
	}

	public virtual bool isEnabled { get { return enabled; } set { enabled = value; } }

	protected virtual void OnInit ()
	{
		mInitDone = true;
		if (tweenTarget == null) tweenTarget = gameObject;
		mWidget = tweenTarget.GetComponent<UIWidget> ();
		mDefaultColor = mWidget != null ? mWidget.color : Color.white;
	}

	protected virtual void Start () { if (!mInitDone) OnInit (); }

	protected void SetColor (Color c)
	{
		if (!mInitDone) OnInit ();
		if (mWidget != null) mWidget.color = c;
	}

	protected virtual void OnHover (bool isOver)
	{
		if (!isEnabled) return;
		SetColor (isOver ? hover : mDefaultColor);
	}

	protected virtual void OnPress (bool isPressed)
	{
		if (!isEnabled) return;
		SetColor (isPressed ? pressed : (UICamera.hoveredObject == gameObject ? hover : mDefaultColor));
	}
}

/// <summary>A button: colours and sprites by state, and its onClick delegates.</summary>
public class UIButton : UIButtonColor
{
	public static UIButton current;

	public string normalSprite;
	public string hoverSprite;
	public string pressedSprite;
	public string disabledSprite;
	public List<EventDelegate> onClick = new List<EventDelegate> ();

	public override bool isEnabled {
		get {
			if (!enabled) return false;
			Collider col = GetComponent<Collider> ();
			return col == null || col.enabled;
		}
		set {
			Collider col = GetComponent<Collider> ();
			if (col != null) col.enabled = value;
			else enabled = value;
			SetSprite (value ? normalSprite : disabledSprite);
			SetColor (value ? mDefaultColor : disabledColor);
		}
	}

	protected override void OnInit ()
	{
		base.OnInit ();
		UISprite sp = mWidget as UISprite;
		if (sp != null && string.IsNullOrEmpty (normalSprite)) normalSprite = sp.spriteName;
	}

	void SetSprite (string name)
	{
		if (!mInitDone) OnInit ();
		UISprite sp = mWidget as UISprite;
		if (sp != null && !string.IsNullOrEmpty (name)) sp.spriteName = name;
	}

	protected override void OnHover (bool isOver)
	{
		if (!isEnabled) return;
		base.OnHover (isOver);
		SetSprite (isOver ? hoverSprite : normalSprite);
	}

	protected override void OnPress (bool isPressed)
	{
		if (!isEnabled) return;
		base.OnPress (isPressed);
		SetSprite (isPressed ? pressedSprite : normalSprite);
	}

	void OnClick ()
	{
		if (!isEnabled || current != null) return;
		current = this;
		EventDelegate.Execute (onClick);
		current = null;
	}
}

/// <summary>Scales the target on hover and press with a TweenScale.</summary>
public class UIButtonScale : MonoBehaviour
{
	public Transform tweenTarget;
	public Vector3 hover = new Vector3 (1.1f, 1.1f, 1.1f);
	public Vector3 pressed = new Vector3 (1.05f, 1.05f, 1.05f);
	public float duration = 0.2f;

	Vector3 mScale;
	bool mStarted = false;

	void Init ()
	{
		if (mStarted) return;
		mStarted = true;
		if (tweenTarget == null) tweenTarget = transform;
		mScale = tweenTarget.localScale;
	}

	void Start () { Init (); }

	void OnPress (bool isPressed)
	{
		if (!enabled) return;
		Init ();
		TweenScale.Begin (tweenTarget.gameObject, duration, isPressed ? Vector3.Scale (mScale, pressed) :
			(UICamera.hoveredObject == gameObject ? Vector3.Scale (mScale, hover) : mScale)).method = UITweener.Method.EaseInOut;
	}

	void OnHover (bool isOver)
	{
		if (!enabled) return;
		Init ();
		TweenScale.Begin (tweenTarget.gameObject, duration, isOver ? Vector3.Scale (mScale, hover) : mScale).method = UITweener.Method.EaseInOut;
	}
}

/// <summary>A check box toggled by a click.</summary>
public class UICheckbox : MonoBehaviour
{
	public delegate void OnStateChange (bool state);

	public static UICheckbox current;

	public OnStateChange onStateChange;

	bool mChecked = false;

	public bool isChecked {
		get { return mChecked; }
		set {
			if (mChecked == value) return;
			mChecked = value;
			current = this;
			if (onStateChange != null) onStateChange (value);
			current = null;
		}
	}

	/// <summary>
	/// A click here only flips isChecked and calls onStateChange; no check sprite is shown or
	/// hidden and no radio group is kept, unlike NGUI's UICheckbox.
	/// </summary>
	void OnClick () { if (enabled) isChecked = !isChecked; }
}

/// <summary>A bar showing a value from 0 to 1 by its foreground, with an optional thumb.</summary>
public class UIProgressBar : MonoBehaviour
{
	public enum FillDirection { LeftToRight, RightToLeft, BottomToTop, TopToBottom }

	public static UIProgressBar current;

	public Transform thumb;
	public int numberOfSteps = 0;
	public List<EventDelegate> onChange = new List<EventDelegate> ();

	protected UIWidget mBG;
	protected UIWidget mFG;
	protected float mValue = 1f;
	protected FillDirection mFill = FillDirection.LeftToRight;

	public UIWidget foregroundWidget { get { return mFG; } set { mFG = value; ForceUpdate (); } }
	public UIWidget backgroundWidget { get { return mBG; } set { mBG = value; ForceUpdate (); } }
	public FillDirection fillDirection { get { return mFill; } set { mFill = value; ForceUpdate (); } }

	protected bool isHorizontal { get { return mFill == FillDirection.LeftToRight || mFill == FillDirection.RightToLeft; } }
	protected bool isInverted { get { return mFill == FillDirection.RightToLeft || mFill == FillDirection.TopToBottom; } }

	public float value {
		get {
			if (numberOfSteps > 1) return Mathf.Round (mValue * (numberOfSteps - 1)) / (numberOfSteps - 1);
			return mValue;
		}
		set {
			float before = this.value;
			mValue = Mathf.Clamp01 (value);
			if (before == this.value) return;
			ForceUpdate ();
			if (current == null) {
				current = this;
				EventDelegate.Execute (onChange);
				current = null;
			}
		}
	}

	public float alpha {
		get { return mFG != null ? mFG.alpha : (mBG != null ? mBG.alpha : 1f); }
		set {
			if (mFG != null) mFG.alpha = value;
			if (mBG != null) mBG.alpha = value;
			if (thumb != null) {
				UIWidget w = thumb.GetComponent<UIWidget> ();
				if (w != null) w.alpha = value;
			}
		}
	}

	/// <summary>Shows the value: a filled foreground's fill amount, the part of the foreground drawn, and the thumb's place.</summary>
	public virtual void ForceUpdate ()
	{
		float v = value;
		if (mFG != null) {
			UIBasicSprite sp = mFG as UIBasicSprite;
			if (sp != null && sp.type == UIBasicSprite.Type.Filled) {
				sp.fillDirection = isHorizontal ? UIBasicSprite.FillDirection.Horizontal : UIBasicSprite.FillDirection.Vertical;
				sp.invert = isInverted;
				sp.fillAmount = v;
			} else if (isHorizontal) {
				mFG.drawRegion = isInverted ? new Vector4 (1f - v, 0f, 1f, 1f) : new Vector4 (0f, 0f, v, 1f);
			} else {
				mFG.drawRegion = isInverted ? new Vector4 (0f, 1f - v, 1f, 1f) : new Vector4 (0f, 0f, 1f, v);
			}
		}
		if (thumb != null && (mFG != null || mBG != null)) {
			UIWidget w = mFG != null ? mFG : mBG;
			Vector4 d = w.drawingDimensions;
			float f = isInverted ? 1f - v : v;
			Vector3 local = isHorizontal ? new Vector3 (Mathf.Lerp (d.x, d.z, f), (d.y + d.w) * 0.5f, 0f)
				: new Vector3 ((d.x + d.z) * 0.5f, Mathf.Lerp (d.y, d.w, f), 0f);
			thumb.position = w.transform.TransformPoint (local);
		}
	}
}

/// <summary>
/// This stub's UISlider takes no input: pressing or dragging its background or thumb, or pressing
/// arrow keys, leaves value unchanged, unlike NGUI's UISlider, where they set it.
/// </summary>
public class UISlider : UIProgressBar
{
	/// <summary>Old name of value.</summary>
	public float sliderValue { get { return value; } set { this.value = value; } }
}

/// <summary>A scroll bar: the foreground covers barSize of the background, placed by value.</summary>
public class UIScrollBar : UISlider
{
	float mSize = 1f;

	public float barSize {
		get { return mSize; }
		set {
			float v = Mathf.Clamp01 (value);
			if (mSize == v) return;
			mSize = v;
			ForceUpdate ();
			if (current == null) {
				current = this;
				EventDelegate.Execute (onChange);
				current = null;
			}
		}
	}

	public override void ForceUpdate ()
	{
		if (mFG == null) return;
		float f = (1f - mSize) * value;
		float start = isInverted ? 1f - f - mSize : f;
		float end = start + mSize;
		mFG.drawRegion = isHorizontal ? new Vector4 (start, 0f, end, 1f) : new Vector4 (0f, start, 1f, end);
	}
}
