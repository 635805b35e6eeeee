/*
 * Shows the result of a chest draw and offers to draw again. showWindow must run before initUI,
 * because setImage reads the stored item_list and type. initUI builds the labels, buttons and
 * paged list, then starts two coroutines that run side by side. openChest plays the opening
 * effects and launches showMovingEffect, which flies one box for type 1 or ten boxes otherwise
 * toward the reward cells. setImage turns item_list into ToolVO values and lays out the cells,
 * then after fixed waits fills them and reveals the close and draw buttons. A draw click sends a
 * draw notification and destroys the window, while onClose sends sOpenTreasure and clears the
 * static instance.
 */
using System;
using System.Collections;
using UnityEngine;
using AssemblyCSharp;
using Proto;
using System.Collections.Generic;

public class ChestOpenWindow : Window
{
	/// <summary>
	/// Draw mode, set in showWindow. 1 gives a single box and a centred cell, 3 also pages fifty
	/// items into dragList, and any other value takes the ten-box path.
	/// </summary>
	private int type;
	
	private UILabel lblRecord;
	private UISprite fillBlackBg;
	private UILabel lblBtnOnce;
	private UILabel lblFree;
	private GameObject moneyGroup;
	private UILabel lblOwnGold;
	private UILabel lblOwnKey;
	private UILabel lblCostOnce;
	private UILabel lblCostTenTimes;
	private UILabel lblCostFiftyTimes;
	private UILabel lblSendCopper1;
	private UILabel lblSendCopper10;
	private UILabel lblSendCopper50;
	
	private UISprite btnDrawOnce;
	private UISprite btnDrawTenTimes;
	private UISprite btnDrawFiftyTimes;
	
	private UISprite leftMoneyIcon;
	private UISprite rightMoneyIcon;

	private UIEffect getObj;
	private UIEffect goldBox;
	/// <summary>
	/// Collects each flying box effect; every box's GameObject is scheduled for destruction 1.7 s
	/// after it is created.
	/// </summary>
	private List<UIEffect> moveEffectList;
	private UIEffect goldBoxOpening;
	private UIEffect ringLight;
	
	private CustomInlayButton closeButton;
	
	private ToolImage image;
	
	/// <summary>
	/// Holds at most ten cells, one per item among the first ten, in the grid order that
	/// showMovingEffect's end points follow.
	/// </summary>
	private List<ToolImage> imageList;
	
	/// <summary>
	/// One ToolVO per entry of item_list in the same order; cells and pages read it by index.
	/// </summary>
	private List<ToolVO> voList;
	
	private List<ProtoItem> item_list;
	
	private DragList dragList;
	
	/// <summary>
	/// Created lazily by getInstance and set back to null in onClose.
	/// </summary>
	public static ChestOpenWindow instance = null;
	private UIAtlasSimpleBg key;

	protected override void OnStart()
	{
		// initUI runs first, so the coroutines it starts already see item_list and type;
		// sOpenTreasure is sent 0.1 s later through freshTime. TreasureWindow's centre frame
		// effect is hidden here and shown again in destroy.
		NewBieEquip.disposeAll();
		initUI ();
		Invoke("freshTime", 0.1f);
		AppFacade.getInstance().SendNotification ("sTreasurePanelInfo");
		if(TreasureWindow.centerFrameEffect!=null)TreasureWindow.centerFrameEffect.gameObject.SetActive(false);
	}
	
	protected override void OnLaterStart()
	{
		base.OnLaterStart();
		base.closeBtn.gameObject.SetActive(false);
		// The base close button is replaced by this one at (468, 315); it stays hidden until
		// setImage finishes the reveal.
		closeButton = UICreate.createCustomInlayButton(content, "closeButton", "closeButton", "closeButton", "", 468, 315, onClose, "MyUISettings", true);
		closeButton.depth = 10;
		closeButton.gameObject.SetActive(false);
	}
	private void ShowNewbie()
	{
		// Points the tutorial guide at closeButton, so it only runs after setImage has made that
		// button visible.
		if(NewBieUtil.IsGuiding() )
		{
			NewBieUtil.ShowGuiding(closeButton);
		}
	}

