/*
 * Shows a detail card for a fashion item. initComponet runs from Start and builds the NGUI labels,
 * sprites and item icon. setDatas then fills them from a ToolVO and stacks them downward by
 * subtracting each block's printed height from containMAXHeight, a negative local y cursor. The
 * final height is passed to the ItemDetailWindow through setBGsize, and getHeight also returns it.
 * If setDatas is called before initComponet, the data and window are held in tempData and flawin
 * and replayed once the widgets exist. Cloth and weapon items also get a 3D avatar wearing the
 * item, placed inside a fixed gap in the layout.
 */
using UnityEngine;
using System.Collections.Generic;

public class FashionItem : BasePanel {

	/// <summary>
	/// Layout cursor in local y. It starts at the top of the description block and grows more
	/// negative as setDatas places widgets. setDatas continues from whatever value it holds, and
	/// dispose sets it to -110.
	/// </summary>
	public int containMAXHeight = -143;
	
	/// <summary>
	/// Becomes true only at the end of initComponet; until then setDatas just stores its arguments.
	/// </summary>
	public bool isCreate = false;

	/// <summary>
	/// Set when setDatas is called before the widgets exist, so that initComponet replays the
	/// stored call.
	/// </summary>
	private bool isWaiting = false;

	private UILabel itemNameText = null;
	private UILabel itemLvlText = null;
	private UILabel itemBindText = null;
	private UILabel itemDesText = null;
	private UILabel itemPriceText = null;
	private UILabel itemlistDes = null;
	
	private UILabel itemProText = null;
	private ToolImage itemImage = null;
	private UISprite titleBg = null;
	
	private UISprite bg = null;
	
	private UISprite moneySprite = null;
	
	private UISprite separatorSprite1 = null;
	private UISprite separatorSprite2 = null;
	private UISprite separatorSprite3 = null;
	
	private int thisID = 0;
	
	private ToolVO tempData = null;
	
	private GameObject go = null;

	private GameObject petModel = null;

	private List<object> giftList = null;

	/// <summary>
	/// Cursor value just after the fixed 176-unit gap; loadModelByID places the avatar 50 units
	/// below it.
	/// </summary>
	private int tempHeight = 0;
	
	/// <summary>
	/// Holds the window only while a call waits for initComponet or during layout; it is cleared
	/// right after setBGsize.
	/// </summary>
	private ItemDetailWindow flawin;

	void Start () {
		initComponet();
	}
	
