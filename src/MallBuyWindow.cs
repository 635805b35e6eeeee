/*
 * Shows a purchase dialog for one mall item, lets the player pick a quantity, and sends the
 * purchase as a notification. showWindow stores the item, and setUI fills the widgets 0.1 s later.
 * The quantity buttons and typed input both clamp to the remaining count and recompute the total.
 * Prices are per bundle of the starting quantity, so every total is price times quantity divided
 * by that count. Confirming opens an alert whose callback, sendBuyNoti, picks one of four
 * notification routes from the item's panel flags and closes the window.
 */
using UnityEngine;
using System;
using System.Collections;

using AssemblyCSharp;

public class MallBuyWindow : Window
{
	public static MallBuyWindow instance;
	
	/// <summary>
	/// Holds the starting quantity set in setUI. It is the step for add and reduce and the divisor
	/// in every total, so it must stay above zero.
	/// </summary>
	private int multiple = 1;	
	/// <summary>
	/// Written by setTotalPrice on every recompute; sendBuyNoti reads it only for the gift shop.
	/// </summary>
	private bool enough = false;
	
	private UISprite titleBg;
	private UILabel titleLabel;
	private UISprite bgSprite;
	private UISprite bgImage;
	private ToolImage itemImage;
	private UISprite cutoffRule;
	private UILabel desLabel;
	private UILabel itemNameText;
	private UILabel priceText;
	private NumTextInput numInput;
	private UILabel costTotalPriceText;
	private UISprite moneyIcon;
	private UISprite moneyIcon2;	

	private ToolVO data;

	private CustomInlayButton add;
	private CustomInlayButton reduce;

	private Button batchAdd;
	private UILabel priceLabel;
	private UILabel numLabel;
	private UILabel totalLabel;

	/// <summary>
	/// Supplied only through the two-argument showWindow, and sent with buy_number filled on the
	/// prop-sale route.
	/// </summary>
	private Proto.Proto11403703 item;

	private Button btn;

	private GameObject container;

	protected override void OnStart()
	{
		setBGStyle("defaultBaseboard2");
		base.closeBtn.transform.localPosition = new Vector3(326, -15, 0);
		initUI();
	}

