/*
 * Shows a quantity dialog for buying one shop item, then confirms the purchase and sends it as a
 * notification. getInstance hands out one lazily created window. showWindow stores the item, and
 * after a short delay setUI fills the labels with the per-unit and total cost. The number input
 * gets setTotalPrice as its callback, and that method lowers the count to what the player's
 * balance and bag materials allow. The buy button builds a confirmation text and gives MyAlert a
 * callback that posts the purchase, with isShopBuy choosing between the NPC-shop and faction-siege
 * notifications.
 */
using System;
using System.Collections;
using UnityEngine;
using AssemblyCSharp;
public class ShopBuyWindow : Window
{
	 
	/// <summary>
	/// Single shared window returned by getInstance.
	/// </summary>
	private static ShopBuyWindow instance;
	
	private UILabel itemNameText;
	private ToolImage itemImage;
	private UILabel numText;
	private NumTextInput numInput;
	private UISprite cutoffRule;
	protected UISlicedSprite inputBg;

	private UILabel costPerPriceText;
	private UILabel costMaterialText;
	private UILabel costTotalPriceText;
	
	/// <summary>
	/// Item being bought, set by showWindow. setUI, setTotalPrice and the buy callbacks all
	/// dereference it, so showWindow must run before them.
	/// </summary>
	private ToolVO data;
	
	public UIEventListener.VoidDelegate onClick;
	protected BoxCollider collider;
	
	/// <summary>
	/// Chooses where sendBuyNoti sends ordinary items: true sends sBuyNpcShopItem, while false
	/// sends sFactionSiegeBuy once and then resets to true.
	/// </summary>
	private bool isShopBuy = true;
	
	/// <summary>
	/// Builds the widgets once when the component starts. setUI and setTotalPrice dereference them,
	/// so they must exist before those run.
	/// </summary>
	protected override void OnStart()
	{
		base.bg.spriteName = "defaultBaseboard0";
		
		initUI();
	}
	
	/// <summary>
	/// Lays out a 366x356 window at fixed content coordinates. costMaterialText starts hidden and
	/// holds only the materials heading until an item with materials is shown.
	/// </summary>
	protected  void initUI()
	{
		setSize(366, 356);

		UISprite labelBg = UICreate.createUISprite(content,"defaultBaseboard10",183, -105);
		labelBg.SetDimensions(322, 266);
		
		cutoffRule = UICreate.createUISprite(content ,"cutoffRule", 183, -70);
		cutoffRule.name ="cutoffRule";
		cutoffRule.SetDimensions(300,2);
		cutoffRule.depth = 1;
		
		GameObject representationObj = new GameObject();
		itemImage = representationObj.AddComponent<ToolImage>();
		representationObj.name = "itemImage";
		representationObj.layer = content.layer;
		representationObj.transform.parent = content.transform;
		itemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
		itemImage.setLocation(72, -20, 0);
		itemImage.setPackImageDepth(2);
		itemImage.showItemCount = false;
		
		itemNameText = UICreate.createLabel(content, "", 120, -20, 100, 30, 20);
		itemNameText.name = "itemNameText";
		itemNameText.pivot = UIWidget.Pivot.Left;
		itemNameText.depth = 1;

		UISprite inputBg = UICreate.createUISprite(content ,"defaultBaseboard6", 183, -150);
		inputBg.SetDimensions(300,150);
		
		numText = UICreate.createYellowLabel(content, LanUtil.getValue("100309"), 45, -135, 100, 30, 20);
		numText.pivot = UIWidget.Pivot.Left;
		numText.name = "numText";
		numText.depth = 1;
		
		// setTotalPrice is the input's callback, so editing the count re-runs the affordability
		// clamp and redraws both totals.
		numInput = UICreate.CreateNumTextInput(content, "numInput", 130 , 25, 93, -135, setTotalPrice);
		
		costPerPriceText = UICreate.createYellowLabel(content, LanUtil.getValue("100308"), 45, -95, 100, 30, 20);
		costPerPriceText.pivot = UIWidget.Pivot.Left;
		costPerPriceText.name = "costPerPriceText";
		

		costTotalPriceText = UICreate.createYellowLabel(content, LanUtil.getValue("100307"), 45, -175, 100, 30, 20);
		costTotalPriceText.pivot = UIWidget.Pivot.Left;
		costTotalPriceText.name = "costTotalPriceText";

		costMaterialText =  UICreate.createLabel(content, HtmlUtil.Color(LanUtil.getValue("100505"), HtmlUtil.black), 40, -210, 100, 30, 20);
		costMaterialText.name = "costMaterialText";
		costMaterialText.gameObject.SetActive(false);
		
		Button buyBtn = UICreate.createButton(content, "button", 0, 0, 125, 60, 24);
		buyBtn.setText(LanUtil.getValue("100310"));//购买
		buyBtn.setSize(104, 52);
		buyBtn.setLocation(185, -266, -10);
		
		buyBtn.onClick = onBtnClick;
	}

	
	/// <summary>
	/// Stores the item and defers setUI by 0.1 seconds through Unity's Invoke instead of calling it
	/// directly. setUI dereferences the widgets that initUI builds from OnStart, and on a freshly
	/// created window those may not exist yet.
	/// </summary>
	public void showWindow(ToolVO Value)
	{
		show();
		
		data = Value;
		
		Invoke("setUI", 0.1f);
	
	}
	
