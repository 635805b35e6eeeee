/*
 * Shows the in-battle scoreboard: round name, own score, the top-five list and a countdown, plus a
 * button that opens the ranking module. The static instance lets outside code reach the live
 * panel, and OnDestroy clears it. Data may come before Start has built the labels: setData then
 * only stores it, and Start applies it at the end. From then on, check runs once a second and
 * counts down the stored left_time.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto;
using PureMVC.Interfaces;
using AssemblyCSharp;
public class FactionVsScorePanel : MonoBehaviour {
	public static FactionVsScorePanel instance;
	UILabel lblName;
	UILabel lblScore;
	UILabel lblLeftTime;
	Proto80400326 data;
	string sceneName = "";
	/// <summary>
	/// Rank labels are created on demand and reused across updates, one per top-five slot.
	/// </summary>
	List<UILabel> lblList =new  List<UILabel> ();
	public FactionVsScorePanel()
	{
		instance = this;
	}
	void Start()
	{
		UISprite back =UICreate.createUISprite (gameObject,"task_bg",-6,18);
		back.SetDimensions (200, 315,1);
		back.depth = -1;
		UICreate.createUISprite (gameObject,"titleBg5",-1,158).SetDimensions (216, 31);
		lblName = UICreate.createLabel (gameObject, "", 0, 0, 100, 30, 20);
		lblName.pivot = UIWidget.Pivot.Center;
		lblName.transform.localPosition = new Vector3 (0, 158 -1, 0);
		//我们设置区域名字了，所以就不需要服务器发送了
		sceneName = "雄霸天下";
		lblScore = UICreate.createNormalLabel (gameObject, "", -90, 96, 200, 30, 20);
		lblScore.color = new Color (1f, 253/255f, 74/255f);
		UICreate.createNormalLabel (gameObject, "积分榜前五:", -90, 71, 200, 30, 20).color = lblScore.color;
		lblLeftTime = UICreate.createNormalLabel (gameObject, "剩余时间:", -90, -73, 200, 30, 20);
		lblLeftTime.color = Color.red;

		//再加个查看按钮吧
		UISprite viewBtn = UICreate.createUISprite (gameObject, "button_small", -30, -116, open);
		viewBtn.SetDimensions (86, 40);
		UILabel lblBtn =UICreate.createYellowLabel1(viewBtn.gameObject,"排行榜", -30, 0, 100, 30, 20);
		lblBtn.pivot = UIWidget.Pivot.Center;
		//如果data 在前面就接受了就show  刷新下数据
		if (data != null)
			setData (data);
		// Starts after 1 second and repeats every second.
		InvokeRepeating ("check", 1, 1);
	}

	public void setData(Proto80400326 data)
	{
		this.data = data;
		// Before Start runs, the data is only stored; Start calls setData again once the labels
		// exist.
		if (lblName == null)
			return;
		//城池争夺战 回合数 1 表示27进9， 2 表示9进3， 3 表示 决赛赛，
			if(data.turn ==1)
				lblName.text  = sceneName+"(27进9)";
			if(data.turn  == 2)
				lblName.text  = sceneName + "(9进3)";
			if (data.turn == 3) 
				lblName.text = sceneName + "(决赛)";

		lblScore.text = "我的积分:"+ data.self_resource;
		// Rows are filled in index order from 0, which keeps each index at most lblList.Count, as
		// setNameLabel needs.
		for(int i = 0;i<data.five_rank.Count;i++)
		{
			setNameLabel(i);
		}
	}

	/// <summary>
	/// Reuses the label for this slot, or creates it 23 units below the previous one. Slot 0 sits
	/// at y 45, slot 1 at 22, and slot 4 at -47. This local lblName hides the field of the same
	/// name.
	/// </summary>
	private void setNameLabel(int index)
	{
		UILabel  lblName;
		if (lblList.Count > index)
			lblName = lblList [index];
		else {
			lblName = UICreate.createNormalLabel (gameObject, "", -90, 45 - lblList.Count * 23, 200, 30, 20);
			lblList.Add(lblName);
		}
		// Names from other servers get their server prefix and an underscore, for example "2
		// s3_Name: 900".
		if(data.five_rank[index].server_id==FactionVSData.serverId)
		lblName.text = (index+1) + "  " +  data.five_rank[index].role_name+": " +  data.five_rank[index].fight_score;
		else 
		lblName.text = (index+1) + "  " +  data.five_rank[index].server_prev+ "_" +data.five_rank[index].role_name+": " +  data.five_rank[index].fight_score;
		//设置显示颜色， 自己是绿色 自己的区域是白色，其他的区域是红色的
		if (data.five_rank [index].role_id == data.self_id)
			lblName.color = Color.green;
		else if (data.five_rank [index].league_id == data.self_league)
			lblName.color = Color.white;
		else
			lblName.color = Color.red;
	}

	private void check()
	{
		if (data != null) {
			// Decrements the received message object in place, so each tick changes data.left_time
			// itself. Below zero it keeps counting down, but the display is clamped to 0.
			data.left_time --;
			lblLeftTime.text = "剩余时间:"+ TimeTransform.getInstance().transSeconds5(Mathf.Max(data.left_time,0));
		}
	}

	private void open(GameObject g)
	{
		AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("factionVsRank2"));
	}

	void OnDestroy()
	{
		instance = null;
	}
}
