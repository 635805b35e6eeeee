using System.Collections;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// One dungeon of the dungeon list (its entry of the "fuben" table): name, level and the times
/// left today, a tip mark while times are left, a highlight when chosen. A click chooses it in
/// the list window.
/// </summary>
public class FuBenListCell : DragListCell
{
	/// <summary>Object name of the chosen cell.</summary>
	public static string selectgame = "";

	public string id = "";
	public object my_data;

	private int grade = 0;
	private UISprite bg;
	private UISprite selectBg;
	private UISprite tipSprite;
	private UILabel nameLabel;
	private UILabel lvlLabel;
	private UILabel leftLabel;

	protected override void createChildren ()
	{
		base.createChildren ();
		bg = UICreate.createUISprite (gameObject, "defaultBaseboard6", w / 2f, -h / 2f);
		bg.name = "bg";
		bg.SetDimensions (w - 10, h - 10);
		selectBg = UICreate.createUISprite (gameObject, "task_select", w / 2f, -h / 2f);
		selectBg.name = "select";
		selectBg.SetDimensions (w - 4, h - 4);
		selectBg.depth = 1;
		selectBg.gameObject.SetActive (false);
		nameLabel = UICreate.createLabel (gameObject, "", 30, -40, 300, 30, 26);
		nameLabel.name = "name";
		nameLabel.depth = 2;
		lvlLabel = UICreate.createLabel (gameObject, "", 30, -90, 300, 30, 20);
		lvlLabel.name = "lvl";
		lvlLabel.depth = 2;
		leftLabel = UICreate.createLabel (gameObject, "", 30, -130, 300, 30, 20);
		leftLabel.name = "left";
		leftLabel.depth = 2;
		tipSprite = UICreate.createUISprite (gameObject, "tipsIcon", w - 20, -15);
		tipSprite.name = "tips";
		tipSprite.depth = 3;
		tipSprite.gameObject.SetActive (false);
		bgCollider.center = new Vector3 (w / 2f, -h / 2f, 1f);
		UIEventListener.Get (gameObject).onClick += onCellClick;
	}

	protected override void setData (object data)
	{
		base.setData (data);
		my_data = data;
		id = JsonUtil.getString (data, "id");
		nameLabel.text = JsonUtil.getString (data, "name");
		lvlLabel.text = "Lv." + JsonUtil.getInt (data, "lvl1");
		showLeft ();
		Select (gameObject.name == selectgame, grade);
	}

	private void showLeft ()
	{
		leftLabel.text = getLeft ().ToString ();
	}

	/// <summary>Times left today.</summary>
	public int getLeft ()
	{
		return JsonUtil.getInt (my_data, "left");
	}

	/// <summary>A time was bought: one more is left.</summary>
	public void addTimes ()
	{
		IDictionary dic = my_data as IDictionary;
		if (dic != null)
			dic ["left"] = getLeft () + 1;
		showLeft ();
		showTip (true);
	}

	public void showTip (bool show)
	{
		if (tipSprite != null)
			tipSprite.gameObject.SetActive (show);
	}

	/// <summary>Highlights the cell (chosen at the grade) or not.</summary>
	public void Select (bool isSelect, int grade)
	{
		this.grade = grade;
		if (isSelect)
			selectgame = gameObject.name;
		if (selectBg != null)
			selectBg.gameObject.SetActive (isSelect);
	}

	private void onCellClick (GameObject go)
	{
		FuBenListWindow window = NGUITools.FindInParents<FuBenListWindow> (gameObject);
		Select (true, 0);
		if (window != null)
			window.onSelectChange (my_data);
	}

	/// <summary>Takes the highlight off (the list is about to show other dungeons).</summary>
	public void CleanItemEffect ()
	{
		if (selectBg != null)
			selectBg.gameObject.SetActive (false);
	}

	public override void clean ()
	{
		base.clean ();
		CleanItemEffect ();
	}
}
