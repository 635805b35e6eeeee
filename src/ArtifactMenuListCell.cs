/*
 * Draws one artifact as a menu entry with a background, a hidden highlight, a name, a level and a
 * tips mark. setData takes the entry as a ProtoMagicActBase, reads the name from the artifact
 * config and shows the mark while ArtifactUtil reports new fragments. A click lights this entry,
 * switches off the highlight of every other cell in the same list, and tells the ArtifactWindow
 * singleton which artifact to show.
 */
using UnityEngine;
using AssemblyCSharp;
using Proto;

/// <summary>
/// One artifact of the artifact menu: its name and level, a mark while fragments of it wait in
/// the bag; a click shows it in the artifact window.
/// </summary>
public class ArtifactMenuListCell : DragListCell
{
	/// <summary>
	/// Hides the inherited member of the same name; code that reads data through a DragListCell
	/// reference sees the base member, not this typed one.
	/// </summary>
	public new ProtoMagicActBase data;

	private UISprite bg;
	private UISprite selectBg;
	private UILabel nameLabel;
	private UILabel lvlLabel;
	private UISprite newSprite;

	protected override void createChildren ()
	{
		base.createChildren ();
		bg = UICreate.createUISprite (gameObject, "defaultBaseboard6", w / 2f, -h / 2f);
		bg.SetDimensions (w - 8, h - 8);
		selectBg = UICreate.createUISprite (gameObject, "task_select", w / 2f, -h / 2f);
		selectBg.name = "select";
		selectBg.SetDimensions (w - 4, h - 4);
		selectBg.depth = 1;
		selectBg.gameObject.SetActive (false);
		nameLabel = UICreate.createLabel (gameObject, "", 20, -35, 200, 30, 22);
		nameLabel.name = "name";
		nameLabel.depth = 2;
		lvlLabel = UICreate.createLabel (gameObject, "", 20, -70, 200, 30, 20);
		lvlLabel.name = "lvl";
		lvlLabel.depth = 2;
		newSprite = UICreate.createUISprite (gameObject, "tipsIcon", w - 20, -15);
		newSprite.name = "tips";
		newSprite.depth = 3;
		UIEventListener.Get (gameObject).onClick += onCellClick;
	}

	protected override void setData (object obj)
	{
		base.setData (obj);
		data = obj as ProtoMagicActBase;
		// A null item, or one of another type, returns before the labels are set and leaves the
		// previous text.
		if (data == null)
			return;
		// The config key is the id followed by ".name"; for example, magic_id 3 reads "3.name".
		nameLabel.text = JsonUtil.getString (ArtifactUtil.getConfig (), data.magic_id + ".name");
		lvlLabel.text = "Lv." + data.level;
		newSprite.gameObject.SetActive (ArtifactUtil.isOwnNewFragment (data));
	}

	/// <summary>Highlights this cell and lets the others go.</summary>
	public void setSelect ()
	{
		// Walks every cell of the owning list; cells of other types, or cells whose highlight is
		// not built yet, are skipped.
		if (tileList != null)
			foreach (ListCell cell in tileList.cellList) {
				ArtifactMenuListCell other = cell as ArtifactMenuListCell;
				if (other != null && other.selectBg != null)
					other.selectBg.gameObject.SetActive (false);
			}
		if (selectBg != null)
			selectBg.gameObject.SetActive (true);
	}

	private void onCellClick (GameObject go)
	{
		if (data == null)
			return;
		// Highlighting comes before the window call, so the menu shows the choice even while the
		// window updates.
		setSelect ();
		ArtifactWindow.getInstance ().selectArtifact (data.magic_id);
	}
}
