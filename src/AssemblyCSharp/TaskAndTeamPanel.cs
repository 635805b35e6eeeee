/*
 * Builds a side panel with tab buttons that switch between a task container (task list and dungeon
 * panel), a team panel and a nearby-players panel. An arrow slides the whole panel out of view and
 * back. RefreshPanel chooses which tabs exist, lays them out left to right and opens the first
 * one; switchToFuben maps a dungeon's panel index to a tab set. The collapse tween is relative to
 * the position stored by setLocation, so that call must come before the arrow is used. The static
 * is_fuben flag, set by ShowActivity, decides where the arrow sits when expanded.
 */
using AssemblyCSharp;
using UnityEngine;

namespace AssemblyCSharp
{
public class TaskAndTeamPanel{
	private GameObject content;
	private TeamPanel teamPanel;
	private FubenPanel fubenPanel;
	public TaskPanel taskPanel;
	public NearUserPanel nearPanel;
	private GameObject taskContainer;
	public UISprite btnExpand;
	private TaskTabButton btnTask1;
	private TaskTabButton btnTeam1;
	private TaskTabButton btnActivity;
	private TaskTabButton btnTask2;
	private TaskTabButton btnNull;

	 private Vector3 position;
	 public Vector3 pos;
	 public static TaskAndTeamPanel instance;
	 public enum Btn{
		 BtnTask1,BtnTask2,BtnTeam1,BtnActivity,BtnNull
	 }
	/// <summary>
	/// Both task tabs share x 38, and RefreshPanel decides which is visible. btnNull has no label
	/// and stays hidden; it is a pseudo-tab that opens the task container.
	/// </summary>
	public TaskAndTeamPanel(GameObject parent){
		instance = this;
		content = UICreate.createGameObject(parent, 0, 0, 0);
		content.name="taskAndTeam";
		content.gameObject.transform.localScale = new Vector3(1,1,1);
		UIPanel panel = content.AddComponent<UIPanel>();
		panel.depth = 4;
		teamPanel = new TeamPanel(content);
		teamPanel.setLocation(96, -60, 0);
		taskContainer = UICreate.createGameObject(content, 0, 0, 0);

		taskPanel = UICreate.create<TaskPanel>(taskContainer,0,-50,0);
		nearPanel = UICreate.create<NearUserPanel>(content,12,-50,0);
		fubenPanel = new FubenPanel(taskContainer);
		fubenPanel.setLocation(105, -50,0);

		btnTask1 =  UICreate.create<TaskTabButton>(content, 38, 0,0);
		btnTask1.depth = 2;
		btnTask1.text = "任务";
		btnTask1.onClick=onClickHandler;
		btnTeam1 = UICreate.create<TaskTabButton>(content, 113, 0,0);
		btnTeam1.depth = 2;
		btnTeam1.text = "组队";
		btnTeam1.onClick=onClickHandler;
		btnActivity = UICreate.create<TaskTabButton>(content, 190, 0,0);
		btnActivity.depth = 2;
		btnActivity.text = "附近";
		btnActivity.onClick=onClickHandler;
		btnTask2 =  UICreate.create<TaskTabButton>(content, 38, 0,0);
		btnTask2.depth = 2;
		btnTask2.text = "副本";
		btnTask2.onClick=onClickHandler;
		btnNull = UICreate.create<TaskTabButton>(content, 38, 0,0);
 		btnNull.onClick=onClickHandler;
		btnNull.gameObject.SetActive(false);
		btnExpand = UICreate.createUISprite(content, "arrow2_1",252,0,onArrowChange);
		btnExpand.transform.localScale =Vector3.one*0.9f;
		//默认为任务页面
		onClickHandler(btnTask1.gameObject);
	}
	/// <summary>
	/// The sprite name holds the state, with arrow2_1 meaning expanded. Collapsing moves the arrow
	/// to x 325 and tweens the panel 300 left of position. Expanding returns the panel to position,
	/// with the arrow at 188 if is_fuben and at 252 otherwise.
	/// </summary>
	private void onArrowChange(GameObject g){
		if(btnExpand.spriteName == "arrow2_1"){
			btnExpand.spriteName = "arrow2_0";
			btnExpand.transform.localPosition = new Vector3(325,0,0);
			TweenPosition.Begin(content,0.1f,position+new Vector3(-300,0,0)).method = UITweener.Method.BounceIn;
		}else{
			btnExpand.spriteName = "arrow2_1";
			if(is_fuben)
				btnExpand.transform.localPosition = new Vector3(188,0,0);
			else
				btnExpand.transform.localPosition = new Vector3(252,0,0);
			TweenPosition.Begin(content,0.1f,position).method = UITweener.Method.BounceIn;
		}
		btnExpand.transform.localScale =Vector3.one*0.9f;
	}
	public static bool is_fuben = false;
//强制切换为副本展开
	public void expand(bool e){
		if(e){
			if(btnExpand.transform.localPosition.x==325){
				onArrowChange(btnExpand.gameObject);
			}
		}else{
			if(btnExpand.transform.localPosition.x !=325){
				onArrowChange(btnExpand.gameObject);
			}
		}
	}
	/// <summary>
	/// Task1 and Task2 select together because both open the same container. btnNull opens it
	/// without changing selection. Any other object, btnTeam1 included, falls through to the team
	/// page.
	/// </summary>
	private void onClickHandler(GameObject go){
		if (go == btnActivity.gameObject) {
			btnActivity.select = true;
			btnTeam1.select = btnTask1.select = btnTask2.select = false;
			teamPanel.setVisible (false);
			taskContainer.SetActive (false);
			nearPanel.setVisible (true);
			AppFacade.getInstance().SendNotification("sNearInfo");
		} else if (go == btnTask1.gameObject || go == btnTask2.gameObject) {
			btnTask1.select = btnTask2.select = true;
			btnTeam1.select = btnActivity.select =   false;
			teamPanel.setVisible (false);
			taskContainer.SetActive (true);
			nearPanel.setVisible (false);
		} else if (go == btnNull.gameObject) {
			teamPanel.setVisible (false);
			taskContainer.SetActive (true);
			nearPanel.setVisible (false);
		} else {
			btnTask1.select = btnTask2.select = btnActivity.select = false;
			btnTeam1.select = true;
			teamPanel.setVisible (true);
			taskContainer.SetActive (false);
			nearPanel.setVisible (false);
		}
	}
	
