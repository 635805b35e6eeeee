/*
 * Builds and refreshes a 16-team knockout bracket. On Start, initUI creates the title and winner
 * block, a pool of eight bid buttons, sixteen Cell rows and every connector line. setSchemeList
 * then restyles all of them from one Proto50101516 snapshot, reading the team16, team8, team4,
 * team2 and win_team lists. In the bracket data a team_id of 0 means an empty slot. getBidBtn
 * hands out pooled buttons. setIcon decides for each pair whether to show a bid button or a search
 * icon, and showSearch creates search icons and caches them by position. Clicks become AppFacade
 * notifications. setSchemeList needs initUI to have run first.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Proto;
using AssemblyCSharp;

public class SchemePanel:MonoBehaviour {

	Button btnScore;
	Button btnBid;
	Button btnRank;
	UISprite head,roll;
	UIAtlasSimpleBg teamFlag;
	UILabel teamName,lblLeftTimes;

	/// <summary>
	/// One row per team, where cellList[i] always shows team16[i].
	/// </summary>
	List<Cell> cellList = new List<Cell>();
	/// <summary>
	/// Pool of eight bid buttons. Only the active flag marks a button as in use, and each button's
	/// first child is the label that setIcon rewrites.
	/// </summary>
	List<UISprite> bidList = new List<UISprite>();
	/// <summary>
	/// Search icons keyed by Vector3.ToString of their position, so each bracket slot gets one icon
	/// that later calls reuse.
	/// </summary>
	Dictionary<string,UISprite> searchList = new Dictionary<string, UISprite>();

	/// <summary>
	/// Four line4 connectors, one for each block of four cells; the list type is UISprite though
	/// the elements are created as UIAtlasSimpleBg.
	/// </summary>
	List<UISprite> lineList8 = new List<UISprite> ();
	/// <summary>
	/// Four white_line2 segments, hidden until setSchemeList finds a team4 entry in team8.
	/// </summary>
	List<UIAtlasSimpleBg> lineList4 = new List<UIAtlasSimpleBg> ();
	List<UIAtlasSimpleBg> lineList2 = new List<UIAtlasSimpleBg> ();
	List<UIAtlasSimpleBg> lineList1 = new List<UIAtlasSimpleBg> ();

	/// <summary>
	/// Positions of the lineList8 connectors, chosen by cell index / 4.
	/// </summary>
	List<Vector3> pos1 = new List<Vector3> () { new Vector2 (-231, 115), new Vector2 (-231, -117), new Vector2 (233, 115), new Vector2 (233, -117) };
	/// <summary>
	/// The first four are quarter-final bid spots and the last two are semi-final spots;
	/// onStateList maps an x of ±205 or ±141 back to these rounds.
	/// </summary>
	List<Vector3> pos2 = new List<Vector3> () { new Vector2 (-205, 115), new Vector2 (-205, -117), new Vector2 (+205, 115), new Vector2 (+205, -117),
		new Vector2 (-141,0),new Vector2(141,0)};
	/// <summary>
	/// Filled in initUI with one spot per pair of cells, giving eight round-of-16 bid positions.
	/// </summary>
	List<Vector3> pos3 = new List<Vector3> ();
	List<Vector3> pos4 = new List<Vector3> () { new Vector2 (-231, 84), new Vector2 (-231, -147), new Vector2 (233, 84), new Vector2 (233, -148) };

	void Start () {
		initUI ();
	}

	void initUI(){
		UICreate.createUIAtlasSimpleBg (gameObject,UrlManager.ModuleAtlasPath ("peakVS", "title_race", "uiatlas"), 0,201,1,1);
		head = UICreate.createUIAtlasSimpleBg (gameObject,UrlManager.ModuleAtlasPath ("peakVS", "head", "uiatlas"), 0,2);
		head.depth = 2;
		// Shared parent of the team flag and the winner name; setSchemeList toggles it through
		// teamFlag.transform.parent.
		UIAtlasSimpleBg name = UICreate.createUIAtlasSimpleBg (gameObject,UrlManager.ModuleAtlasPath ("peakVS", "glow_bg", "uiatlas"), 0,-10);
		name.depth = 2;
		name.gameObject.SetActive (false);

		teamFlag = UICreate.createUIAtlasSimpleBg (name.gameObject,UrlManager.ModuleAtlasPath ("peakVS", "team_1", "uiatlas"), 0, -42);
		teamFlag.depth = 2;
		teamName = UICreate.CreateUnderlineLabel (name.gameObject,"",0,0,onTeamInfo,150,30,20);
		teamName.pivot = UIWidget.Pivot.Center;teamName.effectStyle = UILabel.Effect.None;
		teamName.text = "";
		teamName.GetComponent<BoxCollider>().size = new Vector3(150,30,0);
		teamName.transform.localPosition = new Vector3 (0,-92);
		lblLeftTimes = UICreate.createNormalLabel (gameObject,"",0,0,300,30);lblLeftTimes.pivot = UIWidget.Pivot.Center;
		lblLeftTimes.transform.localPosition = new Vector3 (0,-143);

		// The buttons start hidden. The click handler onBid reads the button name, which setIcon
		// later sets to "id1,id2".
		for(int i=0;i<8;i++){
			UISprite ui = UICreate.createUISprite (gameObject, "button_middle", 0, 0, onBid);
			ui.name = "btnBid" + i;
			ui.gameObject.SetActive (false);
			ui.depth = 3;
			ui.SetDimensions (84,34);
			UILabel lbl = UICreate.createYellowLabel (ui.gameObject,LanUtil.getValue (111738),0,0,100,30);
			lbl.depth = 4;lbl.spacingX = 5;lbl.pivot = UIWidget.Pivot.Center;
			lbl.transform.localPosition = new Vector3 (0,-1,0);
			bidList.Add (ui);
		}

		// i/8 picks the column and i%8 the row. For example, i=9 gives x=-410+822=412 and
		// y=202-58=144. Even cells add a pair position; i=8 gives (262,173).
		for (int i=0; i<16; i++) {
			Cell cell = UICreate.create<Cell> (gameObject,-410+i/8*822,202-i%8*58);
			cell.name = "cell" + i;
			cell.index = i;
			cellList.Add (cell);
			if(i%2==0){
				pos3.Add(new Vector3(-260+i/8*522,173-i%8*58));
			}
			if(i%4==0){
				UIAtlasSimpleBg line = UICreate.createUIAtlasSimpleBg (gameObject,UrlManager.ModuleAtlasPath ("peakVS", "line4", "uiatlas"), (int)pos1[i/4].x,(int)pos1[i/4].y,54,122);
				line.depth = 2;
				// Cells 8 and 12 begin the right half, so their connectors are mirrored.
				if(i>7)line.SetLocScale(-1,1,1);
				lineList8.Add (line);
			}
		}

		// Four line5 connectors lead into the final, flipped by scale so each one fits its
		// quadrant.
		UIAtlasSimpleBg line1 = UICreate.createUIAtlasSimpleBg (gameObject,UrlManager.ModuleAtlasPath ("peakVS", "line5", "uiatlas"),-174,56,65,123);
		line1.depth = 1;line1.SetLocScale (1, -1, 1);
		lineList2.Add (line1);
		line1 = UICreate.createUIAtlasSimpleBg (gameObject,UrlManager.ModuleAtlasPath ("peakVS", "line5", "uiatlas"), -174,-58,65,123);
		lineList2.Add (line1);
		line1 = UICreate.createUIAtlasSimpleBg (gameObject,UrlManager.ModuleAtlasPath ("peakVS", "line5", "uiatlas"), 174,56,65,123);
		line1.depth = 1;line1.SetLocScale (-1, -1, 1);
		lineList2.Add (line1);
		line1 = UICreate.createUIAtlasSimpleBg (gameObject,UrlManager.ModuleAtlasPath ("peakVS", "line5", "uiatlas"), 174,-58,65,123);
		line1.SetLocScale (-1, 1, 1);
		lineList2.Add (line1);

		line1 = UICreate.createUIAtlasSimpleBg (gameObject,UrlManager.ModuleAtlasPath ("peakVS", "line5", "uiatlas"), -67,5,150,24);
		lineList1.Add (line1);
		line1 = UICreate.createUIAtlasSimpleBg (gameObject,UrlManager.ModuleAtlasPath ("peakVS", "line5", "uiatlas"), 71,5,150,24);
		line1.SetLocScale (-1, 1, 1);
		lineList1.Add (line1);

		// These are created at 1x1 and hidden; setSchemeList sizes them to 55x60 when shown, and
		// the two right-hand ones are mirrored.
		for(int i=0;i<4;i++){
			UIAtlasSimpleBg line = UICreate.createUIAtlasSimpleBg (gameObject,UrlManager.ModuleAtlasPath ("peakVS", "white_line2", "uiatlas"), (int)pos4[i].x,(int)pos4[i].y,1,1);
			line.depth = 4;
			line.gameObject.SetActive (false);
			lineList4.Add (line);
			if(i>1)line.SetLocScale(-1,1,1);
		}

		btnScore = UICreate.createButton (gameObject,LanUtil.getValue (111709),-138,-232,125,58);btnScore.onClick = onScore;
		btnBid = UICreate.createButton (gameObject,LanUtil.getValue (111727),0,-232,125,58);btnBid.onClick = onMyBid;
		btnRank = UICreate.createButton (gameObject,LanUtil.getValue (111734),138,-232,125,58);btnRank.onClick = onRank;
	}

	/// <summary>
	/// The latest snapshot, read later by setIcon, onBid and onTeamInfo.
	/// </summary>
	Proto50101516 data;
	public void setSchemeList(Proto50101516 data){
		this.data = data;
		// team_icon is offset by one, so icon 0 loads team_1.
		teamFlag.Url = UrlManager.ModuleAtlasPath ("peakVS", "team_" + (data.win_team.team_icon+1), "uiatlas");
		teamName.text = "[u]"+ data.win_team.team_name+"[-]";
		// A non-zero winner shows the winner block and hides the head and the timer label.
		if(data.win_team.team_id!=0){
			teamFlag.transform.parent.gameObject.SetActive(true);
			head.gameObject.SetActive (false);
			lblLeftTimes.gameObject.SetActive (false);
		}else{
			head.gameObject.SetActive (true);
			teamFlag.transform.parent.gameObject.SetActive(false);
		}
		if(data.is_fighting==1)lblLeftTimes.text ="当局正在比赛中";
		else if(data.is_fighting==2)lblLeftTimes.text ="比赛已结束";
		// The else pairs only with the is_fighting==3 test. For every other value the countdown
		// restarts from turns_start_tick, and CancelInvoke first stops repeated refreshes from
		// stacking timers.
		if(data.is_fighting==3)lblLeftTimes.text ="等待比赛结果";
		else {
			CancelInvoke ("countDown");count = data.turns_start_tick;
			InvokeRepeating ("countDown",1,1);
		}

		// This overwrites is_next_turns before each Cell draws. It becomes -1 while team8 is
		// empty, 2 for an empty slot, and 4 for an empty slot whose next slot is also empty.
		// Because later lines win, empty slots never keep -1.
		for (int i=0; i<data.team16.Count; i++) {
			if(data.team8[0].team_id==0)data.team16[i].is_next_turns = -1;
			if(data.team16[i].team_id==0)data.team16[i].is_next_turns = 2;
			if(i<data.team16.Count-2&&data.team16[i].team_id==0&&data.team16[i+1].team_id==0)data.team16[i].is_next_turns = 4;
			cellList [i].setData (data.team16[i]);
		}
		if(data.team4[0].team_id==0&&data.team8[0].team_id!=0){for(int i=0;i<4;i++)lineList8[i].spriteName="line1";}
		// Each lineList8[i] is paired with team4[i], so team4 must hold at least four entries.
		if (data.team4[0].team_id!=0 || data.team4[1].team_id!=0) {
			for(int i=0;i<lineList8.Count;i++){
				lineList8[i].spriteName=data.team4[i].team_id!=0?"line1":"white_line1";
			}
		}

		Vector3 p = Vector3.one;
		// For each semi-finalist, this finds its team8 slot. An odd slot is the lower team of a
		// pair, so its segment flips vertically and rises 61. Slots above 3 are mirrored. For
		// example, slot 5 gives scale (-1,-1,1) on lineList4[2] at (233,145).
		for (int i=0; i<data.team4.Count; i++) {
			int index = getIndex(data.team4[i],data.team8);
			p.Set(1,1,1);
			if(index%2!=0&&index!=-1){
				p = new Vector3(1,-1,1);
				lineList4[index/2].transform.localPosition = pos4[index/2]+new Vector3(0,61,0);
			}
			if(index>3)p.Set(-1,p.y,p.z);
			if (index != -1) {
				lineList4[index/2].gameObject.SetActive (true);lineList4[index/2].SetLocScale(p.x,p.y,p.z);
				lineList4[index/2].SetDimensions(55,60);
			} else {
				lineList4[i].gameObject.SetActive(false);
			}
			// line5 is used before any semi-finalist is known, and line6 once semi-finalists exist
			// but the final is empty. Otherwise a finalist gets line6 and a team that did not
			// reach the final gets white_line2.
			if(data.team4[0].team_id==0&&data.team4[1].team_id==0)lineList2[i].spriteName = "line5";
			else if((data.team4[0].team_id!=0||data.team4[1].team_id!=0)&&data.team2[0].team_id==0)lineList2[i].spriteName = "line6";
			else{index = getIndex(data.team4[i],data.team2);lineList2[i].spriteName = index==-1?"white_line2":"line6";}
		}
		// Once a winner exists, both center lines turn white and then the winner's side, found by
		// its index in team2, is redrawn as line6.
		if(data.win_team.team_id!=0){
			lineList1[0].spriteName = "white_line2";
			lineList1[1].spriteName = "white_line2";
			int index = getIndex(data.win_team,data.team2);
			lineList1[index].spriteName = "line6";
		}else if(data.team2[0].team_id!=0){
			lineList1[0].spriteName = "line6";
			lineList1[1].spriteName = "line6";
		}
		// All buttons are released first because getBidBtn returns the first inactive one. A
		// button that setIcon hides goes back to the pool and can be handed out again in the same
		// pass.
		for(int i=0;i<8;i++)bidList[i].gameObject.SetActive(false);
        if (data.promot_turns <= 16)
        {
            for (int i = 0; i < 8; i++)
            {
                UISprite bid = getBidBtn();
                bid.gameObject.SetActive(true);
                bid.transform.localPosition = pos3[i];
                // isOver is true when the current round is later than this one. showBid hides
                // every bid button of a round in which the player has already bet.
                setIcon(data.team16, i, bid, data.promot_turns != 16, !isBid(data.team16));
            }
        }
        if (data.promot_turns <= 8)
        {
            for (int i = 0; i < 4; i++)
            {
                UISprite bid = getBidBtn();
                bid.gameObject.SetActive(true);
                bid.transform.localPosition = pos2[i];
                setIcon(data.team8, i, bid, data.promot_turns != 8, !isBid(data.team8));
            }
        }
        if (data.promot_turns <= 4)
        {
            for (int i = 0; i < 2; i++)
            {
                UISprite bid = getBidBtn();
                bid.gameObject.SetActive(true);
                bid.transform.localPosition = pos2[i + 4];
                setIcon(data.team4, i, bid, data.promot_turns != 4, !isBid(data.team4));
            }
        }
        // In the final, a decided match moves the hidden button to (0,-135), so setIcon keys the
        // winner's search icon there.
        if (data.promot_turns == 2)
        {
            UISprite bid = getBidBtn();
            bid.gameObject.SetActive(true);
            bid.transform.localPosition = new Vector3(0, -85);
            if (data.win_team.team_id != 0)
            {
                bid.gameObject.SetActive(false);
                bid.transform.localPosition = new Vector3(0, -135);
            }
            setIcon(data.team2, 0, bid, data.promot_turns != 2, !isBid(data.team2));
        }
	}

	/// <summary>
	/// Returns null when all eight buttons are active.
	/// </summary>
	UISprite getBidBtn(){
		for(int i=0;i<bidList.Count;i++){
			if(!bidList[i].gameObject.activeSelf)return bidList[i];
		}
		return null;
	}

	/// <summary>
	/// Returns true if any entry in the round has a bet; an empty list gives false.
	/// </summary>
	bool isBid(List<ProtoPromotTeam> list){
		for (int i=0; i<list.Count; i++) {
			if(list[i].is_bet==1)return true;
		}
		return false;
	}

	/// <summary>
	/// Handles the pair at list[index*2] and list[index*2+1]. If the player bet on either team and
	/// the match is decided, a search icon replaces the button; if undecided, the button shows text
	/// 111741, turns cyan and stops taking clicks. Without a bet, the button is hidden when a slot
	/// is empty or the round is over, or replaced by a search icon when promoted. Otherwise it is
	/// reset to white and named "id1,id2". The two checks at the end can still swap in a search
	/// icon afterwards.
	/// </summary>
	void setIcon(List<ProtoPromotTeam> list,int index,UISprite bidBtn,bool isOver,bool showBid){
		if(list[index*2].is_bet==1||list[index*2+1].is_bet==1){
			if(list[index*2].is_promot_turns ==1||list[index*2].is_next_turns>0){
				bidBtn.gameObject.SetActive(false);
				UISprite ui = showSearch(list[index*2].team_id+","+list[index*2+1].team_id,bidBtn.transform.localPosition);
			}else {
				bidBtn.transform.GetChild(0).GetComponent<UILabel>().text = LanUtil.getValue(111741);
				bidBtn.color = new Color(0,1,1);
				bidBtn.GetComponent<BoxCollider>().enabled = false;
			}
		}
		else if(list[index*2].team_id==0||list[index*2+1].team_id==0||isOver)bidBtn.gameObject.SetActive(false);
		else if(list[index*2].is_promot_turns ==1){bidBtn.gameObject.SetActive(false);UISprite ui = showSearch(list[index*2].team_id+","+list[index*2+1].team_id,bidBtn.transform.localPosition);}
		else {	
			if(bidBtn.color != Color.white){bidBtn.color = Color.white;bidBtn.GetComponent<BoxCollider>().enabled = true;}
			bidBtn.gameObject.SetActive (showBid);bidBtn.transform.GetChild(0).GetComponent<UILabel>().text = LanUtil.getValue(111738);
			bidBtn.name = list[index*2].team_id+","+list[index*2+1].team_id;
		}
		if(list[index*2].team_id!=0&&list[index*2+1].team_id!=0&&list[index*2].is_next_turns>0&&data.promot_turns<list.Count) {
			bidBtn.gameObject.SetActive(false);
			UISprite ui = showSearch(list[index*2].team_id+","+list[index*2+1].team_id,bidBtn.transform.localPosition);
		}
		if(list==data.team2&&data.win_team.team_id!=0){
			bidBtn.gameObject.SetActive(false);
			UISprite ui = showSearch(list[index*2].team_id+","+list[index*2+1].team_id,bidBtn.transform.localPosition);ui.transform.localPosition = new Vector3(0,-132,0);
		}

	}

	/// <summary>
	/// The icon's name, which onStateList splits, is set only when the icon is first created.
	/// </summary>
	UISprite showSearch(string name,Vector3 pos){
		string keyStr = pos.ToString();
		if(!searchList.ContainsKey(keyStr)){
			UISprite ui = UICreate.createUIAtlasSimpleBg (gameObject,UrlManager.ModuleAtlasPath ("peakVS", "search", "uiatlas"), 0, 0,40,40);
			ui.depth = 2;ui.transform.localPosition = pos;ui.name = name;
			ui.gameObject.AddComponent<BoxCollider> ().size = new Vector3(57,57,0);
			UIEventListener.Get(ui.gameObject).onClick = onStateList;
			searchList[keyStr] = ui;
		}
		return searchList [keyStr];
	}

	/// <summary>
	/// An id of 0 never matches, so an empty team gives -1.
	/// </summary>
	int getIndex(ProtoPromotTeam team,List<ProtoPromotTeam> list){
		for (int i=0; i<list.Count; i++) {
			if(list[i].team_id==team.team_id&&team.team_id!=0)return i;
		}
		return -1;
	}
	int count = 0;
	/// <summary>
	/// The label shows count and then count is decremented, so 2 displays 2, 1, 0 before stopping.
	/// CancelInvoke() with no arguments also drops any pending setBidTurns.
	/// </summary>
	void countDown(){
		lblLeftTimes.text = string.Format("下局比赛倒计时：[00ff00]{0}[-]",TimeTransform.getInstance().transSeconds6(count));
		if(count<1)CancelInvoke();
		count--;
	}

	void onBid(GameObject g){
		// Bidding requires player level 1050; the button name supplies the two team ids.
		if(PlayerData.getInstance().data.lvl<1050){OperateAlert.getInstance().show("等级不足");}
		else{
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("peakVsBid",0));
			AppFacade.getInstance().SendNotification("sPeakTeamInfo", g.name.Split(',')[0]);
			AppFacade.getInstance().SendNotification("sPeakTeamInfo", g.name.Split(',')[1]);
			AppFacade.getInstance().SendNotification("sPeakBidList", this.data.promot_turns );
			Invoke("setBidTurns",1);
			Invoke("setBidTurns",1);
		}
	}

	void setBidTurns(){
		AppFacade.getInstance().SendNotification("sPeakBidTurns", this.data.promot_turns);
	}
	void onScore(GameObject g){
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("peakVsRecord",0));
	}
	void onMyBid(GameObject g){
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("peakVsMyBid",0));
	}
	void onRank(GameObject g){
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("peakVsRank",0));
	}
	void onTeamInfo(GameObject g){
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("peakVsTeamInfo",0));
		AppFacade.getInstance ().SendNotification ("sPeakTeamInfo", data.win_team.team_id);
	}
	void onStateList(GameObject g){
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("peakVsState",0));int index=0;
		// This recovers the round from the icon's x: ±260/262 come from pos3 (16), ±205 and ±141
		// from pos2 (8 and 4), and 0 from the final (2).
		if(g.transform.localPosition.x==-260||g.transform.localPosition.x==262)index = 16;
		if(Math.Abs(g.transform.localPosition.x)==205)index = 8;
		if(Math.Abs(g.transform.localPosition.x)==141)index = 4;
		if(g.transform.localPosition.x==0)index = 2;
		AppFacade.getInstance ().SendNotification ("sPeakCombatResult", new List<System.Object>{index,g.name.Split(',')[0],g.name.Split(',')[1]});
	}
	/// <summary>
	/// One team row. index is assigned right after creation, before Start runs, and it places the
	/// connector on the side facing the center, below the row for even cells and above it for odd
	/// ones.
	/// </summary>
	class Cell:MonoBehaviour {

		UILabel lblName;
		UIAtlasSimpleBg state;
		UIAtlasSimpleBg line;Vector3 p;
		public int index;
		public ProtoPromotTeam data;

		void Start () {
			UISprite bg = UICreate.createUISprite (gameObject, "ComboBox_defaultImage", 0, 0);bg.SetDimensions(200, 36);

			lblName = UICreate.createNormalLabel (gameObject,"",-75,8,150,30,22);lblName.name = "teamName";
			lblName.depth = 2;lblName.autoResizeBoxCollider = true;lblName.gameObject.AddComponent<BoxCollider>();
			UIEventListener.Get(lblName.gameObject).onClick = onTeamInfo;

			line = UICreate.createUIAtlasSimpleBg (gameObject,UrlManager.ModuleAtlasPath ("peakVS", "line3", "uiatlas"),index>7?-150:150,index%2==0?-17:17,1,1);
			line.SetLocScale(index<8?1:-1,index%2==0?1:-1,1);
			p = new Vector3(index>7?-150:150,index%2==0?-15:15);

		}

		/// <summary>
		/// Stores the data but draws nothing until Start has created the label.
		/// </summary>
		public void setData(ProtoPromotTeam data){
			this.data = data;
			if(lblName==null)return;
			if(data.server_prev!="")lblName.text =data.server_prev+"_"+data.team_name;
			else lblName.text = data.team_name;

			// The player's own team, with no server prefix, is drawn green and is not clickable;
			// other names get underline markup.
			if(data.team_name == PeakVSData.teamName&&data.server_prev==""){
				lblName.color = Color.green;lblName.GetComponent<BoxCollider>().enabled = false;	
			}else{
				lblName.text = "[u]"+lblName.text+"[-]";
			}
			// Values 1 and 3 snap the line to its base point at depth 1, with 3 drawn white. Other
			// values use depth 0 and an offset y, where 4 (set for consecutive empty slots) sits
			// at -13.
			if( data.is_next_turns == 1 ||  data.is_next_turns == 3){
				line.transform.localPosition = p;
				if(data.is_next_turns == 3){line.spriteName = "white_line3";if(p.y<0)line.transform.localPosition=p+new Vector3(0,1,0);}
				else line.spriteName = "line2";
				line.MakePixelPerfect();line.depth = 1;
			}else {
				if(data.is_next_turns <= 0)line.spriteName = "line2";else line.spriteName = "white_line3";
				line.MakePixelPerfect();line.depth = 0;
				if(p.y<0){line.transform.localPosition = new Vector3(p.x,-15);
					if(data.is_next_turns == 4)line.transform.localPosition = new Vector3(p.x,-13);
				}else line.transform.localPosition = new Vector3(p.x,14f);
			}
			if(data.is_next_turns == -1){
				if(p.y>0)line.transform.localPosition = new Vector3(p.x,15);
				else line.transform.localPosition = new Vector3(p.x,-15);
			}
			// line2 sprites are pinned to x ±149, and all other sprites to the base x.
			if(line.spriteName=="line2"){
				if(line.transform.localPosition.x>0)line.transform.localPosition = new Vector3(149,line.transform.localPosition.y,0);
				else line.transform.localPosition = new Vector3(-149,line.transform.localPosition.y,0);
			}else{
				line.transform.localPosition = new Vector3(p.x,line.transform.localPosition.y,0);
			}
		}
		void onTeamInfo(GameObject g){
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("peakVsTeamInfo",0));
			AppFacade.getInstance ().SendNotification ("sPeakTeamInfo", data.team_id);
		}
	}
}
