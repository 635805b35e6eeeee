/*
 * Builds an NGUI upgrade panel for one ring and fills it from the cached "godRing" config. Start
 * creates every widget and reads MAX_LVL and the cost item id, so it must run before setData.
 * setData stores the ring data and shows either the cost, progress and next-level controls or a
 * max-level state. The three check boxes pick 1, 10 or 50 attempts; the index lives in data.select
 * and drives every cost lookup. The upgrade button sends "sUpgradeGodRing", but may first show a
 * popup when gold would be needed and auto-use is off.
 */
using System;
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;

public class GodRingUpgradePanel : MonoBehaviour
{
	/// <summary>
	/// Atlas backgrounds that OnDestroy calls Clean on before the list is cleared.
	/// </summary>
	private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();

	private Dictionary<string, object> config;

	private UILabel lblForce;

	private UILabel lblProp;

	private UILabel lblNextProp;

	private UILabel lblCost;

	private UILabel lblContinuousClick;

	private UILabel lblLvl;

	private MoneyLabel moneyLabel;

	private MoneyLabel moneyLabel2;

	private Button btnUpgrade;

	private ProgressBar bar;

	private List<UISprite> upArrowList = new List<UISprite>();

	private List<CheckBox> boxList = new List<CheckBox>();

	private CheckBox autoUseBox;

	private GodRingData data;

	private BoxCollider bc;

	/// <summary>
	/// Fixed stat order, used both as config key suffixes and as the display order in getPropText.
	/// </summary>
	private List<string> propStringList = new List<string>
	{
		"health",
		"attack",
		"defence",
		"crit",
		"toughness",
		"hit",
		"dodge"
	};

	/// <summary>
	/// Maps each stat to its position plus 2; propText turns this into a language key, e.g. health
	/// → 2 → "104902".
	/// </summary>
	private Dictionary<string, int> propOrderDic = new Dictionary<string, int>();

	private UIEffect starEffect;

	/// <summary>
	/// Static, so one value is shared by every panel; set from config "max_level" in Start.
	/// </summary>
	public static int MAX_LVL;

	/// <summary>
	/// Attempt counts indexed like boxList and types; multiple() returns one of them.
	/// </summary>
	private int[] multiples = new int[3]
	{
		1,
		10,
		50
	};

	private int lastLvl;

	/// <summary>
	/// Config key segment per select index, e.g. select 1 gives "levelUp.ten.cost.{level}.0".
	/// </summary>
	private string[] types = new string[3]
	{
		"one",
		"ten",
		"fifty"
	};

	/// <summary>
	/// Cost item id from config "levelUp.cost_item", kept as a string for the pack and item
	/// lookups.
	/// </summary>
	private string itemId;