	/// <summary>
	/// Fills the dialog for the stored item. The input is seeded from shopData.counts, while the
	/// shown total multiplies the unit cost by data.counts.
	/// </summary>
	private void setUI()
	{
		itemImage.Value = data;
		numText.text = LanUtil.getValue("100309");
		numInput.text = data.shopData.counts;
		itemNameText.text  =  ToolUtil.getItemNameWithColor1(data);
		// Items whose shopType is none of the eight special types listed here are priced in price;
		// the others read the field for their own currency. Example: a REPUTATION (109) item with
		// reputation 50 and counts 3 shows 50 per unit and 150 in total.
		if (data.shopData.shopType != int.Parse(ShopConfig.EXPLOIT) && data.shopData.shopType != int.Parse(ShopConfig.REPUTATION)  && data.shopData.shopType != int.Parse(ShopConfig.POINTS) && data.shopData.shopType != int.Parse(ShopConfig.TREASURE_HUNTER) 
            && data.shopData.shopType != int.Parse(ShopConfig.HONOR) && data.shopData.shopType != int.Parse(ShopConfig.MEDAL) && data.shopData.shopType != int.Parse(ShopConfig.BRAVE)&& data.shopData.shopType != int.Parse(ShopConfig.LUCKY_PRICE))
		{
			costPerPriceText.text = LanUtil.getValue("100308") + data.shopData.price.ToString();
		    costTotalPriceText.text = LanUtil.getValue("100307") +(data.shopData.price * data.counts).ToString();
		}
		else
		{
			if (data.shopData.shopType == int.Parse(ShopConfig.REPUTATION))
			{
				costPerPriceText.text = LanUtil.getValue("100308") + data.shopData.reputation.ToString();
			    costTotalPriceText.text = LanUtil.getValue("100307") + (data.shopData.reputation * data.counts).ToString();
			}
			else if (data.shopData.shopType == int.Parse(ShopConfig.EXPLOIT))
			{
				costPerPriceText.text = LanUtil.getValue("100308") + data.shopData.exploit.ToString();
			    costTotalPriceText.text = LanUtil.getValue("100307") + (data.shopData.exploit * data.counts).ToString();
			}
			else if (data.shopData.shopType == int.Parse(ShopConfig.POINTS))
			{
				costPerPriceText.text = LanUtil.getValue("100308") + data.shopData.aifuben_price.ToString();
				costTotalPriceText.text = LanUtil.getValue("100307") + (data.shopData.aifuben_price * data.counts).ToString();
			}
			else if (data.shopData.shopType == int.Parse(ShopConfig.TREASURE_HUNTER))
			{
				costPerPriceText.text = LanUtil.getValue("100308") + data.shopData.treasureScore.ToString();
				costTotalPriceText.text = LanUtil.getValue("100307") + (data.shopData.treasureScore * data.counts).ToString();
                
			}
            else if (data.shopData.shopType == int.Parse(ShopConfig.HONOR))
            {
                costPerPriceText.text = LanUtil.getValue("100308") + data.shopData.honor.ToString();
                costTotalPriceText.text = LanUtil.getValue("100307") + (data.shopData.honor * data.counts).ToString();
            }
            else if (data.shopData.shopType == int.Parse(ShopConfig.MEDAL))
            {
                costPerPriceText.text = LanUtil.getValue("100308") + data.shopData.medal.ToString();
                costTotalPriceText.text = LanUtil.getValue("100307") + (data.shopData.medal * data.counts).ToString();
            }
            else if (data.shopData.shopType == int.Parse(ShopConfig.BRAVE))
            {
                costPerPriceText.text = LanUtil.getValue("100308") + data.shopData.brave.ToString();
                costTotalPriceText.text = LanUtil.getValue("100307") + (data.shopData.brave * data.counts).ToString();
            }
            else if (data.shopData.shopType == int.Parse(ShopConfig.LUCKY_PRICE))
            {
                costPerPriceText.text = LanUtil.getValue("100308") + data.shopData.lucky_price.ToString();
                costTotalPriceText.text = LanUtil.getValue("100307") + (data.shopData.lucky_price * data.counts).ToString();
            }
		}
		
		// Each materialArr entry is an ArrayList of [item id, required count], and POINTS shops
		// skip materials. Each material's text is appended after whatever costMaterialText already
		// holds.
		for (int i=0; i<data.shopData.materialArr.Count; i++)
			{
				
			if (data.shopData.shopType != int.Parse(ShopConfig.POINTS))
			{
				costMaterialText.gameObject.SetActive(true);
				ToolVO materialData = MoreUtil.PackVo((data.shopData.materialArr[i] as ArrayList)[0].ToString());
				int materialNum = (int)(data.shopData.materialArr[i] as ArrayList)[1];
				costMaterialText.text +=  ToolUtil.makeMaterialString(materialData.id , materialNum ,costMaterialText , 2, true);
			}
			
			}
		
	}
	
