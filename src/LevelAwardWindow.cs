/*
 * Shows the level reward list. OnStart registers a LevelAwardMediator, builds the background,
 * title and a DragList of LevelAwardItem rows, then sends s_GetLvAwardInfo. The reply comes back
 * through the mediator as SetData. When the list finishes building, AutoToCurrent scrolls to the
 * first row of interest, and rGetAward marks the rows for a claimed level.
 */
using System.Collections.Generic;
using UnityEngine;
using Proto;
using AssemblyCSharp;

public class LevelAwardWindow : Window
{
	private LevelAwardMediator mediator;
	private UISprite Bg;
	private UISprite TitleBg;
	private UILabel titleLabel;
	private List<ProtoLvlReward> awardList;
	private DragList draglist;



	protected override void OnStart()
	{
		awardList = new List<ProtoLvlReward>();
		// The mediator is registered before s_GetLvAwardInfo is sent, so the reply has a listener.
		mediator = new LevelAwardMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);
		setSize(509,498);
		setBGStyle("defaultBaseboard0");
		InItUI();
		AppFacade.getInstance().SendNotification("s_GetLvAwardInfo");
	}

	private void InItUI()
	{
		//content背景
		if(Bg == null)
		{
			Bg = UICreate.createUISprite(content,"defaultBaseboard10",254,-215);
			Bg.SetDimensions(466,427);
		}
		//标题背景
		if(TitleBg == null)
		{
			TitleBg = UICreate.createUISprite(content,"titleBg1",254,18);
			TitleBg.SetDimensions(285,30);
			TitleBg.depth = 1;
		}
		//标题文字
		if(titleLabel == null)
		{
			titleLabel = UICreate.createLabel(content,"等级奖励",218,17,100,30,20); 
			titleLabel.depth = 3;
		}
		//drag
		if(draglist == null)
		{
			draglist = new DragList(content,new Vector4(111,-140,460,425),DragList.Horizontal,"dragList");
			draglist.setCell<LevelAwardItem>(130,456,1,1,40,15);
			draglist.setBarVisible(false);
			draglist.setLocation(140,-77,0);
			draglist.depth = PopupUtil.getNewDepth();
			draglist.onComplete = AutoToCurrent;
		}
	}



	public override void show()
	{
		base.show ();
	}

	public override void destroy()
	{
		// Returns at once when isShow is false, so nothing is removed or disposed in that case.
		if(!isShow)return;
		AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
		if(draglist!=null)
		{
			draglist.dispose();
			draglist = null;
		}
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("shizhuang", "uiatlas"));
		base.destroy();
	}

	/// <summary>
	/// 获取到数据
	/// </summary>
	internal void SetData (object body)
	{
		// The rewards are copied into a List<object> because setListData takes plain objects.
		awardList = body as List<ProtoLvlReward>;

		int awardCount = awardList.Count;
		List<object> cellData = new List<object>();
		for (int j = 0; j < awardCount; j++)
		{
			cellData.Add(awardList[j]);
		}
		draglist.setListData(cellData);
	}


	/// <summary>
	/// 根据当前等级，自动定位
	/// </summary>
	private void AutoToCurrent (GameObject go)
	{
		// Stops at the first row that is claimable at or below the player's level (validate 1), or
		// not yet claimable at or above it (validate 0). A row without data ends the method
		// without scrolling, and when no row matches n stays 0. Example: at player level 35 with
		// rows for levels 10 (claimed) and 20 (validate 1), n is 1 and the list scrolls to 130.
		int lvl = PlayerData.getInstance().data.lvl;
		int cellCount = draglist.getTileList.cellList.Count;
		int n = 0;

		for(int i = 0 ; i < cellCount ;i++)
		{
			LevelAwardItem cell = draglist.getTileList.cellList[i] as LevelAwardItem;
			if(cell == null || cell.bc == null)return;
			if(cell.bc.level <= lvl && cell.bc.validate == 1)
			{
				n = i;
				break;
			}

			if(cell.bc.level >= lvl && cell.bc.validate == 0)
			{
				n = i;
				break;
			}
		}


        // Rows from index 7 on share a fixed y of 866 with strength 25; earlier rows scroll 130
        // per row with strength 15.
        if (n >= 7)
            SpringPanel.Begin(draglist.uiPanel.gameObject, new Vector3(1, 866, 0), 25); 
		else
            SpringPanel.Begin(draglist.uiPanel.gameObject, new Vector3(1, 130 * n, 0), 15);
	}

	/// <summary>
	/// 领取奖励成功后标志更改
	/// </summary>
	internal void rGetAward (int level)
	{
		int cellCount = draglist.getTileList.cellList.Count;

		// Every row with the given level is marked, not only the first one.
		for(int i = 0 ; i < cellCount ;i++)
		{
			LevelAwardItem cell = draglist.getTileList.cellList[i] as LevelAwardItem;
			if(cell.bc.level == level)
				cell.rGetAward();

		}


	}
	


}