	private void Start()
	{
		UIAtlasSimpleBg forceBg = UICreate.createUIAtlasSimpleBg(base.gameObject, UrlManager.ModuleAtlasPath("artifact", "force", "uiatlas"), -53f, -44f, 1, 1);
		forceBg.depth = 2;
		cleanList.Add(forceBg);
		UISprite titleBg = UICreate.createUISprite(base.gameObject, "titleBg4", -17f, -81f);
		titleBg.SetDimensions(250, 30);
		titleBg.depth = 1;
		UIAtlasSimpleBg propBg = UICreate.createUIAtlasSimpleBg(base.gameObject, UrlManager.ModuleAtlasPath("godRing", "prop", "uiatlas"), 0f, -80f, 1, 1);
		propBg.depth = 2;
		cleanList.Add(propBg);
		UISprite promoteBg = UICreate.createUISprite(base.gameObject, "promoteBg", -3f, -256f);
		promoteBg.SetDimensions(322, 480);
		promoteBg.depth = 1;
		lblContinuousClick = UICreate.createLabel(base.gameObject, LanUtil.getValue(110957), -114, -475, 100, 30, 20);
		lblContinuousClick.effectStyle = UILabel.Effect.None;
		lblContinuousClick.depth = 2;
		lblCost = UICreate.createLabel(base.gameObject, "", -90, -321, 100, 30, 20);
		lblCost.effectStyle = UILabel.Effect.None;
		lblCost.depth = 2;
		// Makes the cost label clickable to open item details; setCost sets the collider's size
		// and center.
		bc = lblCost.gameObject.AddComponent<BoxCollider>();
		UIEventListener.Get(bc.gameObject).onClick = ClickDetail;
		moneyLabel = UICreate.createMoneyLabel(base.gameObject, 0, -75f, -348f);
		moneyLabel.setDepth(2);
		moneyLabel.txtColor = "ffffff";
		moneyLabel2 = UICreate.createMoneyLabel(base.gameObject, 3, -62f, -475f);
		moneyLabel2.setDepth(2);
		moneyLabel2.txtColor = "ffffff";
		moneyLabel2.gameObject.SetActive(value: false);
		lblForce = UICreate.createLabel(base.gameObject, "", -17, -46, 100, 30, 20);
		lblForce.fontSize = 28;
		lblForce.spacingX = 2;
		lblForce.applyGradient = true;
		lblForce.gradientTop = new Color32(240, 232, 85, byte.MaxValue);
		lblForce.gradientBottom = new Color32(218, 141, 30, byte.MaxValue);
		lblForce.name = "lblForce";
		lblForce.depth = 2;
		lblProp = UICreate.createLabel(base.gameObject, "", 0, 0, 100, 30, 20);
		lblProp.effectStyle = UILabel.Effect.None;
		lblProp.alignment = NGUIText.Alignment.Left;
		lblProp.pivot = UIWidget.Pivot.Right;
		lblProp.depth = 2;
		lblProp.name = "lblProp";
		lblNextProp = UICreate.createLabel(base.gameObject, "", 45, -197, 100, 30, 20);
		lblNextProp.effectStyle = UILabel.Effect.None;
		lblNextProp.depth = 2;
		lblNextProp.name = "lblNextProp";
		lblLvl = UICreate.createLabel(base.gameObject, "", 0, -119, 100, 30, 20);
		lblLvl.effectStyle = UILabel.Effect.None;
		lblLvl.alignment = NGUIText.Alignment.Left;
		lblLvl.pivot = UIWidget.Pivot.Center;
		lblLvl.depth = 2;
		lblLvl.name = "lblLvl";
		bar = UICreate.createProgressBar(base.gameObject);
		bar.setDepth(2);
		bar.setSize(310, 25);
		bar.setLocation(-158f, -253f);
		bar.styleName = "ProgressBarGreen";
		bar.showLeftRight = 0;
		bar.setText("");
		btnUpgrade = UICreate.createButton(base.gameObject, "神戒铸炼", 0, -400, 125, 60, 24);
		btnUpgrade.name = "btnUpgrade";
		btnUpgrade.setDepth(2);
		btnUpgrade.onClick = upgrade;
		btnUpgrade.isCanContinueClick = true;
		// When checked, onBoxChange shows the gold-shortfall label instead of the continuous-click
		// hint, and Upgrade sends auto=1.
		autoUseBox = UICreate.createCheckBox(base.gameObject, LanUtil.getValue("100575"), -100, -445);
		autoUseBox.name = "autoUseBox";
		autoUseBox.setLabelColor(Color.white);
		autoUseBox.onStateChange = onBoxChange;
		string[] attemptTexts = new string[3]
		{
			"铸炼1次",
			"铸炼10次",
			"铸炼50次"
		};
		for (int i = 0; i < 3; i++)
		{
			// The x positions are -145, -40-5=-45 and 65; the names "box0".."box2" are parsed back
			// in setSelect.
			CheckBox checkBox = UICreate.createCheckBox(base.gameObject, attemptTexts[i], -145 + i * 105 - ((i == 1) ? 5 : 0), -289);
			checkBox.name = "box" + i;
			checkBox.fontSize = 18;
			checkBox.setLabelColor(Color.white);
			checkBox.onClick = setSelect;
			boxList.Add(checkBox);
		}
		for (int i = 0; i < 5; i++)
		{
			// Five arrows stacked 20.33 units apart, starting near y -144.33; hidden until setData
			// shows them below max level.
			UISprite upArrow = UICreate.createUISprite(base.gameObject, "up_arrow", 22f, -124f - (i + 1) * 20.33f);
			upArrow.depth = 3;
			upArrow.gameObject.SetActive(value: false);
			upArrow.SetDimensions(18, 18);
			upArrowList.Add(upArrow);
		}
		MAX_LVL = JsonUtil.getInt(GodRingUtil.getConfig(), "max_level");
		itemId = JsonUtil.getInt(GodRingUtil.getConfig(), "levelUp.cost_item") + "";
		starEffect = UICreate.createEffect(base.gameObject, UrlManager.ModelPath("GUI_starMove", "effects/talismanEffect"), 0f, 0f, 0f);
		starEffect.gameObject.SetActive(value: false);
		for (int i = 0; i < propStringList.Count; i++)
		{
			propOrderDic.Add(propStringList[i], i + 2);
		}
	}

