/*
 * Builds and refreshes a bracket window with 27 name cells, connecting line sprites, nine bid
 * buttons and per-match view buttons, all drawn over a background image. OnStart loads the
 * background and registers FactionVSMediator. initUI builds the controls once, either when the
 * background finishes loading or from a delayed fallback, and ends by sending
 * "sFactionVsSchemeList". setSchemeList takes a Proto50401704 and restyles cells, lines and
 * buttons for its turn, state and winner, and keeps that message in data for the click handlers.
 * Clicks open other modules and hand them data through AppFacade notifications.
 */
using System.Collections.Generic;
using UnityEngine;
using Proto;
using AssemblyCSharp;

public class FactionVSWindow : Window
{

	/// <summary>
	/// Round banner sprite; setSchemeList swaps its atlas entry to "promot" plus the turn number
	/// and hides it once a champion exists.
	/// </summary>
	private UIAtlasSimpleBg promotBg;
	private UIAtlasSimpleBg head;
	private UIAtlasSimpleBg enterImg;
	private UILabel lblLeftTimes;
	/// <summary>
	/// Champion link; setSchemeList stores the champion's id in this label's GameObject name, and
	/// onTeamInfo sends that name on.
	/// </summary>
	private UILabel lblWin;
	/// <summary>
	/// Its active state gates the 206 bottom button in onClick and sets the tint of enterImg.
	/// </summary>
	private UIEffect effect;

	/// <summary>
	/// Cells 0–17 form the two side columns and 18–26 the bottom rows; setSchemeList fills them by
	/// position from data.items.
	/// </summary>
	private List<Cell> cellList = new List<Cell>();
	private List<UISprite> bidList = new List<UISprite>();
	/// <summary>
	/// View buttons keyed by Vector3.ToString of their position, so a button can be found from
	/// whatever control sits on the same spot.
	/// </summary>
	private Dictionary<string, UISprite> searchList = new Dictionary<string, UISprite>();
	private FactionVSMediator mediator;
	/// <summary>
	/// Last schedule message; every handler below reads it, so none of them may run before
	/// setSchemeList.
	/// </summary>
	private Proto50401704 data;
	/// <summary>
	/// Guards initUI, which can be reached from both the load callback and the fallback timer.
	/// </summary>
	private bool isCreate = false;
	/// <summary>
	/// One entry per group of three in data.items: the entry whose result[0] is 2, else the group's
	/// first entry.
	/// </summary>
	private List<PTLeagueItem> promot2 = new List<PTLeagueItem>();
	/// <summary>
	/// Entries whose result[1] is 2, in data.items order; turn 3 reads its first three.
	/// </summary>
	private List<PTLeagueItem> promot3 = new List<PTLeagueItem>();

	/// <summary>
	/// Bid and view slots for the nine first-turn matches, one per group of three cells.
	/// </summary>
	private List<Vector2> bidPos1 = new List<Vector2>
	{ 
		new Vector2(251f, -81f),
		new Vector2(251f, -217f),
		new Vector2(251f, -351f),
		new Vector2(888f, -81f),
		new Vector2(888f, -217f),
		new Vector2(888f, -351f),
		new Vector2(395f, -390f),
		new Vector2(571f, -390f),
		new Vector2(748f, -390f)
	};

	/// <summary>
	/// Slots for the three second-turn matches; the third-turn slot is built inline in
	/// setSchemeList.
	/// </summary>
	private List<Vector2> bidPos2 = new List<Vector2>
	{ 
		new Vector2(345f, -218f),
		new Vector2(795f, -218f),
		new Vector2(571f, -350f),

	};

	/// <summary>
	/// Seconds left for the countdown, loaded from data.left_time.
	/// </summary>
	private int count = 0;
	/// <summary>
	/// Match slot of the last pressed bid button, set only by onBid; setSchemeList declares a local
	/// of the same name that shadows it.
	/// </summary>
	private int bidIndex = 0;

	protected override void OnStart()
	{
		setSize(1140, 640);
		base.bg.gameObject.SetActive(false);
		base.closeBtn.gameObject.SetActive(false);

		// 创建背景
		SimpleBg bg = UICreate.createSimpleBg(gameObject, UrlManager.GetImagesPath("faction/factionVS.jpg"), 570, -320, 0, 0, 0f);
		bg.depth = -1;
		bg.loadOverFun = initUI;
			
		mediator = new FactionVSMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);