	/// <summary>
	/// A count of 0 shows a warning and keeps the window open. Otherwise this builds the material
	/// list for the full count, closes the window and opens a confirmation whose callback performs
	/// the purchase.
	/// </summary>
	private void onBtnClick(GameObject gameObject)
	{
		
		if (numInput.text == 0)
		{
            OperateAlert.getInstance().show(LanUtil.getValue("100710"));
			return;
		}
		
		string materialStr = "";
		// Each material is scaled by the chosen count, so 2 per unit times 5 gives 10. It is
		// formatted in style 1 with no label, unlike the style 2 used inside the dialog.
		for (int i=0; i<data.shopData.materialArr.Count; i++)
			{
			if (data.shopData.shopType != int.Parse(ShopConfig.POINTS))
			{
				ToolVO materialData = MoreUtil.PackVo((data.shopData.materialArr[i] as ArrayList)[0].ToString());
				int materialNum = (int)(data.shopData.materialArr[i] as ArrayList)[1];
                materialStr += ToolUtil.makeMaterialString(materialData.id, materialNum * numInput.text, null, 1, true);
			}
			}		
		destroy();
		// The first nonzero cost field picks the amount and the currency name, checked in the
		// order price, aifuben_price, exploit, reputation, treasureScore, honor, medal, brave,
		// lucky_price. Format 100311 receives the amount, currency, materials, item name and count
		// in that order. Only the treasureScore branch confirms with sendBuyTreasure.
		if (data.shopData.price != 0)
		{
			// moneyType indexes MONEY_TYPE_ARR to name the coin currency.
			MyAlert.getInstance().showWindow(string.Format(LanUtil.getValue("100311"),data.shopData.price * numInput.text,MoneyConfig.MONEY_TYPE_ARR[data.shopData.moneyType],materialStr , data.name, numInput.text) , sendBuyNoti , LanUtil.getValue("16"));
		}
		else if (data.shopData.aifuben_price != 0)
		{
			MyAlert.getInstance().showWindow(string.Format(LanUtil.getValue("100311"), data.shopData.aifuben_price * numInput.text, LanUtil.getValue("105520"), materialStr, data.name, numInput.text), sendBuyNoti, LanUtil.getValue("16"));
		}
		else if (data.shopData.exploit != 0)
		{
			MyAlert.getInstance().showWindow(string.Format(LanUtil.getValue("100311"), data.shopData.exploit * numInput.text, LanUtil.getValue("105521"), materialStr, data.name, numInput.text), sendBuyNoti, LanUtil.getValue("16"));
		}
		else if (data.shopData.reputation != 0)
		{
			MyAlert.getInstance().showWindow(string.Format(LanUtil.getValue("100311"), data.shopData.reputation * numInput.text, LanUtil.getValue("105522"), materialStr, data.name, numInput.text), sendBuyNoti, LanUtil.getValue("16"));
		}
		else if (data.shopData.treasureScore != 0)
		{
			// From here on the currency names are literal strings rather than LanUtil keys.
			MyAlert.getInstance().showWindow(string.Format(LanUtil.getValue("100311"), data.shopData.treasureScore * numInput.text, "宝藏点" , materialStr , data.name, numInput.text) , sendBuyTreasure , LanUtil.getValue("16"));
			
		}
        else if (data.shopData.honor != 0)
        {
            MyAlert.getInstance().showWindow(string.Format(LanUtil.getValue("100311"), data.shopData.honor * numInput.text, "荣誉点", materialStr, data.name, numInput.text), sendBuyNoti, LanUtil.getValue("16"));
        }
        else if (data.shopData.medal != 0)
        {
            MyAlert.getInstance().showWindow(string.Format(LanUtil.getValue("100311"), data.shopData.medal * numInput.text, "战勋点", materialStr, data.name, numInput.text), sendBuyNoti, LanUtil.getValue("16"));
        }
        else if (data.shopData.brave != 0)
        {
            MyAlert.getInstance().showWindow(string.Format(LanUtil.getValue("100311"), data.shopData.brave * numInput.text, "勇气值", materialStr, data.name, numInput.text), sendBuyNoti, LanUtil.getValue("16"));
        }
        else if (data.shopData.lucky_price != 0)
        {
            MyAlert.getInstance().showWindow(string.Format(LanUtil.getValue("100311"), data.shopData.lucky_price * numInput.text, "积分", materialStr, data.name, numInput.text), sendBuyNoti, LanUtil.getValue("16"));
        }
		else
		{
			// With no currency cost, the material list fills the amount slot and the currency and
			// material slots stay empty.
			ArrayList material = data.shopData.materialArr[0] as ArrayList;
			MyAlert.getInstance().showWindow(string.Format(LanUtil.getValue("100311"), materialStr, "", "", data.name, numInput.text) , sendBuyNoti , LanUtil.getValue("16"));
		}
		
	}
	
