/*
 * Shows a crafting panel with recipe-type tabs on the left, a scrolling recipe list on the right,
 * and up to four material cells around a product preview in the middle. OnStart registers
 * CompoundMediator, reads section "4" of IntensifyConfig, builds the widgets in InitUI and
 * requests the default type's recipes. The reply comes back through rGetCompoundInfo, which turns
 * each item into a CompoundData and fills the list. UpdateItems, given a selected CompoundData,
 * sets clickData and effectName; the craft buttons send "sCompoundItem" for clickData, and
 * rCompoundItem then refreshes counts and tab hints and plays effects that RemoveEffect later
 * destroys.
 */
using AssemblyCSharp;
using Proto;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CompoundWindow : Window
{
	private ButtonList buttonList;
	private UISprite bgSprite;
	private UISprite midLeftBg;
	private UISprite middleBg;
	private UISprite rightBg;

	/// <summary>
	/// 强化的配置文件解析出来以后的config, 显示类型按钮
	/// </summary>
	private Dictionary<string, object> config;

	/// <summary>
	/// 我写这个 CustomInlayButton的目的是为了解决按钮每个场景state不一样，直接写在prefab里面就一个状态，那么就是在场景加载一次
	/// 永久保存为第一个state的状态，而我写CustomInlayButton就是为了解决重新进入场景，每次都去调用NGUI的方法来重置按钮应该有的状态
	/// </summary>
	private CustomInlayButton btn;

	/// <summary>
	/// 类型按钮列表
	/// </summary>
	private List<CustomInlayButton> btnList;
	/// <summary>
	/// Set only by defalutClick, and only while it is still null, so the default tab is highlighted
	/// just once per window.
	/// </summary>
	private CustomInlayButton lastTypeBtn;	
	private ToolImage previewImage;
	private UIAtlasSimpleBg itemsBg;
	private UILabel previewLabel;
	private UILabel nameLabel;
	private UILabel materialLabel;
	private Button compoundBtn;
	private Button oneKeyBtn;
	/// <summary>
	/// Shows either listData or the filtered canHandleList, depending on whether checkBox is
	/// selected.
	/// </summary>
	private DragList dragList;
	/// <summary>
	/// Every CompoundData from the last rGetCompoundInfo, in server order; with the filter off, its
	/// indexes match the drag list cells, which rCompoundItem relies on.
	/// </summary>
	private List<object> listData;
	/// <summary>
	/// A single reused instance that GetCanHandleList clears and refills, so every earlier result
	/// it returned changes with it.
	/// </summary>
	private List<object> canHandleList;
	private CheckBox checkBox;
	/// <summary>
	/// Static, so it is shared across instances; it is reset to null on every tab or filter change
	/// and cleaned in destroy.
	/// </summary>
	public static CompoundItemCell selectCell;

	//格子的专属模板
	private ToolImage needImage;

	/// <summary>
	/// 需要四个道具格子时候的坐标
	/// </summary>
	private int [,]posArray1 = new int [4,2] 
		{
			{300, -356},
			{300, -113},
			{570, -113},
			{570, -356}
		};
	/// <summary>
	/// 需要三个道具格子时候的坐标
	/// </summary>
	private int [,]posArray2 = new int [3,2]
		{
			{322, -320},
			{435, -113},
			{548, -320}
		};
	/// <summary>
	/// 需要两个道具格子时候的坐标
	/// </summary>
	private int [,]posArray3 = new int [2,2]
		{
			{270, -245},
			{600, -245}
		};
	/// <summary>
	/// The four material cells are created once and reused; UpdateItems moves them to posArray1,
	/// posArray2 or posArray3 and hides the ones a recipe does not use.
	/// </summary>
	private List<ToolImage> needList;

	/// <summary>
	/// 打开这个面板所需的默认等级
	/// </summary>
	public static int openLevel = 30;
	/// <summary>
	/// 默认显示的类型的static变量(材料合成)
	/// </summary>
	public static int defaultType = 0;

	/// <summary>
	/// 当前显示的第一个类型
	/// </summary>
	private int type;

	/// <summary>
	/// 当前点击的条目
	/// </summary>
	private CompoundData clickData;
	private UIEffect compEffect;
	private UIEffect chenggongEffect;

	/// <summary>
	/// 页签数组
	/// </summary>
	private List<object> typeList;

	/// <summary>
	/// 当前包含可以合成物品的页签
	/// </summary>
	private List<string> showTipsList;
	private UILabel goForge;
	/// <summary>
	/// Set by UpdateItems according to the layout chosen and read by rCompoundItem, so the effect
	/// played matches the last recipe shown.
	/// </summary>
	private string effectName;
	protected override void OnStart()
	{
		base.OnStart();		
		// The mediator is registered before the requests below are sent, and destroy removes it by
		// name.
		AppFacade.getInstance().RegisterMediator(new CompoundMediator(this));
		config = JsonUtil.getMiniObject(IntensifyConfig.getConfig(), "4") as Dictionary<string, object>;
		typeList = JsonUtil.getMiniObject(config, "type") as List<object>;
		// Read from the config key "<defaultType>.type"; OnTypeBtnClick and defalutClick later
		// overwrite it with a tab's id.
		type = JsonUtil.getInt(config, defaultType + ".type");
		this.setSize(978,510);
		btnList = new List<CustomInlayButton>();
		listData = new List<object>();
		needList = new List<ToolImage>();
		canHandleList = new List<object>();
		InitUI();
		AppFacade.getInstance().SendNotification("sGetCompoundInfo", Convert.ToInt32(typeList[defaultType]));		
		AppFacade.getInstance().SendNotification("sGodRingInfo");
	}
	private void InitUI()
	{
		GameObject tab = new GameObject();
		this.buttonList = tab.AddComponent<ButtonList>();
		tab.name = "ButtonList";
		tab.layer = base.content.layer;
		tab.transform.parent = base.content.transform;
		this.buttonList.setType(6, "CompoundWindow");

		// Depths 0 to 2 stack the backgrounds under the cells, labels and buttons, which use
		// depths 3 to 5.
		this.bgSprite = UICreate.createUISprite(base.content, "defaultBaseboard10", 578, -280, null, null);
		this.bgSprite.SetDimensions(765, 468);
		this.bgSprite.name = "bgSprite";
		this.bgSprite.depth = 0;

		this.midLeftBg = UICreate.createUISprite(base.content, "defaultBaseboard12", 435, -280, null);
		this.midLeftBg.SetDimensions(452, 450);
		this.midLeftBg.name = "midLeftBg";
		this.midLeftBg.depth = 1;

		this.middleBg = UICreate.createUISprite(base.content, "defaultBaseboard6", 435, -234, null);
		this.middleBg.SetDimensions(429, 336);
		this.middleBg.name = "middleBg";
		this.middleBg.depth = 2;

		this.rightBg = UICreate.createUISprite(base.content, "defaultBaseboard11", 811, -280, null);
		this.rightBg.SetDimensions(282, 446);
		this.rightBg.name = "rightBg";
		this.rightBg.depth = 1;

		int len = typeList.Count;
		for (int i = 0; i < len; i++) 
		{
			int id = Convert.ToInt32(typeList[i]);
			// Types 117 and 119 get no tab unless the matching MainWinUtil flag is set. The y
			// position still uses i, so a skipped type leaves a 70-unit gap (i=0 → -80, i=2 →
			// -220).
			if (id == 117 && !MainWinUtil.isOpenGodRing)
				continue;
			if (id == 119 && !MainWinUtil.isOpenPiFeng)
				continue;
			// The button name is the type id as a string; OnTypeBtnClick parses it back and
			// SetTypeTips matches it against typeList.
			btn = UICreate.createCustomInlayButton
				(base.content, id.ToString(), "btnNormal", 
					"btnSelect", "", 114, -80 - 70 * i, 
					OnTypeBtnClick, "compound");
			btn.fontSize = 24;
			btn.setText(JsonUtil.getString(config, id + ".name"), true);
			btn.setSize(155, 60);
			btn.setDepth(5);
			btn.setTextlabelColor(Color.white);
			btn.isChangeState = true;
			btn.setTextlabelPosition (new Vector3 (-1,-1));
			btnList.Add(btn);
		}

		goForge = UICreate.createYellowLabel(content,LanUtil.getValue (107409) ,0,0,100,30,20);
		goForge.name = "goForge";
		goForge.pivot = UIWidget.Pivot.Center;
		goForge.transform.localPosition = new Vector3(80,-510);
		goForge.gameObject.AddComponent<HreflLabel>();
		goForge.depth = 3;

		//创建四个材料格子
		for (int i = 0; i < 4; i++) 
		{
			tab = new GameObject();
			needImage = tab.AddComponent<ToolImage>();
			tab.name = "need_" + i;
			tab.transform.parent = base.content.transform;			
			needImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
			needImage.setPackImageDepth(4);
			needImage.isCountLabelShow = false;
			needImage.cellType = PackUtil.PACK_CELL_TYPE_12;
			needImage.setLocation(posArray1[i,0], posArray1[i,1], 0);
			needList.Add(needImage);
		}		

		// Centered at 435,-234, the same point as middleBg and previewImage.
		this.itemsBg = UICreate.createUIAtlasSimpleBg(base.content, UrlManager.ModuleAtlasPath("compound", "itemsBg", "uiatlas"), 435, -234, 363, 363);
		this.itemsBg.setDepth(2);

		this.previewLabel = UICreate.createLabel(base.content, LanUtil.getValue (100504), 415, -186, 100, 30, 20);
		this.previewLabel.depth = 3;
		this.previewLabel.fontSize = 20;
		this.previewLabel.name = "previewLabel";
		tab = new GameObject();
		this.previewImage = tab.AddComponent<ToolImage>();
		tab.name = "toolImage";
		tab.transform.parent = base.content.transform;
		this.previewImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
		this.previewImage.setLocation(435, -234, 0);
		this.previewImage.setPackImageDepth(4);
		this.previewImage.cellType = PackUtil.PACK_CELL_TYPE_12;
		this.previewImage.showItemCount = false;

		this.nameLabel = UICreate.createLabel(base.content, "", 0, 0, 100, 30, 20);
		this.nameLabel.depth = 3;
		this.nameLabel.pivot = UIWidget.Pivot.Center;
		this.nameLabel.name = "nameLabel";
		this.nameLabel.fontSize = 22;
		this.nameLabel.transform.localPosition = new Vector3(430 + 10, -291 - 14, 0);

		this.materialLabel = UICreate.createLabel(base.content, "", 0, 0, 100, 30, 20);
		this.materialLabel.depth = 3;
		this.materialLabel.fontSize = 22;			
		this.materialLabel.pivot = UIWidget.Pivot.Center;
		this.materialLabel.name = "materialLabel";
		this.materialLabel.transform.localPosition = new Vector3(430 + 10, -376 - 14 - 30, 0);

		// Both craft buttons share OnCompoundClick, which tells them apart only by the GameObject
		// name "oneKeyBtn", so these names must stay as they are.
		this.compoundBtn = UICreate.createButton (base.content, LanUtil.getValue (107400), 312, -468, 120, 60, 24);
		this.compoundBtn.setDepth(3);
		this.compoundBtn.name = "compoundBtn";
		this.compoundBtn.onClick = OnCompoundClick;

		this.oneKeyBtn = UICreate.createButton (base.content, LanUtil.getValue (107408), 556, -468, 120, 60, 24);
		this.oneKeyBtn.setDepth(3);
		this.oneKeyBtn.name = "oneKeyBtn";
		this.oneKeyBtn.onClick = OnCompoundClick;

		this.dragList = new DragList(base.content, new Vector4(81, -153, 280, 404), DragList.Horizontal, "dragList");
		this.dragList.setCell<CompoundItemCell>(110, 275, 1, 1, 83.0f, 0);
		this.dragList.setLocation(728, -108, 0);
		this.dragList.setBarVisible(false);
		this.dragList.depth = this.getParentDepth() + 1;

		checkBox = UICreate.createCheckBox(content,LanUtil.getValue (107405),695,-480);
		checkBox.name = "checkBox";				
		// Delegate.Combine appends onBoxChange to any handler already attached instead of
		// replacing it.
		this.checkBox.onStateChange = (UICheckbox.OnStateChange)Delegate.Combine(this.checkBox.onStateChange, new UICheckbox.OnStateChange(this.onBoxChange));
		checkBox.fontSize = 18;

		//设置页签小人提示
		SetTypeTips ();
	}

	/// <summary>
	/// 珍品箱复选框监听
	/// </summary>
	/// <param name="state">If set to <c>true</c> state.</param>
	private void onBoxChange(bool state)
	{				
		// A filter change drops the selection, and the list is emptied before it is refilled.
		selectCell = null;
		dragList.setListData (new List<object>());
		if (state) 
		{						
			// GetCanHandleList recomputes each entry's count from the bag, so the filter reflects
			// the current inventory.
			dragList.setListData (GetCanHandleList ());						
		}
		else
		{		
						
			dragList.setListData (listData);			
		}
	}

	/// <summary>
	/// 点击合成、一键合成按钮
	/// </summary>
	/// <param name="go">Go.</param>
	private void OnCompoundClick(GameObject go)
	{
		// With no recipe selected, nothing is sent.
		if (clickData == null)
			return;

		Hashtable data = new Hashtable();
		data["type"] = clickData.type;
		data["id"] = clickData.id;		
        data["payType"] = 2;
		// One-key crafting asks for clickData.count, the full multiple from GetCompoundCounts,
		// while the other button asks for 1.
		if (go.name == "oneKeyBtn")
			data["amount"] = clickData.count;
		else 
			data["amount"] = 1;

		// A count of 0 is raised to 1, so a request is still sent even when materials are short.
		if (Convert.ToInt32 (data["amount"]) < 1)
			data["amount"] = 1;

		AppFacade.getInstance().SendNotification("sCompoundItem", data);							
	}
		
	/// <summary>
	/// Only the clicked tab is highlighted. The type id is parsed from the button name and sent as
	/// the new request.
	/// </summary>
	private void OnTypeBtnClick(GameObject go)
	{
		selectCell = null;
		foreach (CustomInlayButton item in btnList)
		{
			Debug.Log (item.currentBtnState );
			if (go.name == item.name)
			{
				item.showClickState();
			}
			else item.showNormalState();
		}
		type = int.Parse(go.name);
		AppFacade.getInstance().SendNotification("sGetCompoundInfo", type);
	}

	/// <summary>
	/// Clears the selection, cells, labels and list, rebuilds listData from the reply, and then
	/// applies the checkbox filter.
	/// </summary>
	internal void rGetCompoundInfo(Proto51401601 msg)
	{
		// defalutClick runs 0.15 seconds later, after this reply has been handled.
		base.Invoke ("defalutClick", 0.15f);				
		listData.Clear();
		clickData = null;

		for (int i = 0; i < needList.Count; i++) 
		{
			needList [i].Value = null;
		}
		this.previewImage.Value = null;		
		this.materialLabel.text = "";
		this.nameLabel.text = "";
		dragList.setListData (new List<object>());

		for (int i = 0; i < msg.item_list.Count; i++) 
		{			
			CompoundData item = new CompoundData ();
			item.id = msg.item_list[i].item_id;			
			item.bind = msg.item_list[i].bind_status;
			// Every entry takes the reply's shop_type, and rCompoundItem compares that value with
			// the current type.
			item.type = msg.shop_type ;
			for (int j = 0; j < msg.item_list[i].need_item.Count; j++) {
				ProtoPairObj need = msg.item_list [i].need_item [j];
				item.needItem.Add (need);
			}
			// The multiple is taken from the bag at the time the reply arrives; GetCanHandleList
			// and rCompoundItem recompute it later.
			item.count = GetCompoundCounts (item.needItem );
			listData.Add(item);
		}	

		if (this.checkBox.Selected)
		{						
			dragList.setListData (GetCanHandleList ());		
		}
		else
		{		
			dragList.setListData (listData);	
		}
			
		//新手指引，直接显示链接
		if (NewBieUtil.IsGuiding ("CompoundWindow"))
		{
            NewBieUtil.ShowGuiding(compoundBtn, NewBieUtil.GuideOver, 1, 0.01f);
		}
	}

	/// <summary>
	///  返回当前可以合成的列表
	/// </summary>
	/// <returns>当前可以合成的列表</returns>
	private List<object> GetCanHandleList()
	{
		// Recomputes count on the listData entries themselves, then keeps only those with count >
		// 0.
		canHandleList.Clear ();
		for (int i = 0; i < listData.Count; i++) 
		{
			CompoundData data = listData[i]as CompoundData ;
			data.count = GetCompoundCounts (data.needItem );
			if (data.count > 0)
				canHandleList.Add (data);

		}
		return canHandleList;		
	}

	/// <summary>
	/// Once lastTypeBtn has been set, later calls do nothing, so a tab the user has switched to is
	/// not overridden.
	/// </summary>
	private void defalutClick()
	{
		if (lastTypeBtn == null )
		{
			lastTypeBtn = btnList[defaultType];			
			type = int.Parse(lastTypeBtn.name);
			lastTypeBtn.showClickState();
		}
	}
		
	/// <summary>
	/// 更新合成材料面板
	/// </summary>
	/// <param name="body">Body.</param>
	internal void UpdateItems(object body)
	{	
		int i;
		// A null body clears the preview, names and cells without changing clickData.
		if (body == null)
		{
			for (i = 0; i < needList.Count; i++) 
			{
				needList [i].Value = null;				
			}
			this.previewImage.Value = null;		
			this.materialLabel.text = "";
			this.nameLabel.text = "";
		}
		else
		{
			for (i = 0; i < needList.Count; i++) 
			{				
				// All cells are hidden first; only those this recipe uses are shown again below.
				needList [i].gameObject.SetActive (false);
			}			
			this.materialLabel.text = "";
			clickData = body as CompoundData;
			ToolVO vo = MoreUtil.getVoById(clickData.id.ToString());
			vo.bind = clickData.bind;
			this.previewImage.Value = vo;
			this.nameLabel.text = ToolUtil.getItemNameWithColor(vo);
			// count is the number of distinct materials. One material uses an obj_value-based
			// layout, three use posArray2 and four use posArray1. Any other count places no cells
			// and appears only in materialLabel.
			int count = clickData.needItem.Count;
			materialLabel.text += LanUtil.getValue(107407);
			for (i = 0; i < count; i++)
			{				
				int needNum = 0;
				ToolVO needVo = PackListUtil.getInstance().getVoInBag(clickData.needItem[i].obj_id.ToString());
				// Ids in GodRingUtil.godRingIdList count one more than the bag holds and are shown
				// as bound, matching the +1 in GetCompoundCounts and IsHasCanHandle.
				if (GodRingUtil.godRingIdList.Contains (clickData.needItem[i].obj_id))
				{	
					needVo.counts += 1;
					needVo.bind = ToolUtil.BINDED;										
				}
				// needNum is what is still owned while the loop hands a share to each cell.
				needNum = needVo.counts;
				//针对部分物品需要X个成功率攒在一起形成的组合做出的改变

				//时装成功率是3，请求到达是3个，但只显示1张图片。

				//若本身需求值是3，3最多，显示3张图片								//----------时装
				//若本身需求值是4，4最多，显示4张图片								//----------时装
				//若本身需求值是是6，3是余数(4*1 + 3*2) ，最多显示4张图片			//----------时装
				//若本身需求值是是12，3是余数(4*3 + 3 * 0)，最多显示4张图片		//----------时装

				//若本身需求值是2，显示两张图片									//----------坐骑

				//显示定制格子的数目
				if(count == 1)
				{					
					// Branches are tested in order: any multiple of 3 (including 12) takes three
					// cells, then multiples of 4, then exactly 2. A value such as 1 or 5 matches
					// none, so no cell is shown.
					for (int j = 0; j < clickData.needItem[i].obj_value; j++) 
					{
						//时装所需的个数是3 - 特定位置
						if (clickData.needItem[i].obj_value == 3 || clickData.needItem[i].obj_value % 3 == 0) 
						{							
							needList [j%3].setLocation (posArray2 [j%3 ,0], posArray2 [j%3 ,1],0);
							needList [j%3].Value = needVo;
							// Example: obj_value 6 with 3 owned gives a share of 2. Cell 0 shows
							// 3/2 and needNum drops to 1, then cells 1 and 2 each show 1/2.
							if (needNum < clickData.needItem[i].obj_value/3)
								needList [j%3].SetNeedCount (needNum, clickData.needItem[i].obj_value/3);
							else 
							{
								needList [j%3].SetNeedCount (needVo.counts , clickData.needItem[i].obj_value/3);								
								needNum-=clickData.needItem[i].obj_value/3;
							}
							effectName = "GUI_comp_3pic";
							needList [j].gameObject.SetActive (true);
                            //两行数据5心需求会出现显示3排的问题，进一步判断
                            if (!(j < 2))
                            {
                                // Stops after the third cell, so the loop never places more than
                                // three cells.
                                break;
                            }
						}
						//时装所需的个数是4
						else if (clickData.needItem[i].obj_value == 4 || clickData.needItem[i].obj_value % 4 == 0) 
						{
							needList [j%4].setLocation (posArray1 [j%4 ,0], posArray1 [j%4 ,1],0);
							needList [j%4].Value = needVo;
							if (needNum < clickData.needItem[i].obj_value/4)
								needList [j%4].SetNeedCount (needNum, clickData.needItem[i].obj_value/4);
							else 
							{
								needList [j%4].SetNeedCount (needVo.counts , clickData.needItem[i].obj_value/4);								
								needNum-=clickData.needItem[i].obj_value/4;
							}
							effectName = "GUI_comp";
							needList [j].gameObject.SetActive (true);
							//两行数据5心需求会出现显示3排的问题，进一步判断
							if (!(j < 3))
							{
								// Stops after the fourth cell.
								break;
							}
						}
						//坐骑所需的个数是2
						else if (clickData.needItem[i].obj_value == 2) 
						{
							needList [j%2].setLocation (posArray3 [j%2 ,0], posArray3 [j%2 ,1],0);
							needList [j%2].Value = needVo;
							if (needNum < clickData.needItem[i].obj_value/2)
								needList [j%2].SetNeedCount (needNum, clickData.needItem[i].obj_value/2);
							else 
							{
								needList [j%2].SetNeedCount (needVo.counts , clickData.needItem[i].obj_value/2);								
								needNum-=clickData.needItem[i].obj_value/2;
							}
							effectName = "GUI_comp_2pic";
							needList [j].gameObject.SetActive (true);
                            //两行数据5心需求会出现显示3排的问题，进一步判断
                            if (!(j < 1))
                            {
                                // Stops after the second cell.
                                break;
                            }
						}
					}					
				}
				//显示三个格子（定制格子接口）
				else if (count == 3) 
				{
					effectName = "GUI_comp_3pic";					
					needList [i].setLocation (posArray2 [i, 0], posArray2 [i, 1], 0);
					needList [i].Value = needVo;					 
					needList [i].SetNeedCount (needVo.counts, clickData.needItem[i].obj_value);
					needList [i].gameObject.SetActive (true);
				}
				//显示四个格子（定制格子接口）
				else if (count == 4)
				{
					effectName = "GUI_comp";
					needList [i].setLocation (posArray1 [i, 0], posArray1 [i, 1], 0);
					needList [i].Value = needVo;
					needList[i].SetNeedCount (needVo.counts, clickData.needItem[i].obj_value);
					needList [i].gameObject.SetActive (true);
				}
				// Appends "name x value" for each material, with a line break after the second
				// one.
				materialLabel.text += LanUtil.StringProfile(ToolUtil.getItemNameWithColor(needVo), "x", clickData.needItem[i].obj_value.ToString(), "  ");
				if(i == 1)
					materialLabel.text += "\n";
			}
		}

	}

	internal void rCompoundItem(object body)
	{		
		Hashtable data = body as Hashtable;
		// The list is refreshed only if the reply is for the tab currently shown; the hints and
		// effects below run in every case.
		if (type == Convert.ToInt32 (data["type"]))
		{			
			if (checkBox.Selected)
			{
				dragList.setListData (GetCanHandleList ());
				// Once nothing is left to craft under the filter, the material panel is cleared.
				if(GetCanHandleList ().Count <1)
					UpdateItems(null);
			}
			else 
			{
				for (int i = 0; i < listData.Count; i++) 
				{
					CompoundData item = listData[i]as CompoundData;
					item.count = GetCompoundCounts (item.needItem );
					// Counts are updated in place and written into the existing cells by index, so
					// the list keeps its order.
					dragList.getTileList.cellList[i].setValue(item);
				}
			}
		}
		SetTypeTips ();
		// Any effect still running from an earlier craft is destroyed before the new ones are
		// created.
		RemoveEffect ();
		// effectName stays null until UpdateItems has laid out a recipe; only the layout effect
		// depends on it.
		if (!string.IsNullOrEmpty (effectName))
		{
			compEffect = UICreate.createEffect (content, UrlManager.ModelPath (effectName, "effects/equipEffect"),
				445, -235, 0);
			//将转盘物品切换到不同大小的按钮上的时候，改变大按钮的动效模型坐标和缩放，已达到贴合的作用
			if(effectName.Equals("GUI_comp_2pic"))
			{
				compEffect.transform.localPosition = new Vector3(440,-247,0);
				compEffect.transform.localScale = new Vector3 (1.1f,1f,1f);
			}
			else if (effectName.Equals("GUI_comp_3pic"))
			{
				compEffect.transform.localPosition = new Vector3(442,-238,0);
				compEffect.transform.localScale = new Vector3 (0.92f,0.97f,1f);
			}
			else
			{
				compEffect.transform.localPosition = new Vector3(445,-247,0);
				compEffect.transform.localScale = UnityEngine.Vector3.one;
			}
		}

		chenggongEffect = UICreate.createEffect (content, UrlManager.ModelPath ("GUI_heCheng_chenggongZITI" , "effects/equipEffect"),
			440 , -240, 0);

		// RemoveEffect is scheduled through FrameTimerManager with arguments 125 and 1.
		FrameTimerManager.getInstance ().add (125, 1, RemoveEffect);
	}

	/// <summary>
	/// Each field is set to null after it is destroyed, so calls from the timer, rCompoundItem and
	/// destroy can overlap.
	/// </summary>
	private void RemoveEffect()
	{	
		if (compEffect != null)
        {
			Destroy(compEffect.gameObject);
            compEffect = null;
        }
		if (chenggongEffect != null) 
        {
			Destroy(chenggongEffect.gameObject);
            chenggongEffect = null;
        }
	}
	/// <summary>
	/// 取得能合成的倍数
	/// </summary>
	/// <returns>The compound counts.</returns>
	/// <param name="needItem">Need item.</param>
	private int GetCompoundCounts(List<ProtoPairObj> needItem)
	{
		// Returns the minimum over all materials of (owned + god ring bonus) / obj_value, using
		// integer division. For example, 7 owned with 3 needed gives 2, and 1 owned with 1 needed
		// gives 1, so the result is 1. An empty list returns 999999.
		int count = 999999;
		int len = needItem.Count;

		for (int i = 0; i < len; i++) 
		{
			int needCount = PackListUtil.getInstance ().getVoInBag (needItem[i].obj_id.ToString()).counts;
			if (GodRingUtil.godRingIdList.Contains (needItem[i].obj_id))
				needCount++;
			needCount = needCount / needItem [i].obj_value;
			if (needCount < count)
				count = needCount;
		}
		return count;
	}

	/// <summary>
	/// 设置页签小人提示
	/// </summary>
	/// <returns>The type tips.</returns>
	private void SetTypeTips()
	{	
		// For each type, every config key except "name" gives its element 0 as an [id, value]
		// pair. A tab gets a hint when IsHasCanHandle accepts those pairs.
		showTipsList = new List<string>();
		Dictionary<string,object> itemObejct;
		List<ProtoPairObj> itemList;
		for (int i = 0; i < typeList.Count; i++) 
		{
			itemList = new List<ProtoPairObj>();
			itemObejct = JsonUtil.getMiniObject(config, typeList[i] + "") as Dictionary<string,object>;			
			for (int j = 0; j < itemObejct.Count; j++) 
			{
				if (itemObejct.Keys.ToArray() [j] == "name")
					continue;				
				List<object> m_item = JsonUtil.getMiniObject(itemObejct, itemObejct.Keys.ToArray()[j] + ".0") as List<object>;
				ProtoPairObj proto = new ProtoPairObj ();
				proto.obj_id = Convert.ToInt32 (m_item[0]);
				proto.obj_value = Convert.ToInt32 (m_item[1]);
				itemList.Add (proto);
			}
			if (IsHasCanHandle(itemList))
				showTipsList.Add (typeList[i]+"");
		}
		for (int i = 0; i < btnList.Count; i++) 
		{			
			btnList [i].ShowTips (showTipsList.Contains(btnList[i].name));
		}
	}

	/// <summary>
	/// Returns true as soon as any one pair is covered once; unlike GetCompoundCounts, it does not
	/// require all of them. An empty list returns false.
	/// </summary>
	private bool IsHasCanHandle(List<ProtoPairObj> needItem)
	{		
		for (int i = 0; i < needItem.Count; i++) 
		{
			int needCount = PackListUtil.getInstance ().getVoInBag (needItem[i].obj_id.ToString()).counts;
			if (GodRingUtil.godRingIdList.Contains (needItem[i].obj_id))
				needCount++;
			needCount = needCount / needItem [i].obj_value;
			if (needCount > 0)
				return true;
		}
		return false;
	}

	public override void destroy()
	{
		// Reset so that the next window opens on the first tab.
		defaultType = 0;
		
		if (btn != null) 
		{
			btn.dispose();
			btn = null;
		}
		if (btnList != null) 
		{
			int len = btnList.Count;
			for (int i = 0; i < len; i++) 
			{
				btnList[i].dispose();
				btnList[i] = null;
			}
			btnList.Clear();
			btnList = null;
		}
		
		if(previewImage != null)
		{
			previewImage.Clean();
			previewImage = null;
		}
		if (lastTypeBtn)
		{
			lastTypeBtn.dispose ();
			lastTypeBtn = null;
		}
		if(itemsBg != null)
		{
			itemsBg.Clean();
			itemsBg = null;
		}
		if(dragList != null)
		{
			dragList.dispose();
			dragList = null;
		}
		
		// Static, so it is cleared here to avoid leaving a cell from a destroyed window.
		if(selectCell != null)
		{
			selectCell.clean();
			selectCell = null;
		}
		if(needImage != null)
		{
			needImage.Clean();
			needImage = null;
		}
		if (needList != null) 
		{
			int len = needList.Count;
			for (int i = 0; i < len; i++) 
			{
				needList[i].Clean();
				needList[i] = null;
			}
			needList.Clear();
			needList = null;
		}
		FrameTimerManager.getInstance ("default").remove (RemoveEffect);
		base.CancelInvoke ("AutoSelect");
		RemoveEffect ();
		base.destroy ();
		LoadManager.getInstance ().removeResource (UrlManager.ModelPath ("compound", "uiatlas"));
		AppFacade.getInstance ().RemoveMediator ("CompoundMediator");
	}
}
