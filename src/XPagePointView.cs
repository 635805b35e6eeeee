/*
 * Draws a row of page dots centred on the object's origin, Space units apart, with one dot marked
 * selected. CreateSubviews must run first because it creates the list that the other members use.
 * Setting count rebuilds the dots, and setting index re-marks the selection. Dispose clears the
 * dots and resets count and index to -1.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class XPagePointView: MonoBehaviour
{
	private const int Space = 30;
	
	private List<UISprite> pointList;
	
	private int _count = -1;
	private int _index = -1;

	public void CreateSubviews(int pointCount, int selectedIndex = 0)
	{
		pointList = new List<UISprite>();
		_count = pointCount;
		CleanPointList();
		CreatePointList();

		_index = selectedIndex;
		UpdateSelectIndex();
	}

	public void Dispose()
	{
		CleanPointList();
		_count = -1;
		_index = -1;
	}

	private void CleanPointList()
	{
		for ( int i = 0, maxLoopTimes = pointList.Count; i < maxLoopTimes; i++) {			
			UnityEngine.Object.Destroy(pointList[i]);
		}
		pointList.Clear();
	}

	private void CreatePointList()
	{
		CleanPointList ();

		if(count > 0)
		{
			for (int i = 0; i < count; i++) {
				UISprite point = UICreate.createUISprite(this.gameObject, "btnDotNormal", GetPosition(i), 0);
				point.name = "Point_" + i;
				// Each dot takes the next free depth under this object, so later dots draw above
				// earlier ones.
				point.depth = NGUITools.CalculateNextDepth(this.gameObject);
				pointList.Add(point);
			}
		}
	}

	private float GetPosition(int itemIndex)
	{
		float pos = 0f;
		var isOddNumber = (count % 2 == 0);

		if (count % 2 == 0) {			
			// Centres the row: count 4 gives -45, -15, 15, 45, and count 3 gives -30, 0, 30.
			pos = (itemIndex - (count / 2)) * Space + 15;
		} else {
			pos = (itemIndex - (count / 2)) * Space;
		}
		return pos;
	}

	private void UpdateSelectIndex()
	{
		for (int i = 0, maxLoopTimes = pointList.Count; i < maxLoopTimes; i++) {
			pointList[i].spriteName = "btnDotNormal";
		}
		// Every dot is reset to normal first, so only the dot at index is selected afterwards.
		pointList[index].spriteName = "btnDotSelected";
	}

	public int count { 
		get {
			return _count;
		}
		set {
			if (_count != value) {
				_count = value;
				CreatePointList();
			}
		}
	}

	public int index { 
		get {
			return _index;
		}
		set {
			// Values at or beyond count are ignored, and a value equal to the current index
			// changes nothing either.
			if (value >= count) {
				
			} else {			
				if (_index != value) {
					_index = value;
					UpdateSelectIndex();
				}
			}
		}
	}
}