	/// <summary>
	/// Clamps the entered count to what the player can afford, then redraws the total and the
	/// material list. Example: unit price 30, 100 coins held and 5 entered gives 150 &gt; 100, so
	/// the count becomes 100 / 30 = 3 and the total 90. The count never drops below 1, even when
	/// the balance cannot cover one unit.
	/// </summary>
	private void setTotalPrice()
	{
		long haveMoney;
		
		
		
		if (data.shopData.shopType != int.Parse(ShopConfig.EXPLOIT) && data.shopData.shopType != int.Parse(ShopConfig.REPUTATION) && data.shopData.shopType != int.Parse(ShopConfig.POINTS) && data.shopData.shopType != int.Parse(ShopConfig.TREASURE_HUNTER) 
            && data.shopData.shopType != int.Parse(ShopConfig.HONOR) && data.shopData.shopType != int.Parse(ShopConfig.MEDAL) && data.shopData.shopType != int.Parse(ShopConfig.BRAVE) && data.shopData.shopType != int.Parse(ShopConfig.LUCKY_PRICE))
		{
			 // Ordinary shops compare the cost against bound and unbound copper added together.
			 haveMoney = PlayerData.getInstance().data.moneyData.bind_coppper + PlayerData.getInstance().data.moneyData.copper;
			
			if (data.shopData.price * numInput.text > haveMoney)
			{
				numInput.text = Convert.ToInt32(haveMoney) / data.shopData.price;
				if (numInput.text <= 0) numInput.text = 1;
			}
				
			costTotalPriceText.text =LanUtil.getValue("100307")+ (data.shopData.price * numInput.text).ToString();
		}
		else
		{
			if (data.shopData.shopType == int.Parse(ShopConfig.EXPLOIT))
			{
				haveMoney = PlayerData.getInstance().data.moneyData.exploit;
				
				if (data.shopData.exploit * numInput.text > haveMoney)
				{
					numInput.text = (int)haveMoney / data.shopData.exploit;
					if (numInput.text <= 0) numInput.text = 1;
				}
				
				costTotalPriceText.text = LanUtil.getValue("100307")+ (data.shopData.exploit * numInput.text).ToString();
			}
			else if (data.shopData.shopType == int.Parse(ShopConfig.REPUTATION))
			{
				haveMoney = PlayerData.getInstance().data.moneyData.reputation;
				
				if (data.shopData.reputation * numInput.text > haveMoney)
				{
					numInput.text = (int)(haveMoney / data.shopData.reputation);
					if (numInput.text <= 0) numInput.text = 1;
				}
				
				costTotalPriceText.text =LanUtil.getValue("100307")+ (data.shopData.reputation * numInput.text).ToString();
			}
			else if (data.shopData.shopType == int.Parse(ShopConfig.TREASURE_HUNTER))
			{
				haveMoney = PlayerData.getInstance().data.moneyData.treasureScore;
				
				if (data.shopData.treasureScore * numInput.text > haveMoney)
				{
					numInput.text = (int)(haveMoney / data.shopData.treasureScore);
					if (numInput.text <= 0) numInput.text = 1;
				}
				
				costTotalPriceText.text = LanUtil.getValue("100307")+ (data.shopData.treasureScore * numInput.text).ToString();
			}
            else if (data.shopData.shopType == int.Parse(ShopConfig.HONOR))
            {
                haveMoney = PlayerData.getInstance().data.moneyData.honor;

                if (data.shopData.honor * numInput.text > haveMoney)
                {
                    numInput.text = (int)(haveMoney / data.shopData.honor);
                    if (numInput.text <= 0) numInput.text = 1;
                }

                costTotalPriceText.text =LanUtil.getValue("100307") + (data.shopData.honor * numInput.text).ToString();
            }
            else if (data.shopData.shopType == int.Parse(ShopConfig.MEDAL))
            {
                haveMoney = PlayerData.getInstance().data.moneyData.medal;

                if (data.shopData.medal * numInput.text > haveMoney)
                {
                    numInput.text = (int)(haveMoney / data.shopData.medal);
                    if (numInput.text <= 0) numInput.text = 1;
                }

                costTotalPriceText.text =LanUtil.getValue("100307") + (data.shopData.medal * numInput.text).ToString();
            }
            else if (data.shopData.shopType == int.Parse(ShopConfig.BRAVE))
            {
                haveMoney = PlayerData.getInstance().data.moneyData.brave;

                if (data.shopData.brave * numInput.text > haveMoney)
                {
                    numInput.text = (int)(haveMoney / data.shopData.brave);
                    if (numInput.text <= 0) numInput.text = 1;
                }

                costTotalPriceText.text =LanUtil.getValue("100307") + (data.shopData.brave * numInput.text).ToString();
            }
            else if (data.shopData.shopType == int.Parse(ShopConfig.LUCKY_PRICE))
            {
                haveMoney = PlayerData.getInstance().data.moneyData.lucky_price;

                if (data.shopData.lucky_price * numInput.text > haveMoney)
                {
                    numInput.text = (int)(haveMoney / data.shopData.lucky_price);
                    if (numInput.text <= 0) numInput.text = 1;
                }

                costTotalPriceText.text = LanUtil.getValue("100307") + (data.shopData.lucky_price * numInput.text).ToString();
            }
            else
			{
				// The only special type left for this branch is POINTS, which is paid with
				// aifuben_price from moneyData.score.
				haveMoney = PlayerData.getInstance().data.moneyData.score;
				
				if (data.shopData.aifuben_price * numInput.text > haveMoney)
				{
					numInput.text = (int)(haveMoney /data.shopData.aifuben_price);
					if (numInput.text <= 0) numInput.text = 1;
				}
				
				costTotalPriceText.text =LanUtil.getValue("100307")+ (data.shopData.aifuben_price * numInput.text).ToString();
			}

			
		}
		
		// Resets the material text to its heading before appending, so repeated input changes
		// don't stack entries.
		costMaterialText.text = HtmlUtil.Color(LanUtil.getValue("100505") , HtmlUtil.black);
		
		// Each material can lower the count again, to what the bag holds according to
		// PackListUtil's count for that item id. The currency total above was drawn before this
		// clamp.
		for (int i=0; i<data.shopData.materialArr.Count; i++)
		{
			if (data.shopData.shopType != int.Parse(ShopConfig.POINTS))
			{
				costMaterialText.gameObject.SetActive(true);
				ToolVO materialData = MoreUtil.PackVo((data.shopData.materialArr[i] as ArrayList)[0].ToString());
				int materialNum = (int)(data.shopData.materialArr[i] as ArrayList)[1];
				haveMoney = PackListUtil.getInstance().getVoInBag(materialData.id).counts;
				
				
				if (materialNum * numInput.text > haveMoney)
				{
					numInput.text = (int)(haveMoney / materialNum);
					if (numInput.text <= 0) numInput.text = 1;
				}
				
				costMaterialText.text +=  ToolUtil.makeMaterialString(materialData.id , materialNum*numInput.text ,costMaterialText , 2 ,true);
			}
		}
	}
	