	/// <summary>
	/// Returns the attempt count of the first selected box; if none is selected the index reaches 3
	/// and falls back to 0, giving 1 attempt.
	/// </summary>
	private int multiple()
	{
		int boxIndex = 0;
		while (boxIndex < boxList.Count)
		{
			if (!boxList[boxIndex].Selected)
			{
				boxIndex++;
				continue;
			}
			break;
		}
		if (boxIndex >= 3)
		{
			boxIndex = 0;
		}
		return multiples[boxIndex];
	}

	private void setSelect(GameObject go)
	{
		// Recovers the index from the name set in Start, e.g. "box2" → 2.
		data.select = int.Parse(go.name.Replace("box", ""));
		GodRingWindow.getInstance().setSelect(data);
		// Forces a single selection so multiple() sees exactly the clicked box.
		foreach (CheckBox box in boxList)
		{
			if (box.name != go.name)
			{
				box.Selected = false;
			}
			else
			{
				box.Selected = true;
			}
		}
		// Runs after the Selected flags change because the cost depends on multiple().
		setCost();
		System.Collections.Hashtable selectArgs = new System.Collections.Hashtable();
		selectArgs["id"] = data.id;
		selectArgs["select"] = data.select;
		AppFacade.getInstance().SendNotification("selectUpgradeGodRingWay", selectArgs);
	}

	private void onBoxChange(bool state)
	{
		// Gold shortfall and the continuous-click hint share a spot, so exactly one of them is
		// shown.
		moneyLabel2.gameObject.SetActive(state);
		lblContinuousClick.gameObject.SetActive(!state);
	}

	/// <summary>
	/// When gold would be spent and auto-use is off, the tip popup opens unless the player turned
	/// it off; nothing is sent until the popup is confirmed, which sends the request with auto set.
	/// </summary>
	private void upgrade(GameObject go)
	{
		if (getLackByGold() > 0 && !autoUseBox.Selected)
		{
			bool dontShowAgain = false;
			// A missing "GodRing" entry and a stored false both show the popup; only a stored true
			// skips it.
			if (!NoMoreTipsWindow.tipsDic2.TryGetValue("GodRing", out dontShowAgain) || !dontShowAgain)
			{
				NoMoreTipsWindow.boxShow = true;
				// Confirming calls autoAndUpgrade; the message shows the gold amount that would be
				// spent.
				NoMoreTipsWindow.showPopup("GodRing", string.Format(LanUtil.getValue(110958), getLackByGold()), autoAndUpgrade, null, LanUtil.getValue(107426), LanUtil.getValue(107427));
				return;
			}
		}
		Upgrade();
	}

	private void autoAndUpgrade()
	{
		// Ticks auto-use so the request sent next carries auto=1, and later clicks skip the popup.
		autoUseBox.Selected = true;
		Upgrade();
	}

	private void Upgrade()
	{
		// Resets the window's crit counter before each request.
		GodRingWindow.critCount = 0;
		System.Collections.Hashtable upgradeArgs = new System.Collections.Hashtable();
		upgradeArgs["id"] = data.id;
		upgradeArgs["select"] = data.select;
		upgradeArgs["auto"] = ((!autoUseBox.Selected) ? 0 : 1);
		AppFacade.getInstance().SendNotification("sUpgradeGodRing", upgradeArgs);
	}

	/// <summary>
	/// Opens the detail window for the item found by a fixed id string, packed as a material-type
	/// ToolVO.
	/// </summary>
	public void ClickDetail(GameObject go)
	{
		ToolVO toolVO = new ToolVO();
		toolVO = MoreUtil.PackVo("201300011");
		toolVO.packType = (int)PackIndex.Material;
		ItemDetailUtil.openDetail(WindowManager._WINDOW_ID.PROP_DETAIL, toolVO);
	}

	private void OnDestroy()
	{
		foreach (UIAtlasSimpleBg clean in cleanList)
		{
			clean.Clean();
		}
		cleanList.Clear();
	}

