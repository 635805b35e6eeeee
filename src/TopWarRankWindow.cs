/*
 * Shows the top war ranking in a paged drag list. OnStart registers a TopWarMediator, builds the
 * layout and asks for the first page with is_fresh 1; when more rows are needed, it asks again
 * with 0. Replies reach setDatas as a Hashtable. The two statics are shared state: TopWarProxy
 * writes isAddNewData before each request to choose between replacing and appending, and
 * TopWarRankCell reads myRankIndex to pick which row to highlight. destroy resets both and
 * unregisters the mediator.
 */
using UnityEngine;
using System.Collections;
using Proto;
using System.Collections.Generic;
using System;
using AssemblyCSharp;

public class TopWarRankWindow : Window
{
	private TopWarMediator mediator;
	private UISprite titleBg;
	private UILabel title;
	private UISprite bgSprite;
	private UILabel contentTitle;
	private UISprite contetnBg;

	private DragList dragList;
	private UILabel myRank;

	public static int isAddNewData = 0;
	public static int myRankIndex = 0;

	protected override void OnStart ()
	{
		base.OnStart ();
		mediator = new TopWarMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);

		setSize (792,564);
		setBGStyle("defaultBaseboard0");

		InitUI ();
		AppFacade.getInstance ().SendNotification ("sGetTopWarRank",1);
	}

	private void InitUI(){
		titleBg = UICreate.createUISprite(content,"titleBg7",396,15,null);
		titleBg.SetDimensions (528, 32);
		titleBg.depth = 0;
		titleBg.name = "titleBg";
		title = UICreate.createLabel(content,LanUtil.getValue(107258),287,15,100,30,20);
		title.name = "title";
		title.fontSize = 30;
		title.depth = 2;

		bgSprite = UICreate.createUISprite(content,"defaultBaseboard10",396,-240,null);
		bgSprite.SetDimensions (752, 474);
		bgSprite.depth = 0;
		bgSprite.name = "bgSprite";

		titleBg = UICreate.createUISprite(content,"titleBg1",396,-27,null);
		titleBg.SetDimensions (752, 30);
		titleBg.depth = 1;
		titleBg.name = "contentTitleBg";
		contentTitle = UICreate.createLabel(content,LanUtil.getValue(107259),75,-29,100,30,20);
		contentTitle.name = "contentTitle";
		contentTitle.fontSize = 22;
		contentTitle.depth = 2;
		LanUtil.ChangeToLabel (contentTitle, content);
		contetnBg = UICreate.createUISprite(content,"defaultBaseboard6",396,-260f,null);
		contetnBg.SetDimensions (738, 422);
		contetnBg.depth = 1;
		contetnBg.name = "contetnBg";

		dragList = new DragList(content,new Vector4(179.0f,-192.0f,730f,408f),DragList.Horizontal,"dragList");
		dragList.setCell<TopWarRankCell>(40,725,1, 1, 170);
		dragList.setLocation(215,-70,-1);
		dragList.setBarVisible(false);
		dragList.depth = PopupUtil.getNewDepth ();
		dragList.isNeedToLoadNextData = true;
		// The list calls this when it needs more rows. is_fresh 0 makes the proxy set isAddNewData
		// to 1, so the reply is appended.
		dragList.autoRefreshNextPageCallBack = newDataCallBack;

		// Until the first reply arrives, the label shows format 107260 filled with 10.
		myRank = UICreate.createLabel(content,string.Format(LanUtil.getValue (107260),10),30,-493,100,30,20);
		myRank.name = "myRank";
		myRank.fontSize = 22;
		myRank.depth = 2;
	}

	private void newDataCallBack(){
		AppFacade.getInstance ().SendNotification ("sGetTopWarRank",0);
	}
		
	public void setDatas(object obj){
		Hashtable hashtable = obj as Hashtable;
		// Set before the list is filled, so rows built from this reply already compare against the
		// new rank.
		myRankIndex = (int)hashtable["myRank"];
		myRank.text = string.Format (LanUtil.getValue (107260), hashtable["myRank"].ToString());
		List<object> rankList = hashtable["list"] as List<object>;
		if (rankList == null)return;
		// When an appended page is empty, only the alert with text 7 appears, because AddNewDatas
		// ignores empty lists. A fresh reply replaces the whole list, even with an empty one.
		if (isAddNewData == 1) {
			if (rankList.Count <= 0) {
				OperateAlert.getInstance().show(LanUtil.getValue(7));
			}
			AddNewDatas(rankList);
		} else dragList.setListData(rankList);
	}

	public void AddNewDatas(List<object> arr){
		if (arr != null && arr.Count > 0) {
			dragList.addNewData (arr);
		}
	}

	public override void destroy ()
	{
		base.destroy ();
		isAddNewData = 0;

		if (dragList != null) {
			dragList.dispose();
			dragList = null;
		}
		myRankIndex = 0;
		// Uses the mediator created in OnStart, so destroy relies on OnStart having run.
		AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
	}
}
