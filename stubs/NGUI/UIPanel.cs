// Part of the NGUI toolkit replacement: UIPanel (holds widgets and clipping) and UIDrawCall (its clipping modes).
using System.Collections.Generic;
using UnityEngine;

public class UIDrawCall : MonoBehaviour
{
	public enum Clipping { None, HardClip, AlphaClip, SoftClip, ConstrainButDontClip, TextureMask }
}

public class UIPanel : UIRect
{
	public enum RenderQueue { Automatic, StartAt, Explicit }
	public delegate void OnClippingMoved (UIPanel panel);

	public OnClippingMoved onClipMove;
	public bool widgetsAreStatic = false;
	public bool anchorOffset = false;
	public RenderQueue renderQueue = RenderQueue.Automatic;
	public int startingRenderQueue = 3000;

	float mAlpha = 1f;
	int mDepth = 0;
	UIDrawCall.Clipping mClipping = UIDrawCall.Clipping.None;
	Vector4 mClipRange = new Vector4 (0f, 0f, 300f, 200f);
	Vector2 mClipOffset = Vector2.zero;
	Vector2 mClipSoftness = new Vector2 (4f, 4f);

	public float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01 (value); } }
	public int depth { get { return mDepth; } set { mDepth = value; } }

	public UIDrawCall.Clipping clipping { get { return mClipping; } set { mClipping = value; } }

	/// <summary>Clip area before the offset: center x, center y, width, height.</summary>
	public Vector4 baseClipRegion {
		get { return mClipRange; }
		set {
			if (mClipRange == value) return;
			mClipRange = value;
			if (onClipMove != null) onClipMove (this);
		}
	}

	/// <summary>Old name of baseClipRegion.</summary>
	public Vector4 clipRange { get { return baseClipRegion; } set { baseClipRegion = value; } }

	public Vector2 clipOffset {
		get { return mClipOffset; }
		set {
			if (mClipOffset == value) return;
			mClipOffset = value;
			if (onClipMove != null) onClipMove (this);
		}
	}

	public Vector2 clipSoftness { get { return mClipSoftness; } set { mClipSoftness = value; } }

	/// <summary>Clip area with the offset applied (x, y center; z, w size); the screen when the panel does not clip.</summary>
	public Vector4 finalClipRegion {
		get {
			if (mClipping == UIDrawCall.Clipping.None) return new Vector4 (0f, 0f, Screen.width, Screen.height);
			return new Vector4 (mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, mClipRange.z, mClipRange.w);
		}
	}

	/// <summary>The widgets this panel draws: those below it with no nearer panel.</summary>
	public List<UIWidget> widgets {
		get {
			List<UIWidget> r = new List<UIWidget> ();
			foreach (UIWidget w in GetComponentsInChildren<UIWidget> (true))
				if (Find (w.transform) == this) r.Add (w);
			return r;
		}
	}

	/// <summary>Rebuilds the draw calls; with no drawing, nothing is kept to rebuild.</summary>
	public void Refresh ()
	{
	}

	/// <summary>The nearest panel at or above the transform.</summary>
	public static UIPanel Find (Transform trans)
	{
		for (Transform t = trans; t != null; t = t.parent) {
			UIPanel p = t.GetComponent<UIPanel> ();
			if (p != null) return p;
		}
		return null;
	}

	/// <summary>Offset that moves content with the given local bounds into (or, if larger, over) the clip area.</summary>
	public Vector3 CalculateConstrainOffset (Vector2 min, Vector2 max)
	{
		Vector4 cr = finalClipRegion;
		float hx = cr.z * 0.5f - mClipSoftness.x, hy = cr.w * 0.5f - mClipSoftness.y;
		if (mClipping == UIDrawCall.Clipping.None) { hx = cr.z * 0.5f; hy = cr.w * 0.5f; }
		Vector2 areaMin = new Vector2 (cr.x - hx, cr.y - hy);
		Vector2 areaMax = new Vector2 (cr.x + hx, cr.y + hy);
		return NGUIMath.ConstrainRect (min, max, areaMin, areaMax);
	}
}