	//初始化是传进来的参数决定下面有多少个tab
	public void RefreshPanel(FubenTypeVo vo,params Btn[] arg){
		bool isShowNull = false;
		// btnNull is never activated here, so BtnNull only sets the flag that shows the dungeon
		// panel.
		btnTask1.gameObject.SetActive(false);
		btnTask2.gameObject.SetActive(false);
		btnTeam1.gameObject.SetActive(false);
		btnActivity.gameObject.SetActive(false);

		for(int i = 0;i<arg.Length;i++){
			switch(arg[i]){
			case Btn.BtnTask1:
				btnTask1.gameObject.SetActive(true);
				break;
			case Btn.BtnTask2:
				btnTask2.gameObject.SetActive(true);
				break;
			case Btn.BtnTeam1:
				btnTeam1.gameObject.SetActive(true);
				break;
			case Btn.BtnActivity:
				btnActivity.gameObject.SetActive(true);
				break;
			case Btn.BtnNull:
				isShowNull = true;
				break;
			}
		}
		if(btnTask1.gameObject.activeSelf)
			taskPanel.gameObject.SetActive(true);
		else
			taskPanel.gameObject.SetActive(false);
		if(taskPanel.gameObject.activeSelf)
			taskPanel.refresh();
		// The dungeon type panel is shown for Task2, or for BtnNull below.
		if(btnTask2.gameObject.activeSelf){
				fubenPanel.showTypePanel(vo);
				fubenPanel.setVisible(true);
		}else
			fubenPanel.hideTypePanel();
		if( isShowNull == true){
			fubenPanel.showTypePanel(vo);
			fubenPanel.setVisible(true);
		}
		RefreshBtnPos(arg);
	}
	
	//刷新标签位置
	public void RefreshBtnPos(params Btn[] args){
		for(int i = 0;i<args.Length;i++){
			// Tabs are placed in argument order at x = 42 + 72·i. For example, (Task2, Team1) puts
			// Task2 at 42 and Team1 at 114, and the first tab is then opened.
			GetBtnByName(args[i]).transform.localPosition= new Vector3(42+72*i,0,0);  
		}
		onClickHandler(GetBtnByName(args[0]));
	}
	
