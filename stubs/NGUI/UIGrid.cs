// Part of the NGUI toolkit replacement: UIGrid, which places its children in cells.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }
	public enum Sorting { None, Alphabetic, Horizontal, Vertical, Custom }
	public delegate void OnReposition ();

	public Arrangement arrangement = Arrangement.Horizontal;
	public Sorting sorting = Sorting.None;
	public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
	public int maxPerLine = 0;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool hideInactive = true;
	public OnReposition onReposition;

	bool mReposition = false;
	bool mStarted = false;

	/// <summary>Set to place the children on the next frame.</summary>
	public bool repositionNow { get { return mReposition; } set { if (value) { mReposition = true; enabled = true; } } }

	protected virtual void Start ()
	{
		mStarted = true;
		Reposition ();
	}

	protected virtual void Update ()
	{
		if (mReposition) Reposition ();
	}

	/// <summary>The children that take a cell, sorted as set.</summary>
	List<Transform> GetChildList ()
	{
		List<Transform> list = new List<Transform> ();
		for (int i = 0; i < transform.childCount; ++i) {
			Transform t = transform.GetChild (i);
			if (!hideInactive || t.gameObject.activeSelf) list.Add (t);
		}
		if (sorting == Sorting.Alphabetic) list.Sort ((a, b) => string.CompareOrdinal (a.name, b.name));
		else if (sorting == Sorting.Horizontal) list.Sort ((a, b) => a.localPosition.x.CompareTo (b.localPosition.x));
		else if (sorting == Sorting.Vertical) list.Sort ((a, b) => b.localPosition.y.CompareTo (a.localPosition.y));
		return list;
	}

	/// <summary>
	/// Places the children: Horizontal fills rows left to right (maxPerLine per row), Vertical fills
	/// columns top to bottom; cell (x, y) sits at (x * cellWidth, -y * cellHeight), shifted by the pivot.
	/// </summary>
	public virtual void Reposition ()
	{
		// before Start the placing waits for Start, as the children may still be coming
		if (!mStarted) { mReposition = true; return; }
		mReposition = false;
		List<Transform> list = GetChildList ();
		int x = 0, y = 0, maxX = 0, maxY = 0;
		List<Vector3> positions = new List<Vector3> (list.Count);
		foreach (Transform t in list) {
			float depth = t.localPosition.z;
			Vector3 pos = arrangement == Arrangement.Horizontal
				? new Vector3 (cellWidth * x, -cellHeight * y, depth)
				: new Vector3 (cellWidth * y, -cellHeight * x, depth);
			positions.Add (pos);
			maxX = Mathf.Max (maxX, x);
			maxY = Mathf.Max (maxY, y);
			if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
		}
		float fx = 0f, fy = 0f;
		if (pivot != UIWidget.Pivot.TopLeft) {
			Vector2 po = NGUIMath.GetPivotOffset (pivot);
			if (arrangement == Arrangement.Horizontal) {
				fx = Mathf.Lerp (0f, maxX * cellWidth, po.x);
				fy = Mathf.Lerp (-maxY * cellHeight, 0f, po.y);
			} else {
				fx = Mathf.Lerp (0f, maxY * cellWidth, po.x);
				fy = Mathf.Lerp (-maxX * cellHeight, 0f, po.y);
			}
		}
		for (int i = 0; i < list.Count; ++i) {
			Vector3 p = positions[i];
			p.x -= fx;
			p.y -= fy;
			list[i].localPosition = p;
		}
		if (onReposition != null) onReposition ();
	}
}