	public void initComponet(){
		//名字
		itemNameText = UICreate.createLabel(gameObject ,"", 0, 0, 100, 30, 20);
		itemNameText.name = "itemNameText";
		itemNameText.alignment = NGUIText.Alignment.Center;
		itemNameText.pivot = UIWidget.Pivot.Center;
		itemNameText.transform.localPosition = new Vector3(183, -34, 0);
		//等级
		itemLvlText = UICreate.createYellowLabel(gameObject ,"", 0, 0, 100, 30, 20);
		itemLvlText.name = "itemLvlText";
		itemLvlText.pivot = UIWidget.Pivot.TopLeft;
		itemLvlText.transform.localPosition = new Vector3(121, -77, 0);
		itemLvlText.spacingY = 4;
		//绑定
		itemBindText = UICreate.createLabel(gameObject ,"", 121, -114, 100, 30, 20);
		itemBindText.name = "itemBindText";
		//物品描述
		itemDesText =  UICreate.createYellowLabel(gameObject, "", 0, 0, 100, 30, 20);
		itemDesText.name = "itemDesText";
		itemDesText.pivot = UIWidget.Pivot.TopLeft;
		itemDesText.transform.localPosition = new Vector3(30, -143, 0);
		itemDesText.SetDimensions(300, 100);
		itemDesText.spacingY = 4;
		// ResizeHeight lets the description grow downward, so its printedSize.y decides how far
		// setDatas pushes every block below it.
		itemDesText.overflowMethod = UILabel.Overflow.ResizeHeight;
		//功能
		itemProText =  UICreate.createYellowLabel(gameObject, "", 0, 0, 100, 30, 20);
		itemProText.name = "itemProText";
		itemProText.pivot = UIWidget.Pivot.TopLeft;
		itemProText.SetDimensions(300, 100);
		itemProText.spacingY = 4;
		itemProText.overflowMethod = UILabel.Overflow.ClampContent;
		
		//出售获得
		itemlistDes =  UICreate.createYellowLabel(gameObject, LanUtil.getValue(105500), 0, 0, 100, 30, 20);
		itemlistDes.pivot = UIWidget.Pivot.TopLeft;
		itemlistDes.name = "itemlistDes";
		// This position is a default; setDatas moves the label under the function block.
		itemlistDes.transform.localPosition = new Vector3(22, -111.8f, 0);
		itemlistDes.SetDimensions(180, 100);
		itemlistDes.spacingY = 7;
		itemlistDes.overflowMethod = UILabel.Overflow.ClampContent;
		itemlistDes.color = Color.white;	
			
		go = UICreate.createGameObject(gameObject,0, 0 , 0);
		itemImage = go.AddComponent<ToolImage>();
		itemImage.setSize(PackUtil.packImageWidth,PackUtil.packImageHeight);
		itemImage.setLocation(68, -96, 0);		
		go.name = "items";
		itemImage.showItemCount = false;
		itemImage.enable = false;
		itemImage.setPackImageDepth(2);
		//出售价格
		itemPriceText = UICreate.createYellowLabel(gameObject, LanUtil.getValue(105501), 0, 0, 100, 30, 20);
		itemPriceText.name = "itemPriceText";
		itemPriceText.pivot = UIWidget.Pivot.Right;
		itemPriceText.transform.localPosition = new Vector3(0, 0, 0);
		itemImage.showItemCount = false;
		moneySprite = UICreate.createMoneyIcon(gameObject, 1, 0, 0, -0.01f);
		moneySprite.gameObject.SetActive(false);
		
		titleBg = UICreate.createUISprite(gameObject, "titleBg8", 179, -32, null, null);
		titleBg.SetDimensions(291, 30);
		
		bg = UICreate.createUISprite(gameObject, "defaultBaseboard10", 0, 0, null, null);
		bg.pivot = UIWidget.Pivot.TopLeft;
		bg.transform.localPosition = new Vector3(21, -50);
		
		separatorSprite1 = UICreate.createUISprite(gameObject, "cutoffRule2", 0, 0, null, null);
		separatorSprite1.transform.localPosition = new Vector3(175, -138, 0);
		separatorSprite1.SetDimensions(300, 3);
		separatorSprite1.depth = 1;
		separatorSprite1.name = "separatorSprite1";
		
		
		separatorSprite2 = UICreate.createUISprite(gameObject, "cutoffRule2", 0, 0, null, null);
		separatorSprite2.SetDimensions(300, 3);
		separatorSprite2.depth = 1;
		separatorSprite2.name = "separatorSprite2";
		
		separatorSprite3 = UICreate.createUISprite(gameObject, "cutoffRule2", 0, 0, null, null);
		separatorSprite3.SetDimensions(300, 3);
		separatorSprite3.depth = 1;
		separatorSprite3.name = "separatorSprite3";

		isCreate = true;
		
		// Replays a setDatas call that arrived before the widgets were created, now that they can
		// be filled.
		if(isWaiting){
			isWaiting = false;
			setDatas(tempData, flawin);
		}
	
	}
	
	
	
