using System.Collections;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Background of a pack cell: bgType 1 an open cell, 2 a cell still closed (a click asks what
/// opening it costs), 0 none.
/// </summary>
public class PackCellImage : MonoBehaviour
{
	/// <summary>Pack slot of the cell.</summary>
	public int index = 0;
	public int packType = 2;
	public int cellType = 0;
	/// <summary>Gold it costs to open the cell now, and its money type.</summary>
	public int money = 0;
	public int moneyType = 3;
	public IToolVO Value;

	private int _bgType = 1;
	private int w = 78;
	private int h = 78;
	private UISprite bg;
	private UISprite lockSprite;

	void Start ()
	{
		bg = UICreate.createUISprite (gameObject, "single_grid");
		bg.name = "grid";
		lockSprite = UICreate.createUISprite (gameObject, "lock");
		lockSprite.name = "lock";
		lockSprite.depth = 1;
		BoxCollider box = gameObject.AddComponent<BoxCollider> ();
		box.size = new Vector3 (w, h, 0f);
		UIEventListener.Get (gameObject).onClick += onCellClick;
		refresh ();
	}

	public int bgType {
		get { return _bgType; }
		set { _bgType = value; refresh (); }
	}

	private void refresh ()
	{
		if (bg == null)
			return;
		bg.SetDimensions (w, h);
		bg.gameObject.SetActive (_bgType != 0);
		lockSprite.gameObject.SetActive (_bgType == 2);
	}

	/// <summary>A closed cell asks the server what opening it costs.</summary>
	private void onCellClick (GameObject go)
	{
		if (_bgType != 2)
			return;
		Hashtable param = new Hashtable ();
		param.Add ("packType", packType);
		param.Add ("index", index);
		param.Add ("fromClick", true);
		AppFacade.getInstance ().SendNotification ("sGetPackCellOpenInfo", param);
	}

	public void setSize (int w, int h)
	{
		this.w = w;
		this.h = h;
		refresh ();
	}

	public void setLocation (float x, float y, float z = 0f)
	{
		transform.localPosition = new Vector3 (x, y, z);
	}

	public void Clean ()
	{
		Value = null;
		money = 0;
	}
}
