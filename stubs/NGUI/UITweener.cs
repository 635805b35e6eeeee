// Part of the NGUI toolkit replacement: tweens (UITweener, TweenPosition, TweenScale, TweenAlpha) run on the engine's frame loop.
using System.Collections.Generic;
using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>Direction a tween plays in.</summary>
	public enum Direction { Reverse = -1, Toggle = 0, Forward = 1 }
}

public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseIn, EaseOut, EaseInOut, BounceIn, BounceOut }
	public enum Style { Once, Loop, PingPong }

	public static UITweener current;

	public Method method = Method.Linear;
	public Style style = Style.Once;
	public AnimationCurve animationCurve = null;
	public float delay = 0f;
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate> ();

	bool mStarted = false;
	float mStartTime = 0f;
	float mDuration = 0f;
	float mAmountPerDelta = 1000f;
	float mFactor = 0f;

	public float amountPerDelta {
		get {
			if (mDuration != duration) {
				mDuration = duration;
				mAmountPerDelta = Mathf.Abs (duration > 0f ? 1f / duration : 1000f) * Mathf.Sign (mAmountPerDelta);
			}
			return mAmountPerDelta;
		}
	}

	public float tweenFactor { get { return mFactor; } set { mFactor = Mathf.Clamp01 (value); } }

	protected virtual void Start () { Update (); }

	protected virtual void Update ()
	{
		// NGUI's tweens run on real time, not scaled game time
		float delta = Time.unscaledDeltaTime;
		float time = Time.unscaledTime;

		if (!mStarted) {
			mStarted = true;
			mStartTime = time + delay;
		}
		if (time < mStartTime) return;

		mFactor += amountPerDelta * delta;

		if (style == Style.Loop) {
			if (mFactor > 1f) mFactor -= Mathf.Floor (mFactor);
		} else if (style == Style.PingPong) {
			if (mFactor > 1f) {
				mFactor = 1f - (mFactor - Mathf.Floor (mFactor));
				mAmountPerDelta = -mAmountPerDelta;
			} else if (mFactor < 0f) {
				mFactor = -mFactor;
				mFactor -= Mathf.Floor (mFactor);
				mAmountPerDelta = -mAmountPerDelta;
			}
		}

		// frame times add up with rounding errors: within 1e-4 of its end the tween is there
		const float eps = 1e-4f;
		bool forward = mAmountPerDelta > 0f;
		if (style == Style.Once && (duration == 0f || (forward ? mFactor >= 1f - eps : mFactor <= eps))) {
			mFactor = forward ? 1f : 0f;
			Sample (mFactor, true);
			enabled = false;

			UITweener before = current;
			current = this;
			EventDelegate.Execute (onFinished);
			current = before;
		} else {
			Sample (mFactor, false);
		}
	}

	public void AddOnFinished (EventDelegate.Callback del) { EventDelegate.Add (onFinished, del); }
	public void AddOnFinished (EventDelegate del) { EventDelegate.Add (onFinished, del); }

	void OnDisable () { mStarted = false; }

	/// <summary>Shows the tween at the given factor (0 start, 1 end), through the method's easing or the curve.</summary>
	public void Sample (float factor, bool isFinished)
	{
		float val = Mathf.Clamp01 (factor);
		if (method == Method.EaseIn) {
			// NGUI squares this eased value when its steeperCurves option is set. This stub has no
			// such option, so ease-in is always the plain sine curve.
			val = 1f - Mathf.Sin (0.5f * Mathf.PI * (1f - val));
		} else if (method == Method.EaseOut) {
			val = Mathf.Sin (0.5f * Mathf.PI * val);
		} else if (method == Method.EaseInOut) {
			const float pi2 = Mathf.PI * 2f;
			val = val - Mathf.Sin (val * pi2) / pi2;
		} else if (method == Method.BounceIn) {
			val = Bounce (val);
		} else if (method == Method.BounceOut) {
			val = 1f - Bounce (1f - val);
		}
		OnUpdate (animationCurve != null ? animationCurve.Evaluate (val) : val, isFinished);
	}

	static float Bounce (float val)
	{
		if (val < 0.363636f) return 7.5685f * val * val;
		if (val < 0.727272f) { val -= 0.545454f; return 7.5625f * val * val + 0.75f; }
		if (val < 0.90909f) { val -= 0.818181f; return 7.5625f * val * val + 0.9375f; }
		val -= 0.9545454f;
		return 7.5625f * val * val + 0.984375f;
	}

	public void Play () { Play (true); }
	public void PlayForward () { Play (true); }
	public void PlayReverse () { Play (false); }

	public void Play (bool forward)
	{
		mAmountPerDelta = Mathf.Abs (amountPerDelta);
		if (!forward) mAmountPerDelta = -mAmountPerDelta;
		enabled = true;
		Update ();
	}

	public void ResetToBeginning ()
	{
		mStarted = false;
		mFactor = amountPerDelta < 0f ? 1f : 0f;
		Sample (mFactor, false);
	}

	protected abstract void OnUpdate (float factor, bool isFinished);

	/// <summary>The tween of type T on the object (added if missing), set to run from the start over the duration.</summary>
	public static T Begin<T> (GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T> ();
		if (comp == null) comp = go.AddComponent<T> ();
		comp.mStarted = false;
		comp.duration = duration;
		comp.mFactor = 0f;
		comp.mAmountPerDelta = Mathf.Abs (comp.amountPerDelta);
		comp.style = Style.Once;
		comp.animationCurve = null;
		comp.enabled = true;
		if (duration <= 0f) {
			comp.Sample (1f, true);
			comp.enabled = false;
		}
		return comp;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;
	public Vector3 value {
		get { return transform.localPosition; }
		set { transform.localPosition = value; }
	}

	protected override void OnUpdate (float factor, bool isFinished) { value = from * (1f - factor) + to * factor; }

	public static TweenPosition Begin (GameObject go, float duration, Vector3 pos)
	{
		TweenPosition comp = UITweener.Begin<TweenPosition> (go, duration);
		comp.from = comp.value;
		comp.to = pos;
		if (duration <= 0f) { comp.Sample (1f, true); comp.enabled = false; }
		return comp;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	public Vector3 value { get { return transform.localScale; } set { transform.localScale = value; } }

	protected override void OnUpdate (float factor, bool isFinished) { value = from * (1f - factor) + to * factor; }

	public static TweenScale Begin (GameObject go, float duration, Vector3 scale)
	{
		TweenScale comp = UITweener.Begin<TweenScale> (go, duration);
		comp.from = comp.value;
		comp.to = scale;
		if (duration <= 0f) { comp.Sample (1f, true); comp.enabled = false; }
		return comp;
	}
}

/// <summary>Fades the widget (or panel) on the object.</summary>
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	public float value {
		get {
			UIWidget w = GetComponent<UIWidget> ();
			if (w != null) return w.alpha;
			UIPanel p = GetComponent<UIPanel> ();
			return p != null ? p.alpha : 1f;
		}
		set {
			UIWidget w = GetComponent<UIWidget> ();
			if (w != null) { w.alpha = value; return; }
			UIPanel p = GetComponent<UIPanel> ();
			if (p != null) p.alpha = value;
		}
	}

	protected override void OnUpdate (float factor, bool isFinished) { value = Mathf.Lerp (from, to, factor); }

	public static TweenAlpha Begin (GameObject go, float duration, float alpha)
	{
		TweenAlpha comp = UITweener.Begin<TweenAlpha> (go, duration);
		comp.from = comp.value;
		comp.to = alpha;
		if (duration <= 0f) { comp.Sample (1f, true); comp.enabled = false; }
		return comp;
	}
}
