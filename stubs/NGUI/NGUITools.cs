// Part of the NGUI toolkit replacement: NGUITools, NGUIMath and NGUIDebug (helpers on the engine stand-in).
using System.Collections.Generic;
using UnityEngine;

public static class NGUITools
{
	/// <summary>A new child object at the parent's origin, on the parent's layer.</summary>
	public static GameObject AddChild (GameObject parent)
	{
		GameObject go = new GameObject ();
		if (parent != null) {
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}

	/// <summary>A new child object named after T, holding a new T.</summary>
	public static T AddChild<T> (this GameObject parent) where T : Component
	{
		GameObject go = AddChild (parent);
		go.name = typeof (T).Name;
		return go.AddComponent<T> ();
	}

	/// <summary>A new child widget of 100x100, drawn above the other widgets under the parent.</summary>
	public static T AddWidget<T> (GameObject go) where T : UIWidget
	{
		int depth = CalculateNextDepth (go);
		T widget = AddChild<T> (go);
		widget.width = 100;
		widget.height = 100;
		widget.depth = depth;
		return widget;
	}

	/// <summary>One more than the highest depth of the widgets at and below the object.</summary>
	public static int CalculateNextDepth (GameObject go)
	{
		if (go == null) return 0;
		int depth = -1;
		foreach (UIWidget w in go.GetComponentsInChildren<UIWidget> (true)) depth = Mathf.Max (depth, w.depth);
		return depth + 1;
	}

	/// <summary>A box collider on the object, fitted to its widgets.</summary>
	public static BoxCollider AddWidgetCollider (GameObject go)
	{
		if (go == null) return null;
		Collider col = go.GetComponent<Collider> ();
		BoxCollider box = col as BoxCollider;
		if (box == null) {
			if (col != null) Object.DestroyImmediate (col);
			box = go.AddComponent<BoxCollider> ();
		}
		UpdateWidgetCollider (box, null);
		return box;
	}

	/// <summary>Fits the box to the widget's area (or, with no widget, to all widgets below the object).</summary>
	public static void UpdateWidgetCollider (BoxCollider box, UIWidget w)
	{
		if (box == null) return;
		if (w == null) w = box.GetComponent<UIWidget> ();
		if (w != null) {
			Vector4 d = w.drawingDimensions;
			box.center = new Vector3 ((d.x + d.z) * 0.5f, (d.y + d.w) * 0.5f, box.center.z);
			box.size = new Vector3 (d.z - d.x, d.w - d.y, box.size.z);
		} else {
			Bounds b = NGUIMath.CalculateRelativeWidgetBounds (box.transform, box.transform);
			box.center = b.center;
			box.size = new Vector3 (b.size.x, b.size.y, 0f);
		}
	}

	public static bool GetActive (GameObject go) { return go != null && go.activeInHierarchy; }
	public static bool GetActive (Behaviour mb) { return mb != null && mb.enabled && mb.gameObject.activeInHierarchy; }

	public static void SetActive (GameObject go, bool state) { if (go != null) go.SetActive (state); }

	public static T AddMissingComponent<T> (GameObject go) where T : Component
	{
		T comp = go.GetComponent<T> ();
		if (comp == null) comp = go.AddComponent<T> ();
		return comp;
	}

	/// <summary>The nearest T at or above the object.</summary>
	public static T FindInParents<T> (GameObject go) where T : Component
	{
		for (Transform t = go != null ? go.transform : null; t != null; t = t.parent) {
			T comp = t.GetComponent<T> ();
			if (comp != null) return comp;
		}
		return null;
	}

	/// <summary>Tells the widgets below the object that their parent changed (they find their panel again).</summary>
	public static void MarkParentAsChanged (GameObject go)
	{
		if (go == null) return;
		foreach (UIWidget w in go.GetComponentsInChildren<UIWidget> (true)) w.MarkAsChanged ();
	}

	/// <summary>A random integer from min to max, both included.</summary>
	public static int RandomRange (int min, int max)
	{
		if (min == max) return min;
		return Random.Range (min, max + 1);
	}

	public static void Destroy (Object obj)
	{
		if (obj == null) return;
		GameObject go = obj as GameObject;
		if (go != null) go.transform.parent = null;
		Object.Destroy (obj);
	}
}

public static class NGUIMath
{
	/// <summary>0..1 offsets of the pivot: x from the left, y from the bottom.</summary>
	public static Vector2 GetPivotOffset (UIWidget.Pivot pv)
	{
		Vector2 v = Vector2.zero;
		if (pv == UIWidget.Pivot.Top || pv == UIWidget.Pivot.Center || pv == UIWidget.Pivot.Bottom) v.x = 0.5f;
		else if (pv == UIWidget.Pivot.TopRight || pv == UIWidget.Pivot.Right || pv == UIWidget.Pivot.BottomRight) v.x = 1f;
		if (pv == UIWidget.Pivot.Left || pv == UIWidget.Pivot.Center || pv == UIWidget.Pivot.Right) v.y = 0.5f;
		else if (pv == UIWidget.Pivot.TopLeft || pv == UIWidget.Pivot.Top || pv == UIWidget.Pivot.TopRight) v.y = 1f;
		return v;
	}