	/// <summary>
	/// Multiplies per-attempt costs from config ("...cost.{level}.0" for items, ".1" for copper) by
	/// the attempt count. Missing items cost the item's goldPrice each; missing copper, counted
	/// against bound plus unbound copper, converts at 1000 per gold, rounded up. Example: 3 items
	/// short at price 10 and 2500 copper short gives 30 + 3 = 33.
	/// </summary>
	private long getLackByGold()
	{
		int attemptCount = multiple();
		Dictionary<string, object> config = GodRingUtil.getConfig();
		int itemCost = attemptCount * JsonUtil.getInt(config, "levelUp." + types[data.select] + ".cost." + data.level + ".0");
		int voInBag = PackListUtil.getInstance().getVoInBag(itemId).counts;
		// Clamped to 0 so surplus items never lower the total.
		int lackItems = (itemCost > voInBag) ? (itemCost - voInBag) : 0;
		int copperAttemptCount = multiple();
		Dictionary<string, object> config2 = GodRingUtil.getConfig();
		int copperCost = copperAttemptCount * JsonUtil.getInt(config2, "levelUp." + types[data.select] + ".cost." + data.level + ".1");
		long ownedCopper = PlayerData.getInstance().data.moneyData.bind_coppper + PlayerData.getInstance().data.moneyData.copper;
		long lackCopper = (copperCost > ownedCopper) ? (copperCost - ownedCopper) : 0L;
		// Dividing by 1000f keeps the fraction so CeilToInt rounds any partial thousand up, e.g. 1
		// copper → 1 gold.
		return lackItems * MoreUtil.PackVo(itemId).goldPrice + Mathf.CeilToInt(lackCopper / 1000f);
	}

	/// <summary>
	/// Fills the item cost, copper cost and gold-shortfall labels from the same config paths
	/// getLackByGold reads. Each formatted string has "563311" replaced by "ffffff", matching the
	/// white txtColor set on the money labels.
	/// </summary>
	private void setCost()
	{
		int attemptCount = multiple();
		Dictionary<string, object> config = GodRingUtil.getConfig();
		int itemCost = attemptCount * JsonUtil.getInt(config, "levelUp." + types[data.select] + ".cost." + data.level + ".0");
		lblCost.text = LanUtil.StringProfile(LanUtil.getValue(110391), ToolUtil.makeMaterialString(itemId + "", itemCost, lblCost).Replace("563311", "ffffff"));
		// An 80x30 click area shifted 80 units to the right of the label's origin.
		bc.size = new Vector3(80f, 30f);
		bc.center = new Vector3(80f, 0f);
		int copperAttemptCount = multiple();
		Dictionary<string, object> config2 = GodRingUtil.getConfig();
		int copperCost = copperAttemptCount * JsonUtil.getInt(config2, "levelUp." + types[data.select] + ".cost." + data.level + ".1");
		moneyLabel.setText(MoneyConfig.makeMoneyString(copperCost, 4).Replace("563311", "ffffff"));
		moneyLabel2.setText(MoneyConfig.makeLongMoneyString(getLackByGold()).Replace("563311", "ffffff"));
	}

	internal void setData(GodRingData data, bool isUpgrade = false)
	{
		// Box states are synced before this.data is replaced; setCost below then reads both the
		// new selection and the new level.
		for (int i = 0; i < boxList.Count; i++)
		{
			boxList[i].Selected = (i == data.select);
		}
		this.data = data;
		bool isMaxLevel = data.level >= MAX_LVL;
		if (!isMaxLevel)
		{
			setCost();
			// Progress is always shown against a fixed maximum of 1000.
			bar.setMax(1000L);
			bar.setValue(data.process);
			bar.setText(data.process + "/" + 1000);
		}
		else
		{
			// At max level the hint label is reused for a larger max-level message at a new
			// position; the branch above never restores its text, size or position.
			lblContinuousClick.text = LanUtil.getValue(110959);
			lblContinuousClick.fontSize = 30;
			lblContinuousClick.transform.localPosition = new Vector3(-70f, -350f);
			bar.setMax(1000L);
			bar.setValue(1000L);
			bar.setText(1000 + "/" + 1000);
		}
		moneyLabel.gameObject.SetActive(!isMaxLevel);
		moneyLabel2.gameObject.SetActive(!isMaxLevel);
		lblCost.gameObject.SetActive(!isMaxLevel);
		btnUpgrade.gameObject.SetActive(!isMaxLevel);
		autoUseBox.gameObject.SetActive(!isMaxLevel);
		bar.gameObject.SetActive(!isMaxLevel);
		foreach (CheckBox box in boxList)
		{
			box.gameObject.SetActive(!isMaxLevel);
		}
		// Below max the hint starts hidden; onBoxChange toggles it later.
		lblContinuousClick.gameObject.SetActive(isMaxLevel);
		if (data.level < MAX_LVL)
		{
			// Current stats sit on the left, and next-level gains are shown in green with "+"
			// labels to the right.
			lblProp.text = getPropText(getPropDic(data.level));
			lblProp.transform.localPosition = new Vector3(6f, -185f);
			lblNextProp.text = getPropText(getUpgradeProp(), need: false);
			lblNextProp.transform.localPosition = new Vector3(33f, -185f);
		}
		else
		{
			lblProp.text = getPropText(getPropDic(data.level));
			lblProp.transform.localPosition = new Vector3(44f, -185f);
			lblNextProp.text = "";
			// Stops continuous clicking and detaches the handler so the hidden button cannot send
			// more requests.
			btnUpgrade.isCanContinueClick = false;
			btnUpgrade.StopContinueClick();
			btnUpgrade.onClick = null;
		}
		setArrowsVisible(data.level < MAX_LVL);
		// Force comes from the current level's stats only.
		lblForce.text = getForce(getPropDic(data.level)).ToString();
		lblLvl.text = "神戒等级：[ffcc00]" + data.level;
	}

