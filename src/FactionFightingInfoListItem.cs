using System.Collections;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// One line of the faction fight feed (a result of FactionFightingUtil.resultList): who beat whom,
/// with their factions.
/// </summary>
public class FactionFightingInfoListItem : DragListCell
{
	private UILabel infoLabel;

	protected override void createChildren ()
	{
		base.createChildren ();
		infoLabel = UICreate.createLabel (gameObject, "", 20, 0, w - 40, h, 18);
		infoLabel.name = "info";
		infoLabel.overflowMethod = UILabel.Overflow.ShrinkContent;
		infoLabel.SetDimensions (w - 40, h);
	}

	protected override void setData (object obj)
	{
		base.setData (obj);
		Hashtable result = obj as Hashtable;
		if (result == null) {
			infoLabel.text = "";
			return;
		}
		infoLabel.text = "[" + result ["winnerFaction"] + "]" + result ["winnerName"] + " > [" + result ["loserFaction"] + "]" + result ["loserName"];
	}
}