	void initUI()
	{
		                        // 暂天屏蔽
		
		base.bg.gameObject.SetActive(false);
		// A vertical list that pages horizontally, one 190x470 cell per page; it stays inactive
		// unless setImage turns it on for type 3.
		dragList = new DragList(base.gameObject, new Vector4(26, -66, 480, 250), DragList.Vertical, "dragList");
		dragList.isHorizontalPage = true;
		dragList.setCell<ChestListItem>(190, 470, 1, 1, 25, -63);
		dragList.setLocation(1, -49, 0);
		dragList.showPageDot(new Vector3(-64, -220, 0), 30);
		dragList.depth = PopupUtil.getNewDepth();
		dragList.setBarVisible(false);
		dragList.myDragScrollList.SetActive(false);
			
		
		//显示出
		lblRecord = UICreate.createLabel(content, "", 28, -90, 100, 30, 20);
		lblRecord.name = "lblRecord";
		lblRecord.fontSize = 24;
		lblRecord.effectStyle = UILabel.Effect.None;
		lblRecord.pivot = UIWidget.Pivot.Center;
		
		//图标
		moneyGroup = UICreate.createGameObject(content, 70, 0 , 0);
		moneyGroup.name = "moneyGroup";
		moneyGroup.SetActive(false);

		
		lblOwnGold = UICreate.createLabel(moneyGroup,"",0,0,100,30,20);
		lblOwnGold.pivot = UIWidget.Pivot.Right;
		lblOwnGold.transform.localPosition = new Vector3(410,-198);
		lblOwnGold.fontSize = 20;
		lblOwnGold.effectStyle = UILabel.Effect.None;
		
		lblOwnKey = UICreate.createLabel(moneyGroup,"",0,0,100,30,20);
		lblOwnKey.pivot = UIWidget.Pivot.Right;
		lblOwnKey.transform.localPosition = new Vector3(410,-226);
		lblOwnKey.fontSize = 20;
		lblOwnKey.effectStyle = UILabel.Effect.None;
		// Shows the owned count of the pack item with that id next to the key icon, and the
		// player's gold next to the money icon.
		lblOwnKey.text = PackListUtil.getInstance().getDragInfoVO("204000004").counts.ToString();
		lblOwnGold.text = PlayerData.getInstance ().data.moneyData.gold.ToString();
		
		
		UISprite moneyIcon = UICreate.createMoneyIcon (moneyGroup, 3, 293, -196, -0.01f, 0);
		moneyIcon.depth = 2;
		moneyIcon.name = "moneyIcon";

		UISprite lblOwnGoldBg = UICreate.createUISprite (moneyGroup, "ComboBox_defaultImage", 348, -196, null, null);
		lblOwnGoldBg.SetDimensions (150, 33);
		UISprite lblOwnKeyBg = UICreate.createUISprite (moneyGroup, "ComboBox_defaultImage", 348, -226, null, null);
		lblOwnKeyBg.SetDimensions (150, 33);

		key = UICreate.createUIAtlasSimpleBg(moneyGroup, UrlManager.ModuleAtlasPath("treasure", "mini_key", "uiatlas"), 289, -226, 1, 1);
		key.depth = 1;

		// A half-transparent 2000x1000 sprite at depth -1 that dims everything behind the window.
		fillBlackBg = UICreate.createUISprite (imageContain, "black_bg", 0, 0, null, null);
		fillBlackBg.SetDimensions (2000, 1000);
		fillBlackBg.alpha = 0.5f;
		fillBlackBg.depth = -1;
		
		// All three draw buttons start hidden and share onClick, which tells them apart by
		// GameObject name, so these names must match the strings in onClick.
		btnDrawOnce = UICreate.createUISprite(content, "moneyBtn", -188, -206, onClick, null);
		btnDrawOnce.gameObject.AddComponent<ButtonAvailableUtil>();
		btnDrawOnce.name = "btnDrawOnce";
		btnDrawOnce.SetDimensions(183, 66);
		btnDrawOnce.depth = 1;
		btnDrawOnce.gameObject.SetActive(false);
		
		lblBtnOnce = UICreate.createYellowLabel (btnDrawOnce.gameObject, LanUtil.getValue(110414), -64, 9, 100, 30, 20);
		lblBtnOnce.effectStyle = UILabel.Effect.None;
		lblBtnOnce.depth = 2;

		// 免费
		lblFree = UICreate.createLabel(btnDrawOnce.gameObject, LanUtil.getValue(101202), -26, 0, 100, 30, 20);
		lblFree.name = "lblFree";
		lblFree.effectStyle = UILabel.Effect.None;
		lblFree.depth = 4;
		lblFree.fontSize = 24;
		lblFree.gameObject.SetActive(false);
		
		btnDrawTenTimes = UICreate.createUISprite(content, "moneyBtn", 144, -206, onClick, null);
		btnDrawTenTimes.gameObject.AddComponent<ButtonAvailableUtil>();
		btnDrawTenTimes.SetDimensions(183, 66);
		btnDrawTenTimes.name = "btnDrawTenTimes";
		btnDrawTenTimes.depth = 1;
		btnDrawTenTimes.gameObject.SetActive(false);
		
		btnDrawFiftyTimes = UICreate.createUISprite(content, "moneyBtn", 224, -206, onClick, null);
		btnDrawFiftyTimes.gameObject.AddComponent<ButtonAvailableUtil>();
		btnDrawFiftyTimes.SetDimensions(183, 66);
		btnDrawFiftyTimes.name = "btnDrawFiftyTimes";
		btnDrawFiftyTimes.depth = 1;
		btnDrawFiftyTimes.gameObject.SetActive(false);

		UILabel lb = UICreate.createYellowLabel (btnDrawTenTimes.gameObject, LanUtil.getValue(110415), -64, 9, 100, 30, 20);
		lb.effectStyle = UILabel.Effect.None;
		lb.depth = 2;

		lb = UICreate.createYellowLabel (btnDrawFiftyTimes.gameObject, LanUtil.getValue(110416), -64, 9, 100, 30, 20);
		lb.effectStyle = UILabel.Effect.None;
		lb.depth = 2;
		
		lblCostOnce = UICreate.createYellowLabel(btnDrawOnce.gameObject, "", 0, 0, 100, 30, 20);
		lblCostOnce.depth = 2;
		lblCostOnce.name = "lblMoneyOnce";
		lblCostOnce.effectStyle = UILabel.Effect.None;
		lblCostOnce.pivot = UIWidget.Pivot.Right;
		lblCostOnce.transform.localPosition = new Vector3(33, 9);
		// Index 0 of each cost array in TreasureWindow.msg is the price shown on the button; index
		// 1 is formatted into the copper hint label below it.
		lblCostOnce.text = TreasureWindow.msg.cost_one [0].ToString();
		
		lblCostTenTimes = UICreate.createYellowLabel(btnDrawTenTimes.gameObject, "", 0, 0, 100, 30, 20);
		lblCostTenTimes.depth = 2;
		lblCostTenTimes.name = "lblMoneyTentimes";
		lblCostTenTimes.effectStyle = UILabel.Effect.None;
		lblCostTenTimes.text = TreasureWindow.msg.cost_ten[0].ToString();
		lblCostTenTimes.pivot = UIWidget.Pivot.Right;
		lblCostTenTimes.transform.localPosition = new Vector3(33, 9);
		
		lblCostFiftyTimes = UICreate.createYellowLabel(btnDrawFiftyTimes.gameObject, "", 0, 0, 100, 30, 20);
		lblCostFiftyTimes.depth = 2;
		lblCostFiftyTimes.name = "lblMoneyFiftytimes";
		lblCostFiftyTimes.effectStyle = UILabel.Effect.None;
		lblCostFiftyTimes.text = TreasureWindow.msg.cost_fifty[0].ToString();
		lblCostFiftyTimes.pivot = UIWidget.Pivot.Right;
		lblCostFiftyTimes.transform.localPosition = new Vector3(33, 9);

		//提示铜钱获取
		lblSendCopper1 = UICreate.createYellowLabel(btnDrawOnce.gameObject, string.Format(LanUtil.getValue(110079),TreasureWindow.msg.cost_one[1]), -63, -14, 150, 30, 20);
		lblSendCopper1.depth = 3;

		lblSendCopper10 = UICreate.createYellowLabel(btnDrawTenTimes.gameObject, string.Format(LanUtil.getValue(110079),TreasureWindow.msg.cost_ten[1]), -63, -14, 150, 30, 20);
		lblSendCopper10.depth = 3;

		lblSendCopper50 = UICreate.createYellowLabel(btnDrawFiftyTimes.gameObject, string.Format(LanUtil.getValue(110079),TreasureWindow.msg.cost_fifty[1]), -63, -14, 150, 30, 20);
		lblSendCopper50.depth = 3;
		
		/**********钱箱子图标*******/
		leftMoneyIcon = UICreate.createMoneyIcon (btnDrawOnce.gameObject, 3, 53, 13, -0.01f, 0);
		leftMoneyIcon.depth = 2;
		leftMoneyIcon.SetDimensions (28, 22);
		leftMoneyIcon.name = "leftMoneyIcon";
		
		rightMoneyIcon = UICreate.createMoneyIcon (btnDrawTenTimes.gameObject, 3, 53, 13, -0.01f, 0);
		rightMoneyIcon.depth = 2;
		rightMoneyIcon.SetDimensions (28, 22);
		rightMoneyIcon.name = "rightMoneyIcon";
		
		// The field is reassigned, so it ends up on the fifty-times button; the ten-times icon
		// keeps no field.
		rightMoneyIcon = UICreate.createMoneyIcon (btnDrawFiftyTimes.gameObject, 3, 53, 13, -0.01f, 0);
		rightMoneyIcon.depth = 2;
		rightMoneyIcon.SetDimensions (28, 22);
		rightMoneyIcon.name = "rightMoneyIcon2";
		
		
		// The two coroutines run together and are kept in step only by their waits. Boxes start
		// flying at 0.7 s, and setImage reveals the results after 1.7 s for type 1, or after 2.9 s
		// otherwise.
		StartCoroutine (openChest());
		
		StartCoroutine (setImage());

		isCreated = true;
	}
	
