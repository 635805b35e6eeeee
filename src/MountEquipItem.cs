/*
 * Builds and fills a scrollable detail card for one equipment item using NGUI widgets.
 * initComponet creates every label, sprite and button once, with the optional sections hidden.
 * setDatas then fills them from an EquipVO, working top to bottom through a running negative y
 * cursor (containMAXHeight). The sections are score, base stats, super stats, washed stats and
 * inlaid jewels, followed by a price row. If setDatas arrives before the widgets exist, the data
 * is parked and replayed when initComponet finishes. Once content is taller than defaultHeight,
 * the inner panel is clipped and made draggable, and the down/up buttons spring it between its two
 * ends.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class MountEquipItem : BasePanel {
	/// <summary>
	/// Set only at the end of initComponet; setDatas checks it to decide whether the widgets can be
	/// filled yet.
	/// </summary>
	public bool isCreate = false;
	/// <summary>
	/// True when setDatas ran before initComponet; initComponet then calls setDatas again with the
	/// stored thisvo and flawin.
	/// </summary>
	private bool isWaiting = false;

	private UISprite bgSprite;
	private UISprite nameBg;

	private UILabel itemCareerLabel, itemNameText, itemPartText, itemLvlText;
	private ToolImage itemImage;
	private UIPanel uiPanel;
	private BoxCollider bc;
	private UIDraggablePanel dragPanel;

	private UILabel itemGradeText, itemProText, itemSuperProText;
	private UILabel itemWashLabel, itemInlayLabel, itemPriceText; //价格label

	private UISprite moneySprite; //价格文字旁货币icon
	private UISprite separatorSprite1; //分格线
	private UISprite separatorSprite2; //分格线
	private UISprite separatorSprite3; //分格线
	private UISprite separatorSprite4; //分格线
	private UISprite separatorSprite6;
	/// <summary>
	/// Running y cursor for layout, growing more negative as each section is placed; its final
	/// absolute value becomes the window height.
	/// </summary>
	public int containMAXHeight = 0; //装备物品描述的容器的热ight
	private int startY = 145; //图标高度+上面间距

	/// <summary>
	/// Tallest content, in pixels of |containMAXHeight|, shown without scrolling; past this,
	/// setDatas turns on clipping and the scroll buttons.
	/// </summary>
	private int defaultHeight = 595 ; //显示的range
	/// <summary>
	/// Total content height (|containMAXHeight| + 3), used by the down button to find how far the
	/// panel can scroll.
	/// </summary>
	private int maxHeight = 0; //NGUI生成的item的热ight

	private ToolVO  thisvo;
	private EquipVO tempVO;
	private GameObject go;
	private double equipScore = 0; //计算宝石前的装备分数

	private CustomInlayButton downBtn;
	private CustomInlayButton upBtn;

	private ItemDetailWindow flawin;

	void Start () {
		initComponet ();
	}

	/// <summary>
	/// Creates the fixed header widgets on this object and the scrollable section widgets under
	/// uiPanel. It must finish before setDatas can lay anything out.
	/// </summary>
	public void initComponet () {
		nameBg = UICreate.createUISprite (gameObject, "titleBg8", 179 ,-32, null, null);
		nameBg.SetDimensions (291, 30);
		nameBg.name = "nameBg";
		nameBg.depth = 0;

		bgSprite = UICreate.createUISprite (gameObject, "defaultBaseboard10", 0, 0, null ,null);
		bgSprite.pivot = UIWidget.Pivot.TopLeft;
		bgSprite.transform.localPosition = new Vector3 (21, -50);
		bgSprite.name = "bg";
		bgSprite.depth = 0;

		itemNameText = UICreate.createLabel (gameObject, "", 0, 0, 100, 30, 20);
		itemNameText.fontSize = 22;
		itemNameText.alignment = NGUIText.Alignment.Center;
		itemNameText.pivot = UIWidget.Pivot.Center;
		itemNameText.transform.localPosition = new Vector3 (183, -34, 0);
		itemNameText.name = "itemNameText";
		itemNameText.depth = 1;

		go = UICreate.createGameObject (gameObject, 0, 0, 0);
		itemImage = go.AddComponent <ToolImage> ();
		go.name = "itemImage";
		itemImage.setSize(PackUtil.packImageWidth , PackUtil.packImageHeight );
		itemImage.setLocation (68, -96, 0);
		itemImage.setPackImageDepth (2);
		itemImage.showItemCount = false;
		itemImage.enable = false;

		itemCareerLabel = UICreate.createYellowLabel (gameObject, LanUtil.getValue(110290), 0, 0, 100, 30, 20);
		itemCareerLabel.transform.localPosition = new Vector3(121, -73 , 0);
		itemCareerLabel.name = "itemCareerLabel";
		itemCareerLabel.depth = 2;

		itemLvlText = UICreate.createYellowLabel (gameObject, "", 0, 0, 100, 30, 20);
		itemLvlText.transform.localPosition = new Vector3(121, -97 , 0);
		itemLvlText.name = "itemLvlText";
		itemLvlText.depth = 2;

		itemPartText = UICreate.createYellowLabel (gameObject, "", 0, 0, 100, 30, 20);
		itemPartText.transform.localPosition = new Vector3(121, -120 , 0);
		itemPartText.name = "itemPartText";
		itemPartText.depth = 2;

		// Section widgets sit under their own UIPanel with a fresh depth so that this panel alone
		// can be clipped and dragged later.
		uiPanel = UICreate.createGameObject (gameObject, 0, 0, 0).AddComponent<UIPanel> ();
		uiPanel.name = "UIPanel";
		uiPanel.depth = PopupUtil.getNewDepth ();

		itemGradeText = UICreate.createLabel (uiPanel.gameObject, "", 0, 0, 100, 30, 20);// 评分
		itemGradeText.pivot = UIWidget.Pivot.TopLeft;
		// TopLeft pivot plus ResizeHeight lets setDatas read printedSize.y after setting text and
		// move the cursor down by the real label height.
		itemGradeText.overflowMethod = UILabel.Overflow.ResizeHeight;
		itemGradeText.SetDimensions (300, 0); // 300单行最长装备名的宽度
		itemGradeText.spacingY = 4;
		itemGradeText.name = "itemGradeText";
		                              
		separatorSprite2 = UICreate.createUISprite (uiPanel.gameObject, "cutoffRule2", 0, 0, null, null);
		separatorSprite2.SetDimensions (300, 3);
		separatorSprite2.name = "separatorSprite2";
		UISprite title = UICreate.createUISprite(separatorSprite2.gameObject, "titleBg1" , 0, -19, null, null);
		title.SetDimensions(237, 30);
		title.name = "title";
		UILabel titleLabel = UICreate.createNormalLabel(title.gameObject, "基础属性", 0, 0, 237, 30, 20);
		titleLabel.pivot = UIWidget.Pivot.Center;
		titleLabel.transform.localPosition = new Vector3(0, -1, 0);

		itemProText = UICreate.createYellowLabel (uiPanel.gameObject, "", 0, 0, 100, 30, 20);//基础属性
		itemProText.pivot = UIWidget.Pivot.TopLeft;
		itemProText.overflowMethod = UILabel.Overflow.ResizeHeight;
		itemProText.SetDimensions (300, 0); // 300单行最长装备名的宽度
		itemProText.spacingY = 4;
		itemProText.name = "itemProText";
		                              
		separatorSprite3 = UICreate.createUISprite (uiPanel.gameObject, "titleBg1", 0, 0, null, null);
		separatorSprite3.SetDimensions (237, 30);
		// Optional section titles and labels start hidden; setDatas activates only those the item
		// has data for.
		separatorSprite3.gameObject.SetActive(false);
		separatorSprite3.name = "separatorSprite3";
		titleLabel = UICreate.createNormalLabel(separatorSprite3.gameObject, "极品属性", 0, 0, 237, 30, 20);
		titleLabel.pivot = UIWidget.Pivot.Center;
		titleLabel.transform.localPosition = new Vector3(0, -1, 0);

		itemSuperProText = UICreate.createLabel (uiPanel.gameObject, "", 0, 0, 100, 30, 20);//极品属性
		itemSuperProText.pivot = UIWidget.Pivot.TopLeft;
		itemSuperProText.overflowMethod = UILabel.Overflow.ResizeHeight;
		itemSuperProText.SetDimensions (300, 0); // 300单行最长装备名的宽度
		itemSuperProText.spacingY = 4;
		itemSuperProText.name = "itemSuperProText";
		itemSuperProText.gameObject.SetActive(false);

		separatorSprite6 = UICreate.createUISprite (uiPanel.gameObject, "titleBg1", 0, 0, null, null);
		separatorSprite6.SetDimensions (237, 30);
		separatorSprite6.name = "separatorSprite6";
		separatorSprite6.gameObject.SetActive(false);
		titleLabel = UICreate.createNormalLabel(separatorSprite6.gameObject, "洗练属性", 0, 0, 237, 30, 20);
		titleLabel.pivot = UIWidget.Pivot.Center;
		titleLabel.transform.localPosition = new Vector3(0, -1, 0);

		itemWashLabel = UICreate.createLabel(uiPanel.gameObject, "", 0, 0, 100, 30, 20);
		itemWashLabel.pivot = UIWidget.Pivot.TopLeft;
		itemWashLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
		itemWashLabel.SetDimensions (300, 0); // 300单行最长装备名的宽度
		itemWashLabel.spacingY = 4;
		itemWashLabel.name = "itemWashLabel";
		itemWashLabel.gameObject.SetActive(false);

		separatorSprite4 = UICreate.createUISprite (uiPanel.gameObject, "titleBg1" ,0, 0, null, null);
		separatorSprite4.SetDimensions (237, 30);
		separatorSprite4.name = "separatorSprite4";
		separatorSprite4.gameObject.SetActive(false);
		titleLabel = UICreate.createNormalLabel(separatorSprite4.gameObject, "镶嵌属性", 0, 0, 237, 30, 20);
		titleLabel.pivot = UIWidget.Pivot.Center;
		titleLabel.transform.localPosition = new Vector3(0, -1, 0);

		itemInlayLabel = UICreate.createLabel(uiPanel.gameObject, "", 0, 0, 100, 30, 20);
		itemInlayLabel.pivot = UIWidget.Pivot.TopLeft;
		itemInlayLabel.SetDimensions (300, 0);
		itemInlayLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
		itemInlayLabel.spacingY = 4;
		itemInlayLabel.name = "itemInlayLabel";
		itemInlayLabel.gameObject.SetActive(false);

		#region NormalBtn
		// Both scroll buttons start hidden at a placeholder spot; setDatas moves them next to the
		// price row and shows them only when content overflows.
		downBtn = UICreate.createCustomInlayButton(gameObject ,"downBtn", "down", "down" ,"" , 945, -90, OnBtnClick, "MyUISettings");
		downBtn.setDepth(2);
		downBtn.gameObject.SetActive(false);

		upBtn = UICreate.createCustomInlayButton(gameObject ,"upBtn", "up", "up" ,"" , 945, -90, OnBtnClick, "MyUISettings");
		upBtn.setDepth(2);
		upBtn.gameObject.SetActive(false);
		#endregion

		itemPriceText = UICreate.createYellowLabel (gameObject, "", 0, 0, 100, 30, 20);
		itemPriceText.pivot = UIWidget.Pivot.TopLeft;
		itemPriceText.name = "itemPriceText";
		//出售价格
		moneySprite = UICreate.createMoneyIcon (gameObject, 1, 0, 0, -0.01f);
		moneySprite.gameObject.SetActive(false);

		// The flag is set before the replay because setDatas returns early unless isCreate is
		// true.
		isCreate = true;
		if (isWaiting) {
			isWaiting = false;
			setDatas(thisvo, flawin);
		}

	}
	/// <summary>
	/// The down button springs uiPanel up by maxHeight - defaultHeight, e.g. 803 - 595 = 208,
	/// showing the bottom; any other button springs it back to zero.
	/// </summary>
	void OnBtnClick (GameObject go) {
		//display hiden contain
		if(go.name == "downBtn")SpringPanel.Begin(uiPanel.gameObject , new Vector3(0 , maxHeight - defaultHeight , 0), 15f);
		else SpringPanel.Begin(uiPanel.gameObject , Vector3.zero, 15f);
	}

	/// <summary>
	/// Stores the data and the owning window, or defers if widgets are not built. It then places
	/// each section at containMAXHeight and subtracts its printed height plus a spacing tweak. Last
	/// it sizes the window and background and clears the stored references.
	/// </summary>
	public void setDatas (ToolVO data, ItemDetailWindow fw) {
		thisvo = data;
		flawin = fw;
		if ( ! isCreate) {
			isWaiting = true;
			return;
		}
		// Subtracts from the field's current value rather than resetting it, so with the default 0
		// the first section starts at y = -145.
		containMAXHeight -= startY;

		tempVO = data as EquipVO;
		itemImage.Value = tempVO;
		itemCareerLabel.text = LanUtil.getValue(110921);
		// The part's display name is a language key found by offsetting 110909 by the part number
		// from MountEquipUtil.
		itemPartText.text = LanUtil.StringProfile(LanUtil.getValue(100557), LanUtil.getValue (110909 + MountEquipUtil.getPart( data.id )));
		itemNameText.text = ToolUtil.getEquipItemName (tempVO);
		itemLvlText.text = LanUtil.getValue("100546") + tempVO.use_lvl;
		// Levels above 1000 are shown as two numbers, use_lvl / 1000 and use_lvl % 1000, through
		// format key 107538; e.g. 2050 gives 2 and 50.
		if(tempVO.use_lvl > 1000)itemLvlText.text = LanUtil.getValue("100546") + string.Format(LanUtil.getValue(107538),(tempVO.use_lvl / 1000) , (tempVO.use_lvl % 1000));
		itemGradeText.transform.localPosition = new Vector3 (32, containMAXHeight , 0); 
		int part = ToolUtil.getEquipsPart (tempVO.id);
		EquipVO tv = null;
		double oldScore = 0;
		equipScore = 0;
		// Looks up what the player already wears in the same part; tv stays null when that slot is
		// empty.
		if(PlayerData.getInstance().data.equipList.TryGetValue(part , out tv)){
			oldScore = IntensifyUtil.GetForce(tv);
		}
		equipScore = IntensifyUtil.GetForce(tempVO);
		// With an item worn in the slot the score is appended to the label's existing text;
		// otherwise the text is replaced, with a closing [-] tag.
		if(tv != null){
			itemGradeText.text = itemGradeText.text + LanUtil.StringProfile("[643a1f]" , LanUtil.getValue(105452) , ((int)equipScore).ToString());
		}
		else itemGradeText.text = LanUtil.StringProfile("[643a1f]" , LanUtil.getValue(105452) , ((int)equipScore).ToString() , "[-]");
		// Weapons get an extra line with the luck value.
		if(part == ToolUtil.PART_WEAPON) itemGradeText.text = itemGradeText.text + "\n[643a1f]" + LanUtil.getValue(107034) + tempVO.luckValue;
		// Moves the cursor below the score text; the -3 overlaps the next element slightly.
		containMAXHeight -= (int)itemGradeText.printedSize.y - 3;

		

		/** ==================================== 显示基础属性 ========================================*/
		separatorSprite2.transform.localPosition = new Vector3 (183, containMAXHeight, 0);

		// Leaves 40 px under the base-stats separator for its title.
		containMAXHeight -= 40;
		itemProText.text = equipDetail(tempVO);
		itemProText.transform.localPosition = new Vector3 (32, containMAXHeight , 0); 
		// Adding -10 means the cursor moves 10 px less than the printed height, absorbing the
		// trailing newline that equipDetail puts after every stat.
		containMAXHeight -= (int)itemProText.printedSize.y + (-10);

		// The super-stats section appears only if the list is non-empty and its first entry has a
		// non-zero current value; all entries are then listed.
		if(tempVO.superInfo.Count > 0 && tempVO.superInfo[0].currPro != 0){
			separatorSprite3.gameObject.SetActive(true);
			separatorSprite3.transform.localPosition = new Vector3 (183, containMAXHeight, 0);
			containMAXHeight -= 20;
			itemSuperProText.gameObject.SetActive(true);
			
			itemSuperProText.text = "[643a1f]";
			// Each entry shows name, current value and its min-max range in full-width brackets,
			// with newlines only between entries.
			for (int i = 0; i < tempVO.superInfo.Count; i++) {
				EquipWashGroupVO spv = tempVO.superInfo[i];
				itemSuperProText.text += (IntensifyUtil.switchProStringToName(spv.attribute_type) + ":" + spv.currPro + "（" + spv.minPro + "-" + spv.maxPro + "）");

				if(i < tempVO.superInfo.Count-1)
				itemSuperProText.text += "\n";
			}
			itemSuperProText.transform.localPosition = new Vector3 (32, containMAXHeight , 0); 
			containMAXHeight -= (int)itemSuperProText.printedSize.y + 14;
		}

		if(tempVO.isWashed()){
			// separatorSprite6 (the refined-stats title) is shown and placed above the washed list.
			separatorSprite6.gameObject.SetActive(true);
			separatorSprite6.transform.localPosition = new Vector3(183, containMAXHeight, 0);
			containMAXHeight -= 20;
			itemWashLabel.gameObject.SetActive(true);
		
			itemWashLabel.transform.localPosition = new Vector3(32, containMAXHeight , 0);
			
			itemWashLabel.text = "[643a1f]";
			for (int i = 0; i < tempVO.washInfo.currWashInfo.Count; i++) {
				EquipWashGroupVO wvo = tempVO.washInfo.currWashInfo[i];
				// Washed entries with a current value of zero or less are skipped, though their
				// index still counts for pairing.
				if (wvo.currPro <= 0)
					continue;

				itemWashLabel.text += ( IntensifyUtil.switchProStringToName(wvo.attribute_type) + ":" + wvo.currPro);
				
				// Entries are laid out two per row: an odd index ends the row, an even index is
				// padded with getSpaceByStr to line up the next value.
				if(i % 2 != 0) itemWashLabel.text += "\n";
				else itemWashLabel.text += getSpaceByStr (wvo.currPro.ToString ());
			}
			
			// The spacing tweak depends on the parity of the full wash list count, including
			// skipped entries: -10 for even counts, +13 for odd.
			if(tempVO.washInfo.currWashInfo.Count % 2 == 0)
				containMAXHeight -= (int)itemWashLabel.printedSize.y - 10;
			else
				containMAXHeight -= (int)itemWashLabel.printedSize.y + 13;
		}
		// Each normal jewel is resolved to its ToolVO by id, and its name is followed by every
		// property pair in proList (name key at [0], value at [1]).
		if(tempVO.jewel_list.Count > 0){
			separatorSprite4.gameObject.SetActive(true);
			separatorSprite4.transform.localPosition = new Vector3(183, containMAXHeight, 0);
			containMAXHeight -= 20;
			
			itemInlayLabel.gameObject.SetActive(true);
			
			itemInlayLabel.transform.localPosition = new Vector3(32, containMAXHeight , 0);
			itemInlayLabel.text = "[643a1f]";
			for (int i = 0; i < tempVO.jewel_list.Count; i++) {
				ToolVO jewelVO = MoreUtil.getVoById(tempVO.jewel_list[i].obj_id.ToString());
				itemInlayLabel.text += (jewelVO.name + "     ");
				
				for (int j = 0; j < jewelVO.proList.Count; j++) {
					List<object> pro = jewelVO.proList[j] as List<object>;
					itemInlayLabel.text += (IntensifyUtil.switchProStringToName(pro[0].ToString()) + "：" + pro [1]);
				}
				// Breaking on the last jewel keeps a newline from trailing the list, so
				// printedSize.y matches the visible lines.
				if(i == tempVO.jewel_list.Count - 1)break;
				itemInlayLabel.text += "\n";
			}
			containMAXHeight -= (int)itemInlayLabel.printedSize.y;
		}
		// When there are no normal jewels but special slots exist, the inlay label is reused with
		// a header text from key 107032.
		if(tempVO.jewel_list.Count <= 0 && tempVO.specialJewel.Count > 0){
			containMAXHeight -= 5;
			itemInlayLabel.gameObject.SetActive(true);
			
			itemInlayLabel.transform.localPosition = new Vector3(30, containMAXHeight , 0);
			itemInlayLabel.text = LanUtil.getValue(107032);
			containMAXHeight -= 24;
		}
		// Special jewels with obj_id 0 are skipped; each other one is appended to the inlay label
		// and moves the cursor a fixed 24 px instead of using printedSize.
		for(int i = 0 ; i < tempVO.specialJewel.Count ; i++){
			if(tempVO.specialJewel[i].obj_id == 0)continue;
			ToolVO jewelVO = MoreUtil.getVoById(tempVO.specialJewel[i].obj_id.ToString());
			itemInlayLabel.text += "\n" + jewelVO.name + "     ";
			for (int j = 0; j < jewelVO.proList.Count; j++) {
				List<object> pro = jewelVO.proList[j] as List<object>;
				itemInlayLabel.text += (IntensifyUtil.switchProStringToName(pro[0].ToString()) + "：" + pro [1]);
			}
			containMAXHeight -= 24;
		}

		#region 限制去范围
		// Example: a cursor at -800 gives maxHeight 803 and exceeds 595, so scrolling is enabled.
		maxHeight = DataUtils.absInt (containMAXHeight) + 3;
		if(DataUtils.absInt (containMAXHeight) > defaultHeight){
			downBtn.gameObject.SetActive(true);
			upBtn.gameObject.SetActive(true);
			uiPanel.clipping = UIDrawCall.Clipping.SoftClip;
			// The collider covers the full content height: for -800, center y = -(800 + 145) / 2 =
			// -472 and height = 800 - 145 = 655, with width fw.w - 20.
			int x = fw.w / 2;
			int y = - ( DataUtils.absInt (containMAXHeight) + startY) / 2;
			int height = DataUtils.absInt (containMAXHeight) - startY ;
			int w = fw.w ;
			
			bc = uiPanel.gameObject.AddComponent <BoxCollider> ();
			bc.center = new Vector3 (x, y);
			bc.size = new Vector3 (w - 20, height);
			
			// Clamping the cursor to -595 sizes the clip region to the visible area: center y =
			// -(595 + 145) / 2 = -370, height 450. Everything below, the price row included, is
			// then placed from this clamped cursor.
			containMAXHeight = -defaultHeight;
			x = fw.w / 2;
			y = - (DataUtils.absInt (containMAXHeight) + startY) / 2;
			height = DataUtils.absInt (containMAXHeight) - startY ;
			w = fw.w ;
			
			uiPanel.baseClipRegion = new Vector4(x , y , w , height);
			
			// The draggable panel is limited to vertical motion, and UIDragPanelContents lets
			// drags on the collider move it.
			dragPanel = uiPanel.gameObject.AddComponent<UIDraggablePanel>();
			dragPanel.scale = Vector3.up;
			uiPanel.gameObject.AddComponent <UIDragPanelContents>();
		}
		#endregion
		// Rows below here sit outside uiPanel's clipping and are placed from the possibly clamped
		// cursor.
		containMAXHeight -= 10;
		
		itemPriceText.transform.localPosition = new Vector3 (32, containMAXHeight - 7, 0);
		downBtn.setLocation(270 , containMAXHeight - 18 , -10);
		upBtn.setLocation(305 , containMAXHeight - 17 , -10);
		// With a positive system price, the sprite is named from sellMoneyType and shown beside
		// the price; otherwise a fixed text is shown and the icon is hidden.
		if (data.sysPrice > 0) {
			itemPriceText.text = LanUtil.getValue(105501) + "    " + data.sysPrice;
			moneySprite.spriteName = "money_" + data.sellMoneyType;
			moneySprite.MakePixelPerfect ();
			moneySprite.transform.localPosition = new Vector3 (97, containMAXHeight - 17, 0);
			moneySprite.gameObject.SetActive (true);
		} else {
			itemPriceText.text = LanUtil.getValue(105502);
			moneySprite.gameObject.SetActive (false);
		}
		
		
		// The final cursor, after 35 px of bottom margin, sets the owning window height; the inner
		// background is 85 px shorter and 43 px narrower than the window.
		containMAXHeight -= 35;
		flawin.setBGsize(DataUtils.absInt(containMAXHeight));
		bgSprite.SetDimensions (fw.w - 43, DataUtils.absInt (containMAXHeight) - 85);


		//释放变量
		flawin = null;
		thisvo = null;
	}
	
	/// <summary>
	/// Returns one white "name: value" line per stat above zero, each ending in a newline; only
	/// attack_min and defence_min are used for the ranged stats. A non-EquipVO input gives an empty
	/// string.
	/// </summary>
	private string equipDetail(ToolVO tempVO)
	{
		EquipVO equipVO = tempVO as EquipVO;
		string equip = "";
		if (equipVO == null) {
			return ""; 
		}
		
		if (equipVO.attack_min > 0) {
			equip = equip + "[ffffff]" + IntensifyUtil.switchProStringToName("attack") + "：[-][ffffff]" + equipVO.attack_min + "[-]\n";
		}
		if (equipVO.defence_min > 0) {
			equip = equip + "[ffffff]" + IntensifyUtil.switchProStringToName("defence") + "：[-][ffffff]" + equipVO.defence_min + "[-]\n";
		}
		if (equipVO.hp > 0) {
			equip = equip + "[ffffff]" + IntensifyUtil.switchProStringToName("health") + "：[-][ffffff]" + equipVO.hp + "[-]\n";
		}
		if (equipVO.hit > 0) {
			equip = equip + "[ffffff]" + IntensifyUtil.switchProStringToName("hit") + "：[-][ffffff]" + equipVO.hit + "[-]\n";
		}
		if (equipVO.dodge > 0) {
			equip = equip + "[ffffff]" + IntensifyUtil.switchProStringToName("dodge") + "：[-][ffffff]" + equipVO.dodge + "[-]\n";
		}
		if (equipVO.crit > 0) {
			equip = equip + "[ffffff]" + IntensifyUtil.switchProStringToName("crit") + "：[-][ffffff]" + equipVO.crit + "[-]\n";
		}
		if (equipVO.toughness > 0) {
			equip = equip + "[ffffff]" + IntensifyUtil.switchProStringToName("toughness") + "：[-][ffffff]" + equipVO.toughness + "[-]\n";
		}
		
		return equip;
	}
	
	
	// 单项提升
	private string equipDetail(ToolVO tempVO, string pro)
	{
		// Reads intensify config entry "1" and, for each refine_result entry whose equip_part
		// matches, scans that part's property list for pro.
		EquipVO equipVO = tempVO as EquipVO;
		string tooltip = "";
		if (IntensifyConfig.getConfig () != null) {
			List<string> proSort = IntensifyUtil.getProString();
			Dictionary<string, object> root = JsonUtil.getMiniObject (IntensifyConfig.getConfig (), "1") as Dictionary<string, object>;
			int refineCount  = (JsonUtil.getMiniObject(root , "refine_result") as List<object>).Count;
			for (int i = 0; i < refineCount; i++) {
				if (JsonUtil.getInt (root, "refine_result." + i + ".equip_part") == equipVO.part) {
					Dictionary<string, object> temp = JsonUtil.getMiniObject (root, "refine_result." + i) as Dictionary<string, object>;
					List<string> test = IntensifyUtil.intensifyProArray[equipVO.part - 1];
					for (int a = 0; a < test.Count; a ++) {
						int current;
						// At intensify level 0 both values are 0; otherwise they come from
						// "<prop>.<level-1>.0" and ".1" in the matching entry.
						if (equipVO.intensifyLevel == 0) {
							current = 0;
						} else {
							current = JsonUtil.getInt (temp, test [a] + "." + (equipVO.intensifyLevel - 1) + ".0");
						}
						int next;
						if (equipVO.intensifyLevel == 0) {
							
							next = 0;
						} else {
							next = JsonUtil.getInt (temp, test [a] + "." + (equipVO.intensifyLevel - 1) + ".1");
						}
						// For the matching property, appends "+|current - next|" colored 1f9fbb
						// unless the two are equal; only the first match in each entry is used.
						if(test[a] == pro) {
							if( DataUtils.absInt(current - next) == 0) {
								break;
							}
							tooltip = tooltip + HtmlUtil.Color("+" + DataUtils.absInt (current - next), "1f9fbb");
							break;
						}
					}
				}                   
			}
			
		
		}
			return tooltip;
	}
	
	/// <summary>
	/// Pads strings of length 1 to 10 with trailing spaces, fewer for longer input, so short values
	/// take up similar width; other lengths are returned unchanged.
	/// </summary>
	private string get3LengthStrByStr(string str) {
		if (str.Length == 1) {
			return str + "                   ";
		} else if (str.Length == 2) {
			return str + "                 ";
		} else if (str.Length == 3) {
			return str + "                ";
		} else if (str.Length == 4) {
			return str + "              ";
		} else if (str.Length == 5) {
			return str + "            ";
		} else if (str.Length == 6) {
			return str + "          ";
		} else if(str.Length == 7){
			return str + "        ";
		} else if (str.Length == 8) {
			return str + "      ";
		} else if (str.Length == 9) {
			return str + "   ";
		} else if (str.Length == 10) {
			return str + "  ";
		}
		return str;
	}
	/// <summary>
	/// 差错值之间的空白
	/// </summary>
	private string getSpaceByStr (string str) {
		// Wider gap for values of 1 to 5 characters, shrinking as they lengthen; empty strings and
		// lengths of 6 or more get this default.
		string s = "          ";
		if (str.Length == 1) {
			s = "             ";
		} else if (str.Length == 2) {
			s = "           ";
		} else if (str.Length == 3) {
			s = "         ";
		} else if (str.Length == 4) {
			s = "       ";
		} else if (str.Length == 5) {
			s = "      ";
		}
		return s;
	}

	/// <summary>
	/// Property name linked to the part of the item being shown; it throws if tempVO has not been
	/// set by setDatas.
	/// </summary>
	private string ProType{
		get{
			return  IntensifyUtil.GetPropertyNameByPart(ToolUtil.getEquipsPart(tempVO.id));
		}
	}
	/// <summary>
	/// Builds a space-separated list of part labels whose property name matches this item's. Lit
	/// parts use the color passed in and unlit ones are grey (7f7f7f). Index 0 of partLabel is
	/// skipped.
	/// </summary>
	private string AllEquipSameWithThis(int color){
		string partsText = "";
		//装备是否满足穿
		for(int i = 1 ; i < ToolUtil.partLabel.Length ; i++){
			if (IntensifyUtil.GetPropertyNameByPart(i) == ProType){
				// For packType 1, every matching part is lit when upper_is_suit is 1 or the suit
				// count is 6. Otherwise a part is lit only if it is worn and passes the conditions
				// below.
				if (tempVO.packType == 1) {
					if(tempVO.suitInfo.upper_is_suit == 1 || tempVO.suitInfo.count == 6)
					{
						partsText = partsText + FontConfig.makeColorStr (ToolUtil.partLabel[i] , ToolUtil.QuasIntLight[color]) + " ";
					}else{
						// A worn item counts if its color is at least 4 and equals the suit color,
						// and its level is at least 20. It must also meet the suit level: at least
						// that level when is_min_level is non-zero, exactly that level otherwise.
						if(PlayerInfoUtil.equipList.ContainsKey(i) && PlayerInfoUtil.equipList[i].color >= 4 && PlayerInfoUtil.equipList[i].use_lvl >= 20 && PlayerInfoUtil.equipList[i].color == tempVO.suitInfo.color && (tempVO.suitInfo.is_min_level != 0 ? PlayerInfoUtil.equipList[i].use_lvl >= tempVO.suitInfo.level : PlayerInfoUtil.equipList[i].use_lvl == tempVO.suitInfo.level))
						{
							partsText = partsText + FontConfig.makeColorStr (ToolUtil.partLabel[i] , ToolUtil.QuasIntLight[color]) + " ";
						}else{
							partsText = partsText  + "[7f7f7f]" + ToolUtil.partLabel[i] + "[-] ";
						}
					}
				} else {
					// Outside packType 1 only this item's own part is lit.
					if (i == ToolUtil.getEquipsPart (tempVO.id))
						partsText = partsText + FontConfig.makeColorStr (ToolUtil.partLabel [i], ToolUtil.QuasIntLight [color]) + " ";
					else
						partsText = partsText + "[7f7f7f]" + ToolUtil.partLabel [i] + "[-] ";
				}
			}
		}
		return partsText;
	}

	/// <summary>
	/// Formats the suit bonuses from config, where entry i holds a property name at "i.0" and a
	/// value at "i.1". Entry 0 is the 3-piece bonus; entry 1 is the 6-piece bonus, shown as a
	/// percentage. Later entries add only a separator newline.
	/// </summary>
	private string SetSuitPro(List<object> config){
		string suitText = "";
		if(config == null)return "";
		for(int i = 0 ; i < config.Count ; i++){
			// Colors: f313ec marks an active bonus, 7f7f7f an inactive one. In this branch the
			// 3-piece bonus is active from a count of 3, and the 6-piece one stays grey because
			// count is below 6.
			if(tempVO.suitInfo.upper_is_suit == 0 && tempVO.suitInfo.count < 6){
				if(i == 0){
					suitText = suitText + (tempVO.suitInfo.count < 3 ? "[7f7f7f]" : "[f313ec]") + string.Format(LanUtil.getValue(100562) , "3") + "  "  + IntensifyUtil.switchProStringToName(JsonUtil.getString(config , i + ".0")) + "+" + JsonUtil.getFloat(config , i + ".1") + "[-]";
				}else if(i == 1){
					suitText = suitText + (tempVO.suitInfo.count < 6 ? "[7f7f7f]" : "[f313ec]") + string.Format(LanUtil.getValue(100562) , "6") + "  "  + IntensifyUtil.switchProStringToName(JsonUtil.getString(config , i + ".0")) + "+" + JsonUtil.getFloat(config , i + ".1") + "%[-]";
				}
			}else if(tempVO.suitInfo.upper_is_suit == 1){
				// With upper_is_suit 1, the 3-piece line is grey and followed by text key 108154,
				// and the 6-piece line is active.
				if(i == 0){
					suitText = suitText + "[7f7f7f]" + string.Format(LanUtil.getValue(100562) , "3") + "  "  + IntensifyUtil.switchProStringToName(JsonUtil.getString(config , i + ".0")) + "+" + JsonUtil.getFloat(config , i + ".1") + "[-]" + LanUtil.getValue("108154");
				}else if(i == 1){
					suitText = suitText + "[f313ec]" + string.Format(LanUtil.getValue(100562) , "6") + "  "  + IntensifyUtil.switchProStringToName(JsonUtil.getString(config , i + ".0")) + "+" + JsonUtil.getFloat(config , i + ".1") + "%[-]";
				}
			}else if(tempVO.suitInfo.count == 6){
				if(i == 0){
					suitText = suitText + "[f313ec]" + string.Format(LanUtil.getValue(100562) , "3") + "  "  + IntensifyUtil.switchProStringToName(JsonUtil.getString(config , i + ".0")) + "+" + JsonUtil.getFloat(config , i + ".1") + "[-]";
				}else if(i == 1){
					suitText = suitText + "[f313ec]" + string.Format(LanUtil.getValue(100562) , "6") + "  "  + IntensifyUtil.switchProStringToName(JsonUtil.getString(config , i + ".0")) + "+" + JsonUtil.getFloat(config , i + ".1") + "%[-]";
				}
			}
			// Stops before the last entry so no newline trails the text; when no branch matches,
			// the result holds only newlines.
			if(i == config.Count - 1)break;
			suitText += "\n";
		}
		return suitText;
	}
}