	private void initUI()
	{
		setSize(359, 496);
		
		titleBg = UICreate.createUISprite(content.gameObject, "titleBg1", 180, 8);
		titleBg.name = "titleBg";
		titleBg.SetDimensions(285,30);
		
		titleLabel = UICreate.createLabel(content.gameObject,LanUtil.getValue("100906"), 152, 7, 100, 30, 20);			
		titleLabel.name = "titleLabel";
		titleLabel.depth = 1;
		
		bgSprite = UICreate.createUISprite(content.gameObject, "defaultBaseboard10", 179, -189);
		bgSprite.name = "bgSprite";
		bgSprite.SetDimensions(315,353);
		
		GameObject go;
		go = new GameObject();
		itemImage = go.AddComponent<ToolImage>();
		go.name = "itemImage";
		go.layer = content.layer;
		go.transform.parent = content.transform;
		
		itemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
		itemImage.setLocation(72, -60, 0);
		itemImage.setPackImageDepth(2);
		itemImage.showItemCount = false;
		
		cutoffRule = UICreate.createUISprite(content.gameObject, "cutoffRule", 182, -112);
		cutoffRule.SetDimensions(290,2);
		cutoffRule.name = "cutoffRule";
		cutoffRule.depth = 1;
		
		
		itemNameText = UICreate.createLabel(content.gameObject, "", 125, -40, 100, 30, 20);			
		itemNameText.name = "itemNameText";
		itemNameText.depth = 1;
		
		desLabel = UICreate.createYellowLabel(content.gameObject, "", 40, -125, 100, 30, 20);
		desLabel.pivot = UIWidget.Pivot.TopLeft;
		desLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
		desLabel.SetDimensions(275, 20);
		desLabel.name = "desLabel";
		desLabel.depth = 1;
		
		// Holds the price, quantity and total widgets so setUI can move them as one group for long
		// descriptions.
		container = UICreate.createGameObject(content, 0, 0, 0);
		
		bgImage = UICreate.createUISprite(container, "defaultBaseboard6", 179, -265);
		bgImage.name = "bgImage";
		bgImage.depth = 1;
		bgImage.SetDimensions(295,182);	
		
		priceLabel = UICreate.createYellowLabel(container, LanUtil.getValue("100926"), 40, -195, 100, 30, 20);
		priceLabel.name = "priceLabel";
		priceLabel.depth = 2;
		
		moneyIcon = UICreate.createMoneyIcon(container, 3, 290, -190);
		moneyIcon.depth = 2;
		
		priceText = UICreate.createYellowLabel(container, "");
		priceText.pivot = UIWidget.Pivot.Right;			
		priceText.transform.localPosition = new Vector3(270,-195);
		priceText.depth = 2;
		priceText.name = "priceText";
		
		cutoffRule = UICreate.createUISprite(container, "cutoffRule", 182, -215);
		cutoffRule.SetDimensions(290,2);
		cutoffRule.name = "cutoffRule";
		cutoffRule.depth = 2;
		
		numLabel = UICreate.createYellowLabel(container, "numLabel", 36, -235, 100, 30, 20);
		numLabel.text = LanUtil.getValue("100927");
		numLabel.name = "numLabel";
		numLabel.depth = 2;
		
		add = UICreate.createCustomInlayButton(container, "add", "plus", "plus", "", 195, -268, OnNumBtnClick, "MyUISettings", true);
		add.setSize(37, 34);
		add.setDepth(2);
		
		// confirmInputMaxValue runs as the input's callback and applies the same remaining-count
		// clamp as the buttons.
		numInput = UICreate.CreateNumTextInput(container, "numInput", 95, 25, 77, -270, new VoidCallback(confirmInputMaxValue));
		numInput._depth = 2;
		numInput.setMax(999);
		
		reduce = UICreate.createCustomInlayButton(container, "reduce", "reduce", "reduce", "", 55, -268, OnNumBtnClick, "MyUISettings", true);
		reduce.setSize(37, 34);
		reduce.setDepth(2);
		
		batchAdd = UICreate.createButton(container, LanUtil.getValue(100929), 275, -268, 86, 39, 19);
		batchAdd.name = "batchAdd";
		batchAdd.setDepth(2);
		batchAdd.onClick = OnNumBtnClick;
			
		bgImage = UICreate.createUISprite(container, "ComboBox_defaultImage", 175, -325);
		bgImage.name = "totalBg";
		bgImage.depth = 2;
		bgImage.SetDimensions(275, 30);
		
		totalLabel = UICreate.createLabel(container, "totalLabel", 43, -326, 100, 30, 20);
		totalLabel.text = LanUtil.getValue("100930");
		totalLabel.depth = 3;
		totalLabel.name = "totalLabel";
		
		costTotalPriceText = UICreate.createLabel(container, "");
		costTotalPriceText.depth = 3;
		costTotalPriceText.pivot = UIWidget.Pivot.Right;
		costTotalPriceText.transform.localPosition = new Vector3(265,-325);
		costTotalPriceText.name = "costTotalPriceText";
		
		moneyIcon2 = UICreate.createMoneyIcon(container, 3, 285, -325);
		moneyIcon2.depth = 3;
		
		btn = UICreate.createButton(container,LanUtil.getValue("100928"),180,-400,125,55,24);
		btn.onClick=onBtnClick;
	}

