/*
 * Lays out five labels in a row, each 140 wide and at a fixed x offset from the cell's left
 * half-width. setData fills them from one ProtoLadderRank.
 */
using UnityEngine;
using AssemblyCSharp;
using Proto;

/// <summary>
/// One line of the span ladder ranking (ProtoLadderRank): rank, name, division, score and win
/// rate.
/// </summary>
public class SLRankingListCell : DragListCell
{
	private UILabel rankLabel;
	private UILabel nameLabel;
	private UILabel lvlLabel;
	private UILabel scoreLabel;
	private UILabel winLabel;

	protected override void createChildren ()
	{
		base.createChildren ();
		rankLabel = createColumn ("rank", -w / 2 + 20);
		nameLabel = createColumn ("name", -w / 2 + 100);
		lvlLabel = createColumn ("lvl", -w / 2 + 300);
		scoreLabel = createColumn ("score", -w / 2 + 450);
		winLabel = createColumn ("win", -w / 2 + 600);
	}

	private UILabel createColumn (string name, int x)
	{
		UILabel label = UICreate.createLabel (gameObject, "", x, 0, 140, 30, 18);
		label.name = name;
		return label;
	}

	protected override void setData (object obj)
	{
		base.setData (obj);
		ProtoLadderRank vo = obj as ProtoLadderRank;
		// Without a ProtoLadderRank, the rank column falls back to the cell's position: index 4
		// shows "5", and the other columns stay blank.
		rankLabel.text = vo != null ? vo.rank.ToString () : (cellSeqIndex + 1).ToString ();
		nameLabel.text = vo != null ? vo.role_name : "";
		// The division shows as level and sub-level, so lvl 3 and sub_lvl 2 read "3-2".
		lvlLabel.text = vo != null ? vo.lvl + "-" + vo.sub_lvl : "";
		scoreLabel.text = vo != null ? vo.score.ToString () : "";
		winLabel.text = vo != null ? vo.win_rate + "%" : "";
	}
}