	public void setDatas(ToolVO data, ItemDetailWindow fw){

		// A null item is ignored and leaves any earlier pending data untouched.
		if(data == null) return;
		
		tempData = data;
		
		flawin = fw;
		
		if(!isCreate){
			isWaiting = true;
		}else{
			
			tempData = null;
			
			itemNameText.text = ToolUtil.getPromptWinItemNameColor(data);
			itemLvlText.text = LanUtil.getValue("100546") + data.use_lvl;

			itemBindText.text = ToolUtil.BIND_TYPE_ARR[data.bind];
			itemDesText.text = data.des;

			// A positive system price shows the price and a money sprite named after
			// sellMoneyType. Otherwise the label gets a different fixed text, and the icon is
			// hidden further down.
			if(data.sysPrice > 0){
				itemPriceText.text = LanUtil.getValue(105501) + "   " + data.sysPrice;
				moneySprite.spriteName = "money_"+ data.sellMoneyType;
			}else{
				itemPriceText.text = LanUtil.getValue(105502);
			}
			
			itemImage.Value = data;
			
						
			// Worked layout: a 40-unit description moves the cursor from -143 to -183, where the
			// function text starts. A 60-unit function block moves it by 40 to -223. The 176 gap
			// gives -399, which becomes tempHeight, and the sale text goes at -449. A 30-unit sale
			// text gives -489, then -509, and the final -15 leaves -524, so the window gets 524
			// and bg gets 469. The int casts truncate fractional heights.
			float y = itemDesText.printedSize.y;
			containMAXHeight -= (int)y;
			
			//物品功能
			itemProText.transform.localPosition = new Vector3(30, containMAXHeight, 0);
			itemProText.text = equipDetail(data);
		
			y = itemProText.printedSize.y;
			// Subtracting 20 less than the printed height pulls everything after the function
			// block 20 units closer to it.
			containMAXHeight -= ((int)y - 20);
			
			//分割线
			separatorSprite3.transform.localPosition = new Vector3(175, containMAXHeight +0.5f, 0);
		
			//固定的176的行间距
			containMAXHeight -= 176;
			//保存下来再次使用
			tempHeight = containMAXHeight;
			//获得模型路径
			loadModelByID(data);
			
			// The sale text starts at the same y, 50 below tempHeight, where loadModelByID anchors
			// the avatar.
			containMAXHeight -= 50;
			
			//出售获得
			itemlistDes.text =string.Format("[572f0b]{0}[-][d81b1b]{1}[-]",LanUtil.getValue(100584),data.outputDes);
			
			itemlistDes.transform.localPosition = new Vector3(30, containMAXHeight, 0);
			// HreflLabel gives the sale text a collider and click handling so that links in its
			// markup respond.
			itemlistDes.gameObject.AddComponent<HreflLabel>();
			
			y = itemlistDes.printedSize.y;
			// Ten units of padding follow the sale text before the second separator.
			containMAXHeight -= ((int)y + 10);
			
			//分割线
			separatorSprite2.transform.localPosition = new Vector3(175, containMAXHeight +5, 0);
			containMAXHeight -= 20;
			
			//出售价格
			itemPriceText.transform.localPosition = new Vector3(205, containMAXHeight + 8 , 0);
			// The price label is right-pivoted at x 205, so its left edge is 205 minus its scaled
			// width. The money icon sits 63 units right of that edge and 3 units above the price
			// label.
			if(data.sysPrice > 0){
				y = NGUIMath.CalculateRelativeWidgetBounds(itemPriceText.transform).size.x *itemPriceText.transform.localScale.x ;
				moneySprite.transform.localPosition = new Vector3(itemPriceText.transform.localPosition.x - y + 63 , containMAXHeight +11 , 0);
				moneySprite.gameObject.SetActive(true);
			}else moneySprite.gameObject.SetActive(false);
				
			
			containMAXHeight -= 15;
			
			// flawin must be non-null here. The window is sized to the absolute cursor, and the bg
			// baseboard is 43 narrower than the window's width and 55 shorter than the card.
			flawin.setBGsize(DataUtils.absInt(containMAXHeight));
			
			bg.SetDimensions(flawin.w -43, DataUtils.absInt(containMAXHeight) - 55);
			
			flawin = null;
		}
	}

	private AssemblyCSharp.UsData modelData;

	private string modelName = "";
	
	public AssemblyCSharp.RotationPlayer avatar = null;

	//装备数据库，key装备位置 value装备数据
	private Dictionary<int, EquipVO> fashionDic;

	//记录当前萌宠形象的性别，1是男，2是女
	private int sex = 0;
	
	//职业对应
	private Dictionary<int,int> careers = new 	Dictionary<int,int>(){ 
		{ 1018, 1},{ 1019, 3}, { 1020, 2}
	};
	
