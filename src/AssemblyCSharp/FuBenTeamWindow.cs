/*
 * Drives the dungeon team screen: a list of "fuben" config entries, four difficulty buttons, a
 * reward grid of up to six slots and three member cells. initUI builds the widgets and fills the
 * list, through setData when the player is solo or leader and through setData1 for a team member,
 * whose selection comes later through changeFuben2. It then registers a FuBenTeamMediator and asks
 * for team info. Difficulty changes funnel into onClick, which sets the static grade, redraws
 * rewards, derives the grade-specific dungeon id and sends "sFubenSwitch" when it differs from
 * lastSelected. The static myData and selectedId must be set before the window opens, since initUI
 * and onClick read them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Proto;
namespace AssemblyCSharp
{
	public class FuBenTeamWindow:Window
	{
		private FuBenListDrag draglist;

		private GameObject awardPanel;

		private FuBenTeamCell member1;

		private FuBenTeamCell member2;

		private FuBenTeamCell member3;

		private UISprite listBg;

		private FuBenTeamMediator mediator;

		private Button btnNormal,btnDifficult,btnHell,btnNightmare;

		private Button btnRecruit,btnStart;

		private Button btnPrepare,btnExit;

		private UISprite spriteNormal,spriteDifficult,spriteHell,spriteNightmare;

		private UILabel lblName;

		private UISprite bg1,bg2,bg3;

		/// <summary>
		/// Config entry of the chosen dungeon; selected, changeFuben, onStartFuben and onClick (for
		/// solo players and leaders) read its "name", "lvlN", "grade.N" and "award.N" keys.
		/// </summary>
		public static Dictionary<string,object> myData;

		private List<FuBenTeamCell> cellList;

		private bool isAiFuben;

		private Button benAiFuben;

		/// <summary>
		/// Set by the constructor and cleared in destroy, so it is non-null only while a window
		/// exists.
		/// </summary>
		public static FuBenTeamWindow instance;

		/// <summary>
		/// Dungeon id last received in changeFuben2; onClick uses it to look up rewards when the
		/// player is a non-leading member.
		/// </summary>
		private int serverId = 0;

		//当前选择的难度
		public static int grade = 0;
		
		/// <summary>
		/// Recomputed by updateTeam as three minus the current member count.
		/// </summary>
		public static int canRecruitNum = 2;
		
		/// <summary>
		/// Base dungeon id; onClick adds a grade offset to it to get the id sent to the server.
		/// </summary>
		public static int selectedId = 0;

		//上一次的副本缓存，如果和当前相同 则不重复发送消息
		private int lastSelected = 0;

		/// <summary>
		/// Static across windows: the first open sends "sFubenTeamInfo" and sets it; destroy clears
		/// it only when a leader closes the window outside a dungeon.
		/// </summary>
		private static bool makeTeam = false;

		/// <summary>
		/// Countdown for check: dragChange sets it to 5 and each check call lowers it, sending
		/// "sFubenSwitch" and unregistering check once it reaches 0.
		/// </summary>
		private int count = 3;

		public FuBenTeamWindow()
		{
			instance = this;
		}
		
		protected override void OnStart ()
		{
			updateReaderQ(3420);

			setSize(980,552);

			base.bg.spriteName = "defaultBaseboard0";

			initUI();

			//打开时隐藏魔塔
			if(MagicTowerWindow.Instance!=null)MagicTowerWindow.Instance.SetShow(false);
		}
		
		private void initUI()
		{
			content.transform.localPosition = new UnityEngine.Vector3(3f, -60f, 0f);

			bg1 = UICreate.createUISprite(content,"defaultBaseboard11",800,-216);
			bg1.transform.localScale = new UnityEngine.Vector3(294f, 504f, 1f);
			
			listBg = UICreate.createUISprite(content,"defaultBaseboard1",330,-186);
			listBg.transform.localScale = new UnityEngine.Vector3(620f, 451f, 1f);
			listBg.depth = -1;

			draglist = UICreate.create<FuBenListDrag>(content,0,0);

			draglist.groupName = "fubenListGroup";

			draglist.setCell<FuBenListDragCell>();

			draglist.setLocation(800,-100,0.5f);

			draglist.setSize(274,216);

			draglist.selectChange = dragChange;

			draglist.depth = getParentDepth()+1;

			// An AI dungeon has its own picture; otherwise the picture comes from the id rounded
			// down to hundreds, e.g. 28130 gives "fuben/28100.png", except 28110, which loads
			// "fuben/28110.png".
			if (AIFuBenData.getInstance().fubenID != "") {
				UICreate.createSimpleBg(this.gameObject,UrlManager.GetImagesPath("fuben/aiFuben.png"),800,-160,0,0);
			}
			else if(selectedId != 28110){
				UICreate.createSimpleBg(this.gameObject,UrlManager.GetImagesPath("fuben/"+(selectedId/100)+"00.png"),803,-160,277,252);
			}else{
				UICreate.createSimpleBg(this.gameObject,UrlManager.GetImagesPath("fuben/"+selectedId+".png"),803,-160,277,252);
			}
			
			//创建成员列表
			member1 = UICreate.create<FuBenTeamCell>(content,120,-186);
			member2 = UICreate.create<FuBenTeamCell>(content,330,-186);
			member3 = UICreate.create<FuBenTeamCell>(content,540,-186);

			cellList = new List<FuBenTeamCell>{member1,member2,member3};

			GameObject panel = UICreate.createGameObject(content,105,20);

			panel.AddComponent<UIPanel>().depth = getParentDepth()+1;

			awardPanel = UICreate.createGameObject(panel,611,-370);
				
			UIGrid grid = awardPanel.AddComponent<UIGrid>();
				
			grid.maxPerLine = 3;
				
			grid.cellWidth = 83;
				
			grid.cellHeight = 75;

			// Six empty slot frames in three columns 85 apart and rows 75 apart; slot 4 sits at
			// (696, -445), matching the reward images placed in onClick.
			for(int i=0;i<6;i++)
			{
				UISprite sp = UICreate.createUISprite(panel,"single_grid",611+i%3*85,-370-i/3*75);
				sp.SetDimensions(68,68);
			}
			
			// Recruit/start and prepare/exit share the same two positions; updateTeam shows only
			// one pair, depending on whether the player leads the team.
			btnRecruit = UICreate.createButton(content,LanUtil.getValue("102606"),250,-448,110,55);
			
			btnStart = UICreate.createButton(content,LanUtil.getValue("102611"),412,-448,110,55);
			
			btnPrepare = UICreate.createButton(content,LanUtil.getValue("102612"),250,-448,110,55);
			
			btnExit = UICreate.createButton(content,LanUtil.getValue("102610"),412,-448,110,55);
			
			btnPrepare.FontSize = btnExit.FontSize = 22;
			
			lblName = UICreate.createLabel(panel,"",0,0,100,30);
			lblName.pivot = UIWidget.Pivot.Center;
			lblName.transform.localPosition = new Vector3(692,-18,0);
			lblName.fontSize = 22;
			lblName.color =FontConfig.WordColor;

			UILabel lblAward = UICreate.createLabel(panel,LanUtil.getValue("102379"),0,0,100,30);
			lblAward.pivot = UIWidget.Pivot.Center;
			lblAward.transform.localPosition = new Vector3(694,-310,0);
			lblAward.fontSize = 22;
			lblAward.color = FontConfig.WordColor;
			
			//绘制四个按钮
			btnNormal = UICreate.createButton(panel,LanUtil.getValue("102613"),590,-273,60,38);
			btnNormal.styleName = "Button2";
			
			btnDifficult = UICreate.createButton(panel,LanUtil.getValue("102614"),661,-273,60,38);
			btnDifficult.styleName = "Button2";
			
			btnHell = UICreate.createButton(panel,LanUtil.getValue("102615"),732,-273,60,38);
			btnHell.styleName = "Button2";

			btnNightmare = UICreate.createButton(panel,LanUtil.getValue(110309),803,-273,60,38);
			btnNightmare.styleName = "Button2";

			btnNightmare.FontSize = btnHell.FontSize = btnDifficult.FontSize = btnNormal.FontSize = 20;
			
			btnNormal.onClick = onClick;
			
			btnDifficult.onClick = onClick;
			
			btnHell.onClick = onClick;

			btnNightmare.onClick = onClick;
			
			btnRecruit.onClick = onRecruit;
			
			btnStart.onClick = onStartFuben;
			
			btnPrepare.onClick = onPrepare;
			
			btnExit.onClick = onExit;
			
			spriteNormal = UICreate.createUISprite(btnNormal.gameObject,"cellSelect",0,1.5f);
			
			spriteNormal.SetDimensions(75,46);
			
			spriteNormal.depth = 1;

			spriteDifficult = UICreate.createUISprite(btnDifficult.gameObject,"cellSelect",0,1.5f);
			
			spriteDifficult.SetDimensions(75,46);
			
			spriteDifficult.depth = 1;

			spriteHell = UICreate.createUISprite(btnHell.gameObject,"cellSelect",0,1.5f);
			
			spriteHell.SetDimensions(75,46);
			
			spriteHell.depth = 1;

			spriteNightmare = UICreate.createUISprite(btnNightmare.gameObject,"cellSelect",0,1.5f);
			
			spriteNightmare.SetDimensions(75,46);
			
			spriteNightmare.depth = 1;
			
			// All highlights start hidden; BtnControl turns on the one matching grade.
			spriteNormal.gameObject.SetActive(false);
			
			spriteDifficult.gameObject.SetActive(false);

			spriteHell.gameObject.SetActive(false);

			spriteNightmare.gameObject.SetActive(false);

			//底框
			UISprite backSp = UICreate.createUISprite(lblName.parent.gameObject,"titleBg7", 695, -310);
			backSp.SetDimensions(280,27);

			// Dungeons 28110 to 28140 use fixed labels on the four difficulty buttons instead of
			// the localized ones.
			if(selectedId <= 28140 && selectedId >= 28110)
			{
				btnNormal.setText("人间");
				btnDifficult.setText("荊棘");
				btnHell.setText("血海");
				btnNightmare.setText("鬼狱");
			}

			// A solo player or a leader picks the dungeon locally; a non-leading member only gets
			// the list and waits for the server's choice.
			if(PlayerData.getInstance().data.teamVo.hasTeam == false || ( PlayerData.getInstance().data.teamVo.hasTeam && PlayerData.getInstance().data.teamVo.isLeager))
				setData();
			else
				setData1();

			lastSelected = selectedId;

			mediator = new FuBenTeamMediator(this);
			
			AppFacade.getInstance().RegisterMediator(mediator);
			
			// Team info is requested on the first open, when there is no team, or when team_state
			// is not 2; in that branch a non-leading member sends nothing. Otherwise
			// "sFubenTeamInfo2" is sent.
			if(!makeTeam || PlayerData.getInstance().data.teamVo.hasTeam == false|| (PlayerData.getInstance().data.teamVo.hasTeam && PlayerData.getInstance().data.teamVo.team_state != 2))
			{
				makeTeam = true;
				
				if(!PlayerData.getInstance().data.teamVo.hasTeam  || (PlayerData.getInstance().data.teamVo.hasTeam && PlayerData.getInstance().data.teamVo.isLeager))
				{
					AppFacade.getInstance().SendNotification("sFubenTeamInfo" ,selectedId);
				}
			}
			else
			{
				AppFacade.getInstance().SendNotification("sFubenTeamInfo2");
			}
			
			updateTeam();
		}

		public void setData()
		{
			ArrayList temp = new ArrayList();
			// Keeps entries whose "type" equals localized text 102620 and whose key has at least
			// three characters. Each key is written back into the shared config entry as "id", so
			// changeFuben and changeFuben2 can match rows by id.
			IDictionary allJson = ConfigManager.getInstance().getMiniJson("fuben");
			
			foreach(string key in allJson.Keys)
			{
				if(JsonUtil.getString(allJson[key],"type") != LanUtil.getValue("102620"))
					continue;
				
				if(key.Length < 3)//跳过充值可进入的副本
					continue;
				
				temp.Add(allJson[key]);

				(allJson[key] as IDictionary)["id"] = key;
			}
			
			draglist.setListData(temp);

			// Both run later: changeFuben at 0.5 s selects the list row, then selected at 1 s
			// applies grade and locks buttons, so the row is already chosen when selected runs.
			Invoke("selected",1);
			Invoke("changeFuben",0.5f);
		}

		private void changeFuben(){

			changeFuben(selectedId);
		}

		/// <summary>
		/// Grades 3 and 4 both press the nightmare button, so a stored 4 becomes 3 through onClick.
		/// Buttons whose "lvlN" in myData exceeds the player's level are disabled. The list's drag
		/// collider and radio object are then turned off, so the row can no longer be changed.
		/// </summary>
		private void selected(){
			if(grade == 0){
				onClick(btnNormal.gameObject);
			}else if(grade == 1){
				onClick(btnDifficult.gameObject);
			}else if(grade == 2){
				onClick(btnHell.gameObject);
			}else if(grade == 3){
				onClick(btnNightmare.gameObject);
			}else if(grade == 4){
				onClick(btnNightmare.gameObject);
			}
			if(PlayerData.getInstance().data.lvl < JsonUtil.getInt(myData,"lvl1"))
			{
				btnNormal.enable = false;
			}
			if(PlayerData.getInstance().data.lvl < JsonUtil.getInt(myData,"lvl2"))
			{
				btnDifficult.enable = false;
			}
			if(PlayerData.getInstance().data.lvl < JsonUtil.getInt(myData,"lvl3"))
			{
				btnHell.enable = false;
			}
			if(PlayerData.getInstance().data.lvl < JsonUtil.getInt(myData,"lvl4"))
			{
				btnNightmare.enable = false;
			}
			draglist.dragPanel.gameObject.GetComponent<BoxCollider> ().enabled = false;
			draglist.radioObj.SetActive (false);
		}

		public void changeFuben(int id)
		{
			// An AI dungeon replaces the requested id with its own parsed fubenID. If no row's
			// "id" matches, SelectedIndex keeps its previous value.
			isAiFuben = AIFuBenData.getInstance().fubenID != "";
			if(isAiFuben){
				id = int.Parse(AIFuBenData.getInstance().fubenID);
			}
			for(int i=0;i<draglist.listData.Count;i++)
			{
				if(JsonUtil.getInt(draglist.listData[i],"id") == id)
				{
					draglist.SelectedIndex = i;
					break;
				}
			}
			if(isAiFuben && draglist.SelectedIndex != -1){
				Dictionary<string,object> tempData = draglist.getSelectedValue() as Dictionary<string,object>;
				lblName.text = tempData["name"].ToString();
			}
				lblName.text = myData["name"].ToString();

				// A null argument keeps the current grade and only redraws rewards and, when
				// needed, sends the switch.
				onClick(null);
		}


		public void setData1()
		{
			ArrayList temp = new ArrayList();
			IDictionary allJson = ConfigManager.getInstance().getMiniJson("fuben");
			
			foreach(string key in allJson.Keys)
			{
				if(JsonUtil.getString(allJson[key],"type") != LanUtil.getValue("102620"))
					continue;
				
				if(key.Length < 3)//跳过充值可进入的副本
					continue;
				
				temp.Add(allJson[key]);
				
				(allJson[key] as IDictionary)["id"] = key;
			}
			
			draglist.setListData(temp);
		}

		public void changeFuben2(int id)
		{
			serverId = id;


			// For ids 28110 to 28140 the fourth digit minus one gives the grade: 28130 gives "3",
			// so grade 2.
			if (id >= 28110 && id <= 28140)
				grade = int.Parse (id.ToString ().Substring (3, 1)) - 1; ;
			// Non-leading members can see the difficulty but cannot click it.
			if (PlayerData.getInstance ().data.teamVo.hasTeam && !PlayerData.getInstance ().data.teamVo.isLeager) {
					btnNormal.gameObject.GetComponent<BoxCollider> ().enabled = false;
					btnDifficult.gameObject.GetComponent<BoxCollider> ().enabled = false;
					btnHell.gameObject.GetComponent<BoxCollider> ().enabled = false;
					btnNightmare.gameObject.GetComponent<BoxCollider> ().enabled = false;
			} 
			
			// Recording the server id here keeps the following onClick from sending the same
			// switch back.
			lastSelected = id;

			for(int i=0;i<draglist.listData.Count;i++)
			{
				if(JsonUtil.getInt(draglist.listData[i],"id") == id)
				{
					draglist.SelectedIndex = i;
					break;
				}
			}


			IDictionary allJson = ConfigManager.getInstance().getMiniJson("fuben");
			// Ids 241xx all use the name of 24110; others use the entry rounded down to hundreds,
			// e.g. 28130 reads "28100.name".
			if (id / 100 == 241)
				lblName.text = JsonUtil.getString (allJson, string.Format ("{0}.name",24110));
			else
				lblName.text = JsonUtil.getString (allJson, string.Format ("{0}.name", id/100*100));

			if(grade == 0){
				onClick(btnNormal.gameObject);
			}else if(grade == 1){
				onClick(btnDifficult.gameObject);
			}else if(grade == 2){
				onClick(btnHell.gameObject);
			}else if(grade == 3){
				onClick(btnNightmare.gameObject);
			}else if(grade == 4){
				onClick(btnNightmare.gameObject);

			}
		
		}

		/// <summary>
		/// 切换难度
		/// </summary>
		/// <param name="g">G.</param>
		private void onClick(GameObject g)
		{
			// A button click first resets grade to 0 so btnNormal maps to 0; with null, grade
			// keeps its value and the call only refreshes.
			if(g != null )
			{
				grade = 0;
			}

			if(g == btnDifficult.gameObject)
			{
				grade = 1;
			}
			else if(g == btnHell.gameObject)
			{
				grade = 2;
			}
			else if(g == btnNightmare.gameObject)
			{
				grade = 3;
			}
			//自己做队长或者个人组队时  显示可选难度
			BtnControl(grade);
			
			//如果当前没有组队 或者是队长时 可以自动显示出 副本难度不相同的奖励情况
			Dictionary<string,object> temp = null;
			
			// Solo players and leaders take rewards from myData; members take them from the config
			// entry for serverId, using the same 241xx rule as changeFuben2.
			if(PlayerData.getInstance().data.teamVo.hasTeam == false || ( PlayerData.getInstance().data.teamVo.hasTeam && PlayerData.getInstance().data.teamVo.isLeager))
				temp = myData;
			else
			{
				IDictionary allJson = ConfigManager.getInstance().getMiniJson("fuben");
				if (serverId / 100 == 241)
					temp = JsonUtil.getMiniObject (allJson, string.Format ("{0}",24110)) as Dictionary<string, object>;
				else
					temp = JsonUtil.getMiniObject (allJson, string.Format ("{0}", serverId/100*100)) as Dictionary<string, object>;
			}
			
			//根据各种难度显示 不同的奖励
			List<object> awardList;
			if(AIFuBenData.getInstance().fubenID != ""){
				awardList = new List<object>();
			} else {
				awardList = JsonUtil.getMiniObject(temp,"award." + grade) as List<object>;
			}
			
			int length = awardList.Count;
			
			for(int i = 0; i < length; i++)
			{
				ToolVO vo = new ToolVO();
				
				vo = MoreUtil.PackVo(JsonUtil.getString(awardList,i + ".id"));
				
				vo.bind = JsonUtil.getInt(awardList,i + ".bind");
				
				ToolImage image;
				// Existing ToolImage children are reused before new ones are created, so the grid
				// never holds more images than the largest reward list seen.
				if(i<awardPanel.transform.childCount)
					image = awardPanel.transform.GetChild(i).GetComponent<ToolImage>();
				else
					image = UICreate.create<ToolImage>(awardPanel);
				
				image.gameObject.SetActive(true);

				image.setSize(65,65);
				
				image.Value = vo;
				
				image.showItemCount = false;
				
				image.cellType = CellType.Cell_Prop;
				
				image.setLocation(i%3*85,-(i/3*75));
			}
			
			// Hides the surplus images from the end: with 6 children and 4 rewards, children 5 and
			// 4 are hidden.
			for(int i=awardPanel.transform.childCount;i>length;i--)
				awardPanel.transform.GetChild(i-1).gameObject.SetActive(false);

			// Nothing is sent before any dungeon has been chosen.
			if(lastSelected == 0 && grade == 0) 
				return;
			if(selectedId == 0)
				return;

			// 20800 adds grade*10 but jumps to 40 for grade 3 (20840). 281xx and 241xx add
			// (grade+1)*10 to the hundreds base: 28100 at grade 2 gives 28130. Other ids add
			// grade*10 to the hundreds base: 30105 at grade 1 gives 30110.
			int id = 0;
			if(selectedId == 20800)
			{
				if(grade==3)
					id = selectedId + (grade+1)*10;
				else
					id = selectedId + grade*10;
			}
			else
			if(selectedId / 100 == 281 || selectedId / 100 == 241)
				id =selectedId/100*100 + (grade+1)*10;
			else
				id =selectedId/100*100 + grade*10;
			// For an AI dungeon the id comes from the selected entry's "grade" list at index
			// grade, and the switch is sent without a level check.
			isAiFuben = AIFuBenData.getInstance().fubenID != "";
			if(isAiFuben){
				Dictionary<string,object> localdata = draglist.getSelectedValue() as Dictionary<string,object>;
				List<object> gradelist = localdata["grade"] as List<object>;
				id = int.Parse(gradelist[grade].ToString());
				if(lastSelected != id)
				{
					lastSelected = id;
					
					AppFacade.getInstance().SendNotification("sFubenSwitch" ,lastSelected);
				}
				awardPanel.GetComponent<UIGrid>().repositionNow = true;
			}else {
				// The switch is sent only if the player meets the selected entry's "lvl<grade+1>";
				// lastSelected stays unchanged otherwise, so a later click can retry.
				if(lastSelected != id)
				{
					int lvl = JsonUtil.getInt(draglist.getSelectedValue(),"lvl" + (grade+1));
					
					if(PlayerData.getInstance().data.lvl >= lvl)
					{
						lastSelected = id;
						
						AppFacade.getInstance().SendNotification("sFubenSwitch" ,lastSelected);
					}
				}
				awardPanel.GetComponent<UIGrid>().repositionNow = true;
			}
		}
		/// <summary>
		/// Does nothing before initUI has built the highlights; grade 4 shares the nightmare
		/// highlight.
		/// </summary>
		public void BtnControl(int i)
		{
			if(spriteNormal == null)
				return;
			
			spriteNormal.gameObject.SetActive(i == 0);
			
			spriteDifficult.gameObject.SetActive(i == 1);
			
			spriteHell.gameObject.SetActive(i == 2);
			spriteNightmare.gameObject.SetActive(i == 3||i == 4);
		}

		private void onRecruit(GameObject go)
		{
			AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("fuBenRecruit" , 0 , ModuleParam.ACTION_AUTO));
		}

		/// <summary>
		/// Sends the grade-specific id from myData's "grade.&lt;grade&gt;" together with a second
		/// value of 0.
		/// </summary>
		private void onStartFuben(GameObject go)
		{
			int fubenid =  0;
			
			AppFacade.getInstance().SendNotification("sFubenInto" , new List<int>(){JsonUtil.getInt(myData , "grade." + grade),fubenid});
		}
		
		private void onPrepare(GameObject go)
		{
			// updateState sets the text to 102622 while this player is not ready, so a click then
			// sends true; any other text sends false.
			if (btnPrepare.getText() == LanUtil.getValue("102622"))
				AppFacade.getInstance ().SendNotification ("sFubenPrepare", true);
			else
				AppFacade.getInstance ().SendNotification ("sFubenPrepare", false);
		}
		
		private void onExit(GameObject go)
		{
			// Leaves the team on the server, then closes the window.
			AppFacade.getInstance().SendNotification("sExitTeam");
			
			destroy();
		}
	
		private void dragChange(GameObject g)
		{
			Dictionary<string,object> entry = draglist.getSelectedValue() as Dictionary<string,object>;
			
			lblName.text = entry["name"].ToString();
			
			// Difficulty buttons appear only for entries with a "grade" key. Without it,
			// onClick(null) refreshes at the current grade. With it, the button for grades 0 to 3
			// is pressed again.
			bool hasGrade = JsonUtil.getString(entry,"grade")!=null;
			
			btnNormal.gameObject.SetActive(hasGrade);
			
			btnDifficult.gameObject.SetActive(hasGrade);

			btnHell.gameObject.SetActive(hasGrade);

			btnNightmare.gameObject.SetActive(hasGrade);

			if(hasGrade==false)
				onClick(null);

			else if(hasGrade == true){
				if(grade == 0){
					onClick(btnNormal.gameObject);
				}else if(grade == 1){
					onClick(btnDifficult.gameObject);
				}else if(grade == 2){
					onClick(btnHell.gameObject);
				}else if(grade == 3){
					onClick(btnNightmare.gameObject);
				}
			}

			count = 5;
		}
		
		private void check(){
			count--;

			if(count <= 0){
				AppFacade.getInstance().SendNotification("sFubenSwitch" ,selectedId);
				FrameTimerManager.getTimer("default").remove(check);
			}
		}


		public override void show()
		{
			base.show();

			// The mediator exists only after initUI; reopening re-registers it and repeats the
			// team info request logic from initUI.
			if(mediator!=null)
			{
				AppFacade.getInstance().RegisterMediator(mediator);
				
				if(!makeTeam || PlayerData.getInstance().data.teamVo.hasTeam == false|| (PlayerData.getInstance().data.teamVo.hasTeam && PlayerData.getInstance().data.teamVo.team_state != 2))
				{
					makeTeam = true;
					
					if(!PlayerData.getInstance().data.teamVo.hasTeam  || (PlayerData.getInstance().data.teamVo.hasTeam && PlayerData.getInstance().data.teamVo.isLeager))
					{
						AppFacade.getInstance().SendNotification("sFubenTeamInfo" ,selectedId);
					}
				}
				else
					AppFacade.getInstance().SendNotification("sFubenTeamInfo2");
			}
		}
		
		/// <summary>
		/// 更新整个组队界面 包含邀请按钮 开始(取消)组队按钮  三个格子的数据
		/// </summary>
		public void updateTeam ()
		{
			btnRecruit.gameObject.SetActive(PlayerData.getInstance().data.teamVo.isLeager);
			btnStart.gameObject.SetActive(PlayerData.getInstance().data.teamVo.isLeager);
			
			btnPrepare.gameObject.SetActive(!PlayerData.getInstance().data.teamVo.isLeager);
			btnExit.gameObject.SetActive(!PlayerData.getInstance().data.teamVo.isLeager);
			
			// A copy of the team's members, padded with nulls to the three cells; the team's own
			// list stays as the server sent it.
			List<TeamMemVo> list = new List<TeamMemVo>(PlayerData.getInstance().data.teamVo.mems);
			
			// One member gives two recruitable slots; the padding below lets all three cells be
			// set by index.
			canRecruitNum = 3 - list.Count;
			for(int i= list.Count; i<3; i ++)
				list.Add(null);
			
			member1.setValue(list[0]);
			
			member2.setValue(list[1]);
			
			member3.setValue(list[2]);
		}
		
		/// <summary>
		/// 修改组队界面中  可能有多个角色信息的ready状态 (本地能控制的只有写好ready状态给服务器  但是点击ready后的界面改变有服务器进行返回)
		/// </summary>
		/// <param name="data">Data.</param>
		public void updateState(Proto80100404 data)
		{
			//主要是没有界面时  组队界面没有销毁 导致上次角色留下的进度条条无回调而报错
			if(cellList==null)
				return;
			// For each ready entry, every cell holding that role id is updated, and this player's
			// own entry switches the prepare button text to 102621 when ready or to 102622 when
			// not, which onPrepare reads.
			int len = data.ready_info.Count;
			int cellLen = cellList.Count;
			for(int i = 0 ; i < len; i++){
				ProtoFBReadyInfo t = data.ready_info[i];
				for(int j = 0 ; j < cellLen ; j++){
					FuBenTeamCell tc = cellList[j];
					if(tc.data != null && (tc.data as TeamMemVo).id==t.role_id){
						tc.updateState(t.is_ready);
					}
				}
				if(t.role_id == PlayerData.getInstance().data.roleId){
					if(t.is_ready)
						btnPrepare.setText(LanUtil.getValue("102621"));
					else
						btnPrepare.setText(LanUtil.getValue("102622"));
				}
			}
		}
		
		/// <summary>
		/// 修改组队界面 中 的组队成员的剩余次数信息
		/// </summary>
		/// <param name="list">List.</param>
		public void setLeftTimes(List<ProtoFBUseTimes> list)
		{
			// Each server entry updates every cell whose member id matches its role_id; entries
			// for roles not shown are ignored.
			int len = list.Count;
			int cellLen = cellList.Count;
			for(int i = 0 ; i < len; i++){
				ProtoFBUseTimes t = list[i];
				for(int j = 0 ; j < cellLen; j ++){
					FuBenTeamCell tc = cellList[j];
					if(tc.data != null && (tc.data as TeamMemVo).id == t.role_id){
						tc.setLeftTimes(t);
					}
				}
			}
		}

		private void onRecruitAll(GameObject g)
		{
			AppFacade.getInstance().SendNotification("sFubenRecruitAll");

			// Sets the static deadline 30 ticks past the current tick, which CountDown turns into
			// remaining seconds.
			tick = GlobalVar.cur_tick + 30;
			
			CountDown ();
		}
		static int tick = 0;
		
		private int cdTime = 0;
		
		void CountDown()
		{
			// Shows the remaining ticks on the recruit button, disables it and starts OnCDTimer on
			// the default frame timer.
			cdTime = tick - GlobalVar.cur_tick;
			
			btnRecruit.enable = false;
			
			btnRecruit.setText(btnRecruit.getText()+"("+cdTime+")");
			
			FrameTimerManager.getTimer("default").add(1,0,OnCDTimer);		
		}
		
		void OnCDTimer()
		{
			// Counts down on each call: from 30 the text shows (29), then (28), and so on. Once
			// below 1, the plain label returns, the button is re-enabled and the timer callback
			// removes itself.
			cdTime --;
			
			if(cdTime < 1)
			{
				btnRecruit.setText(LanUtil.getValue("102398"));
				
				btnRecruit.enable = true;
				
				FrameTimerManager.getTimer("default").remove(OnCDTimer);
			}
			else
				btnRecruit.setText(LanUtil.getValue("102398")+"("+cdTime+")");
		}

		private int lastId = 0;


		public override void destroy()
		{
			//副本一出 魔塔必然显示
			if(MagicTowerWindow.Instance!=null)MagicTowerWindow.Instance.SetShow(true);

			FrameTimerManager.getTimer("default").remove(OnCDTimer);

			AIFuBenData.getInstance().fubenID = "";
			
			LoadManager.getInstance().removeResource(UrlManager.ModelPath("fubenTeam","uiatlas"));
			
			base.destroy();
			
			// Only a leader closing the window outside a dungeon resets makeTeam and notifies the
			// team with "sTeamerCloseWindow".
			if(PlayerData.getInstance().data.teamVo.isLeager)
			{
				if(FuBenUtil.isFuben()==false)
				{
					makeTeam = false;
					
					AppFacade.getInstance().SendNotification("sTeamerCloseWindow");
				}
			}
			
			instance = null;
			
			AppFacade.getInstance().RemoveMediator("FuBenTeamMediator");
		}

		/// <summary>
		/// Passes the same time value to every member cell.
		/// </summary>
		public void CountDownBtn(int time)
		{
			int len = cellList.Count;
			for(int i = 0 ; i < len ;i++){
				FuBenTeamCell tc = cellList[i];
				tc.ChangeBtnColor(time);
			}
		}

	}
}
