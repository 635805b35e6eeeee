/*
 * Builds the tooltip for a pet egg inside an ItemDetailWindow, using the same deferred setup as
 * the other item panels. setDatas stores the data if initComponet has not yet built the widgets,
 * and initComponet replays it afterwards. Layout moves the containMAXHeight cursor down through
 * the name, bind text, description with aptitude, a gap reserved for a 3D model, output text and
 * price. The model is loaded asynchronously and placed by loadMountsComplete from a cursor
 * snapshot. The money icon is positioned later by a frame timer from the price label's measured
 * width.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class PetEggItem : BasePanel
{
	private bool isWaiting;

	public bool isCreate;

	private UISprite bgSprite;

	private UISprite nameBg;

	private UILabel itemNameText;

	private UILabel itemLvlText;

	private UILabel itemDesText;

	private UILabel itemPriceText;

	private UILabel itemlistDes;

	private ToolImage itemImage;

	private UISprite moneySprite;

	private UISprite separatorSprite2;

	private UISprite separatorSprite3;

	private int thisID;

	public int containMAXHeight = -140;

	private GameObject go;

	/// <summary>
	/// The 3D model instance parented to this panel; a previous instance is destroyed before a new
	/// one replaces it.
	/// </summary>
	private GameObject petModel;

	private List<object> giftList;

	/// <summary>
	/// PackConfig key read for the aptitude value appended to the description.
	/// </summary>
	private static string aptitudeStr = "petAptitude";

	private ItemDetailWindow flawin;

	private void Start()
	{
		this.initComponet();
	}

	public void initComponet()
	{
		float nameBgX = 179f;
		float nameBgY = -32f;
		this.nameBg = UICreate.createUISprite(base.gameObject, "titleBg8", nameBgX, nameBgY, null, null);
		this.nameBg.SetDimensions(291, 30);
		this.nameBg.name = "nameBg";
		this.nameBg.depth = 0;
		float posX = 0f;
		float posY = 0f;
		this.bgSprite = UICreate.createUISprite(base.gameObject, "defaultBaseboard10", posX, posY, null, null);
		this.bgSprite.pivot = UIWidget.Pivot.TopLeft;
		this.bgSprite.transform.localPosition = new Vector3(21f, -50f);
		this.bgSprite.name = "bg";
		this.bgSprite.depth = 0;
		this.itemNameText = UICreate.createLabel(base.gameObject, "", 0, 0, 100, 30, 20);
		this.itemNameText.alignment = NGUIText.Alignment.Center;
		this.itemNameText.pivot = UIWidget.Pivot.Center;
		this.itemNameText.transform.localPosition = new Vector3(175f, -34f, 0f);
		this.itemNameText.name = "itemNameText";
		this.itemNameText.depth = 1;
		this.itemLvlText = UICreate.createLabel(base.gameObject, "", 0, 0, 100, 30, 20);
		this.itemLvlText.name = "itemLvlText";
		this.itemLvlText.transform.localPosition = new Vector3(115f, -92f, 0f);
		this.itemDesText = UICreate.createYellowLabel(base.gameObject, "", 0, 0, 100, 30, 20);
		this.itemDesText.overflowMethod = UILabel.Overflow.ResizeHeight;
		this.itemDesText.pivot = UIWidget.Pivot.TopLeft;
		this.itemDesText.name = "itemDesText";
		this.itemDesText.SetDimensions(300, 20);
		this.itemDesText.spacingY = 4;
		this.itemlistDes = UICreate.createNormalLabel(base.gameObject, LanUtil.getValue(105500), 0, 0, 100, 30, 20);
		this.itemlistDes.name = "itemlistDes";
		this.itemlistDes.overflowMethod = UILabel.Overflow.ResizeHeight;
		this.itemlistDes.pivot = UIWidget.Pivot.TopLeft;
		this.itemlistDes.transform.localPosition = new Vector3(22f, -111.8f, 0f);
		this.itemlistDes.SetDimensions(300, 20);
		this.itemlistDes.spacingY = 7;
		this.go = UICreate.createGameObject(base.gameObject, 0f, 0f, 0f);
		this.itemImage = this.go.AddComponent<ToolImage>();
		this.itemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
		this.itemImage.setLocation(65f, -90f, 0f);
		this.go.name = "itemImage";
		this.itemImage.setPackImageDepth(2);
		this.itemImage.showItemCount = false;
		this.itemImage.enable = false;
		this.itemPriceText = UICreate.createYellowLabel(base.gameObject, LanUtil.getValue(105501) + "  ", 0, 0, 100, 30, 20);
		this.itemPriceText.name = "itemPriceText";
		this.itemPriceText.pivot = UIWidget.Pivot.TopRight;
		this.itemPriceText.transform.localPosition = new Vector3(0f, 0f, 0f);
		this.moneySprite = UICreate.createMoneyIcon(base.gameObject, 1, 0f, 0f, -0.01f, 0);
		this.moneySprite.gameObject.SetActive(false);
		this.separatorSprite2 = UICreate.createUISprite(base.gameObject, "cutoffRule", 6f, 0f, null, null);
		this.separatorSprite2.name = "separatorSprite2";
		this.separatorSprite2.SetDimensions(300, 2);
		this.separatorSprite3 = UICreate.createUISprite(base.gameObject, "cutoffRule", 6f, 0f, null, null);
		this.separatorSprite3.SetDimensions(300, 2);
		this.separatorSprite3.name = "separatorSprite3";
		this.isCreate = true;
		if (this.isWaiting)
		{
			this.isWaiting = false;
			this.setDatas(this.tempData, this.flawin);
		}
	}

	private ToolVO tempData = null;
	
	/// <summary>
	/// Cursor value saved before the model gap, because loadMountsComplete runs after the cursor
	/// has moved on.
	/// </summary>
	private int tempHeight = 0;

	/// <summary>
	/// Model name read from PackConfig; it builds the load path and names the asset inside the
	/// loaded bundle.
	/// </summary>
	private string modelName = "";

	public void setDatas(ToolVO data, ItemDetailWindow fw)
	{
		if (data == null)
		{
			return;
		}
		this.tempData = data;
		this.flawin = fw;
		if (!this.isCreate)
		{
			this.isWaiting = true;
		}
		else
		{
			this.tempData = null;
			this.itemNameText.text = ToolUtil.getPromptWinItemNameColor(data);
			// The level label shows the bind type text here, indexed by data.bind.
			this.itemLvlText.text = ToolUtil.BIND_TYPE_ARR[data.bind];
			// The config entry for data.id is dereferenced without a null check, so it must exist
			// as a dictionary. A missing aptitude key leaves an empty string after the localized
			// label.
			Dictionary<string, object> packEntry = JsonUtil.getMiniObject(PackConfig.getConfig(), data.id) as Dictionary<string, object>;
			string aptitude = "";
			object aptitudeValue;
			if (packEntry.TryGetValue(PetEggItem.aptitudeStr, out aptitudeValue))
			{
				aptitude = aptitudeValue.ToString();
			}
			this.itemDesText.text = string.Concat(new string[]
			                                      {
				data.des,
				"\n",
				LanUtil.getValue(105467),
				aptitude
			});
			// The price text and icon sprite name are set here; the icon is shown only later, by
			// setMoneyLocaiton.
			if (data.sysPrice > 0)
			{
				this.itemPriceText.text = LanUtil.getValue(105501) + "   " + data.sysPrice;
				this.moneySprite.spriteName = "money_" + data.sellMoneyType;
			}
			else
			{
				this.itemPriceText.text = LanUtil.getValue(105502);
			}
			this.itemImage.Value = data;
			// Puts the separator 5 units above the starting cursor, then puts the description back
			// at the start, e.g. -135 and -140.
			this.containMAXHeight += 5;
			this.separatorSprite2.transform.localPosition = new Vector3(180f, this.containMAXHeight, 0f);
			this.containMAXHeight -= 5;
			this.itemDesText.transform.localPosition = new Vector3(30f, this.containMAXHeight, 0f);
			// Reserves 180 units for the description and 100 more for the model. Example: cursor
			// -140 becomes -320 for the snapshot, and the model's base y is then -395.
			this.containMAXHeight -= 180;
			this.modelName = JsonUtil.getString(PackConfig.getConfig(), data.id + ".model");
			this.tempHeight = this.containMAXHeight;
			// The model is placed in loadMountsComplete once the load finishes; layout continues
			// without waiting.
			LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(this.modelName, "mounts"), new LoadRequest.DownCompleteDelegate(this.loadMountsComplete), null, null, null, 2);
			this.containMAXHeight -= 100;
			this.itemlistDes.text = "[563311]" + LanUtil.getValue(100584) + HtmlUtil.Color(data.outputDes, HtmlUtil.red);
			this.itemlistDes.transform.localPosition = new Vector3(30f, this.containMAXHeight, 0f);
			itemlistDes.gameObject.AddComponent<HreflLabel>();
			this.containMAXHeight -= (int)this.itemlistDes.printedSize.y + 5;
			this.separatorSprite3.transform.localPosition = new Vector3(180f, this.containMAXHeight + 0.5f, 0f);
			this.containMAXHeight -= 10;
			// The price label has a top-right pivot, so x 218 is its right edge.
			this.itemPriceText.transform.localPosition = new Vector3(218f, this.containMAXHeight, 0f);
			if (data.sysPrice > 0)
			{
				// Icon placement is deferred through the default frame timer; when it runs,
				// setMoneyLocaiton reads the label's rendered width and the cursor as it is then.
				FrameTimerManager.getInstance("default").add(5, 1, new FrameTimeItem.OnTick0(this.setMoneyLocaiton), null, -1);
			}
			else
			{
				this.moneySprite.gameObject.SetActive(false);
			}
			this.containMAXHeight -= 35;
			this.flawin.setBGsize(DataUtils.absInt(this.containMAXHeight));
			// Uses fw directly; the inner background is 43 narrower than the window and 60 shorter
			// than the absolute cursor.
			this.bgSprite.SetDimensions(fw.w - 43, DataUtils.absInt(this.containMAXHeight) - 60);
			this.flawin = null;
		}
	}

	private void setMoneyLocaiton()
	{
		// With the top-right pivot, label x minus its scaled width is the left edge, and the icon
		// sits 55 right of it. Example: x 218 and width 120 give x 153, with y 17.5 above the
		// cursor.
		float x = NGUIMath.CalculateRelativeWidgetBounds(this.itemPriceText.transform).size.x * this.itemPriceText.transform.localScale.x;
		this.moneySprite.transform.localPosition = new Vector3(this.itemPriceText.transform.localPosition.x - x + 55f, this.containMAXHeight - 7.5f + 25f, 0f);
		this.moneySprite.gameObject.SetActive(true);
	}

	/// <summary>
	/// Instantiates the named asset from the bundle, parents it at unit scale under this panel and
	/// applies a default pose based on tempHeight. Three model names then override scale, position
	/// or rotation; the last uses fixed coordinates. An Animator, if present, gets its "action"
	/// integer set to 0.
	/// </summary>
	private void loadMountsComplete(LoadParam param)
	{
		if (this.petModel != null)
		{
			UnityEngine.Object.Destroy(this.petModel);
			this.petModel = null;
		}
		this.petModel = (UnityEngine.Object.Instantiate(param.assetbundle.Load(this.modelName, typeof(GameObject)), base.transform.localPosition, Quaternion.identity) as GameObject);
		this.petModel.transform.parent = base.gameObject.transform;
		this.petModel.transform.localScale = new Vector3(1f, 1f, 1f);
		this.petModel.transform.localPosition = new Vector3(175f, this.tempHeight - 75, -150f);
		this.petModel.transform.eulerAngles = new Vector3(5f, 120f, 0f);
		if (this.modelName == "70000002")
		{
			this.petModel.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
		}
		else if (this.modelName == "70000001")
		{
			this.petModel.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
			this.petModel.transform.localPosition = new Vector3(150f, this.tempHeight - 75 + 30, -100f);
		}
		if (this.modelName == "70000003")
		{
			this.petModel.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			this.petModel.transform.localPosition = new Vector3(177f, -385f - 0f, (float)(-(float)40));
			this.petModel.transform.eulerAngles = new Vector3(0f, -177f, 0f);
		}
		if (this.petModel.GetComponent<Animator>() != null)
			this.petModel.GetComponent<Animator>().SetInteger("action", 0);
	}

	public override int getHeight()
	{
		return DataUtils.absInt(this.containMAXHeight);
	}

	/// <summary>
	/// Resets fields and destroys this panel's GameObject; the model, being a child, goes with it.
	/// </summary>
	public void dispose()
	{
		this.containMAXHeight = -110;
		this.tempData = null;
		this.petModel = null;
		this.giftList = null;
		UnityEngine.Object.Destroy(base.gameObject);
	}

	/// <summary>
	/// Current model instance; null until a load completes and after dispose.
	/// </summary>
	public GameObject itemModel
	{
		get
		{
			return this.petModel;
		}
	}
}
