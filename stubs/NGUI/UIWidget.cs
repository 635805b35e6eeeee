// Part of the NGUI toolkit replacement: UIWidget, the base of every drawn element (state only, no drawing).
using System.Collections.Generic;
using UnityEngine;

/// <summary>Base of widgets and panels: a rectangle in the UI tree.</summary>
public abstract class UIRect : MonoBehaviour
{
	/// <summary>The nearest widget or panel above this one.</summary>
	public UIRect parent {
		get {
			for (Transform t = transform.parent; t != null; t = t.parent) {
				UIRect r = t.GetComponent<UIRect> ();
				if (r != null) return r;
			}
			return null;
		}
	}
}

public class UIWidget : UIRect
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	protected Color mColor = Color.white;
	protected Pivot mPivot = Pivot.Center;
	protected int mWidth = 100;
	protected int mHeight = 100;
	protected int mDepth = 0;
	protected Material mMat;
	protected Texture mTex;
	protected Shader mShader;

	public bool autoResizeBoxCollider = false;

	public Color color {
		get { return mColor; }
		set { mColor = value; }
	}

	public float alpha {
		get { return mColor.a; }
		set { Color c = mColor; c.a = value; mColor = c; }
	}

	public virtual Pivot pivot {
		get { return mPivot; }
		set {
			if (mPivot == value) return;
			// NGUI keeps the widget's corners in place when the pivot changes: move the transform
			Vector2 before = pivotOffset;
			mPivot = value;
			Vector2 after = pivotOffset;
			Transform t = transform;
			if (t != null) {
				Vector3 p = t.localPosition;
				p.x += (after.x - before.x) * mWidth * t.localScale.x;
				p.y += (after.y - before.y) * mHeight * t.localScale.y;
				t.localPosition = p;
			}
		}
	}

	public int depth {
		get { return mDepth; }
		set { mDepth = value; }
	}

	protected virtual int minWidth { get { return 2; } }
	protected virtual int minHeight { get { return 2; } }

	public int width {
		get { return mWidth; }
		set { SetSize (value, mHeight); }
	}

	public int height {
		get { return mHeight; }
		set { SetSize (mWidth, value); }
	}

	protected void SetSize (int w, int h)
	{
		w = Mathf.Max (w, minWidth);
		h = Mathf.Max (h, minHeight);
		if (w == mWidth && h == mHeight) return;
		mWidth = w;
		mHeight = h;
		if (autoResizeBoxCollider) ResizeCollider ();
		OnResize ();
	}

	protected virtual void OnResize () { }

	public void SetDimensions (int w, int h) { SetSize (w, h); }
	public void SetDimensions (float w, float h) { SetSize (Mathf.RoundToInt (w), Mathf.RoundToInt (h)); }
	public void SetDimensions (float w, float h, float d) { SetSize (Mathf.RoundToInt (w), Mathf.RoundToInt (h)); }

	/// <summary>Part of the widget drawn (left, bottom, right, top, 0..1), set by progress and scroll bars.</summary>
	public Vector4 drawRegion = new Vector4 (0f, 0f, 1f, 1f);

	public Vector2 localSize { get { return new Vector2 (mWidth, mHeight); } }

	/// <summary>x: 0 left .. 1 right, y: 0 bottom .. 1 top.</summary>
	public Vector2 pivotOffset { get { return NGUIMath.GetPivotOffset (mPivot); } }

	/// <summary>Left, bottom, right, top edges in the widget's local space.</summary>
	public virtual Vector4 drawingDimensions {
		get {
			Vector2 o = pivotOffset;
			float x0 = -o.x * mWidth;
			float y0 = -o.y * mHeight;
			return new Vector4 (x0, y0, x0 + mWidth, y0 + mHeight);
		}
	}

	/// <summary>Bottom-left, top-left, top-right, bottom-right corners in world space.</summary>
	public Vector3[] worldCorners {
		get {
			Vector4 d = drawingDimensions;
			Transform t = transform;
			return new Vector3[] {
				t.TransformPoint (new Vector3 (d.x, d.y, 0f)), t.TransformPoint (new Vector3 (d.x, d.w, 0f)),
				t.TransformPoint (new Vector3 (d.z, d.w, 0f)), t.TransformPoint (new Vector3 (d.z, d.y, 0f))
			};
		}
	}

	public UIPanel panel { get { return UIPanel.Find (transform); } }

	public virtual Material material { get { return mMat; } set { mMat = value; } }
	public virtual Texture mainTexture { get { return mTex != null ? mTex : (mMat != null ? mMat.mainTexture : null); } set { mTex = value; } }
	public virtual Shader shader { get { return mShader != null ? mShader : (mMat != null ? mMat.shader : null); } set { mShader = value; } }

	public void ResizeCollider ()
	{
		BoxCollider box = GetComponent<BoxCollider> ();
		if (box != null) NGUITools.UpdateWidgetCollider (box, this);
	}

	public virtual void MakePixelPerfect ()
	{
		Transform t = transform;
		Vector3 p = t.localPosition;
		p.x = Mathf.Round (p.x);
		p.y = Mathf.Round (p.y);
		t.localPosition = p;
		Vector3 s = t.localScale;
		t.localScale = new Vector3 (Mathf.Sign (s.x), Mathf.Sign (s.y), 1f);
	}

	public virtual void MarkAsChanged () { }
}
