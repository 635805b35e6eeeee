/*
 * Shows one eligible equipment piece next to a preview of the item it would be converted into,
 * lists the material and copper cost, and sends the conversion request. OnStart builds the widgets
 * and registers a ToGoldMediator. setEquipData takes a chosen piece, fills both stat columns,
 * calls updateMaterial to work out cost and resulting bind, and then builds the preview item. The
 * button sends an "s_ToGold" notification. rToGold plays a success effect and schedules
 * PlayEffectEnd, which returns the window to its empty state. objData is static, loaded in initUI
 * and read by updateMaterial.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
using Proto;

public class ToGoldWindow : Window
{
	private ToGoldMediator mediator;
	/// <summary>
	/// Shared by all instances: initUI sets it from the intensify config and updateMaterial reads
	/// it as the root of the cost table. When the config is missing it keeps whatever value it
	/// already had.
	/// </summary>
	public static Dictionary<string,object> objData = null;

	protected override void OnStart()
	{
		isHaveModel = true;
		initUI();
		mediator = new ToGoldMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);
	}
	
	/// <summary>
	/// Tears down in this order: disposes the equipment panel, destroys any effect, drops a pending
	/// PlayEffectEnd so it does not fire after teardown, unloads assets, and unregisters the
	/// mediator before the base teardown.
	/// </summary>
	public override void destroy()
	{
		if (equipPanel != null)
		{
			equipPanel.dispose();
			equipPanel = null;
		}
		RemoveEffect();
		FrameTimerManager.getInstance().remove(PlayEffectEnd);
		LoadManager.UnloadUnusedAssets();
		AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
		base.destroy();
	}

	public PlayerEquipPanel equipPanel = null;

	private EquipVO currEquip = null;
	private EquipVO newEquip = null;
	private bool isEnough = false;
	/// <summary>
	/// Bind value the converted piece is expected to get. updateMaterial resets it to 2 and
	/// recomputes it, setEquipData copies it onto the preview, and onOneBtnClick checks it.
	/// </summary>
	private int resultBind = 2;

	private Hashtable currData = null;
	
	private EquipImage currentEquip = null;
	private UILabel currProText = null;    //淬炼前属性
	private UILabel nextProText = null;    //淬炼后属性
	private EquipImage nextEquip = null;   //淬炼后
	private UILabel materialText = null;
	private UILabel getMaterial = null;
	private Button oneBtn = null;
	private Button goToFineBtn = null;
	private CheckBox autoUseBox = null;
	private MoneyLabel moneyLabel = null;   //显示需要铜钱
	private MoneyLabel goldlabel = null; //显示需要金币
    private UISprite bgSprite = null;
	private UISprite rightArrow = null;
	/// <summary>
	/// Set by updateMaterial from the matched cost row; OnTipsClick looks up this item's
	/// description.
	/// </summary>
	private string materialId = "";
	private UILabel label = null;
	private ButtonList buttonList = null;
	private UIEffect upGradeEffect = null;
	private UIEffect upgradeSuccessEffect = null;
	private UILabel tipsLabel = null;

	private void initUI()
	{
		setSize(978, 510);
		gameObject.name = "EquipToGold";

		// Without the config none of the widgets below are built.
		if (IntensifyConfig.getConfig() == null) return;
		objData = JsonUtil.getMiniObject(IntensifyConfig.getConfig(), "16") as Dictionary<string, object>;
		
		bgSprite = UICreate.createUISprite(imageContain.gameObject, "defaultBaseboard1", 350, -335);
		bgSprite.SetDimensions(615, 470);
		bgSprite.name = "bgSprite";
		bgSprite.depth = 0;
		UISprite a = UICreate.createUISprite(bgSprite.gameObject, "defaultBaseboard12", 0, 23);
		a.SetDimensions(600, 400);
		a.depth = bgSprite.depth + 1;

		rightArrow = UICreate.createUISprite(imageContain.gameObject, "rightArrow", 360, -185);
		rightArrow.SetDimensions(105, 60);
		rightArrow.name = "rightArrow";
		rightArrow.depth = 1;
		
		GameObject b = new GameObject();
		currentEquip = b.AddComponent<EquipImage>();
		b.name = "currentEquip";
		b.layer = content.layer;
		b.transform.parent = content.transform;
		currentEquip.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
		currentEquip.setLocation(190, -137, 0);
		currentEquip.cellType = CellType.Cell_Prop;
		currentEquip.setPackImageDepth(3);
		currentEquip.showItemCount = false;
		
		label = UICreate.createYellowLabel1(content, LanUtil.getValue(100571), 150, -190, 100, 30, 20);
		label.depth = 3;
		label.name = "currentLabel";
		currProText = UICreate.createLabel(content, "", 0, 0, 100, 30, 20);
		currProText.name = "currProText";
		currProText.spacingY = 5;
		currProText.pivot = UIWidget.Pivot.TopLeft;
		currProText.transform.localPosition = new Vector3(150, -210);
		currProText.depth = 2;
		
		label = UICreate.createYellowLabel1(content, LanUtil.getValue(100572), 460, -190, 100, 30, 20);
		label.depth = 3;
		label.name = "nextLabel";
		nextProText = UICreate.createLabel(content, "", 0, 0, 100, 30, 20);
		nextProText.name = "nextProText";
		nextProText.spacingY = 5;
		nextProText.alignment = NGUIText.Alignment.Left;
		nextProText.pivot = UIWidget.Pivot.TopLeft;
		nextProText.transform.localPosition = new Vector3(460, -210);
		nextProText.depth = 2;
		
		b = new GameObject();
		nextEquip = b.AddComponent<EquipImage>();
		b.name = "nextEquip";
		b.layer = content.layer;
		b.transform.parent = content.transform;
		nextEquip.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
		nextEquip.setLocation(500, -137, 0);
		nextEquip.setPackImageDepth(3);
		nextEquip.cellType = CellType.Cell_Prop;
		nextEquip.showItemCount = false;
		
		// materialText, getMaterial, moneyLabel and oneBtn stay hidden until setEquipData accepts
		// a piece, and PlayEffectEnd hides them again.
		materialText = UICreate.createLabel(content, "", 0, 0, 100, 30, 20);
		materialText.name = "materialText";
		materialText.fontSize = 22;
		materialText.pivot = UIWidget.Pivot.Center;
		materialText.transform.localPosition = new Vector3(355, -300, 0);
		materialText.depth = 3;
		materialText.gameObject.SetActive(false);
		
		getMaterial = UICreate.CreateUnderlineLabel(content, LanUtil.getValue(100574), 560, -500, OnTipsClick, 100, 30, 20);
		getMaterial.name = "getMaterial";
		getMaterial.depth = 3;
		getMaterial.gameObject.SetActive(false);
		
		moneyLabel = UICreate.createMoneyLabel(content, 0, 286f, -350f, -0.01f);
		moneyLabel.setDepth(1);
		moneyLabel.gameObject.SetActive(false);
		
		oneBtn = UICreate.createButton(content, "button", 0, 0, 125, 60, 24);
		oneBtn.setText("淬炼");
		oneBtn.name = "oneBtn";
		oneBtn.setSize(125, 60);
		oneBtn.setLocation(355, -415, -10);
		oneBtn.onClick = onOneBtnClick;
		oneBtn.setDepth(2);
		oneBtn.gameObject.SetActive(false);

		goToFineBtn = UICreate.createButton(content, "button", 0, 0, 125, 60, 24);
		goToFineBtn.setText("前往精炼");
		goToFineBtn.name = "goToOFineBtn";
		goToFineBtn.setSize(125, 60);
		goToFineBtn.setLocation(160, -415, -10);
		// Sends two menuOpen notifications in this order: one for the EquipToFine module, then one
		// for EquipToGold with an extra -1 argument.
		goToFineBtn.onClick = delegate(UnityEngine.GameObject btnObj) 
		{ 
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("EquipToFine"));
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("EquipToGold", -1));
		};
		goToFineBtn.setDepth(2);

		autoUseBox = UICreate.createCheckBox(content, "checkbox", 0, 0);
		autoUseBox.name = "autoUseBox";
		autoUseBox.setLocation(66, -496, 0);
		autoUseBox.setText(LanUtil.getValue("108153"));
		autoUseBox.onStateChange = onBoxChange;

		// Hidden until the auto-use box is ticked; its text is the shortfall that updateMaterial
		// computes from the copper cost.
		goldlabel = UICreate.createMoneyLabel(content, 3, 380, -490f, -0.01f);
		goldlabel.setDepth(1);
		goldlabel.gameObject.SetActive(false);

		b = new GameObject();
		buttonList = b.AddComponent<ButtonList>();
		b.name = "ButtonList";
		b.layer = content.layer;
		b.transform.parent = content.transform;
		buttonList.setType(7, "EquipToOrange");

		b = new GameObject();
		equipPanel = b.AddComponent<PlayerEquipPanel>();
		b.name = "PlayerequipPanel";
		equipPanel.showType = 3;
		// 0 when a worn piece can already be converted, 1 otherwise (see CheckIsHasCanHandle).
		equipPanel.selectIndex = CheckIsHasCanHandle();
		// This is a static on PlayerEquipPanel, so it applies to every panel instance, not only
		// this one.
		PlayerEquipPanel.type = HandleType.ToGold;
		b.transform.parent = content.transform;
		equipPanel.transform.localPosition = new Vector3(680, -55, 0);

		tipsLabel = UICreate.createColorLabel(content, "80级或以上的红色装备可精炼成金色装备", 85, -75, 100, 30, 20);
		tipsLabel.name = "tipsLabel";
		tipsLabel.depth = 3;
	}

	private void onBoxChange(bool state)
	{
		// Reads autoUseBox.Selected rather than the state argument.
		goldlabel.gameObject.SetActive(autoUseBox.Selected);
	}

	/// <summary>
	/// Walks equip slots 1 to 12 in PlayerInfoUtil.equipList and returns 0 at the first piece that
	/// isCanToGold accepts. It returns 1 if none qualifies, which includes an empty list.
	/// </summary>
	private int CheckIsHasCanHandle()
	{
		for (int i = 1; i <= 12; i++)
		{
			if (PlayerInfoUtil.equipList.ContainsKey(i))
			{
				if (PlayerEquipPanel.isCanToGold(PlayerInfoUtil.equipList[i]))
				{
					return 0;
				}
			}
		}
		return 1;
	}

	private void OnTipsClick(GameObject go)
	{
		// Relies on materialId from updateMaterial; the link that triggers this is only shown
		// after setEquipData has run.
		string str = MoreUtil.getVoById(materialId).outputDes;
		TipsPanel.getInstance().ShowWindow(str, "", 170, 150, 22, 20, -40, true);
		
	}

	/// <summary>
	/// A rejected piece only raises an alert and leaves the current selection as it was. An
	/// accepted piece replaces currEquip and drives the stat, material and preview steps below.
	/// </summary>
	public void setEquipData(object body)
	{
		if (!PlayerEquipPanel.isCanToGold(body as EquipVO))
		{
			OperateAlert.getInstance().show(LanUtil.getValue("100589"));
		}
		else
		{
			oneBtn.gameObject.SetActive(true);
			getMaterial.gameObject.SetActive(true);
			
			currEquip = body as EquipVO;
			// The target id is the current numeric id plus 100, e.g. "30501" becomes "30601", so
			// currEquip.id must parse as an int.
			newEquip = MoreUtil.PackVo((int.Parse((currEquip.id)) + 100).ToString()) as EquipVO;
			string currStr = "";
			string nextStr = "";
			// Only stats above zero on the current piece are listed. Each listed stat shows the
			// target item's value in green through NGUI's [00ff00]...[-] colour tags, and range
			// stats print as min-max.
			if (currEquip.attack > 0)
			{
				currStr += IntensifyUtil.switchProStringToName("attack") + "：" + currEquip.attack + "\n";
				nextStr += IntensifyUtil.switchProStringToName("attack") + "：" + "[00ff00]" + newEquip.attack + "[-]" + "\n";
			}
			if (currEquip.defence > 0)
			{
				currStr += IntensifyUtil.switchProStringToName("defence") + "：" + currEquip.defence + "\n";
				nextStr += IntensifyUtil.switchProStringToName("defence") + "：" + "[00ff00]" + newEquip.defence + "[-]" + "\n";
			}
			if (currEquip.hp > 0)
			{
				currStr += IntensifyUtil.switchProStringToName("health") + "：" + currEquip.hp + "\n";
				nextStr += IntensifyUtil.switchProStringToName("health") + "：" + "[00ff00]" + newEquip.hp + "[-]" + "\n";
			}
			if (currEquip.hit > 0)
			{
				currStr += IntensifyUtil.switchProStringToName("hit") + "：" + currEquip.hit + "\n";
				nextStr += IntensifyUtil.switchProStringToName("hit") + "：" + "[00ff00]" + newEquip.hit + "[-]" + "\n";
			}
			if (currEquip.dodge > 0)
			{
				currStr += IntensifyUtil.switchProStringToName("dodge") + "：" + currEquip.dodge + "\n";
				nextStr += IntensifyUtil.switchProStringToName("dodge") + "：" + "[00ff00]" + newEquip.dodge + "[-]" + "\n";
			}
			if (currEquip.crit > 0)
			{
				currStr += IntensifyUtil.switchProStringToName("crit") + "：" + currEquip.crit + "\n";
				nextStr += IntensifyUtil.switchProStringToName("crit") + "：" + "[00ff00]" + newEquip.crit + "[-]" + "\n";
			}
			if (currEquip.toughness > 0)
			{
				currStr += IntensifyUtil.switchProStringToName("toughness") + "：" + currEquip.toughness + "\n";
				nextStr += IntensifyUtil.switchProStringToName("toughness") + "：" + "[00ff00]" + newEquip.toughness + "[-]" + "\n";
			}
			if (currEquip.attack_min > 0)
			{
				currStr += IntensifyUtil.switchProStringToName("attack") + "：" + currEquip.attack_min + "-" + currEquip.attack_max + "\n";
				nextStr += IntensifyUtil.switchProStringToName("attack") + "：" + "[00ff00]" + newEquip.attack_min + "-" + newEquip.attack_max + "[-]" + "\n";
			}
			if (currEquip.defence_min > 0)
			{
				currStr += IntensifyUtil.switchProStringToName("defence") + "：" + currEquip.defence_min + "-" + currEquip.defence_max + "\n";
				nextStr += IntensifyUtil.switchProStringToName("defence") + "：" + "[00ff00]" + newEquip.defence_min + "-" + newEquip.defence_max + "[-]" + "\n";
			}
			FontConfig.changeNumLabel(currProText, "", 20);
			FontConfig.changeNumLabel(nextProText, "", 20);
			// Appended with += after changeNumLabel, so these rows follow whatever that call left
			// in the label.
			this.currProText.text += currStr;
			this.nextProText.text += nextStr;
			currentEquip.gameObject.SetActive(true);
			
			// Must run before the preview's bind is set below, because it recomputes resultBind
			// for this piece.
			updateMaterial();
			
			currentEquip.Value = currEquip;
			// Copies the current piece's own state onto the looked-up target item, so the preview
			// matches it apart from base stats and bind.
			newEquip.intensifyLevel = currEquip.intensifyLevel;
			newEquip.luckValue = currEquip.luckValue;
			newEquip.bind = resultBind;
			newEquip.washInfo = currEquip.washInfo;
			newEquip.jewel_list = currEquip.jewel_list;
			newEquip.specialJewel = currEquip.specialJewel;
			newEquip.superInfo = currEquip.superInfo;//目前神髓，神宝无法强化
			nextEquip.Value = newEquip;
		}
	}

	/// <summary>
	/// Uses the first row of uprising_cost whose equip_lvl equals the piece's use_lvl to get the
	/// material and the copper cost. If no row matches, materialText holds only its heading,
	/// costMoneyBig stays 0, and resultBind stays 2 unless the piece is BINDED_FOREVER.
	/// </summary>
	public void updateMaterial()
	{
		// PlayEffectEnd calls this after clearing currEquip, so that call ends here.
		if (currEquip == null)
			return;
		FontConfig.changeNumLabel(materialText, "", 20);
		materialText.gameObject.SetActive(true);
		moneyLabel.gameObject.SetActive(true);
		List<object> datalist = JsonUtil.getMiniObject(objData, "uprising_cost") as List<object>;
		isEnough = true;
		resultBind = 2;
		materialText.text += LanUtil.getValue(100505);//"需要的材料"
		// Row index by colour: color minus 6, so color 7 reads index 1. Slot entries are indexed
		// by part minus 1, so part 3 reads entry 2.
		int useLvl = currEquip.color - 6; 
		int costMoneyBig = 0; //显示
		for (int j = 0; j < datalist.Count; j++)
		{
			if (JsonUtil.getInt(datalist, j + ".equip_lvl") == currEquip.use_lvl)
			{
				// The entry is a two-item list: [0] is the material id and [1] is the required
				// count.
				List<object> data = JsonUtil.getMiniObject(datalist, j + ".item." + useLvl + "." + (currEquip.part - 1)) as List<object>;
				materialId = JsonUtil.getInt(data, "0").ToString();
				materialText.text += ToolUtil.makeMaterialString(materialId, JsonUtil.getInt(data, "1"), materialText, 2, true);

				int costMoney = JsonUtil.getInt(datalist, j + ".cost_money." + useLvl + "." + (currEquip.part - 1));
				// Kept outside the loop so the shortfall label after it can use the matched cost.
				costMoneyBig = costMoney;
				moneyLabel.setText(MoneyConfig.makeMoneyString(costMoney, 4, true, "563311"));
				
				if (!ToolUtil.isEnoughMaterial(JsonUtil.getInt(data, "0").ToString(), 
				                               JsonUtil.getInt(data, "1"))) isEnough = false;
				
				// A piece with bind 2 keeps it only if bound materials cover the full count;
				// otherwise it ends up with bind 0.
				if (currEquip.bind == ToolUtil.BINDED)
				{
					if (ToolUtil.IsEnoughBindMaterial(materialId,
					                                 JsonUtil.getInt(data, "1"))) resultBind = 2;
					else resultBind = 0;
				}
				else if (currEquip.bind == ToolUtil.UN_BIND)
				{
					resultBind = 0;
				}
				// Only the first matching row is used.
				break;
			}
		}
		// Applied after the loop, so it overrides the loop's bind result whether or not a row
		// matched.
		if (currEquip.bind == ToolUtil.BINDED_FOREVER) resultBind = 4;
		goldlabel.setText(MoneyConfig.makeMoneyString(PackListUtil.GetLackCopperGold(costMoneyBig), 3, true, "563311"));
	}

	private void onOneBtnClick(GameObject gameObject)
	{
		// A bound piece whose result would lose its bind needs confirmation first; SendOneMsg then
		// runs as the alert's callback. currEquip is set here because the button is only visible
		// while a piece is loaded.
		if (currEquip.bind == ToolUtil.BINDED && resultBind == 0)
		{
			MyAlert.getInstance().showWindow(LanUtil.getValue("108151"),SendOneMsg);
		}
		else
			SendOneMsg();
	}

	private void SendOneMsg()
	{
		// The id stays the string from EquipVO, and autoBuy is 1 when the box is ticked, else 0.
		// The keys are the same ones ToOrangeProxy.sToOrange reads.
		currData = new Hashtable();
		currData.Add("id", currEquip.id);
		currData.Add("packType", currEquip.packType);
		currData.Add("index", currEquip.index);
		currData.Add("autoBuy", Convert.ToInt32(autoUseBox.Selected));
		AppFacade.getInstance().SendNotification("s_ToGold", currData);
	} 

	/// <summary>
	/// Looks up the new item only for its name in the alert. It replaces any running effect with
	/// the success effect and schedules PlayEffectEnd through FrameTimerManager with 65 and 1;
	/// destroy drops that callback if the window closes first.
	/// </summary>
	internal void rToGold(int newId)
	{
		newEquip = MoreUtil.PackVo(newId.ToString()) as EquipVO;
		
		OperateAlert.getInstance().show("成功淬炼为" + newEquip.name);

		RemoveEffect();
		upgradeSuccessEffect = UICreate.createEffect(content, UrlManager.ModelPath("GUI_cuiLian_chenggongZITI", "effects/equipEffect"), 345f, -140f, 0);
		FrameTimerManager.getInstance().add(65, 1, PlayEffectEnd);
	}

	/// <summary>
	/// Returns to the empty state: both slots cleared, currEquip null, controls hidden, stat labels
	/// reset. The static selected cell is also deselected, so the panel refresh starts with nothing
	/// picked.
	/// </summary>
	private void PlayEffectEnd()
	{
		if (currentEquip != null)
			currentEquip.Value = null;
		
		if (nextEquip != null)
			nextEquip.Value = null;
		
		currEquip = null;
		materialText.gameObject.SetActive(false);
		getMaterial.gameObject.SetActive(false);
		moneyLabel.gameObject.SetActive(false);
		oneBtn.gameObject.SetActive(false);
		FontConfig.changeNumLabel(currProText, "", 20);
		FontConfig.changeNumLabel(nextProText, "", 20);
		if (PlayerEquipBase.selectCell != null)
		{
			PlayerEquipBase.selectCell.selected(false);
			PlayerEquipBase.selectCell = null;
		}
		updateMaterial();
		equipPanel.RefreshData();
		
		RemoveEffect();
	}

	/// <summary>
	/// Destroys whichever effect objects exist and nulls their fields, so repeated calls are
	/// harmless.
	/// </summary>
	private void RemoveEffect()
	{
		if (upGradeEffect != null)
		{
			GameObject.Destroy(upGradeEffect.gameObject);
			upGradeEffect = null;
		}
		if (upgradeSuccessEffect != null)
		{
			GameObject.Destroy(upgradeSuccessEffect.gameObject);
			upgradeSuccessEffect = null;
		}
	}
}