	/// <summary>Bounds of the active widgets at and below the transform, in its own space.</summary>
	public static Bounds CalculateRelativeWidgetBounds (Transform trans) { return CalculateRelativeWidgetBounds (trans, trans); }

	/// <summary>Bounds of the active widgets at and below content, in the space of relativeTo.</summary>
	public static Bounds CalculateRelativeWidgetBounds (Transform relativeTo, Transform content)
	{
		if (content == null || relativeTo == null) return new Bounds (Vector3.zero, Vector3.zero);
		bool any = false;
		Vector3 min = Vector3.zero, max = Vector3.zero;
		foreach (UIWidget w in content.GetComponentsInChildren<UIWidget> ()) {
			if (!w.enabled) continue;
			foreach (Vector3 c in w.worldCorners) {
				Vector3 p = relativeTo.InverseTransformPoint (c);
				if (!any) { min = max = p; any = true; }
				else { min = Vector3.Min (min, p); max = Vector3.Max (max, p); }
			}
		}
		if (!any) return new Bounds (Vector3.zero, Vector3.zero);
		Bounds b = new Bounds (min, Vector3.zero);
		b.Encapsulate (max);
		return b;
	}

	/// <summary>Moves from toward to as a spring of the given strength over delta seconds (in 1 ms steps).</summary>
	public static Vector3 SpringLerp (Vector3 from, Vector3 to, float strength, float deltaTime)
	{
		if (deltaTime > 1f) deltaTime = 1f;
		int ms = Mathf.RoundToInt (deltaTime * 1000f);
		float step = 0.001f * strength;
		for (int i = 0; i < ms; ++i) from = Vector3.Lerp (from, to, step);
		return from;
	}

	public static float SpringLerp (float from, float to, float strength, float deltaTime)
	{
		if (deltaTime > 1f) deltaTime = 1f;
		int ms = Mathf.RoundToInt (deltaTime * 1000f);
		float step = 0.001f * strength;
		for (int i = 0; i < ms; ++i) from = Mathf.Lerp (from, to, step);
		return from;
	}

	/// <summary>
	/// Offset that brings the rect (minRect..maxRect) into the area; a rect larger than the area is
	/// brought to cover it instead.
	/// </summary>
	public static Vector3 ConstrainRect (Vector2 minRect, Vector2 maxRect, Vector2 minArea, Vector2 maxArea)
	{
		Vector3 offset = Vector3.zero;
		offset.x = Constrain1D (minRect.x, maxRect.x, minArea.x, maxArea.x);
		offset.y = Constrain1D (minRect.y, maxRect.y, minArea.y, maxArea.y);
		return offset;
	}

	static float Constrain1D (float min, float max, float areaMin, float areaMax)
	{
		float contentSize = max - min;
		float areaSize = areaMax - areaMin;
		if (contentSize > areaSize) {
			// larger content must cover the area
			if (min > areaMin) return areaMin - min;
			if (max < areaMax) return areaMax - max;
			return 0f;
		}
		if (min < areaMin) return areaMin - min;
		if (max > areaMax) return areaMax - max;
		return 0f;
	}
}

public static class NGUIDebug
{
	public static void Log (params object[] objs)
	{
		string text = "";
		for (int i = 0; i < objs.Length; ++i) text += (i == 0 ? "" : ", ") + (objs[i] != null ? objs[i].ToString () : "null");
		Debug.Log (text);
	}
}