		// Fallback so the window still builds if the load callback does not arrive; initUI cancels
		// this timer on whichever call comes first.
		FrameTimerManager.getInstance("default").add(30, 1, check);
	}

	private void check()
	{ 
		initUI(null);
	}

	protected override void OnLaterStart()
	{
		base.OnLaterStart();
		base.closeBtn.setLocation(1115, -35, -10);
	}

	/// <summary>
	/// 初始化ui
	/// </summary>
	/// <param name="str"></param>
	private void initUI(string str)
	{
		FrameTimerManager.getInstance("default").remove(check);

		// Only the first call builds anything; a second call returns here after the timer removal
		// above.
		if (isCreate) return;
		isCreate = true;
		base.closeBtn.gameObject.SetActive(true);

		head = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("factionVS", "head"), 570f, -262f, 1, 1, 0f);
		head.depth = 2;

		promotBg = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("factionVS", "promot1"), 582f, -49f, 1, 1, 0f);
		promotBg.gameObject.SetActive(false);

		// 剩余时间
		lblLeftTimes = UICreate.createNormalLabel(content, "", 0, 0, 300, 30, 24);
		lblLeftTimes.pivot = UIWidget.Pivot.Center;
		lblLeftTimes.gameObject.transform.localPosition = new Vector3(570f, -95f);

		// 冠军label
		lblWin = UICreate.createNormalLabel(content, "", 497, -40, 200, 30, 24);
		lblWin.gameObject.AddComponent<BoxCollider>();
		lblWin.autoResizeBoxCollider = true;
		UIEventListener.Get(lblWin.gameObject).onClick = onTeamInfo;

		// 天王争霸赛
		enterImg = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("factionVS", "enter"), 200f, -535f, 1, 1, 0f);
		effect = UICreate.createEffect(content, UrlManager.ModelPath("GUI_InWar", "effects"), 200f, -535f, 0f, null);
		effect.gameObject.SetActive(false);

		// ------ 底部按钮
		BoxCollider box = UICreate.createNormalLabel(content, "", 0, 0, 100, 30, 20).gameObject.AddComponent<BoxCollider>();
		box.center = new Vector3(85f, -533f, 0);
		box.size = new Vector3(100, 100, 1);
		UIEventListener.Get(box.gameObject).onClick = onClick;

		box = UICreate.createNormalLabel(content, "", 0, 0, 100, 30, 20).gameObject.AddComponent<BoxCollider>();
		box.center = new Vector3(206f, -533f, 0);
		box.size = new Vector3(100, 100, 1);
		UIEventListener.Get(box.gameObject).onClick = onClick;
		
		box = UICreate.createNormalLabel(content, "", 0, 0, 100, 30, 20).gameObject.AddComponent<BoxCollider>();
		box.center = new Vector3(880f, -533f, 0);
		box.size = new Vector3(100, 100, 1);
		UIEventListener.Get(box.gameObject).onClick = onClick;

		box = UICreate.createNormalLabel(content, "", 0, 0, 100, 30, 20).gameObject.AddComponent<BoxCollider>();
		box.center = new Vector3(980f, -533f, 0);
		box.size = new Vector3(100, 100, 1);
		UIEventListener.Get(box.gameObject).onClick = onClick;

		box = UICreate.createNormalLabel(content, "", 0, 0, 100, 30, 20).gameObject.AddComponent<BoxCollider>();
		box.center = new Vector3(1080f, -533f, 0);
		box.size = new Vector3(100, 100, 1);
		UIEventListener.Get(box.gameObject).onClick = onClick;

		// ------ cell
		for (int i = 0; i < 18; i++)
		{
			// i/9 picks the column and i%9 the row, e.g. i=10 gives x=113+913=1026 and
			// y=-38-45=-83.
			Cell cell = UICreate.create<Cell>(content, 113 + i / 9 * 913, -38 - i % 9 * 45, 0f);
			cell.name = "cell" + i;
			cell.index = i;
			cellList.Add(cell);
		}

		for (int i = 18; i < 27; i++)
		{
			// Three columns of three: i=19 gives x=390, and i%3=1 gives y=-445-53=-498.
			Cell cell = UICreate.create<Cell>(content, 390 + (i - 18) / 3 * 177, -445 - i % 3 * 53, 0f);
			cell.name = "cell" + i;
			cell.index = i;
			cellList.Add(cell);
		}

		// -------- line
		for (int i = 0; i < 6; i++)
		{
			UIAtlasSimpleBg line = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("factionVS", "line_black"), 
			                                                      i < 2 ? 301 : 838, i % 2 == 0 ? -200 : -337, 94, 138, 0);
			line.depth = 1;
			line.name = "line2_" + i;
			line.SetLocScale(i < 2 ? 1 : -1, i % 2 == 0 ? -1 : 1);
			
			if (i == 4)
			{
				line.setLocation(480.5f, -437, 0);
				line.SetDimensions(180, 82);
				line.SetLocScale(-1, -1, 1);
			}

			if (i == 5)
			{
				line.setLocation(660, -437, 0);
				line.SetDimensions(180, 82);
				line.SetLocScale(1, -1, 1);
			}
		}

		// line2_6–line2_8 use the thin "_2" sprite; setSchemeList later recolors them by name
		// through transform.Find.
		UIAtlasSimpleBg line2 = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("factionVS", "line_black_2"), 
		                                                  301, -268.5f, 94, 5, 0);
		line2.name = "line2_6";

		line2 = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("factionVS", "line_black_2"), 
		                                                       840, -268.5f, 96, 5, 0);
		line2.name = "line2_7";

		line2 = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("factionVS", "line_black_2"), 
		                                                       570, -438f, 78, 5, 0);
		line2.name = "line2_8";
		line2.transform.localEulerAngles = new Vector3(0, 0, 90);

		// ------- 下注按钮
		for (int i = 0; i < 9; i++)
		{
			// Bid buttons are named "btnBid" plus their index, which onBid parses back into
			// bidIndex.
			UISprite sp = UICreate.createUISprite(content, "button_small", 0, 0, onBid);
			sp.name = "btnBid" + i;
			sp.gameObject.SetActive(false);
			sp.depth = 3;
			sp.SetDimensions(84, 35);

			UILabel lbl = UICreate.createYellowLabel1(sp.gameObject, "下 注", 0, 0, 100, 30, 20);
			lbl.depth = 4;
			lbl.pivot = UIWidget.Pivot.Center;
			lbl.gameObject.transform.localPosition = new Vector3(0, 0, 0);
			bidList.Add(sp);
		}

		// --------- line3
		line2 = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("factionVS", "line_black"), 
		                                       457, -290f, 220, 48, 0);
		line2.name = "line3_0";
		line2.SetLocScale(1, -1, 1);

		line2 = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("factionVS", "line_black"), 
		                                       683f, -290, 220, 48, 0);
		line2.name = "line3_1";
		line2.SetLocScale(-1, -1, 1);

		line2 = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("factionVS", "line_black"), 
		                                       549.5f, -350, 46, 100, 0);
		line2.name = "line3_2";
		line2.SetLocScale(1, -1, 1);
		// 2016/2/28 将逻辑判断放到数据更新时
		AppFacade.getInstance().SendNotification("sFactionVsSchemeList");
	}

	/// <summary>
	/// 接收排期表数据
	/// </summary>
	/// <param name="data"></param>
	public void setSchemeList(Proto50401704 data)
	{
		this.data = data;
		// The message is stored, but a zero turn leaves all controls as initUI built them.
		if (data.turn == 0) return;

		// 临时处理 
		FactionVSData.areaId = data.id;
		FactionVSData.factionId = data.self_league;
		FactionVSData.serverId = data.server_id;
        PlayerData.getInstance().data.serverId = data.server_id;

		promotBg.gameObject.SetActive(true);
		promotBg.Url = UrlManager.ModuleAtlasPath("factionVS", "promot" + data.turn);
		promotBg.gameObject.SetActive(data.turn != 0 && data.win == 0);
		lblWin.gameObject.SetActive(data.win != 0);

		bool isWin = true;
		for (int i = 0; i < data.items.Count && data.self_league != 0; i++)
		{
			if (data.items[i].id == data.self_league)
			{
				// isWin becomes true when the own entry's result list contains a 1; it stays true
				// when self_league is 0 or no entry matches.
				isWin = !(data.items[i].result.IndexOf(1) == -1);
				break;
			}
		}

		// 判断帮会是否进入天王争霸赛
		effect.gameObject.SetActive(data.state == 2 && !isWin);
		enterImg.color = effect.gameObject.activeSelf ? Color.white : Color.black;

		PTLeagueItem runItem = null;
		// The champion entry is kept in runItem for the turn-3 line coloring; entries from another
		// server are shown as prev_name.
		for (int i = 0; i < data.items.Count && data.win != 0; i++)
		{
			if (data.items[i].id == data.win)
			{
				runItem = data.items[i];
				lblWin.name = data.win.ToString();
				
				if (data.items[i].server_id == data.server_id)
					lblWin.text = string.Format("[ffff00]冠军:[00ff00][u]{0}[-][-]", data.items[i].name);
				else
					lblWin.text = string.Format("[ffff00]冠军:[00ff00][u]{0}_{1}[-][-]", data.items[i].prev, data.items[i].name);
			}
		}

		// 设置cell
		promot2.Clear();
		promot3.Clear();
		// Assumes data.items has at most 27 entries, one per cell; the group logic below also
		// reads index i*3+1 up to 25.
		for (int i = 0; i < data.items.Count; i++)
		{
			cellList[i].setData(data.items[i]);

			if (i % 3 == 0) promot2.Add(data.items[i]);

			// 保存晋级的第2个
			if (data.items[i].id != 0 && data.items[i].result[0] == 2) 
				promot2[i / 3] = data.items[i];

			if (data.items[i].id != 0 && data.items[i].result[1] == 2) 
				promot3.Add(data.items[i]);
		}

		// 2016/2/22 调整界面逻辑，处理进晋级赛的帮会线
		// 更新line2_1
		int bidIndex = getBidIndex(data.turn);

		// Slot list for the current turn: nine slots in turn 1, three in turn 2, one in turn 3.
		List<Vector2> pos = bidPos1;
		if (data.turn == 2) pos = bidPos2;

		if (data.turn == 3)
		{
			List<Vector2> pos3 = new List<Vector2>();
			pos3.Add(new Vector2(572, -220));
			pos = pos3;
		}

		// With a bet in this turn, only button 0 stays, moved to the bet slot, relabeled and with
		// its collider off so it cannot be pressed again.
		if (bidIndex != -1 && data.state < 2) // 2016/2/25 优化下注效果，增加判断
		{
			for (int i = 1; i < pos.Count; i++) bidList[i].gameObject.SetActive(false);
			
			// 调整界面，显示已下注按钮
			bidList[0].gameObject.SetActive(true);
			bidList[0].transform.localPosition = pos[bidIndex];
			bidList[0].transform.GetChild(0).GetComponent<UILabel>().text = "[52360b]已下注";
			bidList[0].color = new Color(0, 1, 1);
			bidList[0].GetComponent<BoxCollider>().enabled = false;
		}
		else
		{
			// Without a bet, one button per slot of this turn is shown, unless state is 2 or more.
			for (int i = 0; i < pos.Count && data.state < 2; i++) 
			{
				bidList[i].gameObject.SetActive(true);
				bidList[i].transform.localPosition = pos[i];
			}

			// 2016/3/2 处理冠军已出现，但前一回的下注按钮还在显示的情况
			if (data.turn == 3 && data.win != 0) bidList[0].gameObject.SetActive(false);

			if (data.state >= 2)
			{
				for (int i = 0; i < bidList.Count; i++) bidList[i].gameObject.SetActive(false);
			}
		}

		// 第一回 创建显示按钮 2016/2/25 修改为每个按钮只设置一次回合号和下标，每次调整按钮位置
		if (data.turn >= 1)
		{
			// View buttons are created for the current and every earlier turn, named "turn,index"
			// for onStateList to parse.
			for (int i = 0; i < bidPos1.Count; i++) showSearch("1," + i, bidPos1[i]);
		}

		// 第二回创建显示按钮
		if (data.turn >= 2) 
		{
			for (int i = 0; i < bidPos2.Count; i++) showSearch("2," + i, bidPos2[i]);
		}

		// 第三回防回显示按钮
		if (data.turn >= 3)
		{
			// All three calls use the same position, so showSearch creates at most one button
			// here, named "3,0", and returns it for the later calls.
			for (int i = 0; i < bidPos2.Count; i++) showSearch("3," + i, new Vector2(572, -220));
		}
		
		// 隐藏已下注按钮上的查看按钮
		for (int i = 0; i < bidList.Count && data.turn != 0; i++)
		{
			if (bidList[i].gameObject.activeSelf)
			{
				if (searchList.ContainsKey(bidList[i].gameObject.transform.localPosition.ToString()))
					searchList[bidList[i].gameObject.transform.localPosition.ToString()].gameObject.SetActive(false);
			}
		}

		// 隐藏下注按钮上的查看按钮
		for (int i = 0; i < pos.Count && data.state < 2 && data.win == 0; i++)
		{
			if (searchList.ContainsKey(((Vector3)pos[i]).ToString()))
				searchList[((Vector3)pos[i]).ToString()].gameObject.SetActive(false);
		}

		// 额外处理vs是否显示VS
		for (int i = 0; i < 9; i++)
		{
			if (data.items[i * 3 + 1].id == 0 && data.turn == 1)  bidList[i].gameObject.SetActive(false);

			if (data.items[i * 3 + 1].id == 0)
			{
				searchList[((Vector3)bidPos1[i]).ToString()].gameObject.SetActive(false);
			}
		}

		// 1 - 4线，设置depth = 2
		if (data.turn == 1)
		{
			for (int i = 0; i < 4; i++)
				transform.Find("line2_" + i).GetComponent<UISprite>().depth = 2;
		}
		
		// 2，pk线颜色调整
		if (data.turn == 2)
		{
			// In turn 2 every line2 sprite turns green, and line2_6–line2_8 take the thin green
			// variant.
			for (int i = 0; i < 9; i++)
			{
				transform.Find("line2_" + i).GetComponent<UISprite>().spriteName = "line_green";
				if (i >= 6) transform.Find("line2_" + i).GetComponent<UISprite>().spriteName = "line_green_2";
			}
		}

		// 3，与晋级2生成线
		if (data.turn == 3)
		{
			transform.Find("line3_0").GetComponent<UISprite>().spriteName = "line_green";
			transform.Find("line3_1").GetComponent<UISprite>().spriteName = "line_green";
			transform.Find("line3_2").GetComponent<UISprite>().spriteName = "line_green";
			
			// promot2 indices 1, 4 and 7 are the middle slots of its three groups; each thin line
			// turns green only when that group's finalist came from the middle slot.
			transform.Find("line2_6").GetComponent<UISprite>().spriteName = promot2.IndexOf(promot3[0]) == 1 ? "line_green_2" : "line_black_2";
			transform.Find("line2_7").GetComponent<UISprite>().spriteName = promot2.IndexOf(promot3[1]) == 4 ? "line_green_2" : "line_black_2";
			transform.Find("line2_8").GetComponent<UISprite>().spriteName = promot2.IndexOf(promot3[2]) == 7 ? "line_green_2" : "line_black_2";

			// 处理line3线
			for (int i = 0; i < 3 && runItem != null; i++)
			{
				// Once a champion exists, each line3 not at the champion's index in promot3 goes
				// back to black.
				if (i != promot3.IndexOf(runItem)) transform.Find("line3_" + i).GetComponent<UISprite>().spriteName = "line_black";
			}

			int win = -1;
			if (runItem != null)
			{
				win = promot2.IndexOf(runItem);
				// IndexOf("green") > 0 works because the name starts with "line_"; green thin
				// lines from groups other than the champion's turn white.
				if (win != 1 && transform.Find("line2_6").GetComponent<UISprite>().spriteName.IndexOf("green") > 0) transform.Find("line2_6").GetComponent<UISprite>().spriteName = "line_white_2";
				if (win != 4 && transform.Find("line2_7").GetComponent<UISprite>().spriteName.IndexOf("green") > 0) transform.Find("line2_7").GetComponent<UISprite>().spriteName = "line_white_2";
				if (win != 7 && transform.Find("line2_8").GetComponent<UISprite>().spriteName.IndexOf("green") > 0) transform.Find("line2_8").GetComponent<UISprite>().spriteName = "line_white_2";
			}

			// 2,晋级3线检查颜色
			for (int i = 0; i < 9; i++)
			{
				// For an entry that reached promot3 at position i/3, the line before it is
				// colored: i=2,5,8 pick line2_1, line2_3 and line2_5, and i=0,3,6 pick line2_0,
				// line2_2 and line2_4.
				int index = promot3.IndexOf(promot2[i]);
				if (index == i / 3)
				{
					switch(i)
					{
						case 2:
						case 5:
						case 8:
							transform.Find("line2_" + (i - (index + 1))).GetComponent<UISprite>().spriteName = (win == i || win == -1) ? "line_green" : "line_white";
							break;
					}

					switch(i)
					{
						case 0:
						case 3:
						case 6:
							transform.Find("line2_" + (i - index)).GetComponent<UISprite>().spriteName = (win == i || win == -1) ? "line_green" : "line_white";
							break;
					}
				}
			}
		}

		// Green connectors get depth 1 so they draw on the same layer as the green lines set in
		// Cell.setData.
		for (int i = 0; i < 3; i++)
		{
			if (transform.Find("line2_" + (6 + i)).GetComponent<UISprite>().spriteName == "line_green_2")
				transform.Find("line2_" + (6 + i)).GetComponent<UISprite>().depth = 1;

			if (transform.Find("line3_" + i).GetComponent<UISprite>().spriteName == "line_green")
				transform.Find("line3_" + i).GetComponent<UISprite>().depth = 1;
		}

		// 开始倒计时
		if (data.left_time != 0)
		{
			// Stopping the old repeat first keeps a new message from starting a second countdown
			// beside the first.
			CancelInvoke("countDown");
			count = data.left_time;
			InvokeRepeating("countDown", 1, 1);
		}
	}
	
	/// <summary>
	/// 获取下单信息
	/// </summary>
	/// <param name="turn"></param>
	/// <returns></returns>
	private int getBidIndex(int turn)
	{
		// obj_id packs turn*100 plus a 1-based match number; the first bet with a matching turn
		// wins, and -1 means no bet in this turn.
		for (int i = 0; i < data.bets.Count; i++)
		{
			if (data.bets[i] != null && data.bets[i].obj_id / 100 == turn)
				return data.bets[i].obj_id % 100 - 1;
		}
		
		return -1;
	}
	
	/// <summary>
	/// 创建显示按钮
	/// </summary>
	/// <param name="name"></param>
	/// <param name="pos"></param>
	/// <returns></returns>
	private UISprite showSearch(string name, Vector3 pos)
	{
		// Both callers pass Vector2 slots that widen to Vector3 with z 0, so the same slot always
		// gives the same key and a repeat call only returns the existing button.
		string key = pos.ToString();
		
		if (!searchList.ContainsKey(key))
		{
			UISprite sprite = UICreate.createUIAtlasSimpleBg(content, 
			                                                 UrlManager.ModuleAtlasPath("factionVS", "search"), 
			                                                 0, 0, 40, 40, 0f);
			sprite.depth = 2;
			sprite.transform.localPosition = pos;
			sprite.name = name;
			sprite.gameObject.AddComponent<BoxCollider>().size = new Vector3(57, 57, 0);
			UIEventListener.Get(sprite.gameObject).onClick = onStateList;

			searchList[key] = sprite;
		}
		
		return searchList[key];
	}
	
	/// <summary>
	/// 倒计时
	/// </summary>
	private void countDown()
	{
		if (data.state == 1)
			lblLeftTimes.text = string.Format("[1f261f]下轮比赛倒计时:[ff0000]{0}[-][-]", TimeTransform.getInstance().transSeconds6(count));
		else
			lblLeftTimes.text = string.Format("[1f261f]比赛剩余时间:[ff0000]{0}[-][-]", TimeTransform.getInstance().transSeconds6(count));
			
		// The current value is shown before the check, so a start of 3 displays 3, 2, 1 and 0;
		// CancelInvoke with no argument stops every Invoke on this component.
		if (count < 1) CancelInvoke();
		count--;
	}
	
	/// <summary>
	/// 下注
	/// </summary>
	/// <param name="g"></param>
	private void onBid(GameObject g)
	{
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("factionVsBid"));

		// The bid module is opened first; setBidTurns sends it the match data 0.3 seconds later.
		bidIndex = int.Parse(g.name.Replace("btnBid", ""));
		Invoke("setBidTurns", 0.3f);
	}

	private void setBidTurns()
	{
		// The list and its group of three follow the turn, e.g. turn 2 with bidIndex 1 sends
		// promot2[3] to promot2[5].
		List<PTLeagueItem> items = data.items;
		if (data.turn == 2) items = promot2;
		if (data.turn == 3) items = promot3;

		AppFacade.getInstance().SendNotification("rPeakTeamInfo", items[bidIndex * 3]);
		AppFacade.getInstance().SendNotification("rPeakTeamInfo", items[bidIndex * 3 + 1]);
		AppFacade.getInstance().SendNotification("rPeakTeamInfo", items[bidIndex * 3 + 2]);
		AppFacade.getInstance().SendNotification("sPeakBidList", data.turn + 100);	
		AppFacade.getInstance().SendNotification("sPeakBidTurns", bidIndex);	
		AppFacade.getInstance().SendNotification("sPeakBidTurns", data);	
	}
	
	/// <summary>
	/// 点击事件
	/// </summary>
	/// <param name="g"></param>
	private void onClick(GameObject g)
	{
		// The x values must match the collider centers set in initUI.
		float x = g.collider.GetComponent<BoxCollider>().center.x;
		
		if (x == 85f) IntroduceWindow.getInstance(LanUtil.getValue("101041"), -1).show();
		// The entry request is sent only while the entry effect is showing.
		if (x == 206f && effect.gameObject.activeSelf) AppFacade.getInstance().SendNotification("sFactionVSEnter");
		if (x == 880f) AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("factionVsRecord"));
		if (x == 980f) AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("factionVsMyBid"));
		if (x == 1080f) AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("factionVsRank"));
	}

	/// <summary>
	/// 显示帮会信息
	/// </summary>
	/// <param name="g"></param>
	private void onTeamInfo(GameObject g)
	{
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("otherFactionInfo"));
		// g.name is the champion's id, stored by setSchemeList.
		AppFacade.getInstance().SendNotification("sOtherFactionInfo", new List<string>{ FactionVSData.areaId.ToString(), g.name });
	}
	
	private void onStateList(GameObject g)
	{
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("FactionVsResult"));

		// 创建查看的临时数据
		int turn = int.Parse(g.name.Split(',')[0]);
		int index = int.Parse(g.name.Split(',')[1]);
		List<PTLeagueItem> list = data.items;
		if (turn == 2) list = promot2;
		if (turn == 3) list = promot3;
		
		// 复制list
		list = new List<PTLeagueItem>(list.ToArray());
		
		// 交换胜者index到结果的第一位
		for (int i = 1; i < 3; i++)
		{
			// The first later entry with a higher result for this turn than the group's first
			// entry moves to the front; e.g. results 1, 2, 0 move the second entry first.
			if (list[index * 3 + i].id != 0 && list[index * 3 + i].result[turn - 1] > list[index * 3].result[turn - 1])
			{
				PTLeagueItem tempItem = list[index * 3];
				list[index * 3] = list[index * 3 + i];
				list[index * 3 + i] = tempItem;
				break;
			}
		}
		
		FrameTimerManager.getInstance("default").add(5, 1, delegate
		{
			// Mode 0 is sent for an earlier turn or once a champion exists; otherwise state picks
			// mode 1 or 2, and the three entries follow.
			if (turn < data.turn || data.win != 0) 
				AppFacade.getInstance().SendNotification("rPeakCombatResult", 0);
			else
			{
				if (data.state == 1)
					AppFacade.getInstance().SendNotification("rPeakCombatResult", 1);
				else
					AppFacade.getInstance().SendNotification("rPeakCombatResult", 2);
			}

			AppFacade.getInstance().SendNotification("rPeakCombatResult", list[index * 3]);
			AppFacade.getInstance().SendNotification("rPeakCombatResult", list[index * 3 + 1]);
			AppFacade.getInstance().SendNotification("rPeakCombatResult", list[index * 3 + 2]);
		});
	}

	public override void destroy()
	{
		// The atlas is released and the mediator removed by name, so the next open starts with a
		// fresh registration.
		LoadManager.getInstance().RemoveResourceNow(UrlManager.ModelPath("factionVS", "uiatlas"));
		base.destroy();
		AppFacade.getInstance().RemoveMediator("FactionVSMediator");
	}

	// -------- vs cell
	private class Cell : MonoBehaviour
	{
		/// <summary>
		/// Set by initUI before Start runs; it selects the line style and mirroring in Start.
		/// </summary>
		public int index;
		public PTLeagueItem data;

		private UILabel lblName;
		private UIAtlasSimpleBg state;
		private UIAtlasSimpleBg line;
		private UIAtlasSimpleBg promotBg;
		private Vector3 p;

		/// <summary>
		/// Built in Start, so a setData call made before this runs only stores the item, and the
		/// last line of Start applies it.
		/// </summary>
		void Start()
		{
			UIAtlasSimpleBg nameBg = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("factionVS", "name_bg"), 0, 0, 1, 1, 0f);
			nameBg.SetDimensions(171, 38);

			lblName = UICreate.createNormalLabel(gameObject, "", -75, 8, 160, 30, 22);
			lblName.name = "teamName";
			lblName.depth = 2;
			lblName.autoResizeBoxCollider = true;
			lblName.gameObject.AddComponent<BoxCollider>();
			UIEventListener.Get(lblName.gameObject).onClick = onTeamInfo;

			// Bottom-row cells get a short vertical line and a centered name; the first of each
			// three gets a longer line.
			if (index >= 18)
			{
				lblName.pivot = UIWidget.Pivot.Center;
				lblName.gameObject.transform.localPosition = new Vector3(0f, -2, 0);

				line = UICreate.createUIAtlasSimpleBg(gameObject, 
				                                      UrlManager.ModuleAtlasPath("factionVS", "line_gray_2"), 
				                                      3, 27, 17, 5, 0f);
				line.gameObject.transform.localEulerAngles = new Vector3(0, 0, 90);

				if (index % 3 == 0)
				{
					line.SetDimensions(40, 5);
					line.setLocation(3, 37, 0);
				}
			}
			else
			{
				line = UICreate.createUIAtlasSimpleBg(gameObject, 
				                                      UrlManager.ModuleAtlasPath("factionVS", "line_gray"), 
				                                      113, 21f, 57, 48, 0);

				// Cells past index 9 mirror the line to the left side; a group's first and middle
				// cells are then adjusted again below.
				if (index > 9)
				{
					line.SetLocScale(-1, 1, 1);
					line.setLocation(-113, 21, 0);
				}

				if (index % 3 == 0)
				{
					line.SetLocScale(index < 9 ? 1 : -1, -1, 1);
					line.setLocation(index < 9 ? 113 : -113, -21, 0);
				}
					
				if (index % 3 == 1)
				{
					Vector3 scale = line.gameObject.transform.localScale;
					
					line.SetLocScale(scale.x, index == 7 || index == 16 ? 1 : -1, 1);

					// 2016/2/24 修复位置
					scale = line.gameObject.transform.localPosition;
					line.setLocation(scale.x > 0 ? 160 : -160, line.gameObject.transform.localScale.y < 1 ? -22 : 21, 0);
					line.setSize(150, 48);

					// The middle cells 4 and 13 use a thin horizontal line instead of the elbow
					// sprite.
					if (index == 4 || index == 13)
					{
						line.Url = UrlManager.ModuleAtlasPath("factionVS", "line_gray_2");
						line.setSize(56, 5);
						line.setLocation(scale.x > 4 ? 112 : -112, -0.5f, 0);
					}
				}

			}

			if (data != null) setData(data);
		}
		
		/// <summary>
		/// 设置数据
		/// </summary>
		/// <param name="data"></param>
		public void setData(PTLeagueItem data)
		{
			this.data = data;

			// Until Start has built the label, only the item is stored.
			if (lblName == null) return;

			if (data.server_id != FactionVSData.serverId)
				lblName.text = data.prev + "_" + data.name;
			else 
				lblName.text = data.name;

			// An empty slot (id 0) shows no name, but its id still goes into the label name.
			if (data.id == 0) lblName.text = "";

			// onTeamInfo sends this name as the faction id.
			lblName.name = data.id.ToString();

			// The own faction is shown green with its click disabled; every other name is
			// underlined.
			if (data.id == FactionVSData.factionId)
			{
				lblName.color = Color.green;
				lblName.GetComponent<BoxCollider>().enabled = false;
			}
			else
			{
				lblName.text = "[u]" + lblName.text + "[-]";
			}

			// 修改状态图
			if (data.result.Count == 3)
			{
				if (data.result[0] == 1) line.spriteName = "line_gray"; // 失败
				if (data.result[0] == 0 || data.result[0] == 2) line.spriteName = "line_green"; // 胜利

				if (data.result[1] == 1 || data.result[2] == 1) 
					line.spriteName = "line_white";

				if (line.spriteName == "line_green")
					line.depth = 1;

				if (line.spriteName == "line_white" && index >= 18)
					line.depth = 1;
			}

			if (line.spriteName != null && line.height == 5 && line.spriteName.IndexOf("_2") == -1)
				line.spriteName = line.spriteName + "_2";
		}

		// 显示帮会信息
		private void onTeamInfo(GameObject g)
		{
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("otherFactionInfo"));
			AppFacade.getInstance().SendNotification("sOtherFactionInfo", new List<string>{ FactionVSData.areaId.ToString(), g.name });
		}
	}
}
