/*
 * Builds and fills the mission tab of the sworn window: three mission rows and a score bar with
 * three reward chests. init asks for fresh data on every call but builds the widgets only once.
 * The reply reaches setData through the mediator, and setUIData draws only when both the widgets
 * and the data exist, so either order of arrival works. Chest thresholds scale with the member
 * count in data.name_list, and atlas widgets are collected in cleanList so the window can release
 * them on destroy.
 */
using Proto;
using System;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
public class SwornMissionPanel:MonoBehaviour,ITabbed
{
	private bool isCreate = false;
	private Proto50101707 data;
	private ProgressBar bar;
	private UIAtlasSimpleBg triangle;
	/// <summary>
	/// Public so SwornWindow.destroy can call Clean on each entry and then clear the list.
	/// </summary>
	public List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();
	private List<Mission> missionList = new List<Mission>();
	private List<UIAtlasSimpleBg> chestList = new List<UIAtlasSimpleBg>();
	private List<UILabel> chestLabelList = new List<UILabel>();
	private List<UIEffect> effectList = new List<UIEffect>();
	public void init()
	{
		// When the player is not sworn, the returnSwornPanel notification sends the window back to
		// the first tab instead of requesting mission data.
		if(SwornUtil.isSworned) AppFacade.getInstance().SendNotification("sOpenSwornMissionPanel");
		else AppFacade.getInstance().SendNotification("returnSwornPanel");
		// The widgets already exist, and the request sent above refreshes them later through
		// setData.
		if(isCreate) return;
		if(!isCreate)
		{
			createChildren();
			isCreate = true;
			setUIData();
		}
	}
	protected void createChildren()
	{
		UISprite background2 = UICreate.createUISprite(this.gameObject,"defaultBaseboard3",461f,-176f);
		background2.SetDimensions(924,330);
		UICreate.createYellowLabel(this.gameObject,"完成任务目标增加积分",30,-397,100,30,20);
		UICreate.createHyLabel(this.gameObject,"规则说明",879f,-415f,onOpenDesc);
		bar = UICreate.createProgressBar(gameObject);
		bar.name = "bar";
		bar.setLocation(243f,-396f);
		bar.setSize(478,29);
		bar.setDepth(2);
		bar.styleName = "ProgressBarGreen";
		bar.setLabelPosition(new Vector3(518,0,0));
		bar.setText("");
		this.triangle = UICreate.createUIAtlasSimpleBg(bar.gameObject,UrlManager.ModuleAtlasPath("sworn","triangle","uiatlas"),0,-1000,1,1);
		this.cleanList.Add(triangle);
		// Each pass builds one mission row at a vertical step of 106 and one chest on the bar at a
		// horizontal step of 151, so index i ties mission, chest, effect and label together.
		for(int i=0;i<3;i++)
		{
			UIAtlasSimpleBg sword = UICreate.createUIAtlasSimpleBg(this.gameObject,UrlManager.ModuleAtlasPath("sworn","bb"+(i+1),"uiatlas"),462,-68-106*i,1,1);
			sword.depth = 1;
			this.cleanList.Add(sword);
			UISprite swordBg = UICreate.createUISprite(sword.gameObject,"titleBg3",-246,0);
			swordBg.depth = 2;
			swordBg.SetDimensions(350,36);
			Mission mission = new Mission(sword.gameObject);
			missionList.Add(mission);
			UIAtlasSimpleBg chest = UICreate.createUIAtlasSimpleBg(bar.gameObject,UrlManager.ModuleAtlasPath("sworn","chest_close","uiatlas"),165+151*i,3,1,1);
			chest.depth = 5;
			UIEffect effect = UICreate.createEffect(chest.gameObject,UrlManager.ModelPath("GUI_BX_stars","effects"),0,0,0);
			effect.gameObject.SetActive(false);
			this.effectList.Add(effect);
			BoxCollider bc = chest.gameObject.AddComponent<BoxCollider>();
			bc.size = new Vector3(chest.width,chest.height);
			// All three chests share this handler, which finds the clicked chest by its index in
			// chestList.
			UIEventListener.Get(bc.gameObject).onClick = openChest;
			this.cleanList.Add(chest);
			chestList.Add(chest);
			UILabel brotherLabel = UICreate.createLabel(bar.gameObject,"",162+152*i,37,100,30,20);
			brotherLabel.name = "lblChestOpenCondition";
			brotherLabel.effectStyle = UILabel.Effect.Outline;
			brotherLabel.applyGradient = true;
			brotherLabel.gradientTop = Color.white;
			brotherLabel.gradientBottom = new Color32(255,195,0,255);
			chestLabelList.Add(brotherLabel);
		}
	}
	private void openChest(GameObject go)
	{
		UIAtlasSimpleBg chest = go.GetComponent<UIAtlasSimpleBg>();
		for(int i=0;i<chestList.Count;i++)
		{
			if(chest==chestList[i])
			{
				// isGet is true when chest i was already claimed or is not yet reached; for
				// example, 3 names and a score of 5 give 5/3 = 1, so chest 0 is reachable and
				// chests 1 and 2 are not.
				bool isGet = data.reward_index.Contains(i)||i+1>data.score/data.name_list.Count;
				// The first argument is the chest's score threshold, which is (i+1) times the
				// member count.
				SwornChestPreview.getInstance().showWindow((i+1)*data.name_list.Count,i,isGet);
			}
		}
	}

