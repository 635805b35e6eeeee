/*
 * Quantity dialog for buying one faction shop item. showWindow saves the item and, once initUI has
 * run, schedules setUI after 0.1 s to fill in the price, the default quantity, the cap and the
 * total. The input callback keeps the quantity between 1 and the item's times and recomputes the
 * total. The confirm button sends "sExchangeFactionShop" with type, id and count, then closes the
 * window.
 */
using UnityEngine;
using System.Collections;

public class FactionShopBuyWindow :Window {

	/// <summary>
	/// getInstance creates a new GameObject holding this component on first use and returns the
	/// cached one after that.
	/// </summary>
	private static FactionShopBuyWindow instance;
	private UISprite bgImage;
	private UIAtlasSimpleBg titleImage;
	private UISlicedSprite itemBg;
	private UILabel priceText;
	private AssemblyCSharp.NumTextInput numInput;
	private UILabel costTotalPriceText;
	FactionShopListVO data;
	private UILabel priceLabel;
	private UILabel numLabel;
	private UILabel totalLabel;
	
	private bool isWinShow = false;

	protected override void OnStart()
	{
		base.bg.spriteName = "defaultBaseboard0";
		initUI();
	}


	private void initUI(){
		this.setSize(350,230);
		bgImage = UICreate.createUISprite(content, "defaultBaseboard3", 178, -40);
		bgImage.SetDimensions(305,150);

		priceLabel = UICreate.createLabel(content, "priceLabel", 45, 2, 100, 30);
		priceLabel.text = LanUtil.getValue(100712);
		priceLabel.depth = 1;
		numLabel = UICreate.createLabel(content, "numLabel", 45, -35, 100, 30);
        numLabel.text = LanUtil.getValue(12);
		numLabel.depth = 1;
		totalLabel = UICreate.createLabel(content, "totalLabel", 45, -80, 100, 30);
        totalLabel.text = LanUtil.getValue(100711);
		totalLabel.depth = 1;
		
        priceText = UICreate.createLabel(content, "", 168, 0, 100, 30);
        priceText.pivot = UIWidget.Pivot.Left;
		priceText.name = "numText";

        numInput = UICreate.CreateNumTextInput(content,"numInput",130,25, 95,-35, confirmInputMaxValue);
		// 999 is only the starting cap; setUI replaces it with the item's times.
		numInput.setMax(999);
        costTotalPriceText = UICreate.createLabel(content, "", 168, -82, 100, 30);
        costTotalPriceText.pivot = UIWidget.Pivot.Left;
		costTotalPriceText.name = "costTotalPriceText";

		Button button = UICreate.createButton(
			content,
			"button",
			0,
			0,
			125,
			60
		);
		button.setText(LanUtil.getValue(11));
		button.setLocation(185, -143 , -10);
		button.onClick = onBtnClick;

		button.setSize(100, 50);
		
		updateReaderQ(3410);
		
		// The flag is set before showWindow(data) so this first call schedules setUI. A showWindow
		// call made before initUI only saves the item.
		isWinShow = true;
		showWindow(data);
	}
	
	private void onBtnClick(GameObject gameObject){
		Hashtable tableS = new Hashtable();
		tableS["type"] = data.shopType;
		// The item id is stored as a string and parsed here; int.Parse throws if it is not
		// numeric.
		tableS["id"] = int.Parse(data.id);
		tableS["count"] = numInput.text;
		
		AssemblyCSharp.AppFacade.getInstance().SendNotification("sExchangeFactionShop",tableS);
		destroy();
	}
	
	public void showWindow(FactionShopListVO itemData)
	{
		show();
		
		// A null item still shows the window but keeps the previously saved data.
		if (itemData == null) return;
		data = itemData;
		
		if(isWinShow){
			Invoke("setUI",0.1f);
		}

	}
	
	private void setUI(){
		priceText.text = LanUtil.getValue("100309");

		// The default quantity is what the current contribution affords, at least 1. For example,
		// 250 contribution at a donateCost of 100 gives 2; a donateCost of 0 gives 1.
		if(data.donateCost > 0 && FactionShopWindow.instance.currentContri/data.donateCost > 0)
		numInput.text = FactionShopWindow.instance.currentContri/data.donateCost;
		else numInput.text = 1;
		
		// The default is then capped by times; with times 1, the quantity of 2 becomes 1 and the
		// total is 1 × 100 = 100.
		if(numInput.text >= data.times)
		numInput.text = data.times;

		numInput.setMax(data.times);
        priceText.text = data.donateCost.ToString();
        costTotalPriceText.text = (data.donateCost*System.Convert.ToInt32(numInput.text)).ToString();
	}
	
	/// <summary>
    /// 设置总价
    /// </summary>
    private void setTotalPrice() {
        costTotalPriceText.text = (data.donateCost*numInput.text).ToString();
    }
    /// <summary>
    /// 确认数量后的回调
    /// </summary>
    private void confirmInputMaxValue() {
        // A zero quantity shows an alert and leaves the old total; a value above times is pulled
        // back to times before the total is recomputed.
        if (numInput.text == 0) {
            OperateAlert.getInstance().show (LanUtil.getValue(100710));
			return;
		} else if (numInput.text > data.times) {
            //超过了拥有的数量就强制设定为拥有的数量
            numInput.text = data.times;
        }
        setTotalPrice();
    }
	
	public override void destroy() {
		base.destroy ();
	}
	
	public static FactionShopBuyWindow getInstance(){
		if(instance==null){
			GameObject guideObj = new GameObject ();
			instance = guideObj.AddComponent<FactionShopBuyWindow>();
			guideObj.name="FactionShopBuyWindow";
		}
		return instance;
	}
	

}