	/// <summary>
	/// Builds role UsData for the item's career, with a gender taken from the thousands part of the
	/// id. For example, id 20513 gives 20, which is even, so gender 2, while 21513 gives 21 and
	/// gender 1. Convert.ToInt32 throws if the id is not numeric.
	/// </summary>
	private void loadModelByID( ToolVO fashionVO){
		int sequence = System.Convert.ToInt32(fashionVO.id)/1000;
		if(sequence%2==0)
			sex = 2;
		else
			sex = 1;
		
		fashionDic = new Dictionary<int, EquipVO>();
		
		modelData = new AssemblyCSharp.UsData();

		//模型对应的职业
		modelData.career = ToolUtil.getEquipCareer(fashionVO.id);
		modelData.gender = sex;
	
			modelData.category = "roles";
			modelData.srcCid = AssemblyCSharp.AnUtil.getUserCId(modelData.career,modelData.gender);
		
			modelData.nickname = "";
			modelData.hp = 1;
			modelData.kind = AssemblyCSharp.AnKind.USER;
			modelData.IsUI = true;
			modelData.px = 100;
			modelData.py = 300;
			
			fashionDic =new Dictionary<int, EquipVO>();
			// Part 2 puts the item in the cloth slot and clears the weapon slot, while part 11
			// fills only the weapon slot. The as-cast stores null when the item is not an EquipVO,
			// and other parts leave fashionList unset.
			if(ToolUtil.getEquipsPart(fashionVO.id) == 2){
					fashionDic[ToolUtil.PART_CLOTH]= fashionVO as EquipVO;
					fashionDic[ToolUtil.PART_WEAPON]=null;
					modelData.fashionList = fashionDic;
					
			}else if(ToolUtil.getEquipsPart(fashionVO.id) == 11){
					fashionDic[ToolUtil.PART_WEAPON]= fashionVO as EquipVO;
					modelData.fashionList = fashionDic;
			}
		
		if(avatar != null && avatar.avatar != null){
			
			// A model left by an earlier call is destroyed before a new avatar is built in its
			// place.
			GameObject.Destroy(avatar.avatar);
			avatar = null;
		}
		
		//根据不同的部位装备
		if(ToolUtil.getEquipsPart(fashionVO.id) == 2){
				// The cloth and weapon load callbacks differ only in that the weapon one schedules
				// a delayed call.
				avatar =  new AssemblyCSharp.RotationPlayer(gameObject ,"", modelData, null, new ModelPlayer.LoadCallback(setClothAction1));
		}else if(ToolUtil.getEquipsPart(fashionVO.id) == 11){
				avatar =   new AssemblyCSharp.RotationPlayer(gameObject ,"", modelData,null, new ModelPlayer.LoadCallback(setWeaponAction1));
		}

		// avatar is only assigned for part 2 or 11; other parts show no model.
		if(avatar == null)
			return;
		// Placed 50 units below tempHeight, inside the 176-unit gap that setDatas reserves, at 80
		// percent scale.
		avatar.setLocation(166, tempHeight-50, -150);
		avatar.setLocalScale(0.8f, 0.8f, 0.8f);
		//通过镜头控制后，会产生自动角度，使人物角度会变化
		avatar.changeBody();
	}


	private void setClothAction1(){
	}
	
	private void setWeaponAction1(){
		// Invoke looks up setWeaponActionDelay by name after 0.2 seconds, so renaming that method
		// requires changing this string too.
		base.Invoke("setWeaponActionDelay", 0.2f);
	}

	public void setWeaponActionDelay(){
		
	}

	/**
	 * 选择装备属性
	 */
	private string equipDetail( ToolVO tempVO ){
		// Only EquipVO items carry stats, so anything else yields an empty string and an empty
		// function block. Each positive stat adds one line of name, full-width colon and value, in
		// a fixed order, and zero stats are skipped. For example, attack 120 and hp 500 with all
		// else 0 give two lines, each ending in a newline that counts toward printedSize.
		EquipVO tempWin = tempVO as EquipVO;	
		string tempText = "";
	
		if(tempWin == null) 
			return "";
		
		if(tempWin.attack > 0){
			tempText += IntensifyUtil.switchProStringToName("attack") + "：" + tempWin.attack + "\n";
		}
		if(tempWin.defence > 0){
			tempText += IntensifyUtil.switchProStringToName("defence") + "：" + tempWin.defence + "\n";
		}
		if(tempWin.hp > 0){
			tempText += IntensifyUtil.switchProStringToName("health") + "：" + tempWin.hp + "\n";
		}
		
		if(tempWin.hit > 0){
			tempText += IntensifyUtil.switchProStringToName("hit") + "：" + tempWin.hit + "\n";
		}
		
		if(tempWin.dodge > 0){
			tempText += IntensifyUtil.switchProStringToName("dodge") + "：" + tempWin.dodge + "\n";
		}
		
		if(tempWin.crit > 0){
			tempText += IntensifyUtil.switchProStringToName("crit") + "：" + tempWin.crit + "\n";
		}
		
		if(tempWin.toughness > 0){
			tempText += IntensifyUtil.switchProStringToName("toughness") + "：" + tempWin.toughness + "\n";
		}
		
		return tempText;
	}

	/// <summary>
	/// Absolute value of the cursor: 143 before any layout, and the full card height after
	/// setDatas, such as 524 in the worked layout.
	/// </summary>
	public override int getHeight(){
		
		return DataUtils.absInt(containMAXHeight);
	}
	
	/// <summary>
	/// Unity defers Destroy to the end of the frame, so the avatar cleanup below still runs on this
	/// component.
	/// </summary>
	public void dispose(){
		CancelInvoke("setWeaponAction1");
		containMAXHeight = -110;
		tempData = null;
		petModel = null;
		giftList = null;
		Destroy(this.gameObject);
		
		if(avatar != null){
			avatar.destroy();
			avatar = null;
		}
		
	}

	public GameObject itemModel {
		get{
			return null;
		}
	}
}