	IEnumerator openChest()
	{
		// Timeline: opening effect at once, flying boxes at 0.7 s, then the gold box and ring
		// light at 1.1 s, all at x 38 near the top.
		goldBoxOpening = UICreate.createEffect (content, UrlManager.ModelPath("GUI_baoXiangOpening", "effects/treasureEffect"), 38, 185, -1);
		
		yield return new WaitForSeconds (0.7f);

		StartCoroutine(showMovingEffect());

		yield return new WaitForSeconds (0.4f);

		goldBox = UICreate.createEffect (content, UrlManager.ModelPath("GUI_GoldBox", "effects/treasureEffect"), 38, 207);

		ringLight = UICreate.createEffect (content, UrlManager.ModelPath("GUI_RingLight", "effects/treasureEffect"), 38, 207, -3);
	}
	
	IEnumerator showMovingEffect()
	{
		moveEffectList = new List<UIEffect>();
		
		// Index is random in 0 to 4 and only shifts the start and middle points. Index 3 gives
		// (60,270), then (44,320), then (28,-7), which is where setImage places the single cell.
		if(type == 1)
		{
			int index = UnityEngine.Random.Range(0,5);
			
			List<Vector3> path = new List<Vector3>();
			path.Add(new Vector3(index % 5 * 20, 240 + (index % 5 * 10), -4));
			path.Add(new Vector3(14 + index % 5 * 10, 320, -4));
			path.Add(new Vector3(28, -7, -4));
			
			UIEffect goldBoxMoving = UICreate.createEffect (content, UrlManager.ModelPath("GUI_GoldBoxMoving", "effects/treasureEffect"), 38, 207, -4);
			goldBoxMoving.gameObject.SetActive(false);
			
			yield return new WaitForSeconds (0.1f);
			
			goldBoxMoving.gameObject.SetActive(true);
			iTween.MoveTo(goldBoxMoving.gameObject, iTween.Hash("path", path.ToArray(), "time", 0.8f, "islocal", true, "easeType", iTween.EaseType.easeInSine, "movetopath", false));
			moveEffectList.Add(goldBoxMoving);
			
			// Each box waits 0.1 s and then flies for 0.8 s, so 1.7 s leaves time for it to land
			// before removal.
			Destroy(goldBoxMoving.gameObject, 1.7f);
		}
		else
		{
			// Numbers 1 to 10 are drawn without replacement in random order, so each of the ten
			// cells gets exactly one box.
			int doubleCount = 0;
			
			List<int> indexList = new List<int>();
			for(int i = 1;i <= 10;i++)
				indexList.Add(i);
			
			while(indexList.Count > 0)
			{
				int randomIndex = UnityEngine.Random.Range(0, indexList.Count);
				int index = indexList[randomIndex];
				indexList.Remove(index);
				
				
				List<Vector3> path = new List<Vector3>();
				path.Add(new Vector3((index - 1) % 5 * 20, 320 - (10 * index), -4));
				path.Add(new Vector3(((index - 1) % 5 * 115 - 162) / 2, 320, -4));
				// The end point equals setImage's cell position for index-1. Index 7 lands at
				// (-67,-110), cell 6's spot; its middle x is (115-162)/2, which is -23 after
				// integer truncation.
				path.Add(new Vector3(-162 + (index - 1) % 5 * 95, -15 - ((index - 1) / 5) * 95, -4));
				
				UIEffect goldBoxMoving = UICreate.createEffect (content, UrlManager.ModelPath("GUI_GoldBoxMoving", "effects/treasureEffect"), 38, 207, -4);
				goldBoxMoving.gameObject.SetActive(false);
				
				yield return new WaitForSeconds (0.1f);
				
				goldBoxMoving.gameObject.SetActive(true);
				iTween.MoveTo(goldBoxMoving.gameObject, iTween.Hash("path", path.ToArray(), "time", 0.8f, "islocal", true, "easeType", iTween.EaseType.easeInSine, "movetopath", false));
				moveEffectList.Add(goldBoxMoving);
				
				// The cell is filled 0.8 s later, as its box lands; this path needs ten cells, so
				// item_list must have at least ten entries.
				StartCoroutine(setImageValue(index-1));
				
				Destroy(goldBoxMoving.gameObject, 1.7f);
				
				// Leaves the loop after the last box so no pause follows it.
				if(indexList.Count ==0)break;
				
				// A roll of 0.7 or more counts as a pause. The first two such rolls wait 0.3 s,
				// and every other case waits one frame.
				float randomD = UnityEngine.Random.Range(0.0f,1.0f);
				if(randomD >= 0.7f)doubleCount++;
				
				if(randomD < 0.7f || doubleCount > 2)
				{
					yield return new WaitForEndOfFrame();
				}
				else
				{
					yield return new WaitForSeconds (0.3f);
				}
			}
		}
	}
	
