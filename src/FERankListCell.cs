/*
 * Row cell for the faction express ranking list. It builds a background strip and centered,
 * shadowed labels, then shows a FubenRankVo's index, name, px and py values in the index, name,
 * score and award columns. createChildren adds its own widgets before calling the base version.
 */
using UnityEngine;
using AssemblyCSharp;
public class FERankListCell:DragListCell
{
	private UISprite bgSprite;
	private UILabel tempLable;
	private UILabel indexLabel;
	private UILabel nameLabel;
	private UILabel scoreLabel;
	private UILabel awardLabel;
	public FERankListCell()
	{
	}
	protected override void createChildren()
	{
		if(this.bgSprite==null)
		{
			this.bgSprite=UICreate.createUISprite(this.gameObject,"defaultBaseboard13",188f,0f);
			this.bgSprite.name="BgSprite";
			bgSprite.SetDimensions(861,50);
			// Each depth comes from NGUITools.CalculateNextDepth on the cell, so widgets draw
			// above the ones created before them on this cell.
			this.bgSprite.depth=NGUITools.CalculateNextDepth(this.gameObject);
		}
		if(this.tempLable==null)
		{
			this.tempLable=UICreate.createLabel(this.gameObject,"",0,0,100,30,20);
			this.tempLable.pivot=UIWidget.Pivot.Center;
			this.tempLable.transform.localPosition=new Vector3(-163f,22f,0f);
			this.tempLable.name="tempLable";
			UICreate.addlabelShadow(this.tempLable);
		}
		if(this.indexLabel==null)
		{
			this.indexLabel=UICreate.createLabel(this.gameObject,"",0,0,100,30,20);
			this.indexLabel.pivot=UIWidget.Pivot.Center;
			this.indexLabel.fontSize=22;
			this.indexLabel.transform.localPosition=new Vector3(-163f,0f,0f);
			this.indexLabel.name="IndexLabel";
			this.indexLabel.depth=NGUITools.CalculateNextDepth(this.gameObject);
			UICreate.addlabelShadow(this.indexLabel);
		}
		if(this.nameLabel==null)
		{
			this.nameLabel=UICreate.createLabel(this.gameObject,"",0,0,100,30,20);
			this.nameLabel.pivot=UIWidget.Pivot.Center;
			this.nameLabel.fontSize=22;
			this.nameLabel.transform.localPosition=new Vector3(0f-1f,0f,0f);
			this.nameLabel.name="NameLabel";
			this.nameLabel.depth=NGUITools.CalculateNextDepth(this.gameObject);
			UICreate.addlabelShadow(this.nameLabel);
		}
		if(this.scoreLabel==null)
		{
			this.scoreLabel=UICreate.createLabel(this.gameObject,"",0,0,100,30,20);
			this.scoreLabel.pivot=UIWidget.Pivot.Center;
			this.scoreLabel.fontSize=22;
			this.scoreLabel.transform.localPosition=new Vector3(181f,0f,0f);
			this.scoreLabel.name="ScoreLabel";
			this.scoreLabel.depth=NGUITools.CalculateNextDepth(this.gameObject);
			UICreate.addlabelShadow(this.scoreLabel);
		}
		if(this.awardLabel==null)
		{
			this.awardLabel=UICreate.createLabel(this.gameObject,"",0,0,100,30,20);
			this.awardLabel.pivot=UIWidget.Pivot.Center;
			this.awardLabel.fontSize=22;
			this.awardLabel.transform.localPosition=new Vector3(0f+392f,0f,0f);
			this.awardLabel.name="AwardLabel";
			this.awardLabel.depth=NGUITools.CalculateNextDepth(this.gameObject);
			UICreate.addlabelShadow(this.awardLabel);
		}
		base.createChildren();
	}
	protected override void setData(object data)
	{
		FubenRankVo vo=data as FubenRankVo;
		// A null or non-FubenRankVo argument returns early, leaving the labels with their previous
		// text.
		if(vo == null)
		{
			return;
		}
		this.indexLabel.text=vo.index.ToString();
		// Calling ToString on vo.name throws if the name is null.
		this.nameLabel.text=vo.name.ToString();
		this.scoreLabel.text=vo.px.ToString();
		this.awardLabel.text=vo.py.ToString();
	}
	/// <summary>
	/// Clears only the field references; it neither destroys the widgets nor calls the base clean.
	/// After this, createChildren's null checks would create new widgets.
	/// </summary>
	public override void clean()
	{
		this.bgSprite=null;
		this.indexLabel=null;
		this.nameLabel=null;
		this.scoreLabel=null;
		this.awardLabel=null;
	}
}
