using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// One cell of a TileList: the list sizes it, gives it its index and its data; the widgets are
/// made in createChildren on the first frame, then the data set so far is shown by setData.
/// </summary>
public class ListCell : NewBieButton
{
	public int w = 100;
	public int h = 90;
	/// <summary>Index of the cell in its list.</summary>
	public int cellSeqIndex = 0;
	/// <summary>Centre of the cell's click area, given by the list.</summary>
	public Vector2 bgColliderCenter = Vector2.zero;
	public UIEventListener.VoidDelegate onClick;
	public object data;

	internal TileList tileList;
	internal bool isSelectedInList = false;
	private bool isCreated = false;
	private bool hasData = false;

	void Start ()
	{
		createChildren ();
		isCreated = true;
		if (hasData)
			setData (data);
	}

	protected virtual void createChildren ()
	{
	}

	/// <summary>Keeps the data and shows it, at once if the widgets exist, else after createChildren.</summary>
	public void setValue (object value)
	{
		data = value;
		hasData = true;
		if (isCreated)
			setData (value);
	}

	protected virtual void setData (object data)
	{
	}

	/// <summary>Called by the list when the cell is chosen or let go.</summary>
	public virtual void selected (bool s)
	{
	}

	public virtual void clean ()
	{
		data = null;
		hasData = false;
	}

	// click message of the toolkit: the list chooses the cell
	void OnClick ()
	{
		if (tileList != null)
			tileList.onCellClick (this);
	}

	public override int width {
		get { return w; }
		set { w = value; }
	}

	public override int height {
		get { return h; }
		set { h = value; }
	}
}