	//通过名字得到GameObject
	public GameObject GetBtnByName(Btn btn){
		// Falls back to the team tab, although every enum value has its own case.
		GameObject btnObj = btnTeam1.gameObject;
		switch(btn){
		case Btn.BtnActivity:
			btnObj = btnActivity.gameObject;
			break;
		case Btn.BtnTask1:
			btnObj = btnTask1.gameObject;
			break;
		case Btn.BtnTask2:
			btnObj = btnTask2.gameObject;
			break;
		case Btn.BtnTeam1:
			btnObj = btnTeam1.gameObject;
			break;
		case Btn.BtnNull:
			btnObj = btnNull.gameObject;
			break;
		}
		return btnObj;
	}
	//通过副本类型得到标签数量
	public void switchToFuben(FubenTypeVo vo){
		// Index 2 and any unlisted value leave the tabs unchanged.
		switch(vo.showFuBenPanelIndex){
		case 0:
			RefreshPanel(vo,Btn.BtnTask1,Btn.BtnTeam1,Btn.BtnActivity);//培养
			break;
		case 1:                                                            
			RefreshPanel(vo,Btn.BtnTask2,Btn.BtnTeam1);		//秘境
			break;
		case 3:                                                          
			RefreshPanel(vo,Btn.BtnTeam1,Btn.BtnActivity);	//城战
			break;
		case 4:                                            
			RefreshPanel(vo,Btn.BtnTask2,Btn.BtnTeam1,Btn.BtnActivity);	//个人副本
			break;
		case 5:                                                          
			RefreshPanel(vo,Btn.BtnTask2,Btn.BtnActivity);	//大恶魔
			break;
		case 6:                                                            
			RefreshPanel(vo,Btn.BtnNull);					//多人副本
			break;
		}
	}
	public void setLocation(float x, float y, int z=0){
		// position is the expanded home used by the onArrowChange tweens; pos is a public copy of
		// it.
		position =new Vector3(x, y, z);
		pos = new Vector3(x, y, z);
		content.gameObject.transform.localPosition = position;
	}
	
	public void showEverything (bool isShow)
	{
		// Hiding parks the panel at y -1000 and keeps x, so the collapse offset survives. Showing
		// sets y to 100, or 140 when FuBenUtil.isTopWar() is true.
		if(!isShow)
		{
			content.transform.localPosition= new Vector3(content.transform.localPosition.x,-1000,0f);
		}else{
			if(!FuBenUtil.isTopWar())
				content.transform.localPosition= new Vector3(content.transform.localPosition.x,100,0f);
			else
			{
				content.transform.localPosition= new Vector3(content.transform.localPosition.x,140,0f);
			}
		}
	}
	//设置面板是否可见
	public void show(bool b){
		content.SetActive(b);
	}
	/// <summary>
	/// Inverse of show: passing true hides the panel.
	/// </summary>
	public void Hide(bool b){
		content.SetActive(!b);
	}
	//設置活動是否隱藏
	public void ShowActivity(bool isShow){
		// In kill-people mode the nearby tab's visibility is left untouched, but is_fuben still
		// follows isShow.
		if(!FuBenUtil.isKillPeople())
		btnActivity.gameObject.SetActive(isShow);
		// onArrowChange reads is_fuben when expanding, to choose the arrow's x.
		is_fuben = !isShow;
		//修复拖动到伸缩后 ，右边按钮扩展硬显示的bug 
		if(!isShow){
			if(btnExpand.transform.localPosition==new Vector3(252,0,0))
				btnExpand.transform.localPosition= new Vector3(188,0,0);
		}else{
			if(btnExpand.transform.localPosition==new Vector3(188,0,0))
				btnExpand.transform.localPosition= new Vector3(252,0,0);
		}
	}
	//更新附近数据
	public void SetNearData(){
		// These forwards do nothing when nearPanel is null.
		if(nearPanel != null)
		  nearPanel.SetData();
	}
	//更新附近玩家
	public void UpdateData(long id){
		if(nearPanel != null)
		nearPanel.UpdateData(id);
	}
}
}