	IEnumerator setImage()
	{
		voList = new List<ToolVO>();
		
		imageList = new List<ToolImage>();
		
		// Every item gets a ToolVO with its bind flag copied; equipment also gets its polish
		// attributes.
		for(int i = 0;i<item_list.Count;i++)
		{
			ToolVO tool = MoreUtil.getVoById(item_list[i].id.ToString());
			tool.bind = item_list[i].bind;
			if(tool as EquipVO != null)
			{
				setSuperInfo(tool as EquipVO,item_list[i].equipment);
			}
			voList.Add(tool);
			
			// Only the first ten items get a cell, two rows of five spaced 95 apart, starting at
			// (-162,-15).
			if(i < 10)
			{
				GameObject itemContain = new GameObject("item" + i.ToString("D2"));
				itemContain.transform.parent = content.transform;
				
				ToolImage item = itemContain.AddComponent<ToolImage>();
				item.cellType = CellType.Cell_Prop;
				item.showItemCount = false;
				item.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
				item.setLocation(-162 + i % 5 * 95, -15 - (i / 5) * 95, 0);
				item.setDepth(3);

				imageList.Add(item);
			}
		}

		// The single flying box ends at (28,-7), so the first cell moves there to meet it.
		if (type == 1) 
			imageList [0].setLocation (28, -7, 0);

		if (type == 3)
		{
			List<object> itemDataList = new List<object> ();
			// Pages hold indices 0–9, 10–19, up to 40–49, so type 3 needs at least fifty items.
			for(int j=0;j<5;j++){
				List<ToolVO> itemList = new List<ToolVO>();
				for(int k=j*10;k<j*10+10;k++){
						itemList.Add(voList[k]);
				}
				itemDataList.Add(itemList);
			}
				dragList.setListData(itemDataList);
		}
		
		yield return new WaitForSeconds (1.5f);

		//均显示，动画显示后
		if(type == 1)
		{
			// The item's colour from pack config indexes ToolUtil.QuasInt. The string is closed
			// with ']' and the name is ended with NGUI's '[-]' reset tag.
			int color = int.Parse(JsonUtil.getString(PackConfig.getConfig(), voList[0].id+".color"));
			string name = JsonUtil.getString(PackConfig.getConfig(), voList[0].id+".name");
			
			lblRecord.text = LanUtil.getValue(110417) + ToolUtil.QuasInt[color] + "]" + name + "[-]";
		}
		
		yield return new WaitForSeconds (0.2f);

		if (type == 1)
		{
			// For type 1 the cell is filled here, at 1.7 s, instead of through setImageValue. The
			// buttons sit higher at y -150 and moneyGroup is raised to y 60.
			imageList [0].Value = voList [0];
			
			closeButton.gameObject.SetActive (true);
			
			btnDrawOnce.gameObject.SetActive (true);
			
			btnDrawTenTimes.gameObject.SetActive (true);
			
			btnDrawOnce.transform.localPosition = new Vector3 (-188, -150);
			
			btnDrawTenTimes.transform.localPosition = new Vector3 (17, -150);
			//			图标显示
			btnDrawFiftyTimes.gameObject.SetActive (true);
			
			btnDrawFiftyTimes.transform.localPosition = new Vector3 (224, -150);
			
			moneyGroup.transform.localPosition = new Vector3 (70, 60, 0);
			
			moneyGroup.SetActive (true);
		}
		else 
		{
			
			//等待10个动画结束
			yield return new WaitForSeconds(1.2f);
			// The extra 1.2 s covers the ten staggered flights; the buttons then sit lower at y
			// -215.
			closeButton.gameObject.SetActive (true);
			
			btnDrawOnce.gameObject.SetActive (true);
			
			btnDrawTenTimes.gameObject.SetActive (true);
			
			btnDrawOnce.transform.localPosition = new Vector3 (-188, -215);
			
			btnDrawTenTimes.transform.localPosition = new Vector3 (17, -215);
			//			图标显示
			btnDrawFiftyTimes.gameObject.SetActive (true);
			
			btnDrawFiftyTimes.transform.localPosition = new Vector3 (224, -215);
			
			moneyGroup.SetActive (true);
			
			if (type == 3) 
			{
				// The paged list is shown first, and after 0.2 s the ten grid cells are hidden so
				// the list takes their place.
				dragList.myDragScrollList.SetActive (true);
				yield return new WaitForSeconds (0.2f);
				for(int index=0;index<imageList.Count;index++)
				{		
					imageList[index].gameObject.SetActive(false);
				}	
			}
			
		}

		ShowNewbie();
	}
	
