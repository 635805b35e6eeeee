using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// A DragList whose data can be set again without the list going back to its start.
/// </summary>
public class DragList2 : DragList
{
	public DragList2 (GameObject parent, Vector4 _clipRange, int _scrollingDirection, string name = "dragList")
		: base (parent, _clipRange, _scrollingDirection, name)
	{
	}

	/// <summary>Shows the data; resetPosition scrolls back to the start, else the list stays where it was.</summary>
	public void setListData (List<object> list, bool resetPosition)
	{
		Vector3 pos = myDragScrollList.transform.localPosition;
		Vector2 offset = uiPanel.clipOffset;
		setListData (list);
		if (resetPosition) {
			myDragScrollList.transform.localPosition = new Vector3 (1f, 1f, 0f);
			uiPanel.clipOffset = Vector2.zero;
			setBarValue (0f);
		} else {
			myDragScrollList.transform.localPosition = pos;
			uiPanel.clipOffset = offset;
		}
	}
}
