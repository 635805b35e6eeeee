/*
 * A level-based upgrade panel: it shows the seven summed attributes, a combat-power number, a row
 * of ten stars, a 0–1000 progress bar, and the item and money cost of the next level. Start builds
 * every widget and reads the maximum level from the "heart" config, so it must run before anything
 * else. setData is then called with each Proto51403101 reply and refreshes all widgets. It also
 * plays a star animation when the level rises. The upgrade button checks the gold shortfall, may
 * show a confirm popup, and sends an "sUpgradeHeart" notification carrying the auto-buy checkbox
 * state.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
///<summary>
///宝物属性面板
///</summary>

public class HeartPropertyPanel : MonoBehaviour
{
	private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();
	private Dictionary<string, object> config;
	private UILabel lblForce;
    private UILabel lblProp;
    private UILabel lblNextProp;
	private UILabel lblCost;

    private UILabel lblContinuousClick;

	private MoneyLabel moneyLabel;
    private MoneyLabel moneyLabel2;
	private Button btnUpgrade;
	private ProgressBar bar;
    private List<UISprite> starList = new List<UISprite>();
    private UISprite upArrow;

	private CheckBox autoUseBox;

	private UISprite force;
	/// <summary>
	/// Last reply passed to setData. getLackByGold and setUpArrowPosition read it, so the upgrade
	/// button must not be pressed before setData has run once.
	/// </summary>
	private Proto.Proto51403101 data;

	private BoxCollider bc;

	/// <summary>
	/// Level from the previous setData call, starting at 0. The star effect plays only when the new
	/// level is higher than this.
	/// </summary>
	private int lastLvl;

	void Start()
	{
        force = UICreate.createUISprite(gameObject, "playerAttackWord", -53, -44);
        force.depth = 2;

        UISprite titleBg = UICreate.createUISprite(gameObject, "titleBg4", -1, -85);
        titleBg.SetDimensions(276, 34);
        titleBg.depth = 1;

        UILabel titleLabel = UICreate.createColorLabel(gameObject, LanUtil.getValue(111800), 2, -86, 100, 30, 20);
        titleLabel.pivot = UIWidget.Pivot.Center;

        titleLabel.name = "skillTitle";
        titleLabel.fontSize = 22;
        titleLabel.effectStyle = UILabel.Effect.Outline;
        titleLabel.transform.localPosition = new Vector3(2, -84, 0);
        titleLabel.depth = 2;

        lblContinuousClick = UICreate.createLabel(gameObject, LanUtil.getValue(110957), -114, -468, 100, 30, 20);
        lblContinuousClick.effectStyle = UILabel.Effect.None;
        lblContinuousClick.depth = 2;

		lblCost = UICreate.createLabel(gameObject, "", -90, -325, 100, 30, 20);
		lblCost.effectStyle = UILabel.Effect.None;
		lblCost.depth = 2;

		// The cost label gets its own collider so that clicking the cost text opens the material's
		// detail window. Its size and centre are set in setData.
		bc = lblCost.gameObject.AddComponent<BoxCollider>();
		UIEventListener.Get(bc.gameObject).onClick = ClickDetail;
        moneyLabel = UICreate.createMoneyLabel(gameObject, 0, -75, -349, -0.01f);
        moneyLabel.setDepth(2);
        moneyLabel.txtColor = "FFFFFF";

        // Shows the gold that auto-buy would spend. It stays hidden until the auto-use checkbox is
        // ticked (see onBoxChange).
        moneyLabel2 = UICreate.createMoneyLabel(gameObject, 3, -62, -468, -0.01f);
        moneyLabel2.setDepth(2);
        moneyLabel2.gameObject.SetActive(false);
        moneyLabel2.txtColor = "FFFFFF";

        lblForce = UICreate.createLabel(gameObject, "", -17, -46, 100, 30, 20);
        lblForce.fontSize = 28;
        lblForce.spacingX = 2;
        lblForce.applyGradient = true;
        lblForce.gradientTop = new Color32(240, 232, 85, 255);
        lblForce.gradientBottom = new Color32(218, 141, 30, 255);
        lblForce.name = "lblForce";
        lblForce.depth = 2;

        lblProp = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
        lblProp.effectStyle = UILabel.Effect.None;
        lblProp.alignment = NGUIText.Alignment.Left;
        lblProp.pivot = UIWidget.Pivot.Right;
        lblProp.depth = 2;
        lblProp.name = "lblProp";

        upArrow = UICreate.createUISprite(gameObject, "up_arrow", 22, -115);
        upArrow.depth = 3;
        upArrow.gameObject.SetActive(false);
        upArrow.SetDimensions(18, 18);

        // Child of the up arrow, so moving or hiding the arrow moves or hides the next-level gain
        // text with it.
        lblNextProp = UICreate.createLabel(upArrow.gameObject, "", 9, -1, 100, 30, 20);
        lblNextProp.effectStyle = UILabel.Effect.None;
        lblNextProp.depth = 2;
        lblNextProp.name = "lblNextProp";

        bar = UICreate.createProgressBar(gameObject);
        bar.setDepth(2);
        bar.setSize(269, 29);
        bar.setLocation(-137, -264);
        bar.styleName = "ProgressBarGreen";
        bar.setText("");

        btnUpgrade = UICreate.createButton(gameObject, LanUtil.getValue("108406"), 5, -393, 125, 60, 24);
        btnUpgrade.name = "btnUpgrade";
        btnUpgrade.setDepth(2);
        btnUpgrade.onClick = upgrade;
        btnUpgrade.isCanContinueClick = true;

		autoUseBox = UICreate.createCheckBox(gameObject, LanUtil.getValue("100575"), -100, -441);
		autoUseBox.name = "autoUseBox";
		autoUseBox.onStateChange = onBoxChange;
		autoUseBox.setLabelColor(Color.white);

        // Ten stars spaced 27 units apart from x = -123, so star 9 sits at x = 120. Their sprites
        // are set per level in setData.
        for (int i = 0; i < 10; i++)
        {
            UISprite star = UICreate.createUISprite(gameObject, "petSoulStar0", 0, 0);
            star.transform.localPosition = new Vector3(-123 + i * 27, -297);
            star.SetDimensions(28, 28);
            star.depth = 3;
            star.name = "star" + i;
            starList.Add(star);
        }
        

        // Must be loaded before setData runs, because every branch in setData compares the level
        // against it.
        MAX_LVL = JsonUtil.getInt(HeartUtil.getConfig(), "max_level");

        starEffect = UICreate.createEffect(gameObject, UrlManager.ModelPath("GUI_starMove", "effects/talismanEffect"), 0, 0, 0);
        starEffect.gameObject.SetActive(false);


	}

    /// <summary>
    /// Static, so every panel instance shares the value written by the latest Start.
    /// </summary>
    public static int MAX_LVL;
    UIEffect starEffect;

    /// <summary>
    /// Ticking the box swaps the continuous-click hint for the gold-cost label. Unticking swaps
    /// them back.
    /// </summary>
    private void onBoxChange(bool state)
    {
        moneyLabel2.gameObject.SetActive(state);
        lblContinuousClick.gameObject.SetActive(!state);
    }

	private void upgrade(GameObject go)
	{
		// The popup is considered only when some gold would be needed and auto-buy is off.
		// Otherwise the request is sent at once.
		if (getLackByGold() > 0 && !autoUseBox.Selected)
		{
			bool noMoreTips = false;
			// The prompt is skipped only when the "masterpiece" entry exists and is true, meaning
			// the player chose not to be asked again.
			if (!NoMoreTipsWindow.tipsDic2.TryGetValue("masterpiece", out noMoreTips) || !noMoreTips)
			{
                NoMoreTipsWindow.boxShow = true;
                // Confirming calls autoAndUpgrade. The shortfall is recomputed here for the
                // message text.
                NoMoreTipsWindow.showPopup("masterpiece", string.Format(LanUtil.getValue(110958), getLackByGold()), autoAndUpgrade, null, LanUtil.getValue(107426), LanUtil.getValue(107427));
			}
			else Upgrade();
		}
		else Upgrade();
	}

	/// <summary>
	/// Ticks the checkbox before sending, so this request carries auto-buy = true and later presses
	/// skip the popup.
	/// </summary>
	private void autoAndUpgrade()
	{
		autoUseBox.Selected = true;
		Upgrade();
	}

	private void Upgrade()
	{
		// The payload is the checkbox state. HeartProxy.sUpgradeHeart turns it into auto_buy 1 or
		// 0.
		AppFacade.getInstance().SendNotification("sUpgradeHeart", autoUseBox.Selected);
	}


	public void ClickDetail(GameObject go)
	{
		ToolVO toolVo = new ToolVO();
		toolVo = MoreUtil.PackVo("201300014");
		toolVo.packType = (int)PackIndex.Material;
		ItemDetailUtil.openDetail(WindowManager._WINDOW_ID.PROP_DETAIL, toolVo);
	}

	private void OnDestroy()
	{
		foreach (UIAtlasSimpleBg go in cleanList)
		{
			go.Clean();
		}
		cleanList.Clear();

		if(force)
		force = null;
	}

	/// <summary>
	/// Gold needed to cover missing items and money for the next level. Missing items cost their
	/// goldPrice each, and missing copper converts at 1000 per gold, rounded up. Example: cost 5
	/// items with 2 owned gives a lack of 3. Cost 25500 money with 24000 owned gives a lack of
	/// 1500, which becomes ceil(1.5) = 2. With goldPrice 10 the result is 3 × 10 + 2 = 32.
	/// </summary>
	private long getLackByGold()
	{
        // At max level there is no next cost, so the result is 0 and no popup appears.
        if (data.is_max_level == 1)
            return 0;

	    int costItem = JsonUtil.getInt(HeartUtil.getConfig(),"cost." + data.level + ".0");
        int countItem = PackListUtil.getInstance().getVoInBag("201300014").counts;
        int lackItem = costItem > countItem ? costItem - countItem : 0;

        int costMoney = JsonUtil.getInt(HeartUtil.getConfig(), "cost." + data.level + ".1");
		// Bound and unbound copper both count toward the money cost.
		long countMoney = PlayerData.getInstance().data.moneyData.bind_coppper + PlayerData.getInstance().data.moneyData.copper;
        long lackMoney = costMoney > countMoney ? costMoney - countMoney : 0;
        return (lackItem * MoreUtil.PackVo("201300014").goldPrice + Mathf.CeilToInt(lackMoney / 1000f));
	}

	/// <summary>
	/// Refreshes the whole panel from a level reply. isUpgrade marks replies to an upgrade request,
	/// which may trigger the star animation. It depends on widgets created in Start.
	/// </summary>
	internal void setData(Proto.Proto51403101 data, bool isUpgrade)
	{
		this.data = data;
        int costItem;
        int costMoney;

        // Below max, cost entries "cost.<level>.0" (items) and "cost.<level>.1" (money) describe
        // the price of the next level.
        if (data.level < MAX_LVL)
        {
            costItem = JsonUtil.getInt(HeartUtil.getConfig(), "cost." + data.level + ".0");
            // The material string's 563311 colour code is replaced with ffffff before it is
            // wrapped in the cost template.
            lblCost.text = LanUtil.StringProfile(LanUtil.getValue(110391),ToolUtil.makeMaterialString("201300014", costItem, lblCost, 2, true).Replace("563311", "ffffff"));
            bc.size= new Vector3(80, 30, 0);
            bc.center = new Vector3(80, 0, 0);

            costMoney = JsonUtil.getInt(HeartUtil.getConfig(), "cost." + data.level + ".1");
            moneyLabel.setText(MoneyConfig.makeMoneyString(costMoney, 4, true, "563311"));
            moneyLabel2.setText(MoneyConfig.makeLongMoneyString(getLackByGold(), 3, true));
            // Progress is out of a fixed 1000 and shown as text too, for example "350/1000".
            bar.setMax(1000);
            bar.setValue(data.progress);
            bar.setText(data.progress + "/" + 1000);
        }
        else
        {
            // At max level the cost, money labels, button and checkbox are hidden. The hint label
            // is reused to show a max-level message, and the bar is shown full.
            moneyLabel.gameObject.SetActive(false);
            moneyLabel2.gameObject.SetActive(false);
            lblCost.gameObject.SetActive(false);

            lblContinuousClick.text = LanUtil.getValue(110959);
            lblContinuousClick.fontSize = 30;
            lblContinuousClick.gameObject.SetActive(true);
            lblContinuousClick.transform.localPosition = new Vector3(-70, -398);
            btnUpgrade.gameObject.SetActive(false);
            autoUseBox.gameObject.SetActive(false);

            bar.setMax(1000);
            bar.setValue(1000);

            bar.setText(1000 + "/" + 1000);
            
        }

        // Stars lit within the current block of ten. Example: level 23 lights 3 stars, and level
        // 20 lights none.
        int star = data.level % 10;
        for (int i = 0; i < starList.Count; i++)
        {
            if (data.level < MAX_LVL)
            {
                if (i < star)
                    starList[i].spriteName = "petSoulStar3";
                else
                    starList[i].spriteName = "petSoulStar0";
            }
            else
            {
                // At max level all ten stars are lit, regardless of level % 10.
                starList[i].spriteName = "petSoulStar3";
            }
        }
        // Animates only on upgrade replies that actually raise the level, so a failed attempt that
        // keeps the level plays nothing.
        if (isUpgrade && data.level > lastLvl)
        {
            // A remainder of 0 (or max level) means the tenth star was just filled. Example: 19 →
            // 20 gives star 0, which becomes 10, so the effect starts at starList[9].
            if (data.level == MAX_LVL || star == 0)
                star = 10;
            starEffect.transform.localPosition = starList[star - 1].transform.localPosition;

            starEffect.gameObject.SetActive(true);

            // The destination comes from config key "<block>.position.<slot>" for the previous
            // level. Example: lastLvl 23 reads "3.position.3".
            List<object> coords = JsonUtil.getMiniObject(HeartUtil.getConfig(), ((lastLvl / 10) + 1) + ".position." + (lastLvl % 10)) as List<object>;
            // Config coordinates are shifted by -820 in x and +25 in y into this panel's local
            // space.
            Vector3 des = new Vector3((long)coords[0] - 820, (long)coords[1] + 25);

            iTween.MoveTo(starEffect.gameObject, iTween.Hash("position", des, "time", 0.4f, "islocal", true));

            // The 0.5 s delay outlasts the 0.4 s tween, so the effect is hidden only after it
            // arrives.
            Invoke("disableStar", 0.5f);
        }

        

        // Updated after the comparison above, so the next call compares against this level.
        lastLvl = data.level;

        if (data.level < MAX_LVL)
        {
            lblProp.text = getPropText(getPropDic(data.level));
            lblProp.transform.localPosition = new Vector3(6, -176);

            // getPropDic sums entries 0..level-1, so entry "attr.<level>" is the gain the next
            // level adds.
            lblNextProp.text = "[00ff00]+" + JsonUtil.getInt(HeartUtil.getConfig(), "attr." + data.level + ".2");
            setUpArrowPosition();
        }
        else
        {
            lblProp.text = getPropText(getPropDic(data.level));
            lblProp.transform.localPosition = new Vector3(44, -176);
            lblNextProp.text = "";
            upArrow.gameObject.SetActive(false);
        }

        // This final line decides the arrow's visibility for both branches.
        upArrow.gameObject.SetActive(data.level < MAX_LVL);
        // Combat power is computed from the cumulative attributes at the current level.
        lblForce.text = getForce(getPropDic(data.level)).ToString();
	}

    /// <summary>
    /// Moves the arrow to the row of the attribute the next level raises. Rows are 20.33 units
    /// apart in propStringList order. Example: "defence" is index 2, giving y = -115 - 40.66 =
    /// -155.66. If the name matches no row, the arrow stays where it was.
    /// </summary>
    private void setUpArrowPosition()
    {
        string prop = JsonUtil.getString(HeartUtil.getConfig(), "attr." + data.level + ".1");

        for (int i = 0; i < propStringList.Count; i++)
        {
            if (prop == propStringList[i])
            {
                upArrow.transform.localPosition = new Vector3(22, -115 - i * 20.33f);
                upArrow.gameObject.SetActive(true);
            }
        }
    }

    private void disableStar()
    {
        starEffect.gameObject.SetActive(false);
    }

	/// <summary>
	/// The order sets both the arrow row index and the order of lines in getPropText.
	/// </summary>
	private List<string> propStringList = new List<string>() { "health", "attack", "defence", "crit", "toughness", "hit", "dodge" };

	/// <summary>
	/// Weighted sum of attributes, doubled, then truncated to int. Attack and defence also scale
	/// with the player's damage and reduction values. Example: attack 100, defence 50, health 1000,
	/// everything else 0, damage and reduction 0 gives 100 + 50 + 20 = 170, doubled to 340.
	/// </summary>
	private int getForce(Dictionary<string, int> proDic)
	{
        double fightPower = 0;

        fightPower += proDic["attack"] + proDic["defence"] + proDic["health"] / 50f + proDic["hit"] * 2 + proDic["dodge"] * 2 + proDic["crit"] + proDic["toughness"] + proDic["attack"] * PlayerData.getInstance().data.damage +
                 (proDic["defence"] * 2) * PlayerData.getInstance().data.reduction;

        fightPower *= 2;
		return (int)(fightPower);
	}

	/// <summary>
	/// Cumulative attributes gained from levels 0 to lvl-1. Example: lvl 3 adds entries 0, 1 and 2,
	/// and lvl 0 returns all zeros. Each "attr.&lt;i&gt;.1" name must be one of the seven keys,
	/// because += reads the entry first.
	/// </summary>
	private Dictionary<string, int> getPropDic(int lvl)
	{
		Dictionary<string, int> result = new Dictionary<string, int>();
		foreach (string key in propStringList)
		{
			result[key] = 0;
		}
		for (int i = 0; i < lvl; i++)
		{
            string prop = JsonUtil.getString(HeartUtil.getConfig(), "attr." + i + ".1");
            int attr = JsonUtil.getInt(HeartUtil.getConfig(), "attr." + i + ".2");
			result[prop] += attr;
		}
		return result;
	}

    /// <summary>
    /// Builds seven lines in a fixed order. With need true, each value follows its localized name.
    /// With need false, the text starts with a green colour tag and each value is prefixed with
    /// "+".
    /// </summary>
    private string getPropText(Dictionary<string, int> propList,bool need = true)
	{
        return LanUtil.StringProfile(need?"":"[00ff00]",
                                     propText(2, need), propList["health"].ToString(), "\n",
                                     propText(3, need), propList["attack"].ToString(), "\n",
                                     propText(4, need), propList["defence"].ToString(), "\n",
                                     propText(5, need), propList["crit"].ToString(),"\n",
                                     propText(6, need), propList["toughness"].ToString(), "\n",
                                     propText(7, need), propList["hit"].ToString(), "\n",
                                     propText(8, need), propList["dodge"].ToString(), 
                                     "[-]");
        
	}
    /// <summary>
    /// Index 2–8 selects the localized strings "104902" to "104908" by concatenation.
    /// </summary>
    private string propText(int index, bool need)
    {
        return need ? LanUtil.getValue("10490" + index) : "+";
    }

    internal void rUpgrade()
    {
    }
}
