using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// One division name of the span ladder ranking's division column.
/// </summary>
public class SLDivisionListCell : DragListCell
{
	private UILabel nameLabel;

	protected override void createChildren ()
	{
		base.createChildren ();
		nameLabel = UICreate.createLabel (gameObject, "", 0, 0, w, 30, 20);
		nameLabel.name = "name";
		nameLabel.pivot = UIWidget.Pivot.Center;
		nameLabel.transform.localPosition = new Vector3 (w / 2f, 0f, 0f);
	}

	protected override void setData (object obj)
	{
		base.setData (obj);
		nameLabel.text = obj != null ? obj.ToString () : "";
	}
}
