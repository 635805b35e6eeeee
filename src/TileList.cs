using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Grid of ListCells, one per data item: the cells are made from the cell type (setCell), placed
/// by the grid in cellWidth by cellHeight steps, and chosen by a click (one at a time, or with
/// selectedRule 1 several, up to maxSelectCount). Once the cells are made, onComplete is told in
/// the grid's next Update (after the call that handed the list has returned), and the cells are
/// placed again then, so that an onReposition set by onComplete is heard.
/// </summary>
public class TileList : UIGrid
{
	public delegate void OnSelectionChange (int index, Component cell);

	public List<ListCell> cellList = new List<ListCell> ();
	public List<object> items = new List<object> ();
	public UIEventListener.VoidDelegate onComplete;
	public OnSelectionChange onSelectionChange;
	/// <summary>Cells per row of a page.</summary>
	public int perRowCounts = 1;
	public bool isHorizontalPage = false;
	public bool isNeedRePostion = false;
	public Vector2 bgColliderCenter = Vector2.zero;
	/// <summary>Frames between two cells made; 0 makes them all at once.</summary>
	public int delay = 0;
	/// <summary>0: one chosen cell; 1: each click toggles its cell, up to maxSelectCount.</summary>
	public int selectedRule = 0;
	public int maxSelectCount = 1;
	/// <summary>Sprite laid under the chosen cell, if set.</summary>
	public string selectSpriteName;

	private Type cellType = typeof (ListCell);
	private int frameCount = 0;
	private bool completePending = false;
	private ListCell selectedCell;
	private UISprite selectSprite;

	public void setCell<T> ()
	{
		cellType = typeof (T);
	}

	public void setCellType (Type type)
	{
		if (type != null)
			cellType = type;
	}

	public void setLocation (float x, float y, float z = 0f)
	{
		transform.localPosition = new Vector3 (x, y, z);
	}

	public void setListData (ArrayList list)
	{
		setListData (list == null ? null : new List<object> (list.ToArray ()));
	}

	/// <summary>Shows the items: the cells there are get the new data, missing ones are made, extra ones removed.</summary>
	public void setListData (List<object> list)
	{
		bool sameCount = list != null && list.Count == cellList.Count;
		items = list == null ? new List<object> () : new List<object> (list);
		unselect ();
		while (cellList.Count > items.Count) {
			ListCell cell = cellList [cellList.Count - 1];
			cellList.RemoveAt (cellList.Count - 1);
			if (cell != null)
				UnityEngine.Object.Destroy (cell.gameObject);
		}
		for (int i = 0; i < cellList.Count; i++)
			cellList [i].setValue (items [i]);
		if (!sameCount || isNeedRePostion)
			Reposition ();
		makeCells ();
	}

	public void addNewData (List<object> list)
	{
		if (list == null)
			return;
		items.AddRange (list);
		makeCells ();
	}

	/// <summary>Makes the cells still missing: all now, or one each delay frames in Update.</summary>
	private void makeCells ()
	{
		frameCount = 0;
		if (delay > 0) {
			enabled = true;
			return;
		}
		bool made = false;
		while (cellList.Count < items.Count) {
			createCell (cellList.Count);
			made = true;
		}
		if (made)
			Reposition ();
		completePending = true;
	}

	protected override void Update ()
	{
		if (completePending) {
			completePending = false;
			if (onComplete != null)
				onComplete (gameObject);
			Reposition ();
		}
		base.Update ();
		if (delay <= 0 || cellList.Count >= items.Count)
			return;
		if (++frameCount < delay)
			return;
		frameCount = 0;
		createCell (cellList.Count);
		Reposition ();
		if (cellList.Count == items.Count && onComplete != null)
			onComplete (gameObject);
	}

	private ListCell createCell (int index)
	{
		GameObject go = new GameObject ();
		go.name = "cell" + index.ToString ("D3");
		go.layer = gameObject.layer;
		go.transform.parent = transform;
		go.transform.localScale = Vector3.one;
		go.transform.localPosition = Vector3.zero;
		ListCell cell = go.AddComponent (cellType) as ListCell;
		cell.tileList = this;
		cell.w = (int)cellWidth;
		cell.h = (int)cellHeight;
		cell.bgColliderCenter = bgColliderCenter;
		cell.cellSeqIndex = index;
		cellList.Add (cell);
		cell.setValue (items [index]);
		return cell;
	}

	/// <summary>A cell was clicked: it is chosen (or toggled), and onSelectionChange told.</summary>
	internal void onCellClick (ListCell cell)
	{
		int index = cellList.IndexOf (cell);
		if (index < 0)
			return;
		if (selectedRule == 1) {
			bool on = !cell.isSelectedInList;
			if (on && maxSelectCount > 0 && countSelected () >= maxSelectCount)
				return;
			cell.isSelectedInList = on;
			cell.selected (on);
		} else {
			if (selectedCell == cell)
				return;
			unselect ();
			selectedCell = cell;
			cell.isSelectedInList = true;
			cell.selected (true);
			showSelectSprite (cell);
		}
		if (onSelectionChange != null)
			onSelectionChange (index, cell);
	}

	private int countSelected ()
	{
		int n = 0;
		foreach (ListCell c in cellList)
			if (c != null && c.isSelectedInList)
				n++;
		return n;
	}

	private void unselect ()
	{
		foreach (ListCell c in cellList) {
			if (c != null && c.isSelectedInList) {
				c.isSelectedInList = false;
				c.selected (false);
			}
		}
		selectedCell = null;
		if (selectSprite != null)
			selectSprite.gameObject.SetActive (false);
	}

	private void showSelectSprite (ListCell cell)
	{
		if (string.IsNullOrEmpty (selectSpriteName))
			return;
		if (selectSprite == null)
			selectSprite = UICreate.createUISprite (cell.gameObject, selectSpriteName);
		selectSprite.name = "select";
		selectSprite.transform.parent = cell.transform;
		selectSprite.transform.localPosition = Vector3.zero;
		selectSprite.depth = -1;
		selectSprite.gameObject.SetActive (true);
	}
}