	/// <summary>
	/// Example with multiple 5: add goes from 5 to 10, reduce goes from 10 to 5 but never below 5,
	/// and batchAdd always adds 10. A positive left_num then caps the value and shows an alert; a
	/// left_num of 0 or less applies no cap here.
	/// </summary>
	private void OnNumBtnClick(GameObject go)
	{
		switch(go.name)
		{
		case "add":
			numInput.text += multiple;
			break;
		case "reduce":
			if(numInput.text > multiple) 
				numInput.text -= multiple;
			break;
		case "batchAdd"://批量加
			numInput.text += 10;
			break;
		}
		if (numInput.text > data.mallData.left_num && data.mallData.left_num > 0)
		{
			OperateAlert.getInstance().show(string.Format(LanUtil.getValue(101029), data.mallData.left_num));
			numInput.text = data.mallData.left_num;
		}
		setTotalPrice();
	}


	public void showWindow(ToolVO Value)
	{
		show();
		data = Value;
		// setUI is invoked by name after 0.1 s, so renaming it breaks this call. It reads data and
		// the widgets built in initUI.
		Invoke("setUI",0.1f);
	}

	public void showWindow(ToolVO Value, Proto.Proto11403703 Item)
	{
		show();
		data = Value;
		item = Item;
		Invoke("setUI",0.1f);
	}

	private void setUI()
	{
		// A zero count becomes 1 so that multiple, copied from it below, is never a zero divisor.
		if(data.counts == 0) data.counts = 1;

		if(item != null)
		{
			numInput.DelListener();
			batchAdd.gameObject.SetActive(false);
		}

		itemImage.Value = data;
		itemNameText.text = ToolUtil.getItemNameWithColor1(data);
		priceText.text = LanUtil.getValue("100309");
		numInput.text = data.counts;
		multiple = numInput.text;

		if(data.mallData.left_num > 0)
		{
			numInput.setMax(data.mallData.left_num);
		}
		desLabel.text=data.des;
		// setTotalPrice parses priceText with int.Parse, so the numeric price must replace the
		// placeholder text before that call.
		priceText.text =data.mallData.curr_price.ToString();
		setTotalPrice();

		// A description of exactly four lines moves the quantity block down 25 and enlarges the
		// backgrounds to fit.
		if (data.des.Split('\n').Length == 4)
		{
			container.transform.localPosition = new Vector3(0, -25, 0);
			bgSprite.transform.localPosition = new Vector3(179, -200, 0);
			bgSprite.SetDimensions(315, 380);
			btn.setLocation(180, -400, -10);
			base.bg.height = 520;
		}
	}
	
	private void onBtnClick(GameObject gameObject)
	{
		int price = data.mallData.curr_price;
		if (numInput.text==0)
		{
			OperateAlert.getInstance().show(LanUtil.getValue("100710"));
			return;
		}
		// The confirmation shows price * quantity / multiple, for example 20 * 10 / 5 = 40, with
		// the currency name taken from MONEY_TYPE_ARR by money_type. sendBuyNoti runs only when
		// the player confirms.
		MyAlert.getInstance().showWindow(
			string.Format(LanUtil.getValue("100311"),price * numInput.text / multiple,
			              MoneyConfig.MONEY_TYPE_ARR[data.mallData.money_type],
			              "",
			              FontConfig.makeColorStr(data.name, ToolUtil.QuasIntLight[data.color]),
			              numInput.text),
			sendBuyNoti, LanUtil.getValue("100906")+ FontConfig.makeColorStr(data.name, ToolUtil.QuasIntLight[data.color]));
	}
	
