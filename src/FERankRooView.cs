/*
 * Content view of the faction express ranking window. CreateSubviews lays out backgrounds, a
 * description label, four column headers and a DragList of FERankListCell rows. It fills the list
 * from FactionExpressUtil.lastRankList, which FERankProxy fills before asking for the window.
 * Depths come from NGUITools.CalculateNextDepth, so draw order follows creation order, backgrounds
 * first and labels after. DestroySubviews drops the widget references and disposes the list.
 */
using UnityEngine;
using AssemblyCSharp;
public class FERankRooView:MonoBehaviour
{
	private UISprite titleBg;
	private UILabel descLabel;
	private UISprite rankBg;
	private UISprite listBg;
	private UILabel t_index;
	private UILabel t_name;
	private UILabel t_score;
	private UILabel t_award;
	public DragList dragList;
	/// <summary>
	/// Builds everything with no null checks, so each call adds a full set of widgets; FERankWindow
	/// calls it once, from InitUI.
	/// </summary>
	public void CreateSubviews()
	{
		this.rankBg=UICreate.createUISprite(this.gameObject,"defaultBaseboard10",88f,-278f);
		this.rankBg.SetDimensions(928,477);
		this.rankBg.name="rankBGSprite";
		this.rankBg.depth=NGUITools.CalculateNextDepth(this.gameObject);
		this.listBg=UICreate.createUISprite(this.gameObject,"defaultBaseboard6",87f,-284f);
		this.listBg.SetDimensions(900,401);
		this.listBg.name="ListBGSprite";
		this.listBg.depth=NGUITools.CalculateNextDepth(this.gameObject);
		this.titleBg=UICreate.createUISprite(this.gameObject,"titleBg1",87f,-63f);
		this.titleBg.SetDimensions(900,30);
		this.titleBg.name="TitleBGSprite";
		this.titleBg.depth=NGUITools.CalculateNextDepth(this.gameObject);
		this.descLabel=UICreate.createLabel(this.gameObject,LanUtil.getValue(102415),0,0,100,30,20);
		this.descLabel.pivot=UIWidget.Pivot.Center;
		this.descLabel.fontSize=20;
		this.descLabel.transform.localPosition=new Vector3(430f,-500f,0f);
		this.descLabel.name="DescLabel";
		this.descLabel.depth=NGUITools.CalculateNextDepth(this.gameObject);
		this.t_index=UICreate.createLabel(this.gameObject,LanUtil.getValue(102416),0,0,100,30,20);
		this.t_index.pivot=UIWidget.Pivot.Center;
		this.t_index.fontSize=22;
		// Header positions are written as offsets: 0-(350-98) gives x = -252, 0-(350-251) gives x
		// = -99, and 0-65 puts every header at y = -65.
		this.t_index.transform.localPosition=new Vector3(0f-(350-98f),0f-65,0f);
		this.t_index.name="T_Index";
		this.t_index.depth=NGUITools.CalculateNextDepth(this.gameObject);
		UICreate.addlabelShadow(this.t_index);
		this.t_name=UICreate.createLabel(this.gameObject,LanUtil.getValue(102417),0,0,100,30,20);
		this.t_name.pivot=UIWidget.Pivot.Center;
		this.t_name.fontSize=22;
		this.t_name.transform.localPosition=new Vector3(0f-(350-251f),0f-65,0f);
		this.t_name.name="T_Name";
		this.t_name.depth=NGUITools.CalculateNextDepth(this.gameObject);
		UICreate.addlabelShadow(this.t_name);
		this.t_score=UICreate.createLabel(this.gameObject,LanUtil.getValue(102418),0,0,100,30,20);
		this.t_score.pivot=UIWidget.Pivot.Center;
		this.t_score.fontSize=22;
		this.t_score.transform.localPosition=new Vector3(93f,0f-65,0f);
		this.t_score.name="T_Score";
		this.t_score.depth=NGUITools.CalculateNextDepth(this.gameObject);
		UICreate.addlabelShadow(this.t_score);
		this.t_award=UICreate.createLabel(this.gameObject,LanUtil.getValue(102419),0,0,100,30,20);
		this.t_award.pivot=UIWidget.Pivot.Center;
		this.t_award.fontSize=22;
		this.t_award.transform.localPosition=new Vector3(305f,0f-65,0f);
		this.t_award.name="T_Award";
		this.t_award.depth=NGUITools.CalculateNextDepth(this.gameObject);
		UICreate.addlabelShadow(this.t_award);
		// The list rectangle's x works out to 350 + -175 = 175.
		this.dragList=new DragList(this.gameObject, new Vector4(350+-175f, -167f,902f,406f), DragList.Horizontal,"dragList");
		this.dragList.setLocation(-89,-119,0);
		this.dragList.setCell<FERankListCell>(65, 890, 1, 1,176f,0);
		// Unlike the other widgets, the list's depth comes from PopupUtil.getNewDepth, not from
		// this view's children.
		this.dragList.depth = PopupUtil.getNewDepth();
		// Shows whatever the proxy last stored; before any successful response the list starts
		// empty.
		this.dragList.setListData(FactionExpressUtil.lastRankList);
	}
	public void DestroySubviews()
	{
		titleBg=null;
		descLabel=null;
		rankBg=null;
		listBg=null;
		t_index=null;
		t_name=null;
		t_score=null;
		t_award=null;
		// Only the list is disposed here and the widgets are not destroyed. The null check lets
		// this run even if CreateSubviews never did.
		if(dragList != null)
		{
			dragList.dispose();
		}
	}
}