	private void disableStar()
	{
		// Hides the star effect created in Start.
		starEffect.gameObject.SetActive(value: false);
	}

	private void setArrowsVisible(bool visible)
	{
		foreach (UISprite upArrow in upArrowList)
		{
			upArrow.gameObject.SetActive(visible);
		}
	}

	private int getForce(Dictionary<string, int> proDic)
	{
		// Sums attack, defence, health/50, 2×hit, 2×dodge, crit, toughness, attack×damage and
		// 2×defence×reduction, then doubles and truncates. Example: attack 100 with all else 0 and
		// damage 0.5 gives (100 + 50) × 2 = 300. All seven keys must be present; getPropDic
		// supplies them.
		double force = proDic["attack"] + proDic["defence"] + proDic["health"] / 50f + proDic["hit"] * 2 + proDic["dodge"] * 2 + proDic["crit"] + proDic["toughness"] + proDic["attack"] * PlayerData.getInstance().data.damage + proDic["defence"] * 2 * PlayerData.getInstance().data.reduction;
		return (int)(force *= 2.0);
	}

	private Dictionary<string, int> getUpgradeProp()
	{
		Dictionary<string, int> gains = new Dictionary<string, int>();
		foreach (string propString in propStringList)
		{
			// Gain per stat is its value at level+1 minus its value at level; setData only asks
			// for it below MAX_LVL.
			gains.Add(propString, getPropDic(data.level + 1)[propString] - getPropDic(data.level)[propString]);
		}
		return gains;
	}

	private Dictionary<string, int> getPropDic(int lvl)
	{
		Dictionary<string, int> props = new Dictionary<string, int>();
		foreach (string propString in propStringList)
		{
			// Key is "{ringType}.attr.{lvl}.{stat}", e.g. type 2, level 5, attack →
			// "2.attr.5.attack"; the ring type comes from GodRingUtil.
			int statValue = JsonUtil.getInt(GodRingUtil.getConfig(), GodRingUtil.getGodRingType(data.id) + ".attr." + lvl + "." + propString);
			props.Add(propString, statValue);
		}
		return props;
	}

	/// <summary>
	/// Lists stats in propStringList order, skipping missing or zero values, one per line. With
	/// need false it opens with a green colour tag and uses "+" labels; "[-]" is appended in both
	/// cases.
	/// </summary>
	private string getPropText(Dictionary<string, int> propList, bool need = true)
	{
		bool hasLine = false;
		string text = need ? "" : "[00ff00]";
		for (int i = 0; i < propStringList.Count; i++)
		{
			if (propList.ContainsKey(propStringList[i]) && propList[propStringList[i]] != 0)
			{
				text = LanUtil.StringProfile(text, hasLine ? "\n" : "", propText(propOrderDic[propStringList[i]], need), propList[propStringList[i]] + "");
				hasLine = true;
			}
		}
		return text + "[-]";
	}

	private string propText(int index, bool need)
	{
		// With need true the label is the language value for "10490" plus the index, e.g. 3 →
		// "104903"; otherwise it is "+".
		return need ? LanUtil.getValue("10490" + index) : "+";
	}
}
