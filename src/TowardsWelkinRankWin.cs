/*
 * Shows the activity ranking list, a separate row for the player's own rank, and a button that
 * switches to the betting window. OnStart registers the mediator, builds every widget and only
 * then requests the rankings. That order means that when the reply arrives, the mediator calls
 * SetData on a window whose list and own-rank cell already exist. destroy disposes the list and
 * cell, unregisters the mediator and unloads the activity atlas.
 */
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// 排名界面
/// </summary>
public class TowardsWelkinRankWin : Window
{
	 private TowardsWelkinRankMediator mediator; 
     private UILabel titleLabel;
     private UISprite ranktitleBg;
     private UISprite rankBg;
     private UISprite titleBg;
     private UISprite cellTitleBg;
     private UILabel cellTitle;
     private Button voteBtn;
     private UISprite myRankBg;
     private DragList dragList;
     private TwRankingCell myRanking;

	 protected override void OnStart()
	{
		mediator = new TowardsWelkinRankMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);
        this.setSize(630, 500);
        this.setBGStyle("defaultBaseboard0");
        this.name = "TowardsWelkinRankWin";
        InitUI();
        AppFacade.getInstance().SendNotification("s_GetWelkinRankInfo");
    }

    /// <summary>
    /// Positions are in the content panel's local space. Backgrounds use depth 0, title strips and
    /// labels use depths 2 and 3, and the list takes a fresh depth from PopupUtil.
    /// </summary>
    private void InitUI()
    {
        ranktitleBg = UICreate.createUISprite(content, "titleBg7", 315, 20, null, null);
        ranktitleBg.name = "ranktitleBg";
        ranktitleBg.SetDimensions(440, 30);
        ranktitleBg.depth = 0;
        titleLabel = UICreate.createLabel(content, LanUtil.getValue(107599), 0, 0, 100, 30, 20);
        titleLabel.depth = 3;
        titleLabel.pivot = UIWidget.Pivot.Center;
        titleLabel.fontSize = 24;
        titleLabel.name = "titleLabel";
        titleLabel.transform.localPosition = new Vector3(315, 22);
        rankBg = UICreate.createUISprite(content, "defaultBaseboard10", 315, -186, null, null);
        rankBg.name = "rankBg";
        rankBg.SetDimensions(594, 376);
        rankBg.depth = 0;
        // rankBg is reused: the outer board sprite stays in the scene, but the field keeps only
        // this inner one.
        rankBg = UICreate.createUISprite(content, "defaultBaseboard6", 315, -184, null, null);
        rankBg.name = "rankBg";
        rankBg.SetDimensions(576, 292);
        rankBg.depth = 0;
        cellTitleBg = UICreate.createUISprite(content, "titleBg1", 314, -20, null, null);
        cellTitleBg.name = "cellTitleBg";
        cellTitleBg.SetDimensions(565, 30);
        cellTitleBg.depth = 2;
        cellTitle = UICreate.createLabel(content, LanUtil.getValue(107586), 75, -23, 100, 30, 20);
        cellTitle.depth = 3;
        cellTitle.fontSize = 20;
        cellTitle.name = "cellTitle";
        LanUtil.ChangeToLabel(cellTitle, content);
        voteBtn = UICreate.createButton(content, LanUtil.getValue(107587), 315, -410, 125, 60, 24);
        voteBtn.name = "voteBtn";
        voteBtn.onClick = OnCheckVote;
        // The list's cells are TwRankingCell, the same component used for the own-rank row below.
        dragList = new DragList(content, new Vector4(75, -184f, 570, 280f), DragList.Horizontal, "VoteList");
        dragList.setCell<TwRankingCell>(40, 550, 1, 1, 80f, -60);
        dragList.setLocation(240, -5, -1);
        dragList.setBarVisible(false);
        dragList.depth = PopupUtil.getNewDepth();
        myRankBg = UICreate.createUISprite(content, "defaultBaseboard6", 316, -350, null, null);
        myRankBg.type = UISprite.Type.Sliced;
        myRankBg.name = "myRankBg";
        myRankBg.SetDimensions(575, 40);
        myRankBg.depth = 2;
        myRanking = UICreate.createGameObject(content, 240, -290, 0f).AddComponent<TwRankingCell>();
        myRanking.name = "myRanking";

    }

    private void OnCheckVote(GameObject go)
    {
        // The window is destroyed first, which unregisters its mediator, and only then is the
        // betting window opened.
        destroy();
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("TowardsWelkinWindow", 0, ModuleParam.ACTION_OPEN, null));
    }

    internal void SetData()
    {
        // Reads only the statics the proxy filled. rankingData is passed whole, and myRank may be
        // null or left over from an earlier reply.
        dragList.setListData(TowardsWelkinVO.rankingData);
        myRanking.SetMySelfData(TowardsWelkinVO.myRank);
    }

    public override void destroy()
    {

        // base.destroy runs before the cleanup. The mediator removal at the end reads the field
        // set in OnStart without a null check, so OnStart must have run first.
        base.destroy();
        if (titleBg!=null)
        {
            titleBg = null;
        }
        if (dragList!=null)
        {
            dragList.dispose();
            dragList = null;
        }
        if (myRanking!=null)
        {
            myRanking.clean();
            myRanking = null;
        }
        AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("TowardsWelkin","uiatlas"));        
    }
}
