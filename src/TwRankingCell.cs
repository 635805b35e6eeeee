/*
 * A ranking list row: createChildren builds a rank icon, four labels laid out along y = -60 and a
 * background strip, and the two fill methods then write a RankingData into them. setData gives
 * ranks 1 to 3 a medal icon and tints the row green when its rank equals TowardsWelkinVO.myRank's
 * rank. SetMySelfData fills the same widgets for the player's own entry, always green and with the
 * strip hidden. Both fill methods use the widgets created in createChildren, so that must run
 * first.
 */
using System;
using UnityEngine;
using AssemblyCSharp;

public class TwRankingCell : DragListCell
{
	/// <summary>
	/// Holds the last RankingData given to setData; SetMySelfData reads into a local of the same
	/// name, so it leaves this field unchanged.
	/// </summary>
	RankingData data;
	UIAtlasSimpleBg rankIcon;
	UILabel rankLabel;
	UILabel nameLabel;
	UILabel scoreLabel;
	UILabel timeLabel;
	UISprite cutOff;
	
	protected override void createChildren(){
		base.createChildren();
		
		// The icon starts with no image and sits at x = -180, just left of the rank number at x =
		// -145.
		rankIcon = UICreate.createUIAtlasSimpleBg(gameObject, "" , -180f, -60,30,30);
		rankIcon.type = UISprite.Type.Sliced;
		rankIcon.setDepth(5);
		
		//排名号
		rankLabel = UICreate.createLabel(gameObject ,"", 0, 0 ,100 ,30, 20);
		rankLabel.depth = 5;
		rankLabel.fontSize = 20;
		rankLabel.name = "rankLabel";
		rankLabel.pivot = UIWidget.Pivot.Center;
		rankLabel.transform.localPosition = new UnityEngine.Vector3(-145f, -60);
		
		//名字
		nameLabel = UICreate.createLabel(gameObject ,"", 0, 0 ,100 ,30, 20);
		nameLabel.depth = 5;
		nameLabel.fontSize = 20;
		nameLabel.name = "nameLabel";
		nameLabel.pivot = UIWidget.Pivot.Center;
		nameLabel.transform.localPosition = new UnityEngine.Vector3(-10, -60);
		
		//杀怪数
		scoreLabel = UICreate.createLabel(gameObject, "" , 0, 0, 100,30, 20);
		scoreLabel.depth = 5;
		scoreLabel.fontSize = 20;
		scoreLabel.name = "scoreLabel";
		scoreLabel.pivot = UIWidget.Pivot.Center;
		scoreLabel.transform.localPosition = new UnityEngine.Vector3(145f, -60);
		
		//时间
		timeLabel = UICreate.createLabel(gameObject, "" , 0, 0, 100,30, 20);
		timeLabel.depth = 5;
		timeLabel.fontSize = 20;
		timeLabel.name = "timeLabel";
		timeLabel.pivot = UIWidget.Pivot.Center;
		timeLabel.transform.localPosition = new UnityEngine.Vector3(270, -60);
		
		// Depth 0 keeps the strip behind the depth-5 labels; 560 wide centred at x = 75 it spans
		// -205 to 355, covering every column from -180 to 270.
		cutOff = UICreate.createUISprite(gameObject, "defaultBaseboard13" , 75, -60 );
		cutOff.type = UISprite.Type.Sliced;
		cutOff.name = "cutOff";
		cutOff.SetDimensions(560, 30);
		cutOff.depth = 0;
	}
	
	protected override void setData (object body)
	{
		// A body of any other type casts to null and the method returns, leaving the previous row
		// contents on screen.
		data = body as RankingData;
		if(data == null)return;
		
		// Only ranks 1 to 3 show an icon; for other ranks the icon is cleared.
		if(data.rank == 1) rankIcon.Url = UrlManager.ModuleAtlasPath("TowardsWelkin", "first", "uiatlas");
		else if(data.rank == 2) rankIcon.Url = UrlManager.ModuleAtlasPath("TowardsWelkin", "second", "uiatlas");
		else if(data.rank == 3) rankIcon.Url = UrlManager.ModuleAtlasPath("TowardsWelkin", "third", "uiatlas");
		else rankIcon.Unload();
		
		// With no own rank known the colours are left as they were.
		if(TowardsWelkinVO.myRank != null)
		{
			// Rows are matched by rank number only: with myRank.rank = 7, only the row showing
			// rank 7 turns green.
			if(data.rank == TowardsWelkinVO.myRank.rank)
			{
				rankLabel.color = Color.green;
				nameLabel.color = Color.green;
				scoreLabel.color = Color.green;
				timeLabel.color = Color.green;
			}
			else{
				rankLabel.color = Color.white;
				nameLabel.color = Color.white;
				scoreLabel.color = Color.white;
				timeLabel.color = Color.white;
			}
		}
		
		rankLabel.text = data.rank.ToString();
		nameLabel.text = data.name;
		// Score and time are always written, so a zero value is shown as well.
		scoreLabel.text = data.score.ToString();
		timeLabel.text = TimeTransform.getInstance().transSeconds5(data.time);
	}
	
	/// <summary>
	/// Unlike setData, this ignores myRank, always uses green and hides the strip; nothing in
	/// setData turns the strip back on.
	/// </summary>
	public void SetMySelfData(object body){
		RankingData data = body as RankingData;
		if(data == null)return;
		if(data.rank == 1) rankIcon.Url = UrlManager.ModuleAtlasPath("TowardsWelkin", "first", "uiatlas");
		else if(data.rank == 2) rankIcon.Url = UrlManager.ModuleAtlasPath("TowardsWelkin", "second", "uiatlas");
		else if(data.rank == 3) rankIcon.Url = UrlManager.ModuleAtlasPath("TowardsWelkin", "third", "uiatlas");
		else rankIcon.Unload();
		rankLabel.color = Color.green;
		nameLabel.color = Color.green;
		scoreLabel.color = Color.green;
		timeLabel.color = Color.green;
		cutOff.gameObject.SetActive(false);
		
		rankLabel.text = data.rank.ToString();
		nameLabel.text = data.name;
		scoreLabel.text = data.score.ToString();
		timeLabel.text = TimeTransform.getInstance().transSeconds5(data.time);
	}
	
	/// <summary>
	/// Only the icon needs releasing here.
	/// </summary>
	public override void clean(){
		if(rankIcon != null){
			rankIcon.Clean();rankIcon = null;
		}
	}
}
