/*
 * Builds a scrolling window of fuben entries. OnStart loads an atlas, and initUI then creates the
 * DragList, a grade panel with four FubenGradeInfoCell tabs and action buttons, sends "sFubenList"
 * and registers FuBenListMediator. setFubenList merges each server ProtoScriptInfo into the
 * "fuben" config dictionaries, splits the unlocked entries into singleList and doubleList with
 * per-entry tip flags in tip_dic, and gives one list to the DragList. After layout, Complete or
 * OnRepe calls SelectID, and onSelectChange opens the grade panel under the chosen cell by
 * shifting later cells down, tracked by now_state and index_cell. The challenge and mop-up buttons
 * act on the static select_data and grade, and destroy releases the atlases and the mediator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
using Proto;

public class FuBenListWindow : Window {
	
	/// <summary>
	/// Vertical distance in pixels that cells below the selected one move down to make room for the
	/// grade panel; the panel's own background is 128 high.
	/// </summary>
	private int newbgheight = 135;
	/// <summary>
	/// Config dictionaries of unlocked entries whose "type" equals the localized single value;
	/// doubleList holds the rest, except the four ids that have their own panels.
	/// </summary>
	private List<object> singleList = new List<object>();
	private List<object> doubleList = new List<object>();
	/// <summary>
	/// True while the grade panel is open under a cell and the cells after it are shifted down by
	/// newbgheight.
	/// </summary>
	private bool now_state = false;
	/// <summary>
	/// Row index of the cell the grade panel is open under, used to undo or move the shift on the
	/// next selection.
	/// </summary>
	private int index_cell = 0;
	/// <summary>
	/// Keys "single" and "double" map to tip flags; Refresh reads flag i for cell i, so each flag
	/// list must be at least as long as the cell list.
	/// </summary>
	private Dictionary<string,List<bool>> tip_dic = new Dictionary<string,List<bool>>();
	/// <summary>
	/// True for an entry whose "left" count is above zero, appended in the order entries are added
	/// in setFubenList.
	/// </summary>
	private List<bool> single_b = new List<bool>();
	private List<bool> double_b = new List<bool>();
	private bool single_all = false;
	private bool double_all = false;
	/// <summary>
	/// 99999999 means no preselected entry; other values are matched by id/100, so 20510 selects
	/// the cell with id 20500.
	/// </summary>
	public static int SelectFuBenId = 99999999;
	FuBenListMediator mediator;
	
	private FubenGradeInfoCell grade1;
	private FubenGradeInfoCell grade2;
	private FubenGradeInfoCell grade3;
	private FubenGradeInfoCell grade4;
	private GameObject gradePanel;
	private GameObject lblLink;
	public static int depth=0;
	
	private Button btnMopup;
	private Button btnExchange;
	private Button corRankBtn;
	/// <summary>
	/// Index 0 to 3 of the chosen grade tab, read by the challenge and mop-up handlers and copied
	/// into FuBenTeamWindow.grade.
	/// </summary>
	public static int grade = 0;
	
	/// <summary>
	/// Chooses which list and which tip_dic entry the selection and tip code works on.
	/// </summary>
	private bool is_single = true;
	
	/// <summary>
	/// Makes SelectID run Check only on its first call.
	/// </summary>
	private bool first = true;
	
	/// <summary>
	/// Cleared to keep the window open after a challenge click; reset to true at the end of each
	/// click.
	/// </summary>
	private bool is_destroy=true;
	
	private FuBenListDrag awardList;
	
	private DragList fubenList;
	
	private DragonDenPanel dragonDenPanel;
	
	private DemonPanel demonPanel;
	
	private BuryGodPanel burygodPanel;
	
	private FiveElementsPanel fiveTrialPanel;
	
	private UIAtlas atlas;
	
	private UILabel lblpower;
	
	private UISprite newbg;
	
	protected override void OnStart () {
		
		// When the Single function is open, Double is opened as well. The atlas is removed from
		// the loader and then requested again, and initUI runs as the load callback.
		setSize (978, 510);
		name="fuBenList";
		if(MainWinUtil.IsOpenedFunction(FubenConfig.Single))
			MainWinUtil.OpenFunction(FubenConfig.Double);
		
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("fubenAtlas","uiatlas"));
		
		LoadManager.getInstance().LoadModuleResource(UrlManager.ModuleAtlasPath("fubenAtlas","","uiatlas").Replace("?",""),initUI);
		
		// The parent offset is applied 0.1 seconds later; Complete later moves the parent to x 57.
		Invoke("setLocation", 0.1f);
	}
	
	private void setLocation()
	{
		transform.parent.localPosition = new Vector3(47, 0);
	}
	
	private void initUI(LoadParam param)
	{
		atlas = param.uiatlas;
		// Without a loaded atlas texture nothing is built and no list request is sent.
		if(atlas == null || atlas.texture == null)
			return;
		UISprite tex = UICreate.createUISprite(imageContain.gameObject,"defaultBaseboard1",499, -329);    //底边
		tex.name = "bottomBg1";
		tex.SetDimensions(920,480);
		tex.depth = -1;
		
		
		lblLink = UICreate.createGameObject(content);
		
		fubenList = new DragList(gameObject,new Vector4(0,-150,928,460), DragList.Horizontal);
		fubenList.setCell<FuBenListCell>(164,928,1,1,0f,0);
		fubenList.setLocation(500,-177,-1);
		fubenList.setBarVisible(false);
		fubenList.depth = getParentDepth() + 1;
		// Complete runs once the list finishes, which is where the first selection happens.
		fubenList.onComplete = Complete;
		fubenList.autoShowAndHideEffect(100,20,0);
		depth = getParentDepth() + 1;
		//创建章节难度选择进度条
		gradePanel = UICreate.createGameObject(fubenList.myDragScrollList);
		// The grade panel starts parked far to the left at (-1104,-133), the same spot
		// GoToPosition uses when it hides the panel.
		gradePanel.transform.localPosition = new Vector3(-1104,-133,0);
		grade1 = UICreate.create<FubenGradeInfoCell>(gradePanel,-307,-56);
		grade1.title = LanUtil.getValue("102375");
		grade2 = UICreate.create<FubenGradeInfoCell>(gradePanel,-160,-56);
		grade2.title = LanUtil.getValue("102376");
		grade3 = UICreate.create<FubenGradeInfoCell>(gradePanel,-13,-56);
		grade3.title = LanUtil.getValue("102377");
		grade4 = UICreate.create<FubenGradeInfoCell>(gradePanel,134,-56);
		grade4.title = LanUtil.getValue("110528");
		grade1.atlas = grade2.atlas = grade3.atlas = grade4.atlas = atlas;
		// All four tabs share one callback; onGradeChange tells them apart by comparing
		// gameObjects.
		grade1.onChange = grade2.onChange = grade3.onChange = grade4.onChange = onGradeChange;
		//创建副本按钮
		
		btnMopup = UICreate.createButton(gradePanel,LanUtil.getValue("102380"),302,-26,119,52,24);
		btnMopup.onClick = onMopup;
		btnMopup.setDepth(2);
		btnMopup.effectStyle(UILabel.Effect.None,Color.white);
		
		btnExchange = UICreate.createButton(gradePanel,LanUtil.getValue("102381"),302,-86,119,52,24);
		btnExchange.onClick = onExchallenge;
		btnExchange.setDepth(2);
		btnExchange.effectStyle(UILabel.Effect.None,Color.white);
		
		newbg = UICreate.createUISprite(gradePanel,"defaultBaseboard4",0, 0);
		newbg.SetDimensions(808, 128);
		newbg.gameObject.transform.localPosition = new Vector3(0,-55,0);
		newbg.type = UISprite.Type.Sliced;
		newbg.depth = -1;
		
		if(NewBieUtil.IsGuiding())
		{
			// During a guide the preselected id comes from curGuideFun, which int.Parse requires
			// to be a plain integer.
			SelectFuBenId = int.Parse(NewBieUtil.curGuideFun);
			FuBenUtil.isGuiding = true;
		}
		GameObject tabGo = new GameObject();
		buttonList = tabGo.AddComponent<ButtonList>();
		tabGo.layer = content.layer;
		tabGo.transform.parent = content.transform;
		buttonList.setLocation(-129,-75,0);
		// Tab setup failures are swallowed so the rest of the window still builds.
		try {
			buttonList.setType(4,FubenConfig.Single);
			buttonList.setSelected();
		}catch(Exception){}
		
		AppFacade.getInstance().SendNotification("sFubenList");
		// Registered under the name "FuBenListMediator", the same name destroy removes.
		mediator = new FuBenListMediator("FuBenListMediator",this);
		AppFacade.getInstance().RegisterMediator(mediator);
	}
	
	/// <summary>
	/// Runs as the tile list's onReposition callback when Complete found a pending preselection. It
	/// selects that entry, springs the list back to y 0, redraws tips, then clears the callback so
	/// it fires only once and resets SelectFuBenId to the sentinel.
	/// </summary>
	public void OnRepe()
	{
		if(NewBieUtil.IsGuiding())
		{
			SelectFuBenId = int.Parse(NewBieUtil.curGuideFun);
			NewBieUtil.ShowGuiding(btnExchange,NewBieUtil.GuideOver,1,0.7f);
		}
		SelectID(SelectFuBenId);
		
		SpringPanel.Begin(fubenList.myDragScrollList.gameObject,new Vector3(fubenList.myDragScrollList.transform.localPosition.x,0,fubenList.myDragScrollList.transform.localPosition.z),15);
		Refresh();
		fubenList.getTileList.onReposition = null;
		SelectFuBenId = 99999999;
	}
	
	//移除特效
	public void CleanEffect()
	{
		if(fubenList.getTileList!= null)
		{
			for(int i= 0;i<fubenList.getTileList.cellList.Count;i++)
			{
				// Each cell is cast with as, so every cell in the list must be a FuBenListCell.
				FuBenListCell temp= fubenList.getTileList.cellList[i] as FuBenListCell;
				temp.CleanItemEffect();
			}
		}
	}

	private ButtonList buttonList;

	/// <summary>
	/// The four special types hide the regular list and background and show their own panel, which
	/// is created on first use at (499,-291) and reused afterwards. Single and Double close the
	/// grade panel and reset now_state and index_cell before swapping list data, so the next
	/// selection starts from unshifted cells.
	/// </summary>
	public void setType(string type)
	{
		fubenList.SetActive(type != FubenConfig.multiple && type != FubenConfig.Demon && type != FubenConfig.Five && type != FubenConfig.BuryGod);
		imageContain.SetActive(type != FubenConfig.multiple && type != FubenConfig.Demon && type != FubenConfig.Five && type != FubenConfig.BuryGod);
        if (dragonDenPanel != null) dragonDenPanel.gameObject.SetActive(type == FubenConfig.multiple);
        if(demonPanel != null) demonPanel.gameObject.SetActive(type == FubenConfig.Demon);
        if(burygodPanel != null) burygodPanel.gameObject.SetActive(type == FubenConfig.BuryGod);
        if(fiveTrialPanel != null) fiveTrialPanel.gameObject.SetActive(type == FubenConfig.Five);
        if (type == FubenConfig.multiple)
        {
            // Opening the multiple tab drops tip status 1058 and hides that tab's tip.
            TipsIconVo.tipsStatue.Remove(1058);
			buttonList.GetTab(FubenConfig.multiple).ShowTips(false);
			if(dragonDenPanel == null)
				dragonDenPanel = UICreate.create<DragonDenPanel>(gameObject,499,-291);
        }
		if(type == FubenConfig.Demon)
		{
			if(demonPanel == null)
				demonPanel = UICreate.create<DemonPanel>(gameObject,499,-291);
		}
		if(type == FubenConfig.BuryGod)
		{
			if(burygodPanel == null)
				burygodPanel = UICreate.create<BuryGodPanel>(gameObject,499,-291);
		}
		if(type == FubenConfig.Five)
		{
			if(fiveTrialPanel == null)
				fiveTrialPanel = UICreate.create<FiveElementsPanel>(gameObject,499,-291);
		}
        if (type == FubenConfig.Single)
        {
            GoToPosition(null, false);
            now_state = false;
            index_cell = 0;
            is_single = true;
            try
            {
                buttonList.GetTab(FubenConfig.Single).ShowTips(false);
            }
            catch (Exception)
            { 
               
            }
            CleanEffect();
            fubenList.setListData(singleList);
        }
        else if (type == FubenConfig.Double)
		{
			GoToPosition(null,false);
			now_state = false;
			index_cell = 0;
			is_single = false;
			try
			{
				buttonList.GetTab(FubenConfig.Double).ShowTips(false);	
			}
			catch(Exception)
			{

			}
            CleanEffect();
            fubenList.setListData(doubleList);
        }
		try {
			buttonList.setType(4,type);
			buttonList.setSelected();
		}catch(Exception) {
			
		}
	}
	
	/// <summary>
	/// Fills the config dictionaries in place with server data, then builds the two lists and picks
	/// the tab to show.
	/// </summary>
	public void setFubenList(Proto.Proto50400918 msg)
	{
		List<object> fubenBeanList = new List<object>();
		
		Dictionary<string, object> miniFubenVO = ConfigManager.getInstance().getMiniJson("fuben");
		FuBenUtil.strength = msg.curr_strength;
		FuBenUtil.left_strength_buy = msg.left_buy_times;
		
		int len = msg.script_list.Count;
		for(int i=0;i<len;i++)
		{
			ProtoScriptInfo info = msg.script_list[i];
			// An entry whose own id is a config key stores its ProtoScriptInfo under that id, e.g.
			// entry "20500" gets ["20500"] = info; 20300 keeps its config "left" values.
			string key = info.script_sort.ToString();
			if(miniFubenVO.ContainsKey(key))
			{
				if(info.script_sort != 20300)
				{
					(miniFubenVO[key] as Dictionary<string, object>)["left"] = info.left_times;
					(miniFubenVO[key] as Dictionary<string, object>)["left_buy_times"] = info.left_buy_times;
				}
				(miniFubenVO[key] as Dictionary<string, object>)[key] = info;
			}
			else
			{
				// Higher grade ids are found under a base id 10, 20 or 30 lower, tried in that
				// order; e.g. 20520 is not a key, 20510 is not either, so it is stored under
				// "20520" inside entry "20500".
				if(miniFubenVO.ContainsKey((info.script_sort - 10).ToString()))
				{
					(miniFubenVO[(info.script_sort - 10).ToString()] as Dictionary<string, object>)[key] = info;
				}
				else if(miniFubenVO.ContainsKey((info.script_sort - 20).ToString()))
				{
					(miniFubenVO[(info.script_sort - 20).ToString()] as Dictionary<string, object>)[key] = info;
				}else if(miniFubenVO.ContainsKey((info.script_sort - 30).ToString()))
				{
					(miniFubenVO[(info.script_sort - 30).ToString()] as Dictionary<string, object>)[key] = info;
				}
			}
			
			// The fourth grades of 20500, 20100 and 20800 sit at +40 instead of +30, so they are
			// attached explicitly; onSelectChange and onMopup read them with the same +40 offset.
			if(info.script_sort == 20540)
				(miniFubenVO["20500"] as Dictionary<string,object>)["20540"] = info;
			
			if(info.script_sort == 20140)
				(miniFubenVO["20100"] as Dictionary<string,object>)["20140"] = info;
			
			if(info.script_sort == 20840)
				(miniFubenVO["20800"] as Dictionary<string,object>)["20840"] = info;
		}
		
		if(singleList.Count != 0)
			singleList.Clear();
		if(doubleList.Count != 0)
			doubleList.Clear();
		// Ids in AI_FUBEN_LIST are skipped. Because && binds tighter than ||, 20300 is always
		// skipped, and any other entry is skipped when the server reports is_open of 0 or less.
		foreach(string fubenKey in miniFubenVO.Keys)
		{
			if(AIFuBenUtil.AI_FUBEN_LIST.IndexOf(int.Parse(fubenKey)) != -1)
				continue;
			(miniFubenVO[fubenKey] as IDictionary)["id"] = fubenKey;
			object script = JsonUtil.getMiniObject(miniFubenVO,fubenKey+"."+fubenKey);
			if(script != null && (script as ProtoScriptInfo).is_open <= 0
			   	||fubenKey == "20300")
			{
				continue;
			}
			// Only entries whose lvl1 is at or below the player level are listed; "lvl1" must be
			// present and numeric.
			if(int.Parse((miniFubenVO[fubenKey] as IDictionary)["lvl1"].ToString()) <= PlayerData.getInstance().data.lvl)
			{
				fubenBeanList.Add(miniFubenVO[fubenKey]);
			  if((miniFubenVO[fubenKey] as IDictionary)["type"].Equals(LanUtil.getValue("110539")))
			   {
					singleList.Add(miniFubenVO[fubenKey]);
					if(Convert.ToInt32((miniFubenVO[fubenKey] as IDictionary)["left"]) > 0)
						single_b.Add(true);
					else
						single_b.Add(false);
			   }
			   else
			   {
					// These four ids get no row in the double list but still add a flag to
					// double_b.
					if(fubenKey != "22000" && fubenKey != "23000" && fubenKey != "24000" && fubenKey != "24110")
						doubleList.Add(miniFubenVO[fubenKey]);
					// A preselected id whose hundreds match this non-single entry switches the
					// window to the double side, e.g. SelectFuBenId 22010 matches key 22000.
					if(Convert.ToInt32(fubenKey)/100 == SelectFuBenId/100)
					    is_single = false;
					if(Convert.ToInt32((miniFubenVO[fubenKey] as IDictionary)["left"]) > 0)
						double_b.Add(true);		
					else
						double_b.Add(false);
			   }
			}
		}
		// While a special panel is showing, the method returns before tip_dic and the list data
		// are set.
		if(dragonDenPanel != null && dragonDenPanel.gameObject.activeSelf) return;
        if(demonPanel != null && demonPanel.gameObject.activeSelf) return;
        if(burygodPanel != null && burygodPanel.gameObject.activeSelf) return;
        if(fiveTrialPanel != null && fiveTrialPanel.gameObject.activeSelf) return;
		// Dictionary.Add throws when the key already exists.
		tip_dic.Add("single",single_b);
		tip_dic.Add("double",double_b);
		if(is_single)
		{
			fubenList.setListData(singleList);
			try {
				buttonList.setType(4,FubenConfig.Single);
				buttonList.setSelected();
			}catch(Exception){}			
		}
		else
		{
            fubenList.setListData(doubleList);
			try {
				// A preselection of one of the four panel ids opens that panel's tab; any other
				// preselection stays on Double.
				if(SelectFuBenId == 22000)
				{
					buttonList.setType(4,FubenConfig.multiple);
					setType(FubenConfig.multiple);
				}
				else if(SelectFuBenId == 23000)
				{
					buttonList.setType(4,FubenConfig.Demon);
					setType(FubenConfig.Demon);
				}
				else if(SelectFuBenId == 24110)
				{
					buttonList.setType(4,FubenConfig.BuryGod);
					setType(FubenConfig.BuryGod);
				}
				else if(SelectFuBenId == 24000)
				{
					buttonList.setType(4,FubenConfig.Five);
					setType(FubenConfig.Five);
				}
				else
				{
					buttonList.setType(4,FubenConfig.Double);
				}
				
				buttonList.setSelected();
			}catch(Exception){}
		}
		fubenList.refresh();
	}
	
	/// <summary>
	/// With no preselection the first cell is selected at once; otherwise the selection waits until
	/// the tile list repositions, via OnRepe.
	/// </summary>
	public void Complete(GameObject go)
	{
		transform.parent.transform.localPosition = new Vector3(57,0,0);
		if(SelectFuBenId == 99999999)
		{
			SelectID(SelectFuBenId);
			
			SpringPanel.Begin(fubenList.myDragScrollList.gameObject,new Vector3(fubenList.myDragScrollList.transform.localPosition.x,0,fubenList.myDragScrollList.transform.localPosition.z),15);
			Refresh();
		}
		else
		{
			fubenList.getTileList.onReposition = OnRepe;
		}
	}
	
	private FuBenListCell item_slelect;
	public static object select_data;
	public static object addSelectData;
	
	private TileList tempTileList;
	//选中某条副本
	private void SelectID(int id)
	{
		// Check reads both tip_dic keys, so setFubenList must have filled tip_dic first.
		if(first)
		{
			Check();
			first = false;
		}
		if(id == 99999999)
		{
			tempTileList = fubenList.getTileList;
			item_slelect = tempTileList.cellList[0] as FuBenListCell;
			item_slelect.Select(true,0);
		}
		else
		{
			int select_index = -1;
			tempTileList = fubenList.getTileList;
			item_slelect = tempTileList.cellList[0] as FuBenListCell;
			for(int i = 0;i<tempTileList.cellList.Count; i++)
			{
				item_slelect = tempTileList.cellList[i] as FuBenListCell;
				if(System.Convert.ToInt32(item_slelect.id)/100 == id/100)
				{
					select_index = i;
					select_data = item_slelect.my_data;
				}
			}
			GoToPosition(null,false);
			FuBenListCell.selectgame = "cell00" + select_index.ToString();
			Invoke("click",0.1f);
		}	
	}
	
	private void click()
	{
		AppFacade.getInstance().SendNotification("sClickFuben",select_data);
	}
	
	//选中难度
	private void onGradeChange(GameObject g)
	{
		int id = JsonUtil.getInt(select_data,"id");
		
		grade = 0;
		
		if(grade1.gameObject == g)
		{
			grade = 0;
		}
		if(grade2.gameObject == g)
		{
			grade = 1;
		}
		if(grade3.gameObject == g)
		{
			grade = 2;
		}
		if(grade4.gameObject == g)
		{
			grade = 3;
		}
		item_slelect.Select(true,grade);
		AudioUtil.playClickBtnSound();
	}
	
	//选中变化
	public void onSelectChange(object data)
	{
		int index = 0;
		select_data = data;
		grade = 0;
		// Grade tabs are shown only for entries that have a "grade" field.
		bool state = JsonUtil.getString(data,"grade") != null;
		grade1.gameObject.SetActive(state);
		grade2.gameObject.SetActive(state);
		grade3.gameObject.SetActive(state);
		grade4.gameObject.SetActive(state);
		lblLink.gameObject.SetActive(JsonUtil.getMiniObject(data,"skill") != null);
		showOrHideFubenCorRankBtn(JsonUtil.getString(data,"name"));
		
		// Mop-up shows only for entries of the type matching localized value 102383 with id above
		// 20001; the exchange button's text, size and position follow the same type test.
		btnMopup.gameObject.SetActive(JsonUtil.getString(data,"type") == LanUtil.getValue("102383")
									  && JsonUtil.getInt(data,"id") > 20001);
		if(JsonUtil.getString(data,"type") == LanUtil.getValue("102383"))
		{
			btnExchange.setText(LanUtil.getValue("102381"));
			btnExchange.setSize(119,52);
			btnExchange.transform.localPosition = new Vector2(302, -86);
		}
		else
		{
			btnExchange.setText(LanUtil.getValue("102384"));
			btnExchange.setSize(120,60);
			btnExchange.transform.localPosition = new Vector2(302, -56);
		}
		
		if(state)
		{
			
			int id = JsonUtil.getInt(data,"id");
			
			// Grade data comes from keys id, id+10, id+20 and id+30, or id+40 for the three
			// entries handled in setFubenList; e.g. 20500 reads 20500, 20510, 20520 and 20540.
			grade1.setData(JsonUtil.getMiniObject(data,id.ToString()) as ProtoScriptInfo);
			grade2.setData(JsonUtil.getMiniObject(data,(id+10).ToString()) as ProtoScriptInfo);
			grade3.setData(JsonUtil.getMiniObject(data,(id+20).ToString()) as ProtoScriptInfo);
			if(id == 20500 || id == 20100 || id == 20800)
				grade4.setData(JsonUtil.getMiniObject(data,(id+40).ToString()) as ProtoScriptInfo);
			else
				grade4.setData(JsonUtil.getMiniObject(data,(id+30).ToString()) as ProtoScriptInfo);
			
			grade1.setLvl(JsonUtil.getInt(data,"lvl1"));
			grade2.setLvl(JsonUtil.getInt(data,"lvl2"));
			grade3.setLvl(JsonUtil.getInt(data,"lvl3"));
			grade4.setLvl(JsonUtil.getInt(data,"lvl4"));
			grade1.onClick(null);
			// index ends as the last grade whose level requirement the player meets; each test is
			// independent, so at level 50 with lvl1..lvl4 of 10, 30, 60, 40 the result is 3.
			if(PlayerData.getInstance().data.lvl >= JsonUtil.getInt(data,"lvl1"))
				index = 0;
			if(PlayerData.getInstance().data.lvl >= JsonUtil.getInt(data,"lvl2"))
				index = 1;
			if(PlayerData.getInstance().data.lvl >= JsonUtil.getInt(data,"lvl3"))
				index = 2;
			if(PlayerData.getInstance().data.lvl >= JsonUtil.getInt(data,"lvl4"))
				index = 3;
			switch(index)
			{
				case 0:
					grade1.onClick(null);
					break;
				case 1:
					grade2.onClick(null);
					break;
				case 2:
					grade3.onClick(null);
					break;
				case 3:
					grade4.onClick(null);
					break;
			}
		}
		if(!grade4.gameObject.activeSelf)
		{
			gradePanel.transform.localPosition = new Vector3(105,0,0);
		}else{
			
			gradePanel.transform.localPosition = Vector3.zero;
		}
		
		// Every cell except the one named FuBenListCell.selectgame is deselected; rr becomes that
		// cell's row, or stays 0 when no name matches.
		tempTileList = fubenList.getTileList;
		FuBenListCell ppp;
		FuBenListCell item_laster = tempTileList.cellList[0] as FuBenListCell;
		int rr = 0;
		
		for(int i = 0;i<tempTileList.cellList.Count; i++)
		{
			ppp = tempTileList.cellList[i] as FuBenListCell;
			if(ppp.gameObject.name != FuBenListCell.selectgame)
				ppp.Select(false,0);
			else
				{
				ppp.Select(true,0);
				item_laster = ppp;
				
				rr = i;
			}
		}
		// Nothing open yet: cells after rr move down by newbgheight and the panel opens under row
		// rr.
		if(!now_state)
		{
			for(int i = rr+1;i<tempTileList.cellList.Count;i++)
			{
				ppp = tempTileList.cellList[i] as FuBenListCell;
				ppp.gameObject.transform.localPosition += new Vector3(0 , -newbgheight,0);
			}
			FuBenListCell item_selecter =  tempTileList.cellList[rr] as FuBenListCell;
			GoToPosition(item_selecter,true);
			
			now_state = true;
		}
		else
		{
			// Reselecting the same cell closes the panel: cells after rr move back up and the list
			// may spring toward the end.
			if(item_laster == item_slelect)
			{
				for(int i = rr + 1;i<tempTileList.cellList.Count;i++)
				{
					ppp = tempTileList.cellList[i] as FuBenListCell;
					ppp.gameObject.transform.localPosition += new Vector3(0 , newbgheight,0);
				}
				now_state = false;
				GoToPosition(null,false);		
				JudgeLast(rr);	
			}
			else
			{	
				// Moving the panel to a lower row: cells index_cell+1 through rr lose their shift;
				// e.g. open at 1, click 4 moves rows 2, 3 and 4 up, and rows 5 onward stay down.
				if(rr > index_cell)
				{
					for(int i = index_cell + 1;i<rr+1;i++)
					{
						ppp = tempTileList.cellList[i] as FuBenListCell;
						ppp.gameObject.transform.localPosition += new Vector3(0 , newbgheight,0);
					}
					FuBenListCell item_selecter =  tempTileList.cellList[rr] as FuBenListCell;
					GoToPosition(item_selecter,true);
				}
				else
				{
					// Moving the panel to a higher row: cells rr+1 through index_cell gain the
					// shift; e.g. open at 4, click 1 moves rows 2, 3 and 4 down.
					for(int i = rr + 1;i<index_cell+1;i++)
					{
						ppp = tempTileList.cellList[i] as FuBenListCell;
						ppp.gameObject.transform.localPosition -=  new Vector3(0 , newbgheight ,0);
					}
					FuBenListCell item_selecter =  tempTileList.cellList[rr] as FuBenListCell;
					GoToPosition(item_selecter,true);
				}
				now_state = true;
				
			}
		}
		// With a special panel showing, tip flags, index_cell and item_slelect are left unchanged.
		if(dragonDenPanel != null && dragonDenPanel.gameObject.activeSelf) return;
        if(demonPanel != null && demonPanel.gameObject.activeSelf) return;
        if(fiveTrialPanel != null && fiveTrialPanel.gameObject.activeSelf) return;
		List<bool> temp_b;
		if(is_single)
			temp_b = tip_dic["single"];
		else
			temp_b = tip_dic["double"];
		// Viewing an entry clears its tip flag; the same list is then stored back under its key.
		temp_b[rr] = false;
		if(is_single)
		{
			tip_dic.Remove("single");
			tip_dic["single"] = temp_b;
		}
		else
		{
			tip_dic.Remove("double");
			tip_dic["double"] = temp_b;
		} 
		
		Refresh();
		// Stored for the next call, where item_slelect decides whether the same cell was clicked
		// and index_cell bounds the rows to move.
		item_slelect = item_laster;
		index_cell = rr;
		AudioUtil.playClickBtnSound();
		item_slelect.Select(true,index);		
	}
	
	//检查是否需要提示
	public void Check()
	{
		bool is_b = false;
		List<bool> b_temp = tip_dic["single"];
		
		for(int i = 0; i<b_temp.Count; i++)
		{
			if(b_temp[i])
				is_b = true;
		}
		single_all = is_b;
		is_b = false;
		
		b_temp = tip_dic["double"];
		for(int i = 0; i<b_temp.Count; i++)
		{
			if(b_temp[i])
				is_b = true;
		}
		double_all = is_b;
		try {
			buttonList.GetTab(FubenConfig.Single).ShowTips(single_all);	
			buttonList.GetTab(FubenConfig.Double).ShowTips(double_all);
			if(MainWinUtil.isOpenDragonDen)
				buttonList.GetTab(FubenConfig.multiple).ShowTips(TipsIconVo.tipsStatue.ContainsKey(1058));
        } catch (Exception) {
			
		}
		
	}
	
	//刷新副本列表提示
	public void Refresh()
	{
		List<bool> b_temp;
		if(is_single)
			b_temp = tip_dic["single"];
		else
			b_temp = tip_dic["double"];
		tempTileList = fubenList.getTileList;
		if(tempTileList.cellList == null || tempTileList.cellList.Count == 0)
			return;
		FuBenListCell item = tempTileList.cellList[0] as FuBenListCell;
		for(int i = 0;i<tempTileList.cellList.Count;i++)
		{
			item = tempTileList.cellList[i] as FuBenListCell;
			item.showTip(b_temp[i]);			
		}		
	}
	
	/// <summary>
	/// Calls addTimes on every cell whose id string equals the given id.
	/// </summary>
	public void onTimeResult(int id)
	{
		tempTileList = fubenList.getTileList;
		FuBenListCell item = tempTileList.cellList[0] as FuBenListCell;
		tempTileList = fubenList.getTileList;
		for(int i = 0;i<tempTileList.cellList.Count;i++)
		{
			item = tempTileList.cellList[i] as FuBenListCell;
			if(item.id == id.ToString())
			{
				item.addTimes();	
			}
		}
	}
	
	
	
	/**展示或者隐藏副本军团排行榜按钮*/
	private void showOrHideFubenCorRankBtn(String str)
	{
		// The corps rank button is created on the grade panel the first time an entry with the
		// localized name 102393 is selected, then only shown or hidden.
		if(str == LanUtil.getValue("102393"))
		{
			if(corRankBtn == null)
			{
				corRankBtn = UICreate.createButton(gradePanel, LanUtil.getValue("102382"), 522, -95, 104, 52, 24);
				corRankBtn.onClick = onCorRankClick;
			}
			corRankBtn.gameObject.SetActive(true);
		}
		else
		{
			if(corRankBtn != null)
				corRankBtn.gameObject.SetActive(false);
		}
	}
	
	/**军团排行榜按钮点击*/
	private void onCorRankClick(GameObject go)
	{
		AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("corFubenRank",1));
	}
	
	
	
	//最后一关移动到顶部
	public void JudgeLast(int index_cell1)
	{
		// When the panel closes on one of the last two rows of a list with at least three cells,
		// the list springs to 152*(count-3); e.g. 5 cells gives y 304.
		if((index_cell1 == tempTileList.cellList.Count - 1 || index_cell1 == tempTileList.cellList.Count - 2) && tempTileList.cellList.Count >= 3)
		{
			SpringPanel.Begin(fubenList.myDragScrollList.gameObject,new Vector3(fubenList.myDragScrollList.transform.localPosition.x,152*(tempTileList.cellList.Count - 3),fubenList.myDragScrollList.transform.localPosition.z),15);
		}
	}
	
	//背景位置更改
	public void GoToPosition(FuBenListCell cell,bool b)
	{
		// Open places the panel 96 below the cell on the cell's layer, and the list is raised to
		// at least -259 minus the panel y; e.g. a cell at y -456 puts the panel at -552, so a list
		// at y 100 springs to 293. Close hides the panel and parks it.
		if(b)
		{
			gradePanel.gameObject.SetActive(true);
			gradePanel.transform.localPosition = new Vector3(0,-96) + cell.gameObject.transform.localPosition;
			gradePanel.layer = cell.gameObject.layer;
			float myHEIGHT = -259 - gradePanel.transform.localPosition.y;
			if(fubenList.myDragScrollList.gameObject.transform.localPosition.y < myHEIGHT)
			{
				SpringPanel.Begin(fubenList.myDragScrollList.gameObject,new Vector3(fubenList.myDragScrollList.transform.localPosition.x,myHEIGHT,fubenList.myDragScrollList.transform.localPosition.z),15);
			}
		}
		else
		{
			gradePanel.gameObject.SetActive(false);
			gradePanel.transform.localPosition = new Vector3(-1104,-133,0);
		}
	}
	
	//挑战密室
	private void onExchallenge(GameObject go)
	{
		// A selected cell with no left count sends 100 as the third value of the challenge
		// request.
		int left_time = 0;
		if(item_slelect.getLeft() == 0)
			left_time = 100;
		if(JsonUtil.getInt(select_data,"left") == 0)
			OperateAlert.getInstance().show("副本次数不足");
	    int id = JsonUtil.getInt(select_data,"id");
		int capacity = JsonUtil.getInt(select_data,"capacity");
		// Free bag slots from getEmpty must be at least the entry's "capacity".
		if(getEmpty() < capacity){
			OperateAlert.getInstance().show(string.Format(LanUtil.getValue("102385"),capacity));
		}else{
			// A team leader clears the AI fuben id, so the AI team branch below is skipped for
			// leaders.
			if(PlayerData.getInstance().data.teamVo != null && PlayerData.getInstance().data.teamVo.isLeager)
			{
				AIFuBenData.getInstance().fubenID = "";
			}
			// Ids 20001, 1 and 20300 have their own entry notifications instead of the generic
			// challenge.
			if(id == 20001)
			{
				AppFacade.getInstance().SendNotification("sEnterGameCor");
			}
			else if(id == 1)
			{
				AppFacade.getInstance().SendNotification("sEnterDragonRoad");
			}else if(id == 20300)
			{
				AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("fuBenZhanYao",0));
			}else{
				if(JsonUtil.getString(select_data,"grade") != null)
				{
					// Graded entries without a visible mop-up button go through the team window.
					if(!btnMopup.gameObject.activeSelf)
					{
						FuBenTeamWindow.selectedId = id;
						FuBenTeamWindow.grade = grade;
						if(AIFuBenData.getInstance().fubenID != "")//世界Boss只有普通。无需选择难度
						{
							// The fourth character of the AI fuben id minus 4 is passed on, e.g. a
							// '5' gives 1.
							string diff = AIFuBenData.getInstance().fubenID.Substring(3, 1);
							AIFuBenUtil.openAIFuBenTeam(int.Parse(diff) - 4);
						}
						else
						{
							int maxLvlIndex = GetIndex();
							// A grade above the highest unlocked one is refused; the team window
							// path returns without the click sound or destroy.
							if(grade > maxLvlIndex)
							{
								OperateAlert.getInstance().show("等级不足");
								return;
							}
							FuBenTeamWindow.myData = select_data as Dictionary<string,object>;
							FuBenTeamWindow.grade = grade;
							AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("fuBenTeam",0));
							return;
						}
					}
					else if(JsonUtil.getInt(select_data,string.Format("lvl{0}",grade+1)) > PlayerData.getInstance().data.lvl)
					{
						OperateAlert.getInstance().show(LanUtil.getValue("110540"));
						is_destroy = false;
					}else{
						// Graded challenges send the id stored at path "grade.N" for the chosen
						// grade, e.g. "grade.2", followed by 0 and left_time.
						AppFacade.getInstance().SendNotification("sExchallengeFuben",new List<int>(){JsonUtil.getInt(select_data,"grade."+grade),0,left_time});
					}
				}
				else
				{
					AppFacade.getInstance().SendNotification("sExchallengeFuben",new List<int>(){id,0,left_time});
				}
			}
			AudioUtil.playClickBtnSound();
			
			// Zero left count or a failed level check keeps the window open; is_destroy is then
			// reset for the next click.
			if(JsonUtil.getInt(select_data,"left") == 0)
				is_destroy = false;
			if(is_destroy)
				destroy();
			is_destroy = true;
		}
	}
	
	/// <summary>
	/// Same rule as the index in onSelectChange: the last grade whose lvlN is at or below the
	/// player level, 0 when none is.
	/// </summary>
	private int GetIndex()
	{
		int maxLvlIndex = 0;
		if(PlayerData.getInstance().data.lvl >= JsonUtil.getInt(select_data,"lvl1"))
				maxLvlIndex = 0;
		if(PlayerData.getInstance().data.lvl >= JsonUtil.getInt(select_data,"lvl2"))
			maxLvlIndex = 1;
		if(PlayerData.getInstance().data.lvl >= JsonUtil.getInt(select_data,"lvl3"))
			maxLvlIndex = 2;
		if(PlayerData.getInstance().data.lvl >= JsonUtil.getInt(select_data,"lvl4"))
			maxLvlIndex = 3;
		return maxLvlIndex;
	}
	
	//扫荡副本
	private void onMopup(GameObject go)
	{
		int id = JsonUtil.getInt(select_data,"id");
		if(JsonUtil.getInt(select_data,"left") == 0)
		{
			OperateAlert.getInstance().show(LanUtil.getValue("102386"));
		}
		else{
			
			int temp_id;
			ProtoScriptInfo data;
			// For the three +40 entries, grade 3 gives 20530, 20130 or 20830, so the data is read
			// at id+40 instead; e.g. 20500 at grade 3 reads 20540.
			if(id + grade * 10 == 20530 || id + grade * 10 == 20130 || id + grade * 10 == 20830)
			{
				temp_id = id + (grade+1)*10;
				
				  data = JsonUtil.getMiniObject(select_data,temp_id.ToString()) as ProtoScriptInfo;
			}
			else{
				 data = JsonUtil.getMiniObject(select_data,(id + grade*10).ToString()) as ProtoScriptInfo;
			}
			
			// Mop-up needs at least 2 free slots, 3 stars with the grade passed, and vipType of at
			// least 101 or level of at least 1045; each failed check shows its own alert.
			if(PackListUtil.getInstance().packCounts - PackListUtil.getInstance().currCounts < 2){
				OperateAlert.getInstance().show( LanUtil.getValue("110541"));
			}else if(data.star_level < 3 || data.is_pass == 0){
				OperateAlert.getInstance().show( LanUtil.getValue("102387"));
			}else if(PlayerData.getInstance().data.vipType < 101 && PlayerData.getInstance().data.lvl < 1045){
				OperateAlert.getInstance().show( LanUtil.getValue("110542"));
			}else{
				int capacity = JsonUtil.getInt(select_data,"capacity2");
			    string str = "";
				string name = JsonUtil.getString(select_data,"name");
				if(grade == 0)
					str = LanUtil.getValue("110543");
				if(grade == 1)
					str = LanUtil.getValue("110544");
				if(grade == 2)
					str = LanUtil.getValue("110545");
				if(grade == 3)
					str = LanUtil.getValue("110546");
				
				MyAlert.cancelEnable = true; 
				MyAlert.OK_STR = LanUtil.getValue("102391");
				MyAlert.CANCEL_STR = LanUtil.getValue("102392");
				
				// The confirm dialog names the entry and the grade text, and its confirm action is
				// mopup.
				MyAlert.getInstance().showWindow(LanUtil.getValue("102395")+name+str+"？",mopup,"");
			}
		}
	}
	
	private void mopup()
	{
		int id = JsonUtil.getInt(select_data,"id");
		
		int temp_id;
		ProtoScriptInfo data;
		if(id + grade * 10 == 20530 || id + grade * 10 == 20130 || id + grade * 10 == 20830)
		{
			temp_id = id + (grade+1)*10;
			
			 data = JsonUtil.getMiniObject(select_data,temp_id.ToString()) as ProtoScriptInfo;
		}
		else{
			 data = JsonUtil.getMiniObject(select_data,(id + grade*10).ToString()) as ProtoScriptInfo;
		}
		
		// The mop-up window gets the entry id, or the "grade.N" id for graded entries, then this
		// window closes.
		FuBenMopupWindow.selectedId = JsonUtil.getInt(select_data,"id");
		if(JsonUtil.getString(select_data,"grade") != null)
		{
			FuBenMopupWindow.selectedId = JsonUtil.getInt(select_data,"grade."+grade);
		}
		AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("fuBenMopup",0));
		AudioUtil.playClickBtnSound();
		destroy();
	}
	
	//计算空位
	private int getEmpty()
	{
		// Empty slots are null entries in the first page's table plus the slots beyond the table's
		// size; e.g. 40 slots, 30 table entries with 5 null gives 5+40-30 = 15.
		int count = PackListUtil.getInstance().packCounts;
		int pl = 0;
		Hashtable packListData = PackListUtil.getInstance().getDataProvides(0);
		for(int i=0;i<packListData.Count;i++){
			if(packListData[i] == null)
				pl++;
		}
		return pl+count-packListData.Count;
	}
	
	//打开副本指南
	private void onOpenDesc(GameObject go)
	{
		// The popup is attached to the main UI object, not to this window.
		FubenDescPopup fubenPopup = UICreate.create<FubenDescPopup>(DataUtils.getMainUIGo,0,0);
		fubenPopup.show();
		fubenPopup.setData(select_data as Dictionary<string,object>);
	}
	
	public override void show()
	{   
		base.show();
	}
	
	/// <summary>
	/// Cell effects are cleared, both atlases are removed from the loader, the preselection is
	/// reset and the mediator is removed; the atlas texture is unloaded last, only when an atlas
	/// was loaded.
	/// </summary>
	public override void destroy()
	{
		if(fubenList != null)
			CleanEffect();
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("fubenAtlas","uiatlas"));
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("extraFuben","uiatlas"));
		base.destroy ();
		SelectFuBenId = 99999999;
		AppFacade.getInstance().RemoveMediator("FuBenListMediator");
		if(atlas != null)
			Resources.UnloadAsset(atlas.texture);
	}
	
	private void dispose()
	{
		Resources.UnloadAsset(atlas.texture);
	}
}
