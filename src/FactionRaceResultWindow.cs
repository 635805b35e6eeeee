/*
 * Shows the outcome of a faction battle, read from FactionVSData.combatResultData. It moves the
 * winner to the first slot and places up to three result cards. It writes a tip that depends on
 * whether the player's faction won and on the turn. It then closes itself after a ten-second
 * countdown. Each card stores its PTLeagueItem and builds its labels later, in Start.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto;
using AssemblyCSharp;

public class FactionRaceResultWindow : Window 
{
	Cell cell1,cell2,cell3;
	Button btnOK;
	UILabel lblTips;
	protected override void OnStart ()
	{
		initUI ();
	}

	private void initUI()
	{
		setSize (684,442);
		base.bg.depth = -1;
		setBGStyle ("defaultBaseboard0");

		UICreate.createUISprite (content, "defaultBaseboard10", 342,-161).SetDimensions(642,312);
		UICreate.createUISprite (content, "defaultBaseboard6", 342,-150).SetDimensions(624,272);
		UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath("factionVS","title_bg","uiatlas"),349,15).SetDimensions (280,33);
		UICreate.createNormalLabel (content,"战斗结果",299,26,164,30,25);
		UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath("factionVS","PK","uiatlas"),341,-101).depth =1;

		GameObject container =  UICreate.createGameObject (content,0,0,0);
		container.AddComponent<UIPanel> ().depth = getParentDepth () + 3;

		Proto80400324 data = FactionVSData.combatResultData;

		// The winner is swapped into index 0, which becomes the top-left card marked as winner.
		if (data.league_list[1].id == data.win)
			change (data.league_list,0,1);
		if (data.league_list.Count > 2)
		if (data.league_list[2].id == data.win)
			change (data.league_list,0,2);
		cell1 = UICreate.create<Cell> (container,149,-72);
		// isWin must be set before the card's Start runs, because Start uses it to pick the win or
		// lose flag.
		cell1.isWin = true;
		cell1.setData (data.league_list[0]);
		if (data.league_list.Count > 1)
		UICreate.create<Cell> (container,535,-72).setData (data.league_list[1]);
		if (data.league_list.Count > 2)
		UICreate.create<Cell> (container,342,-228).setData (data.league_list[2]);

		lblTips = UICreate.createNormalLabel (content,"",0,0,500,30,24);
		lblTips.pivot = UIWidget.Pivot.Center;
		lblTips.transform.localPosition = new Vector3 (345,-301);
		lblTips.color = Color.green;
		// A winning faction's tip names the stage it reached: turn 1 gives 9, turn 2 gives 3, turn
		// 3 the final and turn 4 the championship.
		if (data.self == data.win) {//胜利
			if (data.turn == 1)
				lblTips.text = string.Format("恭喜您,您的盟会成功进入 {0} 强",9);
			if (data.turn == 2)
				lblTips.text = string.Format("恭喜您,您的盟会成功进入 {0} 强",3);
			if (data.turn == 3)
				lblTips.text = "恭喜您,您的盟会成功进入决赛";
			if (data.turn == 4)
				lblTips.text = "恭喜您,您的盟会获得冠军";
		} else {
			// Before turn 4, a loss means elimination and the tip is shown in red. At turn 4, a
			// losing faction is placed 2nd if it sits at index 1 of the reordered list, and 3rd
			// otherwise.
			if (data.turn < 4) {
				lblTips.text = "很遗憾,您的盟会已被淘汰";
				lblTips.color = Color.red;
			} else {
				if (data.league_list[1].id == data.self)
					lblTips.text = string.Format("恭喜您,您的盟会获得第{0}/3名",2);
				else
					lblTips.text = string.Format ("恭喜您,您的盟会获得第{0}/3名",3);
			}
		}

		btnOK = UICreate.createButton (content,"确 定",349,-348,104,52,24);
		btnOK.setDepth (1);
		btnOK.onClick = onClose;

		// countDown runs once a second, starting one second after the window is built.
		InvokeRepeating ("countDown",1f,1f);
	}

	private void change(List<PTLeagueItem> list,int a,int b)
	{
		PTLeagueItem temp = list [a];
		list [a] = list [b];
		list [b] = temp;
	}

	private int left = 10;

	/// <summary>
	/// Ticks are skipped, without counting down, while a loading screen is showing. The button
	/// shows left before it is decremented, so it reads 10 down to 0, and the window closes on the
	/// tick that shows 0.
	/// </summary>
	private void countDown()
	{
		if (LoadingScreen.isShow)
			return;
		btnOK.setText (string.Format("确 定{0}s",left));
		if (left <= 0) {
			destroy();
		}
		left--;
	}

	public override void destroy ()
	{
		// Releases the factionVS atlas resource right away, before the base teardown.
		LoadManager.getInstance().RemoveResourceNow(UrlManager.ModelPath("factionVS","uiatlas"));
		base.destroy ();
	}

	class Cell : MonoBehaviour{
		UILabel lblName;
		UILabel lblBattle;
		UILabel lblNum;
		UILabel lblLeftBlood;
		UIAtlasSimpleBg flag;
		private PTLeagueItem data;
		public bool isWin = false;

		/// <summary>
		/// Start reads data and isWin, so both must be set after creation and before Start runs.
		/// The labels are built once, with the values held at that moment.
		/// </summary>
		void Start()
		{
			gameObject.AddComponent<BoxCollider>().size = new Vector3(225,100,1);
			UICreate.createUIAtlasSimpleBg (gameObject, UrlManager.ModuleAtlasPath("factionVS","name_bg","uiatlas"),0,0).SetDimensions(225,100);
			flag = UICreate.createUIAtlasSimpleBg (gameObject, UrlManager.ModuleAtlasPath("factionVS",isWin ? "win" : "lose","uiatlas"),75,-12);
			flag.depth = 1;

			lblName = UICreate.createNormalLabel(gameObject,"盟会名称:" + data.name,-107,41,200,30,20);
			lblBattle = UICreate.createNormalLabel(gameObject,"总战力:" + data.force,-107,19,200,30,20);
			lblNum = UICreate.createNormalLabel(gameObject,"资源数量:" + data.resource,-107,-1,200,30,20);
			lblLeftBlood = UICreate.createNormalLabel(gameObject,"神兽剩余血量:" + data.left + "%",-107,-23,200,30,20);
		}

		public void setData(PTLeagueItem data){
			this.data = data;
		}

	}
}
