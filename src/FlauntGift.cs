/*
 * Shows a flaunted gift bag: initComponet builds the labels, icon and separators, and setDatas
 * fills them from a FlauntVO whose message decodes as Proto10002. It uses the same deferral as the
 * fashion panel, storing data that arrives before Start and replaying it once the widgets exist.
 * The bag's contents are read from the itemGiftbag config and shown as a three-column icon grid.
 * Each section moves the containMAXHeight cursor downward, and the final value sizes the window
 * background.
 */
using AssemblyCSharp;
using Proto;
using System.Collections.Generic;
using UnityEngine;
public class FlauntGift : BasePanel
{
	public bool isCreate;
	private bool isWaiting;
	
	private UILabel itemNameText;
	private UILabel itemLvlText;
	private UILabel itemDesText;
	private UILabel itemPriceText;
	private UILabel itemlistDes;
	private ToolImage itemImage;
	private ToolImage tempitemImage;
	private UISprite moneySprite;
	private UISprite separatorSprite1;
	private UISprite separatorSprite2;
	private UISprite separatorSprite3;
	/// <summary>
	/// Layout cursor; it starts lower than the fashion panel's because the name, level and icon
	/// occupy the top 110 units.
	/// </summary>
	public int containMAXHeight = -110;
	private int thisID;
	private FlauntVO thisvo = null;
	private GameObject go;
	List<object>giftList;
	private FlauntWindow flawin;
	
	void Start()
	{
		initComponet();
	}
	
	public void initComponet()
	{
		itemNameText = UICreate.createLabel (this.gameObject, "", 0, 0, 100, 30, 20);
		itemNameText.name = "itemNameText";
		itemNameText.transform.localPosition = new Vector3(114,-15,0);
		itemNameText.pivot = UIWidget.Pivot.Center;
		itemNameText.alignment = NGUIText.Alignment.Center;
		
		itemLvlText = UICreate.createLabel (this.gameObject, "", 0, 0, 100, 30, 20);
		itemLvlText.name = "itemLvlText";
		itemLvlText.transform.localPosition = new Vector3(84,-50,0);
		
		itemDesText = UICreate.createLabel (this.gameObject, "", 0, 0, 100, 30, 20);
		itemDesText.name = "itemDesText";
		itemDesText.pivot = UIWidget.Pivot.TopLeft;
		itemDesText.lineWidth = 180;
		itemDesText.transform.localPosition = new Vector3(12,-111.8f,0);
		
		itemlistDes = UICreate.createLabel(this.gameObject, LanUtil.getValue(107497), 0, 0, 100, 30, 20);
		itemlistDes.pivot = UIWidget.Pivot.TopLeft;
		itemlistDes.name = "itemlistDes";
		itemlistDes.lineWidth = 180;
		itemlistDes.transform.localPosition = new Vector3(22f, -111.8f, 0);
		go = UICreate.createGameObject(this.gameObject,0,0,0);
		itemImage = go.AddComponent<ToolImage>();
		itemImage.setSize(PackUtil.packImageWidth,PackUtil.packImageHeight);
		itemImage.setLocation(41,-62,-1);
		go.name = "items";
		itemImage.showItemCount = false;
		itemImage.enable = false;
		// Draws the grid backdrop at the main icon's position, so setLocation must run first.
		UICreate.createImageGrid(this.gameObject, itemImage.transform.localPosition.x,itemImage.transform.localPosition.y);
		
		itemPriceText = UICreate.createLabel (this.gameObject, LanUtil.getValue(105501)+"23450", 0, 0, 100, 30, 20);
		itemPriceText.pivot = UIWidget.Pivot.TopLeft;
		itemPriceText.transform.localPosition = new Vector3(0,0,0);
		itemPriceText.name = "itemPriceText";
		
		itemImage.showItemCount=false;
		
		moneySprite = UICreate.createMoneyIcon (this.gameObject, 1, 0, 0, -0.01f);
				
		separatorSprite1 = UICreate.createUISprite (this.gameObject, "cutoffRule", 0, 0, null, null);
		separatorSprite1.transform.localPosition = new Vector3 (109,- 101.6f, 0);
		separatorSprite1.transform.localScale = new Vector3(1,1,1);
		separatorSprite1.SetDimensions (200, 2);
		
		separatorSprite2 = UICreate.createUISprite (this.gameObject, "cutoffRule", 0, 0, null, null);
		separatorSprite2.transform.localScale = new Vector3(1,1,1);
		separatorSprite2.SetDimensions (200, 2);
		
		separatorSprite3 = UICreate.createUISprite (this.gameObject, "cutoffRule", 0, 0, null, null);
		separatorSprite3.transform.localScale = new Vector3(1,1,1);
		separatorSprite3.SetDimensions (200, 2);
		
		
		isCreate = true;
		
		if(isWaiting)
		{
			isWaiting =false;
			setDatas(thisvo,flawin);
		}
	}
	