	/// <summary>
	/// Treasure-hunter purchases post sBuyHunterShop with a Proto11403003 message that carries the
	/// count and the item id converted to int.
	/// </summary>
	private void sendBuyTreasure()
	{
		Proto.Proto11403003 vo = new Proto.Proto11403003();
		vo.count = numInput.text;
		vo.item_id = Convert.ToInt32(data.id);
		AppFacade.getInstance().SendNotification("sBuyHunterShop", vo);
	}
	
	/// <summary>
	/// Builds the request table for every purchase that does not go through sendBuyTreasure.
	/// </summary>
	private void sendBuyNoti()
	{
		Hashtable send = new Hashtable();
		send.Add("shop_type", data.shopData.shopType);
		send.Add("item_id" , data.id);
		send.Add("buy_amount" , numInput.text);
		
		// pay_type from price and materials: coin only is 1, materials only is 2, both is 3. These
		// three tests exclude each other, so Add never meets a duplicate key. With neither a price
		// nor materials, nothing is set here.
		if (data.shopData.price != 0 && data.shopData.materialArr.Count == 0) 
		{
			send.Add("pay_type" , 1);//1	钱
		}
		if (data.shopData.price == 0 && data.shopData.materialArr.Count != 0)
		{
			send.Add("pay_type" , 2);//2	材料
		}
		if (data.shopData.price != 0 && data.shopData.materialArr.Count != 0)
		{
			send.Add("pay_type" , 3);//3	钱 + 材料
		}
		// Later point-currency costs overwrite pay_type through the indexer, and the last nonzero
		// one wins: aifuben_price 4, exploit 5, reputation 6, honor 8, medal 9. Example: price 0,
		// no materials and honor 40 gives 8.
		if (data.shopData.aifuben_price != 0)
		{
			send[ "pay_type"] = 4;
		}
		if (data.shopData.exploit != 0)
		{
			send[ "pay_type"] = 5;
		}
		if (data.shopData.reputation != 0)
		{
			send[ "pay_type"] = 6;
		}
        if (data.shopData.honor != 0)
        {
            send[ "pay_type"] = 8;
        }
        if (data.shopData.medal != 0)
        {
            send[ "pay_type"] = 9;
        }
		
        // brave and lucky_price items go to their own notifications before isShopBuy is checked.
        // sBuyNpcShopItem and sFactionSiegeBuy match cases in ShopCommand.
        if (data.shopData.brave != 0)
        {
            AppFacade.getInstance().SendNotification("sBuyBraveShopItem", send);
        }
        else if (data.shopData.lucky_price != 0)
        {
            AppFacade.getInstance().SendNotification("sBuyLuckyShopItem", send);
        }
        else if(isShopBuy) AppFacade.getInstance().SendNotification("sBuyNpcShopItem", send);
        else
        {
            // Faction-siege mode lasts for a single purchase, so setIsShopBuy(false) must be
            // called again before each one.
            isShopBuy = true;
            AppFacade.getInstance().SendNotification("sFactionSiegeBuy", send);
        }
	}
	
	/// <summary>
	/// Creates the window on a new GameObject on first use and returns the same component after
	/// that.
	/// </summary>
	public static ShopBuyWindow getInstance()
	{
	    if (instance == null)
	    {
	        GameObject obj = new GameObject();
	        instance = obj.AddComponent<ShopBuyWindow>();
	        obj.name = "ShopBuyWindow";
	    }
	    
		return instance;
	}

	public void setIsShopBuy(bool isshopbuy)
	{
		isShopBuy = isshopbuy;
	}
}
