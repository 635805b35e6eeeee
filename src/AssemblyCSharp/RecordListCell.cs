/*
 * Row of a match record list: round name, opponent team name, win:loss score and result text.
 * Score and result are green for a win and red otherwise.
 */
using UnityEngine;
using Proto;

namespace AssemblyCSharp
{
public class RecordListCell : DragListCell
{
	private UILabel lblRound,lblName,lblScore,lblResult;
	
	protected override void createChildren ()
	{
		base.createChildren();
		UISprite line = UICreate.createUISprite(gameObject,"cutoffRule",0f,-23f);
		line.alpha = 0.5f;
		line.SetDimensions(540,2);
		
		lblRound = UICreate.createYellowLabel(gameObject,"",0,0,150,30,20);
		lblRound.pivot = UIWidget.Pivot.Center;
		lblRound.transform.localPosition = new Vector3(-205,-3,0);
		lblName = UICreate.createYellowLabel(gameObject,"",0,0,150,30,20);
		lblName.pivot = UIWidget.Pivot.Center;
		lblName.transform.localPosition = new Vector3(-65,-3,0);
		lblScore = UICreate.createNormalLabel(gameObject,"",51,8,100,30,20);
		lblResult = UICreate.createNormalLabel(gameObject,"",193,8,100,30,20);
	}
	
	protected override void setData (object obj)
	{
		ProtoMilitaryExploits record = obj as ProtoMilitaryExploits;
		// A type above 10000 encodes a knockout round in its remainder, so 10003 shows round 3.
		// Type 2 is the final. Any other value is shown as an N-team stage, so 8 shows an
		// eight-team match.
		if(record.type > 10000)
			lblRound.text = string.Format("淘汰赛第{0}轮", record.type % 10000);
		else if(record.type == 2)
			lblRound.text = "冠军赛";
		else
			lblRound.text = string.Format("{0}强赛", record.type);
		lblName.text = record.team_name;
		lblScore.text = record.win_times + ":" + record.loss_times;
		lblResult.text = record.result == 1 ? "胜" : "负";
		// Result 1 is a win and 0 is in progress, which overrides the loss text set just above;
		// any other value is a loss. Only result 1 turns the labels green, so an in-progress row
		// is red too.
		if(record.result == 0)
			lblResult.text = "进行中...";
		if(record.result == 1)
			lblScore.color = lblResult.color = Color.green;
		else
			lblScore.color = lblResult.color = Color.red;
	}
}
}
