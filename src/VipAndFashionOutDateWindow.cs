using System.Collections;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Notice that a VIP card or a fashion has run out, offering the item again: it shows the item of
/// the last mall price reply with its price, and the button buys one.
/// </summary>
public class VipAndFashionOutDateWindow : Window
{
	private const string MODULE_NAME = "VipAndFashionOutDateWindow";

	private MallItemVO itemVo;
	private ToolImage itemImage;
	private UILabel priceLabel;
	private Button buyBtn;

	/// <summary>
	/// The module's window; made (inactive, so it does not build) when the price arrives before the
	/// window is opened.
	/// </summary>
	public static VipAndFashionOutDateWindow GetInstance()
	{
		Popup win = ModuleConfig.getInstance().getModule(MODULE_NAME, false);
		if (win == null)
		{
			win = ModuleConfig.getInstance().getModule(MODULE_NAME, true);
			win.gameObject.name = MODULE_NAME;
			win.gameObject.SetActive(false);
		}
		return win as VipAndFashionOutDateWindow;
	}

	protected override void OnStart()
	{
		setBGStyle("defaultBaseboard0");
		setSize(400, 250);
		gameObject.name = MODULE_NAME;

		itemImage = UICreate.create<ToolImage>(content, w / 2, -60, 0);
		itemImage.name = "itemImage";
		itemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
		itemImage.cellType = CellType.Cell_Prop;

		priceLabel = UICreate.createLabel(content, "", 0, 0, 100, 30, 20);
		priceLabel.name = "priceLabel";
		priceLabel.pivot = UIWidget.Pivot.Center;
		priceLabel.transform.localPosition = new Vector3(w / 2, -120, 0);

		buyBtn = UICreate.createButton(content, MyAlert.OK_STR, 0, 0, 125, 60, 24);
		buyBtn.name = "buyBtn";
		buyBtn.setLocation(w / 2, 100 - h, -10);
		buyBtn.onClick = onBuy;
		refresh();
	}

	/// <summary>The mall price reply of the item on offer.</summary>
	public void rPrice(MallItemVO vo)
	{
		itemVo = vo;
		refresh();
	}

	private void refresh()
	{
		if (buyBtn == null || itemVo == null)
			return;
		itemImage.Value = MoreUtil.getVoById(itemVo.id.ToString());
		priceLabel.text = MoneyConfig.makeMoneyString(itemVo.curr_price, itemVo.money_type, true, "563311");
	}

	private void onBuy(GameObject go)
	{
		if (itemVo == null)
			return;
		Hashtable obj = new Hashtable();
		obj.Add("shop_type", itemVo.shop_type);
		obj.Add("item_amount", 1);
		obj.Add("item_id", itemVo.id);
		AppFacade.getInstance().SendNotification("sMallBuy", obj);
		destroy();
	}
}