	private void setUIData()
	{
		// Called from both init and setData, and exits until the widgets and the data both exist.
		if(!isCreate||data==null) return;
		// At most three tasks are shown because only three rows were built.
		for(int i=0;i<data.brother_task.Count&&i<3;i++)
		{
			this.missionList[i].setData(data.brother_task[i],data.name_list);
		}
		for(int i = 0;i<3;i++)
		{
			this.chestLabelList[i].text = ((i+1)*data.name_list.Count)+"";
		}
		// The bar maximum is three chests' worth of score: with 3 names it is 9, and the chest
		// labels read 3, 6 and 9.
		bar.setMax(3*data.name_list.Count);
		bar.setValue(data.score);
		bar.setText("[643a1f]"+data.score+"/"+3*data.name_list.Count+"[-]");
		// The triangle's x position is 12 plus the score's share of 463, in integer math: a score
		// of 6 out of 9 gives 12 + 2778/9 = 12 + 308 = 320.
		if(data.score!=0) triangle.transform.localPosition = new Vector3(12+463*data.score/(3*data.name_list.Count),-21);
		else triangle.transform.localPosition = new Vector3(1,-21);
		for(int i=0;i<this.chestList.Count;i++)
		{

			// Claimed chests switch to the open sprite with no glow, unclaimed chests glow once
			// score/count reaches i+1, and the rest stay dark.
			if(data.reward_index.Contains(i))
			{
				this.chestList[i].spriteName = "chest_open";
				this.chestList[i].MakePixelPerfect();
				this.effectList[i].gameObject.SetActive(false);
			}
			else if(i+1<=data.score/data.name_list.Count)
			{
				this.effectList[i].gameObject.SetActive(true);
			}
			else this.effectList[i].gameObject.SetActive(false);
		}
	}

