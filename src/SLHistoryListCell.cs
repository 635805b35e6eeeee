using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// One entry of the player's span ladder history (an entry of Proto50102006.history), numbered.
/// </summary>
public class SLHistoryListCell : DragListCell
{
	private UILabel indexLabel;
	private UILabel infoLabel;

	protected override void createChildren ()
	{
		base.createChildren ();
		indexLabel = UICreate.createLabel (gameObject, "", -w / 2 + 20, 0, 60, 30, 18);
		indexLabel.name = "index";
		infoLabel = UICreate.createLabel (gameObject, "", -w / 2 + 90, 0, w - 120, 30, 18);
		infoLabel.name = "info";
	}

	protected override void setData (object obj)
	{
		base.setData (obj);
		indexLabel.text = (cellSeqIndex + 1).ToString ();
		infoLabel.text = obj != null ? obj.ToString () : "";
	}
}