	/// <summary>
	/// Builds one wash entry per polish record. Its min and max come from IntensifyConfig key
	/// "13.ex_proper_data.&lt;attribute type&gt;"; if that key gives no list, they keep their
	/// defaults.
	/// </summary>
	private void setSuperInfo(EquipVO equip , ProtoEquip data)
	{
		equip.superInfo = new List<EquipWashGroupVO>();
		
		for(int i=0;i<data.extras_attr.equip_polish_info.Count;i++)
		{
			EquipWashGroupVO wash = new EquipWashGroupVO();
			wash.attribute_type = data.extras_attr.equip_polish_info[i].attr_type;
			wash.color = data.extras_attr.equip_polish_info[i].color;
			wash.currPro = data.extras_attr.equip_polish_info[i].cur_value;
			wash.index = data.extras_attr.equip_polish_info[i].lock_index;
			
			List<object> proValue = JsonUtil.getMiniObject(IntensifyConfig.getConfig(), "13.ex_proper_data."+wash.attribute_type) as List<object>;
			if(proValue != null)
			{
				wash.minPro = Convert.ToInt32(proValue[0]);
				wash.maxPro = Convert.ToInt32(proValue[1]);				
			}
			
			equip.superInfo.Add(wash);
		}
	}
	
	IEnumerator setImageValue(int index)
	{
		yield return new WaitForSeconds (0.8f);
		
		// Reads imageList and voList at the same index, so it needs a cell for that index.
		imageList [index].Value = voList [index];
	}
	