	internal void setData(Proto50101707 msg)
	{
		data = msg;
		setUIData();
	}
	private void onOpenDesc(GameObject g){
		TipsPanel.getInstance().ShowWindow(LanUtil.getValue(110731),LanUtil.getValue(110733),410,280,20,0,0,true);
	}
	public void dispose(){
	}
	public bool isCreated(){
		return isCreate;
	}
	public string getTitle(){
		return LanUtil.getValue(110705);
	}
	public string getEnglishTitle(){
		return "SwornMissionPanel";
	}
	/// <summary>
	/// One mission row drawn on a sword background: the task text, a go button, a completed marker,
	/// and three member name lines, each paired with a sprite from nikes.
	/// </summary>
	public class Mission
	{
		private UILabel lblMission;
		private Button btnGo;
		private UIAtlasSimpleBg missionComplete;
		private Dictionary<string,object> config;
		private List<UILabel> playerNameList = new List<UILabel>();
		private List<UIAtlasSimpleBg> nikes = new List<UIAtlasSimpleBg>();
		private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();
		public Mission(GameObject p)
		{
			lblMission = UICreate.createLabel(p,"",0,0,100,30,20);
			lblMission.depth = 3;
			lblMission.name = "mission";
			lblMission.effectStyle = UILabel.Effect.None;
			lblMission.pivot = UIWidget.Pivot.Center;
			lblMission.transform.localPosition = new Vector3(-248,-1);
			btnGo = UICreate.createButton(p,LanUtil.getValue(110722),25,0,125,60,24);
			btnGo.setDepth(3);
			btnGo.setSize(102,48);
			btnGo.onClick = move;
			missionComplete = UICreate.createUIAtlasSimpleBg(p,UrlManager.ModuleAtlasPath("sworn","mission_compelete","uiatlas"),187,0,1,1);
			missionComplete.depth = 3;
			cleanList.Add(missionComplete);
			missionComplete.gameObject.SetActive(false);
			// There are three slots, one per possible member, spaced 27 apart vertically, and the
			// values in finished_player index into them.
			for(int i=0;i<3;i++)
			{
				UIAtlasSimpleBg nike = UICreate.createUIAtlasSimpleBg(p,UrlManager.ModuleAtlasPath("sworn","nike","uiatlas"),290,28-27*i,1,1);
				nike.depth = 3;
				nike.gameObject.SetActive(false);
				nikes.Add(nike);
				cleanList.Add(nike);
				UILabel playerNameLabel = UICreate.createLabel(p,"",306,26-27*i,100,30,20);
				playerNameLabel.name = "playerName";
				playerNameLabel.depth = 3;
				playerNameLabel.effectStyle = UILabel.Effect.None;
				playerNameList.Add(playerNameLabel);
			}
		}
		private void move(GameObject go)
		{
			// Stops auto-hook, schedules moveTo on the default frame timer and closes the Sworn
			// module.
			HookControl.Instance.Stop();
			FrameTimerManager.getInstance("default").add(3,30,moveTo);
			AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("Sworn",0,ModuleParam.ACTION_CLOSE));
		}
		private void moveTo()
		{
			// The task's position config is read as scene id, x and y, in that order.
			List<object> poslist = JsonUtil.getMiniObject(this.config,"position") as List<object>;
			WorldMapUtil.endPoint = new AutoRouteVO(){sceneId = Convert.ToInt32(poslist[0]),
				action = RolePlayer.HOOK,
				thingId = 0,
				absolute = new Vector2(Convert.ToInt32(poslist[1]),Convert.ToInt32(poslist[2]))};
			WorldMapUtil.moveTo(WorldMapUtil.endPoint);
			// After routing, moveTo removes itself from the timer if the player's action type is
			// not HOOK; otherwise it stays scheduled and routes again.
			if(GlobalVar.player.actionType!=RolePlayer.HOOK) FrameTimerManager.getInstance("default").remove(moveTo);
		}
		internal void setData(ProtoBrotherTask task,List<string> nameList)
		{
			// Looks up this task's config by task id, and moveTo relies on the config stored here.
			this.config = JsonUtil.getMiniObject(SwornUtil.getSwornMissionConfig(),task.task_id.ToString()) as Dictionary<string,object>;
			// Every sprite and name colour is reset first so a row refilled with new data keeps no
			// marks from the previous data.
			for(int i = 0;i<this.nikes.Count;i++)
			{
				this.nikes[i].gameObject.SetActive(false);
				this.playerNameList[i].color = this.lblMission.color;
			}
			for(int i = 0;i<task.finished_player.Count;i++)
			{
				this.nikes[task.finished_player[i]].gameObject.SetActive(true);
				this.playerNameList[task.finished_player[i]].color = Color.green;
			}
			for(int i = 0;i<nameList.Count;i++)
			{
				this.playerNameList[i].text = "[u]"+nameList[i]+"[/u]";
			}
			// The completed marker shows only when the number of finished players equals the
			// number of names.
			this.missionComplete.gameObject.SetActive(task.finished_player.Count==nameList.Count);
			// The remaining count, killNum minus finished_num, is shown in green when finished_num
			// is 0 and in red otherwise.
			string colorStr = task.finished_num==0?"[00ff00]":"[ff0000]";
			int killNum = JsonUtil.getInt(this.config,"kill_num");
			lblMission.text =  string.Format(LanUtil.getValue(110723),colorStr,killNum-task.finished_num,killNum,JsonUtil.getString(this.config,"monster_name"));
		}
	}
}
