/*
 * Builds and fills one equipment details card for a compare window. initComponet creates every
 * label and sprite once, and setDatas writes an EquipVO's texts into them while moving a vertical
 * cursor down the card. Header widgets sit directly on the card, while the grade, base, super,
 * wash, inlay and suit sections sit under a child UIPanel, so they can be clipped and dragged when
 * the content is taller than defaultHeight. A setDatas call that arrives before the widgets exist
 * is kept in _dressData and Comparewin and replayed at the end of initComponet. After layout, the
 * final height goes to the CompareWindow for its background.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class CompareItem : BasePanel
{	
	/// <summary>
	/// Top offset of the section area. setDatas subtracts it from containMAXHeight first and uses
	/// it again in the collider and clip-region maths.
	/// </summary>
	private int startY=175;
	
	/// <summary>
	/// Tallest content, as an absolute height, that fits without scrolling. Above it the section
	/// panel is clipped and the cursor is clamped to -defaultHeight.
	/// </summary>
	private int defaultHeight=595;
	
	/// <summary>
	/// Absolute content height plus 3, set by setDatas and used by the down button to compute its
	/// spring target.
	/// </summary>
	private int maxHeight = 0;
	
	/// <summary>
	/// Set true at the end of initComponet; while it is false, setDatas only stores its arguments.
	/// </summary>
	public bool isCreate=false;
	
	/// <summary>
	/// True when setDatas ran before initComponet, so initComponet must replay the stored call.
	/// </summary>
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
	
	private UILabel 		itemGradeText;			// 品质信息
	private UILabel			itemProText;			// 基本属性信息
	private UILabel			itemSuperProText;		// 极品属性信息
	private UILabel 		itemWashLabel;			// 洗练属性
	private UILabel			itemInlayLabel;			// 镶嵌属性信息
	private UILabel 		itemPriceText; 			// 价格
	private UISprite		moneySprite;			// 货币图标
	
	private UISprite 		separatorSprite1; 		//	分割线
	private UISprite 		separatorSprite2; 		//	分割线
	private UISprite 		separatorSprite3; 		//	分割线
	private UISprite 		separatorSprite4; 		//	分割线
	private UISprite 		separatorSprite6; 		//	洗练分割线
	
	/// <summary>
	/// Layout cursor in local y. Each section is placed at it, and then it is lowered by that
	/// section's printed height, so its magnitude ends up as the card height.
	/// </summary>
	public int containMAXHeight= 0;
	
	private UISprite	tempStarSprite;
	/// <summary>
	/// The ten star sprites built in initComponet, in left-to-right order; setDatas indexes all
	/// ten.
	/// </summary>
	private List<UISprite>	 spriteList;
	
	private ToolVO thisvo;
	
	private GameObject go;
	
	private double equipScore;
	
	private EquipVO tempVO;
	
	//套装属性label
	private UISprite 	suitBg;
	private UILabel 	suitLabel;
	
	private CustomInlayButton   	downBtn;
	private CustomInlayButton   	upBtn;
	
	/// <summary>
	/// spriteList has to exist before initComponet adds the stars to it, so it is created first.
	/// </summary>
	void Start()
	{

		spriteList = new List<UISprite>();
		
		initComponet();
	}
	
	/// <summary>
	/// Creates every widget once. Optional section titles and labels start inactive, so setDatas
	/// only shows the sections the item has; the up and down buttons get a placeholder position
	/// that setDatas replaces.
	/// </summary>
	public void initComponet(){
		nameBg = UICreate.createUISprite(gameObject, "titleBg8", 179, -32 , null,null);
		nameBg.SetDimensions(291,30);
		nameBg.name = "nameBg";
		nameBg.depth = 0;
		
		bgSprite = UICreate.createUISprite(gameObject, "defaultBaseboard10", 0, 0 , null,null);
		bgSprite.pivot = UIWidget.Pivot.TopLeft;
		bgSprite.transform.localPosition = new Vector3(21,-50);
		bgSprite.name = "bg";
		bgSprite.depth = 0;
		
		itemNameText = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
		itemNameText.fontSize = 22;
		itemNameText.alignment = NGUIText.Alignment.Center;
		itemNameText.pivot = UIWidget.Pivot.Center;
		itemNameText.transform.localPosition = new Vector3(183,-34,0);
		itemNameText.name = "itemNameText";
		itemNameText.depth = 1;
		
		go = UICreate.createGameObject(this.gameObject, 0, 0, 0);
		itemImage = go.AddComponent<ToolImage>();
		go.name = "itemImage";
		itemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
		itemImage.setLocation(68, -96, 0);
		itemImage.setPackImageDepth(2);
		itemImage.showItemCount = false;
		itemImage.enable = false;
		
		itemCareerLabel = UICreate.createYellowLabel(gameObject, "", 0, 0, 100, 30, 20);
		itemCareerLabel.transform.localPosition = new Vector3(121,-65,0);
		itemCareerLabel.name = "itemCareerLabel";
		itemCareerLabel.depth = 2;
		
		itemLvlText = UICreate.createYellowLabel(gameObject, "", 0, 0, 100, 30, 20);
		itemLvlText.transform.localPosition = new Vector3(121,-87,0);
		itemLvlText.name = "itemLvlText";
		itemLvlText.depth = 2;
		
		itemPartText = UICreate.createYellowLabel(gameObject, "", 0, 0, 100, 30, 20);
		itemPartText.transform.localPosition = new Vector3(121,-110,0);
		itemPartText.name = "itemPartText";
		itemPartText.depth = 2;
		
		itemWearLvlText = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
		itemWearLvlText.transform.localPosition = new Vector3(121,-130,0);
		itemWearLvlText.name = "itemWearLvlText";
		itemWearLvlText.depth = 2;
		
		dressOnSprite =  UICreate.createUISprite( gameObject, "dressOn", 275, -90 , null, null);
		dressOnSprite.depth=5;
		dressOnSprite.name = "dressOnSprite";
		
		//强化星级
		for(var i=0; i<10; i++){
			tempStarSprite = UICreate.createUISprite(this.gameObject, "star_0", 0, 0 , null,null);
			tempStarSprite.transform.localScale = Vector3.one;
			tempStarSprite.SetDimensions(28,28);
			tempStarSprite.name = "Star_" + i;
			tempStarSprite.transform.localPosition = new Vector3(43 + i * 30, -152, 0);
			
		    spriteList.Add(tempStarSprite);
		}
		separatorSprite1 = UICreate.createUISprite(gameObject, "cutoffRule2", 0, 0 , null,null);
		separatorSprite1.transform.localPosition = new Vector3(183,-170,0);
		separatorSprite1.SetDimensions(300,3);
		separatorSprite1.name = "separatorSprite1";
		
		
		// Everything below the header goes under this child panel. The panel gains clipping and
		// dragging only when the content overflows, and it takes a fresh depth from PopupUtil.
		uiPanel = UICreate.createGameObject(gameObject, 0, 0, 0).AddComponent<UIPanel>();
		uiPanel.name = "UIPanel";
		uiPanel.depth = PopupUtil.getNewDepth();
		
		//品质
		itemGradeText = UICreate.createLabel(uiPanel.gameObject, "", 0, 0, 100, 30, 20);
		itemGradeText.pivot = UIWidget.Pivot.TopLeft;
		itemGradeText.overflowMethod = UILabel.Overflow.ResizeHeight;
		itemGradeText.SetDimensions(300,0);
		
		itemGradeText.spacingY = 4;
		itemGradeText.name = "itemGradeText";
		
		separatorSprite2 = UICreate.createUISprite(uiPanel.gameObject, "cutoffRule2", 0, 0 , null,null);
		separatorSprite2.SetDimensions(300,3);
		separatorSprite2.name = "separatorSprite2";
		
		UISprite cellBar = UICreate.createUISprite(separatorSprite2.gameObject, "titleBg1", 0, -19 , null,null);
		cellBar.SetDimensions(237,30);
		cellBar.name = "title";
		UILabel cellTitle =UICreate.createNormalLabel(cellBar.gameObject, "基础属性", 0, 0, 237, 30, 20 );
		cellTitle.pivot = UIWidget.Pivot.Center;
		cellTitle.transform.localPosition = new Vector3(0,-1);
		
		//基础属性
		itemProText = UICreate.createLabel(uiPanel.gameObject, "", 0, 0, 100, 30, 20);
		itemProText.pivot = UIWidget.Pivot.TopLeft;
		itemProText.overflowMethod = UILabel.Overflow.ResizeHeight;
		itemProText.SetDimensions(300,0);
		
		itemProText.spacingY = 4;
		itemProText.name = "itemProText";
		
		//极品属性
		separatorSprite3 =UICreate.createUISprite(uiPanel.gameObject, "titleBg1", 0, 0 , null,null);
		separatorSprite3.SetDimensions(237,30);
		separatorSprite3.gameObject.SetActive(false);
		separatorSprite3.name = "separatorSprite3";
		cellTitle =UICreate.createNormalLabel(separatorSprite3.gameObject, "极品属性", 0, 0, 237, 30, 20 );
		cellTitle.pivot = UIWidget.Pivot.Center;
		cellTitle.transform.localPosition = new Vector3(0,-1);

		itemSuperProText = UICreate.createLabel(uiPanel.gameObject, "", 0, 0, 100, 30, 20);
		itemSuperProText.pivot = UIWidget.Pivot.TopLeft;
		itemSuperProText.overflowMethod = UILabel.Overflow.ResizeHeight;
		itemSuperProText.SetDimensions(300,0);
		
		itemSuperProText.spacingY = 4;
		itemSuperProText.name = "itemSuperProText";
		itemSuperProText.gameObject.SetActive(false);
		
		//洗练属性
		separatorSprite6 = UICreate.createUISprite(uiPanel.gameObject, "titleBg1", 0, 0 , null,null);
		separatorSprite6.SetDimensions(237,30);
		separatorSprite6.name = "separatorSprite6";
		separatorSprite6.gameObject.SetActive(false);
		cellTitle =UICreate.createNormalLabel(separatorSprite6.gameObject, "洗练属性", 0, 0, 237, 30, 20 );
		cellTitle.pivot = UIWidget.Pivot.Center;
		cellTitle.transform.localPosition = new Vector3(0,-1);

		itemWashLabel = UICreate.createLabel(uiPanel.gameObject, "", 0, 0, 100, 30, 20);
		itemWashLabel.pivot = UIWidget.Pivot.TopLeft;
		itemWashLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
		itemWashLabel.SetDimensions(300,0);
		
		itemWashLabel.spacingY = 4;
		itemWashLabel.name = "itemWashLabel";
		itemWashLabel.gameObject.SetActive(false);
		
		//镶嵌属性
		separatorSprite4 = UICreate.createUISprite(uiPanel.gameObject, "titleBg1", 0, 0 , null,null);
		separatorSprite4.SetDimensions(237,30);
		separatorSprite4.name = "separatorSprite4";
		separatorSprite4.gameObject.SetActive(false);
		cellTitle =UICreate.createNormalLabel(separatorSprite4.gameObject, "镶嵌属性", 0, 0, 237, 30, 20 );
		cellTitle.pivot = UIWidget.Pivot.Center;
		cellTitle.transform.localPosition = new Vector3(0,-1);
		
		itemInlayLabel = UICreate.createLabel(uiPanel.gameObject, "", 0, 0, 100, 30, 20);
		itemInlayLabel.pivot = UIWidget.Pivot.TopLeft;
		itemInlayLabel.SetDimensions(300,0);
		itemInlayLabel.overflowMethod =UILabel.Overflow.ResizeHeight;
		itemInlayLabel.spacingY = 4;
		itemInlayLabel.name = "itemInlayLabel";
		itemInlayLabel.gameObject.SetActive(false);
		
		// 实例化套装属性
		suitBg = UICreate.createUISprite(uiPanel.gameObject, "defaultBaseboard6", 0, 0 , null,null);
		suitBg.SetDimensions(300,3);
		suitBg.depth = 1;
		suitBg.pivot = UIWidget.Pivot.TopLeft;
		suitBg.name = "suitBg";
		suitBg.gameObject.SetActive(false);
		
		suitLabel = UICreate.createLabel(uiPanel.gameObject, "", 0, 0, 100, 30, 20);
		suitLabel.pivot = UIWidget.Pivot.TopLeft;
		suitLabel.SetDimensions(288,0);
		suitLabel.depth = 2;
		suitLabel.overflowMethod = UILabel.Overflow.ResizeHeight;		
		
		suitLabel.spacingY = 4;
		suitLabel.name = "suitLabel";
		suitLabel.gameObject.SetActive(false);
		
		// Both buttons share OnBtnClick, which checks for the name downBtn; any other sender
		// scrolls back up.
		downBtn =UICreate.createCustomInlayButton(this.gameObject, "downBtn", "down", "down", "",945, -90, OnBtnClick, "MyUISettings", true);
		downBtn.setDepth(2);
		downBtn.gameObject.SetActive(false);
		
		upBtn =UICreate.createCustomInlayButton(this.gameObject, "upBtn", "up", "up", "",945, -90, OnBtnClick, "MyUISettings", true);
		upBtn.setDepth(2);
		upBtn.gameObject.SetActive(false);
		
		itemPriceText = UICreate.createYellowLabel(gameObject, "", 0, 0, 100, 30, 20);
		itemPriceText.pivot = UIWidget.Pivot.TopLeft;
		
		itemPriceText.name = "itemPriceText";
		
		moneySprite = UICreate.createMoneyIcon(gameObject, 1, 0, 0, -0.01f,0);
		moneySprite.gameObject.SetActive(false);
		
		// Marking creation done and replaying a deferred setDatas must come last, because setDatas
		// touches every widget built above.
		this.isCreate = true;
		if(this.isWaiting){
			isWaiting = false;
			setDatas(_dressData,Comparewin);
		}
	}
	
	/// <summary>
	/// Springs the section panel to its bottom or top. With maxHeight 803 and defaultHeight 595,
	/// the down target is y 208, which lifts the content by the hidden amount; the up target is the
	/// starting position at zero.
	/// </summary>
	private void OnBtnClick(GameObject go){
		if(go.name =="downBtn")
		SpringPanel.Begin(uiPanel.gameObject, new Vector3(0,maxHeight-defaultHeight,0), 15f);
		else
		SpringPanel.Begin(uiPanel.gameObject, Vector3.zero, 15f);
	}
	/**
	 * 设置数据 
	 * @param	dressData	点击显示的物品的信息
	 * @param	fw			物品对比界面的引用，用于设置界面高度
	 */
	private ToolVO _dressData;
	
	private UISprite dressOnSprite;
	
	private CompareWindow Comparewin;
	
	/// <summary>
	/// Lays out the card from top to bottom. Each section is placed at containMAXHeight and then
	/// lowers it by the section's printed size plus a section-specific gap, so each section's text
	/// must be set before the cursor moves on. dressData is used as an EquipVO throughout, and fw
	/// is read after layout for its width and setBGsize.
	/// </summary>
	public void setDatas(ToolVO dressData,CompareWindow fw) {
		this._dressData = dressData;
		this.Comparewin = fw;
		
		// Before initComponet has built the widgets, only the arguments are remembered, and
		// initComponet calls back with them.
		if(!isCreate){
			isWaiting = true;
			return;
		}
		
		// Sections start startY below the cursor's current value.
		containMAXHeight -= startY;
		tempVO = dressData as EquipVO;
		
		itemImage.Value = tempVO;
		
		itemCareerLabel.text =	LanUtil.StringProfile(LanUtil.getValue(100585),ToolUtil.career[tempVO.career]);
		itemPartText.text =  	LanUtil.StringProfile(LanUtil.getValue(100557),ToolUtil.partLabel[tempVO.part]);
		itemNameText.text =  ToolUtil.getEquipItemName(tempVO);
		itemLvlText.text =  LanUtil.getValue("100546")+tempVO.use_lvl;
		itemGradeText.transform.localPosition = new Vector3(32, containMAXHeight, 0);
		
		equipScore = 0;
		
		int part = ToolUtil.getEquipsPart(tempVO.id);
		// Only items with color 5 or higher show the wear-level line, computed as use_lvl minus
		// wearLvl; other items clear the line.
		if(tempVO.color >=5){
			itemWearLvlText.text = string.Format(LanUtil.getValue(100588),tempVO.use_lvl - tempVO.wearLvl);
		} else itemWearLvlText.text = "";
		
		equipScore = IntensifyUtil.GetForce(tempVO);
		
		itemGradeText.text = LanUtil.StringProfile("[643a1f]",LanUtil.getValue(105452),((int)equipScore).ToString(),"[-]");
				
		// Weapons append a second line with their luck value to the grade text.
		if(part == ToolUtil.PART_WEAPON)
		{
			itemGradeText.text +=  "\n[643a1f]"+LanUtil.getValue(107034) + tempVO.luckValue;
		}

		// printedSize reflects the text just assigned, so the cursor moves by the label's real
		// height, minus 3.
		containMAXHeight -= (int)itemGradeText.printedSize.y -3 ;
		
		separatorSprite2.transform.localPosition = new Vector3(183,containMAXHeight, 0);
		containMAXHeight -= 40;
		
		itemProText.text = "[643a1f]" ;
		
		// Each base attribute line appears only when its value is positive. The value is padded to
		// a fixed width by get3LengthStrByStr and followed by the strengthening bonus from
		// equipDetail.
		if (tempVO.attack_min > 0) {
			itemProText.text += IntensifyUtil.switchProStringToName("attack") + "：" + get3LengthStrByStr(tempVO.attack_min+"-"+tempVO.attack_max) + equipDetail(tempVO,"attack") +"\n";
		}
		
		if (tempVO.defence_min > 0) {
			itemProText.text += IntensifyUtil.switchProStringToName("defence") + "：" + get3LengthStrByStr(tempVO.defence_min+"-"+tempVO.defence_max) + equipDetail(tempVO,"defence") +"\n";
		}
		
        if (tempVO.hp > 0) {
            itemProText.text += IntensifyUtil.switchProStringToName("health") + "：" + get3LengthStrByStr(tempVO.hp.ToString())  + equipDetail(tempVO,"health") +"\n";
        }
		
		itemProText.transform.localPosition = new Vector3(32, containMAXHeight, 0);
		containMAXHeight -= (int)itemProText.printedSize.y - 10 ;
		
		// 极品属性	
        if (tempVO.superInfo.Count>0 && tempVO.superInfo[0].currPro!=0) 
		{
			
			separatorSprite3.gameObject.SetActive(true);
			separatorSprite3.transform.localPosition = new Vector3(183, containMAXHeight, 0);
			containMAXHeight -= 20;
			itemSuperProText.gameObject.SetActive(true);
			itemSuperProText.text="[643a1f]";
			for(int i=0;i<tempVO.superInfo.Count;i++)
			{
				EquipWashGroupVO superPro = tempVO.superInfo[i];
				itemSuperProText.text += IntensifyUtil.switchProStringToName(superPro.attribute_type)
				+ ":" + superPro.currPro +"（"+superPro.minPro + "-" + superPro.maxPro+"）";
				
				if(i<tempVO.superInfo.Count-1)
				itemSuperProText.text += "\n";
			}
			itemSuperProText.transform.localPosition = new Vector3(32, containMAXHeight, 0);
			containMAXHeight -= (int)itemSuperProText.printedSize.y +14;
		}
		
		//洗练属性
		if(tempVO.isWashed())
		{
			if(tempVO.washInfo.currWashInfo[0].currPro!=0){
				separatorSprite6.gameObject.SetActive(true);
				separatorSprite6.transform.localPosition = new Vector3(183,containMAXHeight, 0);
				containMAXHeight -= 20;
				
				itemWashLabel.gameObject.SetActive(true);
				itemWashLabel.transform.localPosition = new Vector3(32, containMAXHeight, 0);
				itemWashLabel.text = "";
				
				for(int i=0;i<tempVO.washInfo.currWashInfo.Count;i++)
				{
					EquipWashGroupVO washProInfo = tempVO.washInfo.currWashInfo[i];
					itemWashLabel.text +=HtmlUtil.Color(
							 		IntensifyUtil.switchProStringToName(washProInfo.attribute_type) + ":" + washProInfo.currPro
							 		,ToolUtil.QuasIntLight[washProInfo.color]);
							 		
					if(i%2!=0)
						 		itemWashLabel.text += "\n";
					else itemWashLabel.text +=	getSpaceByStr(washProInfo.currPro.ToString()) ;
				}
				if( tempVO.washInfo.currWashInfo.Count%2 ==0 )
					containMAXHeight -= (int)itemWashLabel.printedSize.y - 10;
				else containMAXHeight -= (int)itemWashLabel.printedSize.y + 13;
			}
		}
		// 镶嵌属性
		if (tempVO.jewel_list.Count > 0) {
			separatorSprite4.gameObject.SetActive(true);
			separatorSprite4.transform.localPosition = new Vector3(183,containMAXHeight, 0);
			containMAXHeight -= 20;
			
			itemInlayLabel.gameObject.SetActive(true);
			itemInlayLabel.transform.localPosition = new Vector3(32, containMAXHeight, 0);
			itemInlayLabel.text = "[643a1f]" ;
			for(int c=0 ; c<tempVO.jewel_list.Count ; c++)
			{
				ToolVO jewelTool = MoreUtil.getVoById(tempVO.jewel_list[c].obj_id.ToString());
				itemInlayLabel.text +=jewelTool.name+"     ";
				for(int d=0;d<jewelTool.proList.Count;d++)
				{
					List<object> jewelPro = jewelTool.proList[d] as List<object>;
					itemInlayLabel.text +=IntensifyUtil.switchProStringToName(jewelPro[0].ToString()) +"：" + jewelPro[1] ;
				}
				if(c<tempVO.jewel_list.Count-1)
				itemInlayLabel.text +="\n";
			}
			containMAXHeight -= (int)itemInlayLabel.printedSize.y ;
		}else if(tempVO.jewel_list.Count<=0 && tempVO.specialJewel.Count >0){
			containMAXHeight -= 5;
			itemInlayLabel.gameObject.SetActive(true);
			itemInlayLabel.transform.localPosition = new Vector3(30, containMAXHeight, 0);
			itemInlayLabel.text = LanUtil.getValue(107032);
			containMAXHeight -= 24 ;
		}
		// Special jewels with a nonzero obj_id are appended on new lines after whatever the inlay
		// label already holds, each lowering the cursor by another 24.
		for(int c=0 ; c<tempVO.specialJewel.Count ; c++)
		{
			if(tempVO.specialJewel[c].obj_id!=0){
				ToolVO jewelTool = MoreUtil.getVoById(tempVO.specialJewel[c].obj_id.ToString());
				itemInlayLabel.text +="\n"+jewelTool.name+"     ";
				for(int d=0;d<jewelTool.proList.Count;d++)
				{
					List<object> jewelPro = jewelTool.proList[d] as List<object>;
					itemInlayLabel.text +=IntensifyUtil.switchProStringToName(jewelPro[0].ToString()) +"：" + jewelPro[1] ;
				}
				containMAXHeight -= 24 ;
			}
		}
		
		// 套装属性
		if(tempVO.suitInfo != null && tempVO.suitInfo.color >=4 && tempVO.suitInfo.level>=20){
			if(tempVO.packType == 1 && tempVO.color >=4 && tempVO.use_lvl>=20 ){
				string note = "[f313ec]" + LanUtil.getValue(100559) + "[-]";
				
				containMAXHeight -= 5;
				suitLabel.text = "[fff45c]" + LanUtil.getValue(107033) + "[-]\n";
				Dictionary<string, object> jsonConfig = IntensifyConfig.getConfig();
				// The bonus list comes from config path 6.suits.<color>.<level>.<ProType>; for
				// example, a color 4, level 20 suit reads 6.suits.4.20 followed by the part's
				// property name.
				List<object> config = JsonUtil.getMiniObject(jsonConfig,"6.suits."+tempVO.suitInfo.color+"."+tempVO.suitInfo.level+"."+ProType) as List<object>;
				// The note format receives the level, the color name, the suit type name, the
				// equipped count (given as 6 when upper_is_suit is 1) and the total of 6.
				suitLabel.text +=string.Format(note,tempVO.suitInfo.level.ToString(),ToolUtil.colorStr[tempVO.suitInfo.color],IntensifyUtil.switchProStringToName(ToolUtil.proType[tempVO.suitInfo.suit_type]),tempVO.suitInfo.upper_is_suit==1?"6":tempVO.suitInfo.count.ToString(),6);
				suitLabel.text += AllEquipSameWithThis(tempVO.suitInfo.color) +"\n";
				suitLabel.text += SetSuitPro(config);
				
				if(tempVO.suitInfo.upper_is_suit==1)suitLabel.fontSize =18 ;
				else suitLabel.fontSize =20 ;
				
				suitLabel.gameObject.SetActive(true);
				suitBg.gameObject.SetActive(true);
				suitBg.transform.localPosition =new Vector3(25, containMAXHeight, 0); 
				containMAXHeight -= 3;
				suitLabel.transform.localPosition = new Vector3(30, containMAXHeight, 0);
				
				containMAXHeight -= (int)suitLabel.printedSize.y ; 
				
				// The background is sized after the label is placed, so its height is the printed
				// text height plus 3.
				suitBg.SetDimensions(307, (int)suitLabel.printedSize.y + 3);
			}
		}
		
		// maxHeight records the full content height before any clamping, so the down button can
		// scroll through all of it.
		maxHeight = DataUtils.absInt(containMAXHeight) + 3;
		
		// Only content taller than defaultHeight makes the section panel scrollable. The collider
		// spans the full content, while the clip region spans only the visible part.
		if(DataUtils.absInt(containMAXHeight) > defaultHeight){
			
			downBtn.gameObject.SetActive(true);
			upBtn.gameObject.SetActive(true);
			
			uiPanel.clipping = UIDrawCall.Clipping.SoftClip;
			
			int xmainAdd 	= fw.w / 2;
			// Collider maths uses the full height. With containMAXHeight -800, the center y is
			// -(800+175)/2 = -487 and the height is 800-175 = 625, centered horizontally at
			// fw.w/2.
			int ymainAdd 	= -(DataUtils.absInt(containMAXHeight) + startY)/ 2;
			int heightAdd 	= DataUtils.absInt(containMAXHeight) - startY;
			int widthAdd 	= fw.w;
			
			//添加拖动区域
			bc = uiPanel.gameObject.AddComponent<BoxCollider>();
			
			bc.center = new Vector3(xmainAdd, ymainAdd);
			bc.size = new Vector3(widthAdd-20, heightAdd);
			
			// The cursor is clamped to -595 from here on. The clip region is therefore 420 high
			// and centered at y -385, and the price and buttons sit below the visible area rather
			// than below the full content.
			containMAXHeight = -defaultHeight;
			
			xmainAdd 	= fw.w / 2;
			ymainAdd 	= -(DataUtils.absInt(containMAXHeight) + startY)/ 2;
			heightAdd	= DataUtils.absInt(containMAXHeight) - startY;
			widthAdd 	= fw.w;
			
			uiPanel.baseClipRegion = new Vector4(xmainAdd, ymainAdd, widthAdd, heightAdd);
			
			dragPanel = uiPanel.gameObject.AddComponent<UIDraggablePanel>();
			
			// Dragging is limited to the vertical axis.
			dragPanel.scale = Vector3.up;
			uiPanel.gameObject.AddComponent<UIDragPanelContents>();
		}
		// The footer (price text and scroll buttons) is placed relative to the cursor, which may
		// have been clamped above.
		containMAXHeight -= 10;
		
		itemPriceText.transform.localPosition = new Vector3(32, containMAXHeight - 7, 0);
		downBtn.setLocation (270, containMAXHeight-18, -10);
		upBtn.setLocation(305,containMAXHeight-17,-10);
		
		
		// A positive sysPrice shows the price with a money icon chosen by sellMoneyType. Otherwise
		// a fixed text replaces the price and the icon is hidden.
		if(tempVO.sysPrice > 0) {
			itemPriceText.text = LanUtil.getValue(105501)+"    "+tempVO.sysPrice;
			moneySprite.spriteName = "money_"+tempVO.sellMoneyType;
			moneySprite.MakePixelPerfect();
			moneySprite.transform.localPosition = new Vector3(97, containMAXHeight - 17, 0);
			moneySprite.gameObject.SetActive(true);
		} else {
			
			itemPriceText.text = LanUtil.getValue(105502);
			moneySprite.gameObject.SetActive(false);
		}

		// The cursor's magnitude, after 35 more for the footer, becomes the window background
		// height; the card's own board is 43 narrower than fw.w and 85 shorter than that height.
		containMAXHeight -= 35;
		fw.setBGsize(DataUtils.absInt(containMAXHeight));
		
		bgSprite.SetDimensions(fw.w-43, DataUtils.absInt(containMAXHeight) - 85);
		
		// The deferred arguments are cleared once they have been used.
		Comparewin=null;
		_dressData=null;
		
		// Stars show intensifyLevel in base 10: the tens digit picks the sprite tier, and the ones
		// digit sets how many stars get the next tier. Level 23 gives extent 2, so stars 0 to 2
		// are built from 3 and stars 3 to 9 from 2.
		int starLvl = tempVO.intensifyLevel;
		for(int i=0;i<10;i++)
		{
			int extent = starLvl/10;
			if(i<starLvl%10)
			{
				spriteList[i].spriteName = LanUtil.StringProfile( "petSoulStar" , (extent+1).ToString() );
			}else {
				spriteList[i].spriteName = LanUtil.StringProfile( "petSoulStar" , extent.ToString() );
			}
		}
	}
	
	/// <summary>
	/// Returns the strengthening bonus text for one attribute. It finds the first refine_result
	/// entry in config section 1 whose equip_part equals the item's part, then walks that part's
	/// attribute list from intensifyProArray. It returns an empty string when the config is
	/// missing.
	/// </summary>
	private string equipDetail(ToolVO tempVO, string pro)
	{
		
		EquipVO equipVO = tempVO as EquipVO;
		string porStr ="";
		if(IntensifyConfig.getConfig() != null){
			IntensifyUtil.getProString();
			Dictionary<string, object> config1 = JsonUtil.getMiniObject(IntensifyConfig.getConfig(),"1") as Dictionary<string, object>;
			
			List<object> AllRefineResult = JsonUtil.getMiniObject(config1,"refine_result") as List<object>;
			int size = AllRefineResult.Count;
			for (int i = 0; i < size; i++) {
				if (JsonUtil.getInt(config1,"refine_result."+i+".equip_part") == equipVO.part) {
					Dictionary<string, object> extra = JsonUtil.getMiniObject(config1,"refine_result."+i) as Dictionary<string, object>;
					List<string> arr = IntensifyUtil.intensifyProArray[equipVO.part-1];
					// min and max stay 0 at intensify level 0, so no bonus appears then; otherwise
					// they come from key.<level-1>.0 and .1.
					for (int key = 0; key < arr.Count; key++) {
						int min = 0 ;
						int max = 0 ;
						if(equipVO.intensifyLevel!=0)
						{
							min = JsonUtil.getInt(extra,arr[key]+"."+(equipVO.intensifyLevel-1)+".0") ;
						}
						if(equipVO.intensifyLevel!=0)
						{
							max = JsonUtil.getInt(extra,arr[key]+"."+(equipVO.intensifyLevel-1)+".1") ;
						}
						
						// Only the key that matches pro is reported, as +|min-max| in color
						// 1f9fbb, and a zero difference gives an empty result. For example, min 10
						// and max 25 give +15.
						if(arr[key]==pro)
						{
							if(DataUtils.absInt(min-max) == 0){
								break;
							}
							porStr+=HtmlUtil.Color("+"+DataUtils.absInt(min-max).ToString(),"1f9fbb");
							break;
						}
					}
					// The search stops after the first refine_result entry for the part, whether
					// or not pro was found in it.
					break;
				}
			}
		}
		return porStr;
	}
	/// <summary>
	/// Returns padding that follows a wash value so the second attribute on a line starts at a
	/// similar offset. Shorter strings get more spaces, and lengths outside 1 to 5, including
	/// empty, get the default padding.
	/// </summary>
	private string getSpaceByStr(string str){
		string space = "          ";
		if(str.Length==1){
		 	space = "             ";
		}else if(str.Length==2){
		 	space = "           ";
		}else if(str.Length==3){
		 	space = "         ";
		}else if(str.Length==4){
		 	space = "       ";
		}else if(str.Length==5){
		 	space = "      ";
		}
		return space;
	}
	
	
	/// <summary>
	/// Pads a base attribute value so the bonus that follows lines up. Lengths 1 to 10 get padding
	/// that shrinks as the string grows; empty or longer strings are returned as they are.
	/// </summary>
	private string get3LengthStrByStr(string str)
	{
		if(str.Length == 1){
			return str+"                   ";
		}else if(str.Length == 2){
			return str+"                 ";
		}else if(str.Length == 3){
			return str+"                ";
		}else if(str.Length == 4){
			return str+"              ";
		}else if(str.Length == 5){
			return str+"            ";
		}else if(str.Length == 6){
			return str+"          ";
		}else if(str.Length == 7){
			return str+"        ";
		}else if(str.Length == 8){
			return str+"      ";
		}else if(str.Length == 9){
			return str+"   ";
		}else if(str.Length == 10){
			return str+"  ";
		}else {
			return str;
		}
	}
	
	/// <summary>
	/// Property name for the part derived from tempVO's id, so it is only valid once setDatas has
	/// set tempVO.
	/// </summary>
	private string ProType {
		get {
			return IntensifyUtil.GetPropertyNameByPart (ToolUtil.getEquipsPart(tempVO.id));
		}
	}
			
	
	/// <summary>
	/// Lists the part labels of every part whose property name equals ProType, colored when that
	/// part counts toward the suit and gray otherwise. The loop starts at 1 and so skips index 0 of
	/// partLabel.
	/// </summary>
	private string AllEquipSameWithThis(int color)
	{
		string str ="";
		for(int i=1;i<ToolUtil.partLabel.Length;i++)
		{
			if(IntensifyUtil.GetPropertyNameByPart (i) == ProType)
			{
				if( tempVO.packType == 1)
				{
					if(tempVO.suitInfo.upper_is_suit==1)
					{
						str +=  FontConfig.makeColorStr(ToolUtil.partLabel[i],ToolUtil.QuasIntLight[color]) + " ";
					}
					else
					{
						// When upper_is_suit is not 1, a part counts only if the player has
						// equipment there with color at least 4, use_lvl at least 20 and the
						// suit's color. With is_min_level nonzero its use_lvl may be at or above
						// the suit level; otherwise it must equal it.
						if(PlayerInfoUtil.equipList.ContainsKey(i) && PlayerInfoUtil.equipList[i].color>=4 
						 &&  PlayerInfoUtil.equipList[i].use_lvl>=20 
						 &&  PlayerInfoUtil.equipList[i].color == tempVO.suitInfo.color 
						 && ((tempVO.suitInfo.is_min_level!=0 )?
						 (PlayerInfoUtil.equipList[i].use_lvl>=tempVO.suitInfo.level):
						 (PlayerInfoUtil.equipList[i].use_lvl==tempVO.suitInfo.level)) ){
							str +=  FontConfig.makeColorStr(ToolUtil.partLabel[i],ToolUtil.QuasIntLight[color]) + " ";
						}else{
							str +=  "[7f7f7f]" + ToolUtil.partLabel[i] + "[-] ";
						}
					} 
				 }
				 else
				 {
					// Outside packType 1, only the item's own part is colored.
					if( i == ToolUtil.getEquipsPart(tempVO.id) )
						str +=  FontConfig.makeColorStr(ToolUtil.partLabel[i],ToolUtil.QuasIntLight[color]) + " ";
					else
						str +=  "[7f7f7f]" + ToolUtil.partLabel[i] + "[-] ";
				}
			}
		}
		return str;
	}
	
	/// <summary>
	/// Builds the 3-piece and 6-piece bonus lines from config entries 0 and 1; a null config gives
	/// an empty string. Entry 1's value is shown as a percentage. Any combination of upper_is_suit
	/// and count not handled below adds only line breaks.
	/// </summary>
	private string SetSuitPro(List<object> config)
	{
		string conText ="" ;
		if (config == null)
			return "";
		for (int key = 0; key < config.Count; key++) {
			// For an incomplete normal suit, each tier is white once count reaches its threshold.
			// For example, count 4 gives a white 3-piece line and a gray 6-piece line.
			if(tempVO.suitInfo.upper_is_suit==0 && tempVO.suitInfo.count <6 )
			{
				if( key==0 )
				{
					conText +=(tempVO.suitInfo.count<3?"[7f7f7f]":"[ffffff]") +  string.Format(LanUtil.getValue(100562),"3")  +"  " ;
					conText += IntensifyUtil.switchProStringToName(JsonUtil.getString(config,key+".0"))+"+"+JsonUtil.getFloat(config,key+".1")+"[-]";
				}
				else if( key==1 )
				{
					conText +=(tempVO.suitInfo.count<6?"[7f7f7f]":"[ffffff]") +string.Format(LanUtil.getValue(100562),"6")  + "  ";
					conText += IntensifyUtil.switchProStringToName(JsonUtil.getString(config,key+".0"))+"+"+JsonUtil.getFloat(config,key+".1")+"%[-]";
				}
			}else if(tempVO.suitInfo.upper_is_suit == 1)
			{
				// With upper_is_suit 1, the 3-piece line is gray with an extra note from key
				// 108154, and the 6-piece line is white.
				if(key==0)
				{
					conText += "[7f7f7f]" + string.Format(LanUtil.getValue(100562),"3")  +"  "  ;
					conText +=IntensifyUtil.switchProStringToName(JsonUtil.getString(config,key+".0"))+"+"+JsonUtil.getFloat(config,key+".1")+"[-]"+LanUtil.getValue("108154");
				}
				else if(key==1){
					 conText+="[ffffff]"+ string.Format(LanUtil.getValue(100562),"6")  + "  " ;
					 conText +=IntensifyUtil.switchProStringToName(JsonUtil.getString(config,key+".0"))+"+"+JsonUtil.getFloat(config,key+".1")+"%[-]";
				}
			}else if(tempVO.suitInfo.count == 6 )
			{
				// A normal suit with count 6 shows both tiers in white.
				if(key==0){
					conText+="[ffffff]"+ string.Format(LanUtil.getValue(100562),"3")  + "  "  ;
					conText +=IntensifyUtil.switchProStringToName(JsonUtil.getString(config,key+".0"))+"+"+JsonUtil.getFloat(config,key+".1")+"[-]";
				}
				else if(key==1){
					 conText+="[ffffff]"+ string.Format(LanUtil.getValue(100562),"6")  + "  " ;
					 conText +=IntensifyUtil.switchProStringToName(JsonUtil.getString(config,key+".0"))+"+"+JsonUtil.getFloat(config,key+".1")+"%[-]";
				}
			}
			// Lines are separated by breaks, with none after the last entry.
			if(key < config.Count-1) conText+="\n";
		}
		return conText; 
	}
}