	private void sendBuyNoti()
	{
		// The flags are checked in order: fashion, panic, prop sale, then the generic mall buy.
		// Only the first matching route is used.
		if (data.mallData.isFashionPanel)
		{					
			AppFacade.getInstance().SendNotification("sBuyFashionDirectly",int.Parse(data.id));
			destroy();				
		}
		else if (data.mallData.isPanicPanel)
		{		
			data.counts = numInput.text;
			AppFacade.getInstance().SendNotification("sPanicBuy",data);
			destroy();				
		}
		else if(data.mallData.isPropSalePanel)
		{
			// Prop sales count bundles, so a quantity of 10 with multiple 5 gives buy_number 2.
			item.buy_number = numInput.text / multiple;
			AppFacade.getInstance().SendNotification("sBuyThings", item);
			destroy();
		
		}else
		{			
			// The generic route sends shop type, quantity and item id. int.Parse throws unless
			// data.id is numeric.
			Hashtable obj = new Hashtable();
			obj.Add("shop_type",data.mallData.shop_type);
			obj.Add("item_amount",numInput.text);
			obj.Add("item_id",int.Parse(data.id) );
			
			//不是限量商品就不需要更新信息
			if(data.mallData.limit_type > 0) AppFacade.getInstance().SendNotification("buyInfo",obj);
			
			//礼包商店金钱不够
			if (data.mallData.shop_type == MallConfig.typeArr[MallConfig.GIFT_SHOP])
			{
				// For the gift shop, an unaffordable total shows an alert and returns before
				// sMallBuy is sent, leaving the window open.
				if (!enough)
				{
					OperateAlert.getInstance().show(LanUtil.getValue("102216"));

					return;
				}
			}
				
			AppFacade.getInstance().SendNotification("sMallBuy",obj);
			
			// destroy is skipped when the window is already disposed by the time sMallBuy returns.
			if(isDispose) return;
			destroy();
		}
	}

	private void onCancelBtnClick(GameObject gameObject)
	{
		destroy();
	}

	private void confirmInputMaxValue()
	{
		if (numInput.text > data.mallData.left_num && data.mallData.left_num > 0)
		{
			OperateAlert.getInstance().show(string.Format(LanUtil.getValue(101029), data.mallData.left_num));
			numInput.text = data.mallData.left_num;
		}
		setTotalPrice();
	}
	
	private void setTotalPrice()
	{
		// The balance is chosen by money_type: 3 is gold, 1 copper and 2 bind gold. Any other type
		// leaves the balance at 0, so only a zero total counts as enough.
		long currValue = 0;
		string color = "ff0000";
		enough = false;
		switch (data.mallData.money_type)
		{
				
		case 3:
			currValue = PlayerData.getInstance().data.moneyData.gold;
			break;
		case 1:
			currValue = PlayerData.getInstance().data.moneyData.copper;
			break;
		case 2:
			currValue = PlayerData.getInstance().data.moneyData.bind_gold;
			break;
		}
		// Affordability uses price * quantity divided by multiple, the same as the total shown
		// below.
		if (!(int.Parse(priceText.text) * numInput.text / multiple > currValue))
		{
			enough = true;
			color = "ffffff";			
		}
		
		// Example: price 20, quantity 10 and multiple 5 give 40, so with 30 gold enough stays
		// false. Multiplication happens before division, so 20 * 7 / 5 shows 28.
		costTotalPriceText.text = (int.Parse(priceText.text) * numInput.text / multiple).ToString();			
		moneyIcon.spriteName = "money_" + data.mallData.money_type;
		moneyIcon2.spriteName = "money_" + data.mallData.money_type;
	}

	/// <summary>
	/// Disposes the two inlay buttons and drops the mall UI atlas before the base destroy. Setting
	/// the buttons to null keeps a repeat call from disposing them again.
	/// </summary>
	public override void destroy()
	{
		if(add!=null)
		{
			add.dispose();
			add=null;
		}
		if(reduce!=null)
		{
			reduce.dispose();
			reduce=null;
		}
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("mall", "uiatlas"));
		base.destroy(); 
	}

	/// <summary>
	/// Creates the window on a new GameObject the first time, then returns that same instance on
	/// later calls.
	/// </summary>
	public static MallBuyWindow getInstance ()
	{
		if (instance == null)
		{
			GameObject obj = new GameObject ();
			instance = obj.AddComponent<MallBuyWindow> ();
			obj.name = "MallBuyWindow";
		}
		return instance;
	}
}