	public void setDatas(object data,FlauntWindow fw)
	{
		FlauntVO vo = data as FlauntVO;
		if(vo==null) return;
		thisvo = vo;
		flawin = fw;
		if(isCreate == false)
		{
			isWaiting=true;
		}
		else
		{
			// The message's item_id is resolved through PackVo, and bind_status overrides the
			// config's bind value.
			Proto10002 tempSC = MsgUtil.unSerialize(vo.msg, typeof(Proto10002)) as Proto10002;
			thisID = tempSC.item_id;
			ToolVO tempToolvo = new ToolVO();
			tempToolvo = MoreUtil.PackVo(thisID.ToString());
			tempToolvo.bind = tempSC.bind_status;
			itemNameText.text = ToolUtil.getItemNameWithColor(tempToolvo);
			itemLvlText.text = LanUtil.getValue("100546")+tempToolvo.use_lvl;
			// Levels above 1000 are split before formatting with text 107538: 2050 passes 2 and
			// 50.
			if (tempToolvo.use_lvl > 1000) {
					itemLvlText.text = LanUtil.getValue("100546") + string.Format (LanUtil.getValue (107538), tempToolvo.use_lvl / 1000, tempToolvo.use_lvl % 1000);
			}
			itemDesText.text = tempToolvo.des;
			if(tempToolvo.sysPrice > 0)
			{
				itemPriceText.text = LanUtil.getValue(105501)+tempToolvo.sysPrice;
				moneySprite.spriteName = @"money_"+tempToolvo.sellMoneyType;
				moneySprite.gameObject.SetActive(true);
			}
			else
			{
				itemPriceText.text = LanUtil.getValue(105502);
				moneySprite.gameObject.SetActive(false);
			}
			
			itemImage.Value = tempToolvo;
			
			//设置高度
			float temp_H = NGUIMath.CalculateRelativeWidgetBounds(itemDesText.transform).size.y * itemDesText.transform.localScale.y;

			containMAXHeight -= (int)temp_H +10;
			separatorSprite3.transform.localPosition = new Vector3(109,containMAXHeight+0.5f,0);
			containMAXHeight -= 10;

			itemlistDes.transform.localPosition = new Vector3(22,containMAXHeight,0);
			containMAXHeight -= 50;
			
			//计算礼包列表高度
			giftList =  JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("itemGiftbag"),tempToolvo.id+".itemList") as List<object>;
			int len=giftList.Count;
			//列表
			for(int i=0;i<len;i++)
			{
				// Each entry gets its own GameObject under the panel; go and tempitemImage end up
				// holding only the last entry.
				go = UICreate.createGameObject(this.gameObject,0,0,0);
				tempitemImage = go.AddComponent<ToolImage>();
				tempitemImage.setSize(PackUtil.packImageWidth,PackUtil.packImageHeight);
				tempitemImage.setLocation(41,-62,-1);
				go.name = "items";

				ToolVO tempitemimgVO = MoreUtil.getVoById(JsonUtil.getInt(giftList,i+".0").ToString());
				tempitemimgVO.counts = JsonUtil.getInt(giftList,i+".1");
				tempitemimgVO.bind= JsonUtil.getInt(giftList,i+".2");
				tempitemImage.Value = tempitemimgVO;
				// Three columns 55 apart starting at x 55, and rows 55 apart: entry 4 goes to
				// column 1, row 1, at x 110 and 55 units below the cursor.
				tempitemImage.setLocation(((i%3)*55)+55,-(i/3)*55+containMAXHeight,0);
			}
			// Reserves 50 units per started row: 7 entries give 3 rows, so 150 units.
			containMAXHeight -= Mathf.CeilToInt((float)len/3)*50;
			
			
			separatorSprite2.transform.localPosition = new Vector3(109,containMAXHeight+0.5f,0);
			containMAXHeight -= 10;
			
			// The price and money icon use fixed x positions on the bottom row, unlike the fashion
			// panel's width-based placement.
			itemPriceText.transform.localPosition = new Vector3(120,containMAXHeight+2,0);
			moneySprite.transform.localPosition = new Vector3(175,containMAXHeight-5,0);
			containMAXHeight -=20;
			
			// The window background gets the absolute value of the final cursor.
			fw.setBGsize(DataUtils.absInt(containMAXHeight));
			flawin = null;
		}
	}
	
	public override int getHeight()
	{
		return DataUtils.absInt(containMAXHeight);
	}
}
