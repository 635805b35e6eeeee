/*
 * Row of a ranking list: createChildren builds a divider and four centered yellow labels for rank,
 * team name, combat power and score, and setData fills them from one ProtoTravPeakWorth. The
 * placeholder texts show only until the first setData.
 */
using UnityEngine;
using Proto;

namespace AssemblyCSharp
{
public class RankListCell : DragListCell
{
	private UILabel lblNo,lblName,lblBattle,lblScore;
	
	protected override void createChildren ()
	{
		base.createChildren();
		UISprite line = UICreate.createUISprite(gameObject,"cutoffRule",0f,-23f);
		line.alpha = 0.5f;
		line.SetDimensions(600,2);
		
		lblNo = UICreate.createYellowLabel(gameObject,"1",0,0,150,30,20);
		// Each label is created at the origin, given a center pivot, then moved, so its position
		// refers to its center.
		lblNo.pivot = UIWidget.Pivot.Center;
		lblNo.transform.localPosition = new Vector3(-204,-8,0);
		lblName = UICreate.createYellowLabel(gameObject,LanUtil.getValue(111714),0,0,425,30,20);
		lblName.pivot = UIWidget.Pivot.Center;
		lblName.transform.localPosition = new Vector3(-68,-8,0);
		lblBattle = UICreate.createYellowLabel(gameObject,"7876766",0,0,425,30,20);
		lblBattle.pivot = UIWidget.Pivot.Center;
		lblBattle.transform.localPosition = new Vector3(74,-8,0);
		lblScore = UICreate.createYellowLabel(gameObject,"66666666",0,0,425,30,20);
		lblScore.pivot = UIWidget.Pivot.Center;
		lblScore.transform.localPosition = new Vector3(209,-8,0);
	}
	
	protected override void setData (object obj)
	{
		// An item of another type becomes null through the as cast.
		ProtoTravPeakWorth worth = obj as ProtoTravPeakWorth;
		lblNo.text = worth.rank.ToString();
		lblName.text = worth.team_name;
		lblBattle.text = worth.team_force.ToString();
		lblScore.text = worth.worth.ToString();
	}
}
}