	private bool isCreated = false;
	
	/// <summary>
	/// Every entry is cleaned and the list emptied in destroy.
	/// </summary>
	private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg> ();
	void onClick(GameObject g)
	{
		// Stays true only while the notification is sent, since destroy at the end resets it to
		// false.
		inwindow = true;
		if(g.name == "btnDrawOnce") 
		{
			if(TreasureWindow.freeDraw)
			{
				// The free draw flag is consumed here, so the next click on this button sends a
				// paid single draw.
				TreasureWindow.freeDraw = false;
				AppFacade.getInstance().SendNotification("sFreeDraw");
			}
			else
			{
				AppFacade.getInstance().SendNotification("sDrawOnce");
			}
		}
		if(g.name == "btnDrawTenTimes") AppFacade.getInstance().SendNotification("sDrawTenTimes");
		if(g.name == "btnDrawFiftyTimes") AppFacade.getInstance().SendNotification("sDrawFiftyTimes");
		destroy();
	}

	public void freshTime()
	{
		// Asks for the treasure panel to open; OnStart calls it 0.1 s after building the UI.
		AppFacade.getInstance().SendNotification("sOpenTreasure");
	}

	public void showWindow(List<ProtoItem> item_list,int type)
	{
		// Both values must be stored before show, because setImage reads them once the UI is
		// built.
		this.item_list = item_list;
		this.type = type;
		show();
	}
	public static bool inwindow = false;
	public override void destroy ()
	{
		// Undoes OnStart's hiding of the centre frame effect, then releases the atlas backgrounds
		// and the treasure atlas resource before the base teardown.
		if(TreasureWindow.centerFrameEffect!=null)TreasureWindow.centerFrameEffect.gameObject.SetActive(true);
		inwindow = false;
		foreach(UIAtlasSimpleBg uass in cleanList)
		{
			uass.Clean();
		}
		cleanList.Clear ();
		if (key != null) {
			key.Clean();
			key = null;
		}
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("treasure","uiatlas"));
		base.destroy ();
		isCreated = false;
	}

	public static ChestOpenWindow getInstance()
	{
		// Creates the GameObject and component on first use and returns the same instance until
		// onClose clears it.
		if(instance == null)
		{
			GameObject go = new GameObject();
			instance = go.AddComponent<ChestOpenWindow>();
			go.name = "ChestOpenWindow";
		}
		
		return instance;
	}

	public override void onClose (GameObject gameobject)
	{
		// During the tutorial, the pending callback is run once and then cleared so it cannot fire
		// again.
		if (NewBieUtil.IsGuiding()) {
			if(NewBieUtil.callBack!=null){
				NewBieUtil.callBack();
				NewBieUtil.callBack=null;
			}
				
		}
		
		// The null check makes a second close do nothing; instance is cleared before destroy so
		// the next getInstance builds a fresh window.
		if(instance == null)return;
		AppFacade.getInstance().SendNotification("sOpenTreasure");
		instance = null;
		destroy ();
	}
		
}
