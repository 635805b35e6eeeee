/*
 * Shows a detail card for a gift bag item. Widgets are built in initComponet from Start, and a
 * setDatas call that arrives earlier is stored and replayed at the end of initComponet. setDatas
 * fills the name, level, description and price. It then reads the bag's contents from the
 * itemGiftbag config and adds one ToolImage per entry in a three-column grid, moving
 * containMAXHeight down past each block. The final absolute cursor sizes the ItemDetailWindow and
 * is returned by getHeight. The money icon is placed later by a FrameTimerManager callback that
 * reads the same cursor.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;

public class GiftPackitem : BasePanel {

	/// <summary>
	/// Negative local y cursor starting below the header; setDatas subtracts from whatever value it
	/// holds.
	/// </summary>
	public int containMAXHeight = -110;
	
	public bool isCreate = false;

	private bool isWaiting = false;

	private UILabel itemNameText = null;
	private UILabel itemLvlText = null;
	private UILabel itemDesText = null;
	private UILabel itemPriceText = null;
	private UILabel itemlistDes = null;
	
	private ToolImage itemImage = null;
	
	private ToolImage tempitemImage = null;
	
	private UISprite moneySprite = null;
	
	private UISprite separatorSprite1 = null;
	private UISprite separatorSprite2 = null;
	private UISprite separatorSprite3 = null;
	
	private int thisID = 0;
	
	private ToolVO tempData = null;
	
	private GameObject go = null;

	private List<object> giftList = null;
	private ItemDetailWindow flawin;

	void Start () {
		initComponet();
	}
	
	public void initComponet(){
		//名字
		itemNameText = UICreate.createLabel(gameObject ,"", 0, 0, 100, 30, 20);
		itemNameText.alignment = NGUIText.Alignment.Center;
		itemNameText.pivot = UIWidget.Pivot.Center;
		itemNameText.transform.localPosition = new Vector3(114, -15, 0);
		//等级
		itemLvlText = UICreate.createBlackLabel(gameObject ,"", 0, 0, 100, 30, 20);
		itemLvlText.transform.localPosition = new Vector3(84, -50, 0);
		//物品描述
		itemDesText =  UICreate.createBlackLabel(gameObject, "", 0, 0, 100, 30, 20);
		itemDesText.pivot = UIWidget.Pivot.TopLeft;
		itemDesText.transform.localPosition = new Vector3(22, -111.8f, 0);
		itemDesText.SetDimensions(180, 100);
		itemDesText.spacingY = 4;
		itemDesText.overflowMethod = UILabel.Overflow.ClampContent;
		itemlistDes =  UICreate.createBlackLabel(gameObject, LanUtil.getValue(107497), 0, 0, 100, 30, 20);
		itemlistDes.pivot = UIWidget.Pivot.TopLeft;
		itemlistDes.transform.localPosition = new Vector3(22, -111.8f, 0);
		itemlistDes.SetDimensions(180, 100);
		itemlistDes.spacingY = 7;
		itemlistDes.overflowMethod = UILabel.Overflow.ClampContent;
		
		go = UICreate.createGameObject(gameObject,0, 0 , 0);
		itemImage = go.AddComponent<ToolImage>();
		itemImage.setSize(PackUtil.packImageWidth,PackUtil.packImageHeight);
		itemImage.setLocation(41, -62, -1);		
		go.name = "items";
		itemImage.showItemCount = false;
		itemImage.enable = false;
		
		//出售价格
		itemPriceText = UICreate.createLabel(gameObject, LanUtil.getValue(105001) + "  23450", 0, 0, 100, 30, 20);
		itemPriceText.pivot = UIWidget.Pivot.TopRight;
		itemPriceText.transform.localPosition = new Vector3(0, 0, 0);
		itemImage.showItemCount = false;
		
		moneySprite = UICreate.createMoneyIcon(gameObject, 1, 0, 0, -0.01f);
		moneySprite.gameObject.SetActive(false);
		
		separatorSprite1 = UICreate.createUISprite(gameObject, "cutoffRule2", 0, 0, null, null);
		separatorSprite1.transform.localPosition = new Vector3(109, -101.6f, 0);
		separatorSprite1.SetDimensions(238,2);

		
		separatorSprite2 = UICreate.createUISprite(gameObject, "cutoffRule2", 0, 0, null, null);
		separatorSprite2.SetDimensions(238, 2);
		separatorSprite3 = UICreate.createUISprite(gameObject, "cutoffRule2", 0, 0, null, null);
		separatorSprite3.SetDimensions(238, 2);
		
		isCreate = true;
		
		if(isWaiting){
			isWaiting = false;
			setDatas(tempData, flawin);
		}
	
	}
	
	public void setDatas(ToolVO data,ItemDetailWindow fw){

		if(data == null) return;
		
		tempData = data;
		flawin = fw;
		if(!isCreate){
			isWaiting = true;
		}else{
			
			tempData = null;
			
			itemNameText.text = ToolUtil.getItemNameWithColor(data);
			itemLvlText.text = LanUtil.getValue("100546") + data.use_lvl;
			// Levels above 1000 are split into two numbers for a format string; for example, 2050
			// passes 2 and 50.
			if(data.use_lvl >1000) itemLvlText.text = LanUtil.getValue("100546") + string.Format(LanUtil.getValue(107538),data.use_lvl/1000,data.use_lvl%1000);
			
			itemDesText.text = data.des + "\n" + ToolUtil.BIND_TYPE_ARR[data.bind];
			
			if(data.sysPrice > 0){
				itemPriceText.text = LanUtil.getValue(105501) + "   " + data.sysPrice;
				moneySprite.spriteName = "money_"+ data.sellMoneyType;
			}else{
				itemPriceText.text = LanUtil.getValue(105502);
			}
			
			
			itemImage.Value = data;
			
			float y = itemDesText.printedSize.y;
			// Worked layout: starting from -110, a 60-unit description gives -180, so separator3
			// sits at -179.5. After -10, the list caption goes at -190 and the grid starts at
			// -240. Four entries take two rows, 100 units, reaching -340. Then the price goes at
			// -350, and the final cursor is -375, so the window gets 375.
			containMAXHeight -= ((int)y + 10);
			
			//分割线
			separatorSprite3.transform.localPosition = new Vector3(109, containMAXHeight +0.5f, 0);
			containMAXHeight -= 10;
			
			//出售获得
			itemlistDes.transform.localPosition = new Vector3(22, containMAXHeight, 0);
			containMAXHeight -= 50;
			
			// Each list entry holds an item id at index 0, a count at 1 and a bind type at 2. The
			// count and bind are written onto the ToolVO that getVoById returns.
			giftList = JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("itemGiftbag"), data.id + ".itemList") as List<object>;

			int len = giftList.Count;
			for (int i = 0; i < len; i++) {
				go = UICreate.createGameObject(gameObject,0, 0 , 0);
				tempitemImage = go.AddComponent<ToolImage>();
				tempitemImage.setSize(PackUtil.packImageWidth,PackUtil.packImageHeight);
				tempitemImage.setLocation(41, -62, -1);		
				go.name = "items";
				ToolVO tempVO = MoreUtil.getVoById(JsonUtil.getInt(giftList, i + ".0").ToString());
				tempVO.counts = JsonUtil.getInt(giftList, i + ".1");
				tempVO.bind = JsonUtil.getInt(giftList, i + ".2");
				tempitemImage.Value = tempVO;
				// Column i % 3 gives x 55, 110 or 165, and each row of three steps 55 units down.
				// Entry 4 therefore sits at x 110, 55 below the grid top. This call overrides the
				// setLocation a few lines up.
				tempitemImage.setLocation(i % 3 * 55 + 55, -i / 3 * 55 + containMAXHeight, 0);
			}

			// Advances 50 units per started row, so 4 entries need 2 rows and 100 units, while the
			// icons are drawn 55 apart.
			containMAXHeight -= Mathf.CeilToInt (len / 3.0f) * 50;

			//分割线
			separatorSprite2.transform.localPosition = new Vector3(109, containMAXHeight +0.5f, 0);
			
			containMAXHeight -= 10;
			
			//出售价格
			itemPriceText.transform.localPosition = new Vector3(205, containMAXHeight , 0);
			// With a price, the icon is placed by setMoneyLocaiton through a FrameTimerManager
			// timer; without one, it is hidden at once.
			if(data.sysPrice > 0)
				FrameTimerManager.getInstance("default").add(5,1,setMoneyLocaiton);
			else
			moneySprite.gameObject.SetActive(false);
			containMAXHeight -= 25;
			
			flawin.setBGsize(DataUtils.absInt(containMAXHeight));
			
			flawin = null;
		}
	}
	
	private void setMoneyLocaiton()
	{
		// The price label is top-right pivoted at x 205, so its left edge is 205 minus its scaled
		// width. The icon goes 55 right of that edge and 17.5 above the cursor, for example y
		// -357.5 when the cursor ended at -375.
		float y = NGUIMath.CalculateRelativeWidgetBounds(itemPriceText.transform).size.x *itemPriceText.transform.localScale.x ;
		moneySprite.transform.localPosition = new Vector3(itemPriceText.transform.localPosition.x - y + 55 , containMAXHeight - 7.5f + 25 , 0);
		moneySprite.gameObject.SetActive(true);
	}

	/// <summary>
	/// Absolute cursor: 110 before layout, and the full card height after setDatas.
	/// </summary>
	public override int getHeight(){
		
		return DataUtils.absInt(containMAXHeight);
	}
	
}
