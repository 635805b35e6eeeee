/*
 * A betting window for a three-team faction match, fed by the mediator registered in OnStart.
 * setData fills the three team cells in call order, setBidList labels the three amount buttons,
 * and setBidIndex and setBidInfo store values used in the request. Clicking a cell or an amount
 * moves a highlight and records the choice in selectTeam or copper. The bid button checks the
 * player's copper and asks for confirmation, and only the confirmation sends the sFactionBid
 * notification.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
using Proto;
 
public class FactionBidWindow : Window
{
	private Button btnBid;

	private TeamCell cell1;
	private TeamCell cell2;
	private TeamCell cell3;
	private UISprite btn1;
	private UISprite btn2;
	private UISprite btn3;
	private UISprite select_bg;
	private UISprite select_bg2;
	private GameObject container;
	private FactionVsBidMediator mediator = null;

	/// <summary>
	/// setData fills these slots in order. data1 is the first team and is also the default bet
	/// target.
	/// </summary>
	private PTLeagueItem data1,data2,data3;
	private Proto50401704 data;
	protected override void OnStart ()
	{
		initUI ();
		mediator = new FactionVsBidMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);
	}

	private void initUI(){
		setSize (670,430);
		base.bg.depth = -1;
		setBGStyle ("defaultBaseboard0");

		UICreate.createUISprite (content, "defaultBaseboard6", 335, -131).SetDimensions(626,248);
		UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath("factionVS","title_bg","uiatlas"),341,14).SetDimensions (280,33);
		UICreate.createNormalLabel (content,"下注竞猜",293,25,150,26,25);
		UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath("factionVS","PK","uiatlas"),334,-96).depth =1;
		UICreate.createYellowLabel1 (content,"下注金额:",80,-280,150,26,24);

		container = UICreate.createGameObject (content,0,0,0);
		// The cells get their own panel, drawn three depths above the parent, so they render over
		// the window background.
		container.AddComponent<UIPanel> ().depth = getParentDepth () + 3;
		cell1 = UICreate.create<TeamCell> (container,142,-58,0);
		cell2 = UICreate.create<TeamCell> (container,530,-58,0);
		cell3 = UICreate.create<TeamCell> (container,340,-207,0);
		UIEventListener.Get (cell1.gameObject).onClick = onClick;
		UIEventListener.Get (cell2.gameObject).onClick = onClick;
		UIEventListener.Get (cell3.gameObject).onClick = onClick;
		// select_bg shares the cells' parent, so onClick can move it onto a cell by copying that
		// cell's localPosition. select_bg2 shares the amount buttons' parent and works the same
		// way.
		select_bg = UICreate.createUISprite (container,"cellSelect",142,-58);
		select_bg.depth = 1;
		select_bg.SetDimensions (232,88);

		select_bg2 = UICreate.createUISprite (content,"cellSelect",235,-279);
		select_bg2.depth = 1;
		select_bg2.SetDimensions (104,50);

		btn1 = UICreate.createUISprite (content,"button_small",236,-281,onSelect);
		btn1.SetDimensions (100,40);
		UICreate.createYellowLabel1 (btn1.gameObject,"",0,0,100,30,21).pivot = UIWidget.Pivot.Center;

		btn2 = UICreate.createUISprite (content,"button_small",341,-281,onSelect);
		btn2.SetDimensions (100,40);
		UICreate.createYellowLabel1 (btn2.gameObject,"",0,0,100,30,21).pivot = UIWidget.Pivot.Center;

		btn3 = UICreate.createUISprite (content,"button_small",448,-281,onSelect);
		btn3.SetDimensions (100,40);
		UICreate.createYellowLabel1 (btn3.gameObject,"",0,0,100,30,21).pivot = UIWidget.Pivot.Center;

		btnBid = UICreate.createButton (content,"下 注",340,-335,110,50,24);
		btnBid.onClick = onBid;
	}

	public void setData(PTLeagueItem data){
		// Each call takes the next empty slot. A fourth or later call overwrites the third cell.
		if (data1 == null) {
			data1 = data;//玩家竞猜盟会
			selectTeam = data.id;
			cell1.setData (data);
		} else if (data2 == null) {
			data2 = data;
			cell2.setData (data);
		} else {
			data3 = data;
			cell3.setData (data);
		}
	}

	/// <summary>
	/// The list needs at least three entries. Each amount is stored as its button's GameObject
	/// name, which onSelect parses back into copper. The first amount is selected by default.
	/// </summary>
	public void setBidList(List<int> list)
	{
		btn1.name = list[0].ToString ();
		btn1.transform.GetChild (0).GetComponent<UILabel>().text = "[4f2106]" + btn1.name;
		btn2.name = list[1].ToString ();
		btn2.transform.GetChild (0).GetComponent<UILabel>().text = "[4f2106]" + btn2.name;
		btn3.name = list[2].ToString ();
		btn3.transform.GetChild (0).GetComponent<UILabel>().text = "[4f2106]" + btn3.name;

		onSelect(btn1.gameObject);
	}

	private long selectTeam = 0;
	private int copper = 0;
	/// <summary>
	/// The clicked cell's name is the team id that TeamCell.setData wrote into it, so parsing the
	/// name gives the selected team.
	/// </summary>
	private void onClick(GameObject g)
	{
		select_bg.transform.localPosition = g.transform.localPosition;
		selectTeam = long.Parse(g.name);
	}

	private void onSelect(GameObject g)
	{
		select_bg2.transform.localPosition = g.transform.localPosition;
		copper = int.Parse (g.name);
	}	

	private void onBid(GameObject g)
	{
		// The bet is allowed when normal and bound copper together cover it. For example, 300 plus
		// 250 covers a bet of 500.
		if (PlayerData.getInstance().data.moneyData.copper + PlayerData.getInstance().data.moneyData.bind_coppper < copper) {
			OperateAlert.getInstance().show ("铜钱不足");
			return;
		}

		// Looks up the display name of the selected team. If the id matches neither the second nor
		// the third team, the first team's name is used.
		string name = data1.name;
		if (selectTeam == data2.id)
			name = data2.name;
		if (selectTeam == data3.id)
			name = data3.name;
		MyAlert.getInstance().showWindow(string.Format("[1a251b]是否下注[00be00]{0}[-]战队[00be00]{1}[-]铜钱?[-]",name,copper),bid);
	}

	private void bid()
	{
		Hashtable ht = new Hashtable();
		// turn and areaId come from the Proto50401704 stored by setBidInfo, so setBidInfo must be
		// called before a bid is confirmed.
		ht["turn"] = data.turn;
		ht["areaId"] = data.id;
		ht["factionId"] = selectTeam;
		ht["num"] = copper;
		// bidIndex is stored zero-based and sent one-based, so an index of 0 goes out as 1.
		ht["bidIndex"] = bidIndex + 1;
		AppFacade.getInstance().SendNotification("sFactionBid", ht);
	}

	private int bidIndex = 0;
	public void setBidIndex(int index)
	{
		bidIndex = index;
	}

	public void setBidInfo(Proto50401704 data)
	{
		this.data = data;
	}
	public override void destroy ()
	{
		base.destroy ();
		// Removes, by name, the mediator that OnStart registered.
		AppFacade.getInstance().RemoveMediator("FactionVsBidMediator");
	}


	/// <summary>
	/// One clickable team card. Its collider receives the clicks that the window routes to onClick.
	/// </summary>
	class TeamCell : MonoBehaviour{

		UILabel lblName;
		UILabel lblBattle;
		UILabel lblServerName;
		private PTLeagueItem data;
		void Start(){

			// Start hides the card and builds its labels. setData depends on those labels and
			// shows the card again only when the id is non-zero.
			gameObject.SetActive (false);

			gameObject.AddComponent<BoxCollider>().size = new Vector3(220,78,1);

			UICreate.createUIAtlasSimpleBg (gameObject, UrlManager.ModuleAtlasPath("factionVS","name_bg","uiatlas"),0,0).SetDimensions(221,80);
			lblName = UICreate.createNormalLabel(gameObject,"",-102,29,200,30,20);
			lblBattle = UICreate.createNormalLabel(gameObject,"",-102,7,200,30,20);
			lblServerName = UICreate.createNormalLabel(gameObject,"",-102,-15,200,30,20);
		}

		public void setData(PTLeagueItem data){
			this.data = data;
			// An id of 0 hides the card. The id also becomes the GameObject name that the window's
			// onClick parses.
			gameObject.SetActive (data.id != 0);
			gameObject.name = data.id.ToString ();
			lblName.text = "盟会名称:" + data.name;
			lblBattle.text = "总战力:" + data.force;
			lblServerName.text = "服务器:" + data.prev;
		}
	}

}
