/*
 * Builds an equipment tooltip: name, icon, career, level, part, enhancement stars, a combat score
 * compared with the item worn on the same part, then base, super, wash, inlay and suit attributes,
 * and finally the sell price. initComponet creates every widget once, from Start, and setDatas
 * fills them; if setDatas runs before the widgets exist, its arguments are stored and replayed
 * when creation ends. Layout runs top to bottom by subtracting from containMAXHeight, which holds
 * a negative y: each section is placed at the current value and then moved down by its printed
 * height. The final value sizes the owning ItemDetailWindow's background. If the content is taller
 * than defaultHeight, the inner UIPanel becomes a clipped, vertically draggable area that the up
 * and down buttons spring between its top and bottom.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using AssemblyCSharp;

public class EquipItem : BasePanel {
	public bool isCreate = false;
	private bool isWaiting = false;
	private UISprite bgSprite;
	private UISprite nameBg;
	private UILabel itemCareerLabel;
	private UILabel itemNameText;
	private UILabel itemPartText;
	private UILabel itemLvlText;
	private UILabel itemWearLvlText;
	private ToolImage itemImage;
	private UIPanel uiPanel;
	private BoxCollider bc;
	private UIDraggablePanel dragPanel;

	private UILabel itemGradeText;
	private UILabel itemProText;
	private UILabel itemSuperProText;
	private UILabel itemWashLabel;
	private UILabel itemInlayLabel;
	private UILabel itemPriceText;
	private UISprite moneySprite;

	private UISprite separatorSprite1;
	private UISprite separatorSprite2;
	private UISprite separatorSprite3;
	private UISprite separatorSprite4;
	private UISprite separatorSprite6;

	/// <summary>
	/// Height of the fixed header (name, icon, labels, stars, first separator). setDatas subtracts
	/// it first, so scrolled content starts below this line; the clip region and collider also
	/// offset by it.
	/// </summary>
	private int startY = 175;
	/// <summary>
	/// Tallest content, as an absolute y, shown without scrolling. Beyond it the panel clips and
	/// containMAXHeight is cut to minus this value.
	/// </summary>
	private int defaultHeight = 595;

	public int containMAXHeight = 0; // 散件需要显示的内容最大长度
	/// <summary>
	/// Set in setDatas to the absolute content depth plus 3. OnBtnClick uses it to compute how far
	/// the down button scrolls.
	/// </summary>
	private int maxHeight = 0;			// 包括装备栏在内的内容最大长度

	private UISprite tempStarSprite;
	/// <summary>
	/// The ten enhancement star sprites, filled in order. The last block of setDatas indexes
	/// positions 0 to 9.
	/// </summary>
	private List<UISprite> spriteList;

	private ToolVO thisvo;
	private EquipVO tempVO;
	private GameObject go;

	private double equipScore = 0; 	// 战力加成
	private UISprite suitBg;
	private UILabel suitLabel;

	private CustomInlayButton downBtn;
	private CustomInlayButton upBtn;

	private ItemDetailWindow flawin;

	/// <summary>
	/// The list must exist before initComponet, which adds the ten stars to it.
	/// </summary>
	void Start () {
		spriteList = new List<UISprite> ();
		initComponet ();
	}

	/// <summary>
	/// Creates every child widget hidden or empty; only setDatas positions the scrolling sections.
	/// The closing check replays a setDatas call that arrived before this ran.
	/// </summary>
	public void initComponet () {
		nameBg = UICreate.createUISprite (gameObject, "titleBg8", 179f, -32f);
		nameBg.SetDimensions (291, 30);
		nameBg.name = "nameBg";
		nameBg.depth = 0;
		bgSprite = UICreate.createUISprite (gameObject, "defaultBaseboard10", 0f, 0f);
		bgSprite.pivot = UIWidget.Pivot.TopLeft;
		bgSprite.transform.localPosition = new Vector3 (21f, -50f);
		bgSprite.name = "bg";
		bgSprite.depth = 0;

		// 装备名字
		itemNameText = UICreate.createLabel (gameObject, "", 0, 0, 100, 30, 20);
		itemNameText.fontSize = 22;
		itemNameText.alignment = NGUIText.Alignment.Center;
		itemNameText.pivot = UIWidget.Pivot.Center;
		itemNameText.transform.localPosition = new Vector3 (183f, -34f, 0f);
		itemNameText.name = "itemNameText";
		itemNameText.depth = 1;

		// 图片
		go = UICreate.createGameObject(gameObject, 0f, 0f, 0f);
		itemImage = go.AddComponent<ToolImage>();
		go.name = "itemImage";

		itemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
		itemImage.setLocation(68f, -96f, 0f);
		itemImage.setPackImageDepth(2);
		itemImage.showItemCount = false;
		itemImage.enable = false;

		// 职业
		itemCareerLabel = UICreate.createYellowLabel (gameObject, LanUtil.getValue(110290), 0, 0, 100, 30, 20);
		itemCareerLabel.transform.localPosition = new Vector3 (121f, -65f, 0f);
		itemCareerLabel.name = "itemCareerLabel";
		itemCareerLabel.depth = 2;

		// 等级
		itemLvlText = UICreate.createYellowLabel (gameObject, "", 0, 0, 100, 30, 20);
		itemLvlText.transform.localPosition = new Vector3 (121f, -87f, 0f);
		itemLvlText.name = "itemLvlText";
		itemLvlText.depth = 2;

		// 装备部位
		itemPartText = UICreate.createYellowLabel (gameObject, "", 0, 0, 100, 30, 20);
		itemPartText.transform.localPosition = new Vector3 (121f, -110f, 0f);
		itemPartText.name = "itemPartText";
		itemPartText.depth = 2;

		// 装备穿戴需求等级
		itemWearLvlText = UICreate.createLabel (gameObject, "", 0, 0, 100, 30, 20);
		itemWearLvlText.transform.localPosition = new Vector3 (121f, -130f, 0f);
		itemWearLvlText.name = "itemWearLvlText";
		itemWearLvlText.depth = 2;

		// Ten stars 30 units apart, starting at x 43: star 0 at 43 and star 9 at 313, all on the
		// row at y -152.
		for(int i = 0;i < 10;i++) {
			tempStarSprite = UICreate.createUISprite(gameObject, "star_0", 0f, 0f);
			tempStarSprite.transform.localScale = Vector3.one;
			tempStarSprite.SetDimensions(28, 28);
			tempStarSprite.name = "Star_" + i;
			tempStarSprite.transform.localPosition = new Vector3(43 + i * 30, -152, 0);
			spriteList.Add(tempStarSprite);
		}

		// 分割线第一条***********************************************
		separatorSprite1 = UICreate.createUISprite (gameObject, "cutoffRule2", 0f, 0f);
		separatorSprite1.transform.localPosition = new Vector3(183f, -170f, 0f);
		separatorSprite1.SetDimensions (300, 3);
		separatorSprite1.name = "separatorSprite1";
		//************************************************************

		uiPanel = UICreate.createGameObject(gameObject, 0f, 0f, 0f).AddComponent<UIPanel>();
		uiPanel.name = "UIPanel";
		uiPanel.depth = PopupUtil.getNewDepth ();

		// 装备分数*************************************************
		itemGradeText = UICreate.createLabel (uiPanel.gameObject, "", 0, 0, 100, 30, 20);
		itemGradeText.pivot = UIWidget.Pivot.Left;
		itemGradeText.overflowMethod = UILabel.Overflow.ResizeHeight;
		itemGradeText.SetDimensions (300, 0);
		itemGradeText.spacingY = 4;
		itemGradeText.name = "itemGradeText";
		//*******************************************************

		// 分割线第二条*************************************************
		separatorSprite2 = UICreate.createUISprite (uiPanel.gameObject, "cutoffRule2", 0f, 0f);
		separatorSprite2.SetDimensions (300, 3);
		separatorSprite2.name = "separatorSprite2";

		// 基础属性
		UISprite separatorSprite3_bg = UICreate.createUISprite (separatorSprite2.gameObject, "titleBg1", 0f, -19f);
		separatorSprite3_bg.SetDimensions (237, 30);
		separatorSprite3_bg.name = "title";
		UILabel backLabel = UICreate.createNormalLabel (separatorSprite3_bg.gameObject, "基础属性", 0, 0, 237, 30);
		backLabel.pivot = UIWidget.Pivot.Center;
		backLabel.transform.localPosition = new Vector3 (0, -1);

		// 标题文本
		itemProText = UICreate.createLabel (uiPanel.gameObject, "", 0, 0, 100, 30, 20);
		itemProText.pivot = UIWidget.Pivot.Left;
		itemProText.overflowMethod = UILabel.Overflow.ResizeHeight;
		itemProText.SetDimensions (300, 0);
		itemProText.spacingY = 4;
		itemProText.name = "itemProText";
		//*************************************************************

		//分割线 极品属性*************************************************
		separatorSprite3 = UICreate.createUISprite (uiPanel.gameObject, "titleBg1", 0f, 0f);
		separatorSprite3.SetDimensions (237, 30);
		separatorSprite3.gameObject.SetActive (false);
		separatorSprite3.name = "separatorSprite3";
		backLabel = UICreate.createNormalLabel (separatorSprite3.gameObject, "极品属性", 0, 0, 237, 30);
		backLabel.pivot = UIWidget.Pivot.Center;
		backLabel.transform.localPosition = new Vector3 (0, -1);

		// 极品属性内容
		itemSuperProText = UICreate.createLabel (uiPanel.gameObject, "", 0, 0, 100, 30, 20);
		itemSuperProText.pivot = UIWidget.Pivot.Left;
		itemSuperProText.overflowMethod = UILabel.Overflow.ResizeHeight;
		itemSuperProText.SetDimensions (300, 0);
		itemSuperProText.spacingY = 4;
		itemSuperProText.name = "itemSuperProText";
		itemSuperProText.gameObject.SetActive (false);
		//*************************************************************

		//分割线 洗练属性*************************************************
		separatorSprite6 = UICreate.createUISprite (uiPanel.gameObject, "titleBg1", 0f, 0f);
		separatorSprite6.SetDimensions (237, 30);
		separatorSprite6.name = "separatorSprite6";
		separatorSprite6.gameObject.SetActive (false);
		backLabel = UICreate.createNormalLabel (separatorSprite6.gameObject, "洗练属性", 0, 0, 237, 30);
		backLabel.pivot = UIWidget.Pivot.Center;
		backLabel.transform.localPosition = new Vector3 (0, -1);

		// 洗练属性内容
		itemWashLabel = UICreate.createLabel (uiPanel.gameObject, "", 0, 0, 100, 30, 20);
		itemWashLabel.pivot = UIWidget.Pivot.Left;
		itemWashLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
		itemWashLabel.SetDimensions (300, 0);
		itemWashLabel.spacingY = 4;
		itemWashLabel.name = "itemWashLabel";
		itemWashLabel.gameObject.SetActive (false);
		//*************************************************************

		// 分割线4*************************************************
		separatorSprite4 = UICreate.createUISprite (uiPanel.gameObject, "titleBg1", 0f, 0f);
		separatorSprite4.SetDimensions (237, 30);
		separatorSprite4.name = "separatorSprite4";
		separatorSprite4.gameObject.SetActive (false);
		backLabel = UICreate.createNormalLabel (separatorSprite4.gameObject, "镶嵌属性", 0, 0, 237, 30);
		backLabel.pivot = UIWidget.Pivot.Center;
		backLabel.transform.localPosition = new Vector3 (0, -1);

		// 镶嵌属性
		itemInlayLabel = UICreate.createLabel (uiPanel.gameObject, "", 0, 0, 100, 30, 20);
		itemInlayLabel.pivot = UIWidget.Pivot.Left;
		itemInlayLabel.SetDimensions (300, 0);
		itemInlayLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
		itemInlayLabel.spacingY = 4;
		itemInlayLabel.name = "itemInlayLabel";
		itemInlayLabel.gameObject.SetActive (false);
		//********************************************************

		// 套装属性的黄色发光框
		suitBg = UICreate.createUISprite (uiPanel.gameObject, "defaultBaseboard6", 0f, 0f);
		suitBg.SetDimensions (300, 3);
		suitBg.depth = 1;
		suitBg.pivot = UIWidget.Pivot.Left;
		suitBg.name = "suitBg";
		suitBg.gameObject.SetActive (false);

		// 套装属性
		suitLabel = UICreate.createLabel (uiPanel.gameObject, "", 0, 0, 100, 30, 20);
		suitLabel.pivot = UIWidget.Pivot.Left;
		suitLabel.SetDimensions (288, 0);
		suitLabel.depth = 2;
		suitLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
		suitLabel.spacingY = 4;
		suitLabel.name = "suitLabel";
		suitLabel.gameObject.SetActive (false);
		//********************************************************

		//左右滑动按钮
		downBtn = UICreate.createCustomInlayButton(this.gameObject, "downBtn", "down", "down", "", 945, -90, OnBtnClick, "MyUISettings", true);
		downBtn.setDepth (2);
		downBtn.gameObject.SetActive (false);
		upBtn = UICreate.createCustomInlayButton(this.gameObject, "upBtn", "up", "up", "", 945, -90, OnBtnClick, "MyUISettings", true);
		upBtn.setDepth (2);
		upBtn.gameObject.SetActive (false);
		//****************

		// 出售价格
		itemPriceText = UICreate.createYellowLabel (gameObject, "", 0, 0, 100, 30, 20);
		itemPriceText.pivot = UIWidget.Pivot.Left;
		itemPriceText.name = "itemPriceText";

		moneySprite = UICreate.createMoneyIcon (gameObject, 1, 0f, 0f, -0.01f, 0);
		moneySprite.gameObject.SetActive (false);
		// isCreate has to be set before the replay, or setDatas would just set isWaiting again and
		// never draw.
		isCreate = true;
		if(isWaiting) {
			isWaiting = false;
			setDatas (thisvo, flawin);
		}
	}

	/// <summary>
	/// Springs the clipped panel. Down moves it up by the overflow, for example content ending at
	/// -800 gives maxHeight 803 and a target y of 208. Up returns it to the origin.
	/// </summary>
	private void OnBtnClick(GameObject go){
		if (go.name == "downBtn")
			SpringPanel.Begin (uiPanel.gameObject, new Vector3 (0f, maxHeight - defaultHeight), 15f);
		else
			SpringPanel.Begin (uiPanel.gameObject, Vector3.zero, 15f);
	}

	/// <summary>
	/// Until initComponet has run, this only stores data and fw. Afterwards it lays out every
	/// section by walking containMAXHeight downward, then resizes fw, clears the stored references
	/// and sets the stars. data is cast to EquipVO, so its equipment fields are read directly.
	/// </summary>
	public void setDatas(ToolVO data,  ItemDetailWindow fw) {
		thisvo = data;
		flawin = fw; 
		if(!isCreate) {
			isWaiting = true;
		} else {
			// containMAXHeight starts from whatever value it holds (0 unless set from outside), so
			// the content begins startY below it.
			containMAXHeight -= startY;
			tempVO = data as EquipVO;
			itemImage.Value = tempVO;
			//职业
			itemCareerLabel.text = LanUtil.StringProfile(LanUtil.getValue(100585), ToolUtil.career[tempVO.career]);
			//部位
			itemPartText.text = LanUtil.StringProfile(LanUtil.getValue(100557), ToolUtil.partLabel[tempVO.part]);
			itemNameText.text = ToolUtil.getEquipItemName(tempVO);
			string tempLevelStr;
			tempLevelStr = LanUtil.getValue ("100546") + tempVO.use_lvl;
			// Levels above 1000 are split into a thousands part and a remainder for the 107538
			// format, so 2035 gives 2 and 35.
			if(tempVO.use_lvl > 1000) tempLevelStr = LanUtil.getValue("100546") + string.Format(LanUtil.getValue(107538), tempVO.use_lvl / 1000, tempVO.use_lvl % 1000);
			itemLvlText.text = tempLevelStr;
			itemGradeText.transform.localPosition = new Vector3(32f, containMAXHeight, 0f);

			int tempEquipPart = ToolUtil.getEquipsPart(tempVO.id);
			// The wear-level line shows use_lvl minus wearLvl only for color 5 and above; for any
			// other item it is blanked.
			if(tempVO.color >= 5) {
				itemWearLvlText.text = string.Format(LanUtil.getValue(100588), tempVO.use_lvl - tempVO.wearLvl);
			} else itemWearLvlText.text = "";

			EquipVO tempPackEquip = null;
			double packScore = 0;
			equipScore = 0;
			// Looks up the item the player wears on the same part. If one is found, its force
			// becomes the baseline for comparison.
			if(PlayerData.getInstance().data.equipList.TryGetValue(tempEquipPart, out tempPackEquip)) {
				packScore = IntensifyUtil.GetForce(tempPackEquip);
			}
			equipScore = IntensifyUtil.GetForce(tempVO);
			if(null != tempPackEquip){
				// The difference is taken after truncating each score to int, so 120.7 against
				// 100.2 shows +20. The arrow sprite sits 16 units right of the printed text.
				if(equipScore > packScore) {
					itemGradeText.text += LanUtil.StringProfile("[643a1f]", LanUtil.getValue(105452), ((int)equipScore).ToString(), "[-][00ff00]+", ((int)equipScore - (int)packScore).ToString());
					UISprite tempUpSprite = UICreate.createUISprite (uiPanel.gameObject, "up_arrow", 0f, 0f);
					tempUpSprite.transform.localPosition = itemGradeText.transform.localPosition 
						+ new Vector3(itemGradeText.printedSize.x + 16, -10, 0);
				}
				else if(equipScore < packScore) {
					// Same as the higher case but in red with a minus. The hint_arrow sprite is
					// flipped vertically by its negative y scale so it points down.
					itemGradeText.text += LanUtil.StringProfile("[643a1f]", LanUtil.getValue(105452), ((int)equipScore).ToString(), "[-][ff0000]-", ((int)packScore - (int)equipScore).ToString());
					UISprite tempDownSprite = UICreate.createUISprite (uiPanel.gameObject, "hint_arrow", 0f, 0f);
					tempDownSprite.transform.localPosition = itemGradeText.transform.localPosition 
						+ new Vector3(itemGradeText.printedSize.x + 16, -10, 0);
					tempDownSprite.transform.localScale = new Vector3 (1f, -1f, 1f);
				}
				else {
					itemGradeText.text += LanUtil.StringProfile("[643a1f]", LanUtil.getValue(105452), ((int)equipScore).ToString());
				}
			}else {
				// With nothing worn on that part, the text is assigned rather than appended and
				// shows only the score.
				itemGradeText.text = LanUtil.StringProfile("[643a1f]", LanUtil.getValue(105452), ((int)equipScore).ToString(), "[-]");
			}

			if(tempEquipPart == ToolUtil.PART_WEAPON){
				itemGradeText.text += "\n[643a1f]"+LanUtil.getValue(107034)+tempVO.luckValue;
			}
		
			// Moves below the score block. Subtracting printed height minus 3 pulls the next
			// section 3 units up into the score's space.
			containMAXHeight -= (int)itemGradeText.printedSize.y - 3;

			//***********************************************************
			separatorSprite2.transform.localPosition = new Vector3(183f, containMAXHeight, 0f);
			containMAXHeight -= 40;
			//***********************************************************

			itemProText.text = "[643a1f]";//基础属性的讲话颜色

			// Only attack, defence and health lines with a positive value appear. Each value is
			// padded by get3LengthStrByStr so that the refine bonus from equipDetail lines up in a
			// column.
			if(tempVO.attack_min > 0 ){
				itemProText.text += IntensifyUtil.switchProStringToName ("attack")+"：" + get3LengthStrByStr(tempVO.attack_min + "-" + tempVO.attack_max) + "" + equipDetail(tempVO,"attack") + "\n";
			}
			if(tempVO.defence_min > 0){
				itemProText.text += IntensifyUtil.switchProStringToName ("defence")+"：" + get3LengthStrByStr(tempVO.defence_min + "-" + tempVO.defence_max) + "" + equipDetail (tempVO,"defence")+ "\n";
			}
			if(tempVO.hp > 0){
				itemProText.text += IntensifyUtil.switchProStringToName ("health")+"：" + get3LengthStrByStr(tempVO.hp.ToString()) + "" + equipDetail (tempVO,"health")+ "\n";
			}
			itemProText.transform.localPosition = new Vector3(32f, containMAXHeight, 0f);
			containMAXHeight -= (int)itemProText.printedSize.y - 10;
			// The super section appears only when the list is non-empty and its first entry has a
			// non-zero current value. Each line shows current, then min to max, with no trailing
			// newline.
			if (tempVO.superInfo.Count > 0 && tempVO.superInfo [0].currPro != 0) {
				separatorSprite3.gameObject.SetActive (true);
				separatorSprite3.transform.localPosition = new Vector3 (183f, containMAXHeight, 0f);
				containMAXHeight -= 20;

				itemSuperProText.gameObject.SetActive (true);
				itemSuperProText.text = "[643a1f]";
				for (int i = 0; i < tempVO.superInfo.Count; i++) {
					EquipWashGroupVO tempSuper = tempVO.superInfo [i];
					itemSuperProText.text += IntensifyUtil.switchProStringToName (tempSuper.attribute_type) + ":" + tempSuper.currPro + "（" + tempSuper.minPro + "-" + tempSuper.maxPro + "）";
					if (i < tempVO.superInfo.Count - 1)
						itemSuperProText.text += "\n";
				}
				itemSuperProText.transform.localPosition = new Vector3 (32f, containMAXHeight, 0f);
				containMAXHeight -= (int)itemSuperProText.printedSize.y + 14;
			}
			// Entries with a current value of zero or less are skipped. The even or odd test uses
			// the raw index i, so skipped entries still count toward the pairing into two columns.
			if (tempVO.isWashed ()) {
				separatorSprite6.gameObject.SetActive (true);
				separatorSprite6.transform.localPosition = new Vector3 (183f, containMAXHeight, 0f);
				containMAXHeight -= 20;

				itemWashLabel.gameObject.SetActive (true);
				itemWashLabel.transform.localPosition = new Vector3 (32f, containMAXHeight, 0f);
				int i = 0;
				for (; i < tempVO.washInfo.currWashInfo.Count; i++) {
					if(tempVO.washInfo.currWashInfo[i].currPro <= 0) continue;
					itemWashLabel.text += HtmlUtil.Color(IntensifyUtil.switchProStringToName (tempVO.washInfo.currWashInfo[i].attribute_type) + ":" + tempVO.washInfo.currWashInfo[i].currPro, ToolUtil.QuasIntLight[tempVO.washInfo.currWashInfo[i].color]);
					// Even indexes get spaces sized by their value's length, so the next entry
					// sits on the same row. Odd indexes end the row.
					if(i % 2 == 0) itemWashLabel.text += getSpaceByStr(tempVO.washInfo.currWashInfo[i].currPro.ToString());
					else itemWashLabel.text += "\n";
				}
				// An odd entry count leaves the last row unterminated, so the step down uses a
				// larger gap: plus 13 instead of minus 10.
				if ((tempVO.washInfo.currWashInfo.Count) % 2 == 0)
					containMAXHeight -= (int)itemWashLabel.printedSize.y - 10;
				else
					containMAXHeight -= (int)itemWashLabel.printedSize.y + 13;
			}
			// Each inlaid jewel is looked up by its obj_id to get its name and proList. Every
			// proList element is a two-item list holding a property key and a value.
			if (tempVO.jewel_list.Count > 0) {
				separatorSprite4.gameObject.SetActive (true);
				separatorSprite4.transform.localPosition = new Vector3 (183f, containMAXHeight, 0f);
				containMAXHeight -= 20;

				itemInlayLabel.gameObject.SetActive (true);
				itemInlayLabel.transform.localPosition = new Vector3 (32f, containMAXHeight, 0f);

				itemInlayLabel.text = "[643a1f]";
				for (int i = 0; i < tempVO.jewel_list.Count; i++) {
					ToolVO jewelInfo = MoreUtil.getVoById (tempVO.jewel_list [i].obj_id.ToString ());
					itemInlayLabel.text += jewelInfo.name + "     ";
					for (int j = 0; j < jewelInfo.proList.Count; j++) {
						List<object> proNameAndNumList = jewelInfo.proList [j] as List<object>;
						itemInlayLabel.text += IntensifyUtil.switchProStringToName (proNameAndNumList [0].ToString ()) + "：" + proNameAndNumList [1];
					}
					if (i < tempVO.jewel_list.Count - 1)
						itemInlayLabel.text += "\n";
				}
				containMAXHeight -= (int)itemInlayLabel.printedSize.y;
			}
			// When there are only special jewels, the inlay label is reused with the 107032 text
			// as its first line, at x 30 instead of 32.
			if ((tempVO.jewel_list.Count <= 0) && (tempVO.specialJewel.Count > 0)) {
				containMAXHeight -= 5;
				itemInlayLabel.gameObject.SetActive (true);
				itemInlayLabel.transform.localPosition = new Vector3 (30f, containMAXHeight, 0f);
				itemInlayLabel.text = LanUtil.getValue (107032);
				containMAXHeight -= 24;
			}
			// Special jewels with obj_id 0 are skipped. Each one shown is appended as a new line
			// of the inlay label and moves the layout down a fixed 24 units instead of being
			// measured.
			for (int i = 0; i < tempVO.specialJewel.Count; i++) {   //特殊宝石
				if (tempVO.specialJewel [i].obj_id != 0) {
					ToolVO jewelInfo = MoreUtil.getVoById (tempVO.specialJewel [i].obj_id.ToString ());
					itemInlayLabel.text += "\n" + jewelInfo.name + "     ";
					for (int j = 0; j < jewelInfo.proList.Count; j++) {
						List<object> proNameAndNumList = jewelInfo.proList [j] as List<object>;
						itemInlayLabel.text += IntensifyUtil.switchProStringToName (proNameAndNumList [0].ToString ()) + "：" + proNameAndNumList [1];
					}
					containMAXHeight -= 24;
				}
			}
			// The suit block needs both the suit record and the item itself to reach color 4 and
			// level 20.
			if(tempVO.suitInfo != null && tempVO.suitInfo.color >= 4 && tempVO.suitInfo.level >= 20){
				if(tempVO.color >= 4 && tempVO.use_lvl >= 20){
					//套装属性*****************************
					string vType = "[f313ec]" + LanUtil.getValue(100559) + "[-]";
					containMAXHeight -= 5;
					//套装属性标题
					suitLabel.text = "[fff45c]" + LanUtil.getValue(107033) + "[-]\n";
					//获取套装config
					Dictionary<string, object> suitConfig = IntensifyConfig.getConfig();
					// The suit bonus list is read from config section 6 by suit color, suit level
					// and the part's main property. For example, color 4, level 20 and property P
					// give the path 6.suits.4.20.P.
					List<object> proList = JsonUtil.getMiniObject(suitConfig, "6.suits." + tempVO.suitInfo.color + "." + tempVO.suitInfo.level + "." + ProType) as List<object>;

					// Fills the 100559 format with suit level, color name, suit type name, owned
					// count and 6. The count is forced to "6" when a higher suit is in effect.
					suitLabel.text += string.Format(vType, tempVO.suitInfo.level.ToString(), ToolUtil.colorStr[tempVO.suitInfo.color], IntensifyUtil.switchProStringToName(ToolUtil.proType[tempVO.suitInfo.suit_type]),tempVO.suitInfo.upper_is_suit == 1 ? "6" : tempVO.suitInfo.count.ToString(), 6);
					//套装所需部位
					suitLabel.text += AllEquipSameWithThis(tempVO.suitInfo.color)+"\n";
					//套装属性加成显示内容
					suitLabel.text += SetSuitPro(proList);
					// The smaller font for the higher-suit case fits the extra text that
					// SetSuitPro appends in that case.
					if(tempVO.suitInfo.upper_is_suit == 1)
						suitLabel.fontSize = 18;
					else
						suitLabel.fontSize = 20;
					suitLabel.gameObject.SetActive (true);
					suitBg.gameObject.SetActive (true);
					// The highlight frame starts 4 above the label and, after the label is
					// measured, is sized to its printed height plus 3, so it wraps the whole suit
					// text.
					suitBg.transform.localPosition = new Vector3 (25f, (float)containMAXHeight + 4);
					containMAXHeight -= 3;
					suitLabel.transform.localPosition = new Vector3(32f, containMAXHeight, 0f);
					containMAXHeight -= (int)suitLabel.printedSize.y;
					suitBg.SetDimensions(307, (int)suitLabel.printedSize.y + 3);
				}
			}
			// Stored before any truncation, so OnBtnClick can scroll to the real bottom of the
			// content.
			maxHeight = DataUtils.absInt(containMAXHeight) + 3;
			//超出装备框大小的内容出现上下滑动按钮
			if(DataUtils.absInt(containMAXHeight) > defaultHeight) {
				downBtn.gameObject.SetActive (true);
				upBtn.gameObject.SetActive (true);
				uiPanel.clipping = UIDrawCall.Clipping.HardClip;
				bc = uiPanel.gameObject.AddComponent<BoxCollider>();
				// The collider covers the full content from startY down to its real bottom, so
				// dragging works anywhere on it, even though only part of it is visible.
				bc.center = new Vector3(fw.w / 2, -(DataUtils.absInt(containMAXHeight) + startY)/2);
				bc.size = new Vector3(fw.w - 20, DataUtils.absInt(containMAXHeight) - startY);
				// From here containMAXHeight is cut to the visible limit, so the price, the
				// buttons and the window size use the clipped height and not the full content.
				containMAXHeight = - defaultHeight; // 截断
				// With containMAXHeight at -595, the clip centre is at y -385 and the height is
				// 420, the band from startY down to defaultHeight.
				uiPanel.baseClipRegion = new Vector4(fw.w / 2,-(DataUtils.absInt(containMAXHeight) + startY)/2, fw.w , DataUtils.absInt(containMAXHeight) - startY);
				dragPanel = uiPanel.gameObject.AddComponent<UIDraggablePanel>();
				// A scale of up lets the panel be dragged only vertically.
				dragPanel.scale = Vector3.up;
				uiPanel.gameObject.AddComponent<UIDragPanelContents>();
			}
			containMAXHeight -= 10;
			itemPriceText.transform.localPosition = new Vector3(32f, containMAXHeight - 7, 0f);
			downBtn.setLocation (270f, containMAXHeight - 18, -10f);
			upBtn.setLocation (305f, containMAXHeight - 17, -10f);
			// A positive system price shows the amount with an icon chosen by sellMoneyType. Any
			// other value shows the 105502 text and hides the icon.
			if(data.sysPrice > 0) {
				itemPriceText.text = LanUtil.getValue(105501) + "    " + data.sysPrice;
				moneySprite.spriteName = "money_" + data.sellMoneyType;
				moneySprite.MakePixelPerfect ();
				moneySprite.transform.localPosition = new Vector3(97f, containMAXHeight - 17); 
				moneySprite.gameObject.SetActive (true);
			}else {
				itemPriceText.text = LanUtil.getValue(105502);
				moneySprite.gameObject.SetActive (false);
			}
			containMAXHeight -= 35;
			// The window background gets the final absolute height. The inner baseboard is 43
			// narrower and 85 shorter than the window.
			flawin.setBGsize (DataUtils.absInt(containMAXHeight));
			bgSprite.SetDimensions (fw.w - 43, DataUtils.absInt(containMAXHeight) - 85);

			//清理临时数据**************************
			flawin = null;
			thisvo = null;
			//***************************************

			int stars = tempVO.intensifyLevel;
			for(int i = 0;i < 10;i++) {
				int lastLevel = stars/10;
				if(i < stars % 10 ) {
					spriteList[i].spriteName  = LanUtil.StringProfile("petSoulStar",lastLevel+1+"");
				}else {
					spriteList[i].spriteName  = LanUtil.StringProfile("petSoulStar",lastLevel+"");
				}
			}
		}
	}

	/// <summary>
	/// Returns a colored "+N" refine bonus for one property, or an empty string. N is the gap
	/// between the min and max config values at index intensifyLevel minus 1, for the refine_result
	/// entry whose equip_part matches the item's part. For example, min 12 and max 30 give "+18".
	/// Level 0 uses 0 for both, so it shows nothing.
	/// </summary>
	private string equipDetail(ToolVO tempVO,string pro){
		EquipVO tempEquipVO = tempVO as EquipVO;
		Dictionary<string,object> refineConfig;
		string str = "";
		if (IntensifyConfig.getConfig () != null) {
		
			IntensifyUtil.getProString ();
			refineConfig = JsonUtil.getMiniObject (IntensifyConfig.getConfig (), "1") as Dictionary<string,object>;
			// Scans every refine_result entry. Only those whose equip_part equals the item's part
			// are used.
			int refinehigh = (JsonUtil.getMiniObject(refineConfig,"refine_result") as List<object>).Count;
			for (int i = 0; i < refinehigh; i++) {
				if (JsonUtil.getInt (refineConfig, "refine_result." + i + ".equip_part") == tempEquipVO.part) {
					Dictionary<string,object> tmpConfig  = JsonUtil.getMiniObject (refineConfig, "refine_result." + i) as Dictionary<string,object> ;
					// Property lists are indexed by part minus 1, so part 1 uses the first list.
					List<string> proNameArr = IntensifyUtil.intensifyProArray [tempEquipVO.part - 1];		
					for(int j = 0;j < proNameArr.Count;j++){
						int preMinRefine,preMaxRefine;
						if(tempEquipVO.intensifyLevel != 0){
							preMinRefine = JsonUtil.getInt(tmpConfig,proNameArr[j]+"."+(tempEquipVO.intensifyLevel - 1)+".0");
						}else{preMinRefine = 0;}
						if(tempEquipVO.intensifyLevel != 0){
							preMaxRefine = JsonUtil.getInt(tmpConfig,proNameArr[j]+"."+(tempEquipVO.intensifyLevel - 1)+".1");
						}else{preMaxRefine = 0;}
					
						if(proNameArr[j] == pro){
							// A zero gap adds nothing and stops the search for this property.
							if(DataUtils.absInt(preMinRefine -preMaxRefine) == 0){
								break;
							}
							str += HtmlUtil.Color("+" + DataUtils.absInt(preMinRefine -preMaxRefine),"1f9fbb");
							break;
						}								
					}
				}
			}
		}
		return str;
	}
	
	/// <summary>
	/// Pads a value with trailing spaces, more for shorter strings, for lengths 1 to 10. Longer or
	/// empty strings come back unchanged.
	/// </summary>
	private string get3LengthStrByStr(string str) {
		if(str.Length == 1) {
			return str + "                   ";
		}else if(str.Length == 2) {
			return str + "                 ";
		}else if(str.Length == 3) {
			return str + "                ";
		}else if(str.Length == 4) {
			return str + "              ";
		}else if(str.Length == 5) {
			return str + "            ";
		}else if(str.Length == 6) {
			return str + "          ";
		}else if(str.Length == 7) {
			return str + "        ";
		}else if(str.Length == 8) {
			return str + "      ";
		}else if(str.Length == 9) {
			return str + "   ";
		}else if(str.Length == 10) {
			return str + "  ";
		}
		
		return str;
	}
	
	/// <summary>
	/// Gives the spacing that follows a left-column wash entry, fewer spaces for longer values.
	/// Lengths above 5, and length 0, get the default.
	/// </summary>
	private string getSpaceByStr(string str) {
		string tempStr = "          ";
		if(str.Length == 1) {
			tempStr = "             ";
		}else if(str.Length == 2) {
			tempStr = "           ";
		}else if(str.Length == 3) {
			tempStr = "         ";
		}else if(str.Length == 4) {
			tempStr = "       ";
		}else if(str.Length == 5) {
			tempStr = "      ";
		}
		return tempStr;
	}

	/// <summary>
	/// Main property name for the item's part. It reads tempVO, so it is valid only after setDatas
	/// has assigned it.
	/// </summary>
	private string ProType {
		get {
			return IntensifyUtil.GetPropertyNameByPart(ToolUtil.getEquipsPart(tempVO.id));
		}
	}

	#region 装备分割部分
	//套装所需的所有部位
	private string AllEquipSameWithThis(int color)
	{
		string partContent = "";
		// Index 0 of partLabel is skipped. Only parts whose main property equals this item's
		// appear in the list.
		for(int i = 1;i < ToolUtil.partLabel.Length;i++) {
			//主属性相同的部分高亮
			if(IntensifyUtil.GetPropertyNameByPart(i) == ProType) {
				// For packType 1, if the suit is complete or a higher suit applies, every listed
				// part is highlighted. Otherwise a part is highlighted only if the player wears an
				// item there that matches the suit color, has color 4 or above and level 20 or
				// above, and meets the suit level: at least that level when is_min_level is
				// non-zero, exactly that level when it is zero.
				if(tempVO.packType == 1){//包裹
				
					if(tempVO.suitInfo.upper_is_suit == 1 || tempVO.suitInfo.count == 6){
						partContent += FontConfig.makeColorStr(ToolUtil.partLabel[i], ToolUtil.QuasIntLight[color]) + " ";
					}else{
						//必须要满足所需等级才能穿戴，不过以前装备保存等级不对
						if(PlayerInfoUtil.equipList.ContainsKey(i) && PlayerInfoUtil.equipList[i].color >= 4 
						   && PlayerInfoUtil.equipList[i].use_lvl >= 20 && PlayerInfoUtil.equipList[i].color == tempVO.suitInfo.color && 
						   (tempVO.suitInfo.is_min_level != 0 ? (PlayerInfoUtil.equipList[i].use_lvl >= tempVO.suitInfo.level) : (PlayerInfoUtil.equipList[i].use_lvl == tempVO.suitInfo.level))){
							// Highlighted parts use the quality color for the suit's color. Unmet
							// parts are drawn in gray 7f7f7f.
							partContent += FontConfig.makeColorStr(ToolUtil.partLabel[i], ToolUtil.QuasIntLight[color]) + " ";
						}else{
							partContent += "[7f7f7f]" + ToolUtil.partLabel[i] + "[-] ";
						}
					}
				
				}else{//散件
					// For any other packType, only the item's own part is highlighted.
					if(i == ToolUtil.getEquipsPart(tempVO.id))
						partContent += FontConfig.makeColorStr(ToolUtil.partLabel[i], ToolUtil.QuasIntLight[color]) + " ";
					else
						partContent += "[7f7f7f]" + ToolUtil.partLabel[i] + "[-] ";
				}
			}
		}
		return partContent;
	}

	/// <summary>
	/// Builds the 3-piece and 6-piece bonus lines from config entries 0 and 1. Each entry's .0 is a
	/// property key and its .1 a value; the 6-piece value gets a percent sign. Any further entries
	/// add only line breaks.
	/// </summary>
	private string SetSuitPro(List<object> config)
	{
		string suitPro = "";
		// A missing config path gives no bonus text at all.
		if (config == null)
			return "";

		for(int i = 0;i < config.Count;i++) {
			// In a partial set, the 3-piece line becomes magenta from 3 pieces up. The 6-piece
			// line is always gray here, because this branch already requires a count below 6.
			if(tempVO.suitInfo.upper_is_suit == 0 && tempVO.suitInfo.count < 6){//3/6
				if(i == 0) {
					suitPro += (tempVO.suitInfo.count < 3 ? "[7f7f7f]" : "[f313ec]") + string.Format(LanUtil.getValue(100562),3) + "  "; // 3件
					suitPro += IntensifyUtil.switchProStringToName(JsonUtil.getString(config, i + ".0")) + "+" + JsonUtil.getFloat(config, i + ".1")+"[-]";
				}else if(i == 1) {
					suitPro += (tempVO.suitInfo.count < 6 ? "[7f7f7f]" : "[f313ec]") + string.Format(LanUtil.getValue(100562),6) + "  "; // 6件
					suitPro += IntensifyUtil.switchProStringToName(JsonUtil.getString(config, i + ".0")) + "+" + JsonUtil.getFloat(config, i + ".1")+"%[-]";
				}
			}else if(tempVO.suitInfo.upper_is_suit == 1){//上级有
				// When a higher suit applies, the 3-piece bonus is grayed out and tagged with the
				// 108154 text, while the 6-piece bonus shows as active.
				if(i == 0) {
					suitPro += "[7f7f7f]" + string.Format(LanUtil.getValue(100562), 3) + "  ";
					suitPro += IntensifyUtil.switchProStringToName(JsonUtil.getString(config, i + ".0")) + "+" + JsonUtil.getFloat(config, i + ".1")+"[-]" + LanUtil.getValue("108154");//(上位套装替代)
				}else if(i == 1) {
					suitPro += "[f313ec]" + string.Format(LanUtil.getValue(100562),6) + "  ";
					suitPro += IntensifyUtil.switchProStringToName(JsonUtil.getString(config, i + ".0")) + "+" + JsonUtil.getFloat(config, i + ".1")+"%[-]";
				}
			}else if(tempVO.suitInfo.count == 6){
				// A full set of 6 shows both bonuses active.
				if(i == 0) {
					suitPro += "[f313ec]" + string.Format(LanUtil.getValue(100562), 3) + "  ";
					suitPro += IntensifyUtil.switchProStringToName(JsonUtil.getString(config, i + ".0")) + "+" + JsonUtil.getFloat(config, i + ".1")+"[-]";
				}else if(i == 1) {
					suitPro += "[f313ec]" + string.Format(LanUtil.getValue(100562),6) + "  ";
					suitPro += IntensifyUtil.switchProStringToName(JsonUtil.getString(config, i + ".0")) + "+" + JsonUtil.getFloat(config, i + ".1")+"%[-]";
				}
			}

			// Lines are joined with newlines and the last has none, so the printed height measured
			// in setDatas has no blank line at the end.
			if(i < config.Count - 1) suitPro += "\n";

		}
		return suitPro;
	}

	#endregion
}
