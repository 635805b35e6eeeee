using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Item icon of a pack cell: besides the item it shows the cell's lock, its mask, its cooldown
/// and, in sale mode, whether it is chosen for sale.
/// </summary>
public class PackImage : ToolImage, IDragAbleImage
{
	private string _itemFrom = "";
	private bool _dragAble = true;
	/// <summary>Shows the item even where the pack hides it (a newbie hint cell).</summary>
	public bool showWhatever = false;

	private UISprite maskSprite;
	private UISprite saleSprite;
	private CoolDownImage coolImage;
	private bool isLocked = false;

	public PackImage ()
	{
		ShowSingleGrid = false;
	}

	public string itemFrom {
		get { return _itemFrom; }
		set { _itemFrom = value; }
	}

	public bool dragAble {
		set { _dragAble = value; }
	}

	/// <summary>Pack slot of the item shown; -1 when empty.</summary>
	public int index {
		get { return Value != null ? Value.index : -1; }
	}

	public bool isEmpty {
		get { return Value == null; }
	}

	protected override void SetValue (IToolVO data)
	{
		base.SetValue (data);
		if (data == null && !showWhatever) {
			lockImg (false);
			showSaleState (false, false);
		}
	}

	/// <summary>Prepares the dark mask shown while the cell is locked.</summary>
	public void initMasktexture ()
	{
		if (maskSprite != null)
			return;
		maskSprite = UICreate.createUISprite (gameObject, "black_bg");
		maskSprite.name = "mask";
		maskSprite.SetDimensions (w, h);
		maskSprite.alpha = 0.6f;
		maskSprite.depth = baseDepth + 4;
		maskSprite.gameObject.SetActive (false);
	}

	public void lockImg (bool isLock)
	{
		isLocked = isLock;
		LockTool (isLock);
		if (maskSprite != null)
			maskSprite.gameObject.SetActive (isLock);
	}

	/// <summary>In sale mode the cell shows a check box, ticked when chosen for sale.</summary>
	public void showSaleState (bool isSale, bool isSelected)
	{
		if (saleSprite == null) {
			if (!isSale)
				return;
			saleSprite = UICreate.createUISprite (gameObject, Style.getValue ("CheckBox", "upSkin"), w / 2f - 12f, h / 2f - 12f);
			saleSprite.name = "sale";
			saleSprite.depth = baseDepth + 5;
		}
		saleSprite.spriteName = Style.getValue ("CheckBox", isSelected ? "selectedUpSkin" : "upSkin");
		saleSprite.gameObject.SetActive (isSale);
	}

	/// <summary>In sale mode a click chooses the item for sale or lets it go.</summary>
	protected override void clickEquip ()
	{
		if (PackUtil.getInstance ().isAllSale && saleSprite != null && saleSprite.gameObject.activeSelf) {
			if (isLocked)
				return;
			Dictionary<int, IToolVO> list = PackUtil.getInstance ().allSaleList;
			if (list.ContainsKey (index))
				list.Remove (index);
			else
				list [index] = Value;
			showSaleState (true, list.ContainsKey (index));
			AppFacade.getInstance ().SendNotification ("onBagSelected", list.Count);
			return;
		}
		base.clickEquip ();
	}

	public void showCool (int percent, int elapsedTime, int totalTime)
	{
		if (coolImage == null) {
			if (percent >= 100)
				return;
			coolImage = NGUITools.AddWidget<CoolDownImage> (gameObject);
			coolImage.name = "cool";
			coolImage.atlas = MyUISettings.atlas;
			coolImage.spriteName = "black_bg";
			coolImage.SetDimensions (w, h);
			coolImage.alpha = 0.6f;
			coolImage.depth = baseDepth + 4;
		}
		coolImage.setPercent (percent);
	}
}
