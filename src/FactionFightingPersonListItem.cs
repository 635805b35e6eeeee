/*
 * Shows one entry of the faction fight ranking as five labels in a row. The labels are built once
 * in createChildren and filled in setData from a FactionFightingPersonListItemVO.
 */
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// One player of the faction fight ranking (FactionFightingPersonListItemVO): rank, name,
/// faction, fighting power and score.
/// </summary>
public class FactionFightingPersonListItem : DragListCell
{
	private UILabel rankLabel;
	private UILabel nameLabel;
	private UILabel factionLabel;
	private UILabel forceLabel;
	private UILabel scoreLabel;

	protected override void createChildren ()
	{
		base.createChildren ();
		// Each column is a 100-wide label at its own x, so the columns start at 10, 60, 170, 280
		// and 380 across the row.
		rankLabel = createColumn ("rank", 10);
		nameLabel = createColumn ("name", 60);
		factionLabel = createColumn ("faction", 170);
		forceLabel = createColumn ("force", 280);
		scoreLabel = createColumn ("score", 380);
	}

	private UILabel createColumn (string name, int x)
	{
		UILabel label = UICreate.createLabel (gameObject, "", x, 0, 100, 30, 18);
		label.name = name;
		return label;
	}

	protected override void setData (object obj)
	{
		base.setData (obj);
		// A null or non-VO entry empties every label rather than keeping the previous text.
		FactionFightingPersonListItemVO vo = obj as FactionFightingPersonListItemVO;
		rankLabel.text = vo != null ? vo.rank.ToString () : "";
		nameLabel.text = vo != null ? vo.playerName : "";
		factionLabel.text = vo != null ? vo.factionName : "";
		forceLabel.text = vo != null ? vo.force.ToString () : "";
		scoreLabel.text = vo != null ? vo.score.ToString () : "";
	}
}
