/*
 * Builds and refreshes the PiFeng upgrade panel. Start creates every widget and reads the level
 * cap, and setData then fills those widgets from a ProtoFairyAct using the per-level cost and
 * attribute entries in the pifeng config. The upgrade button uses getLackByGold to work out how
 * much gold would cover missing material and coin, may ask for confirmation, and then posts an
 * sUpgradePiFeng notification carrying the auto-buy flag. Attribute text, per-level gains and the
 * force score are all built from one seven-stat dictionary per level. MAX_LVL is static and is
 * only set in Start, so code elsewhere that reads it sees 0 until a panel has started.
 */
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;
using UnityEngine;

public class PiFengPanel : MonoBehaviour
{
	/// <summary>
	/// Atlas backgrounds that OnDestroy must Clean; only the force and prop backgrounds are added
	/// here.
	/// </summary>
	private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();

	private Dictionary<string, object> config;

	private UILabel lblForce;
	
	private UILabel lblProp;
	
	private UILabel lblNextProp;

    //数量高亮
	private UILabel lblCost;
	
	private UILabel lblContinuousClick;//连续点击label
	private MoneyLabel moneyLabel;
	
	private MoneyLabel moneyLabel2;
	
	private Button btnUpgrade;
	
	private ProgressBar bar;

    /// <summary>
    /// Level cap, read from the config key max_lvl in Start. It stays 0 until some panel has
    /// started, and PiFengUtil.getLvlString reads it too.
    /// </summary>
    public static int MAX_LVL;

	private List<UISprite> starList = new List<UISprite>();
	
	private List<UISprite> upArrowList = new List<UISprite>();
	
	private CheckBox autoUseBox;

	private ProtoFairyAct act;
	
	/// <summary>
	/// Level seen by the previous setData call; a higher new level is what lets the star effect
	/// play.
	/// </summary>
	private int lastLvl;
	
	/// <summary>
	/// Collider on lblCost that opens the item detail; its size and center are only set in setData.
	/// </summary>
	private BoxCollider bc;

	/// <summary>
	/// The seven stat keys that every level dictionary holds. getForce and getPropText index these
	/// keys directly, so each one must stay in this list.
	/// </summary>
	private List<string> propStringList=new List<string>(){"attack","health","defence","crit","hit","dodge","toughness"};

	private UIEffect starEffect;
	private void Start()
	{
        UIAtlasSimpleBg forceBg = UICreate.createUIAtlasSimpleBg(this.gameObject, UrlManager.ModuleAtlasPath("artifact", "force"), -53,-40,1,1,0);
        forceBg.depth = 2;
        this.cleanList.Add(forceBg);

        UISprite titleBg = UICreate.createUISprite(this.gameObject, "titleBg4", -10, -80);
        titleBg.SetDimensions(250, 34);
        titleBg.depth = 1;

        UIAtlasSimpleBg propBg = UICreate.createUIAtlasSimpleBg(this.gameObject, UrlManager.ModuleAtlasPath("artifact", "prop"), 2, -79, 1,1, 0);
        propBg.depth = 2;
        this.cleanList.Add(propBg);
        this.lblContinuousClick = UICreate.createLabel(this.gameObject, LanUtil.getValue(110957), -114, -480, 100, 30, 20);
        this.lblContinuousClick.effectStyle = UILabel.Effect.None;
        this.lblContinuousClick.depth = 2;
        this.lblCost = UICreate.createLabel(this.gameObject, "", -90, -332, 100, 30, 20);
        this.lblCost.effectStyle = UILabel.Effect.None;
        this.lblCost.depth = 2;
        // The collider lets a click on the material text open item 201300027's detail through
        // ClickDetail.
        this.bc = this.lblCost.gameObject.AddComponent<BoxCollider>();
        UIEventListener.Get(this.bc.gameObject).onClick = new UIEventListener.VoidDelegate(this.ClickDetail);
        this.moneyLabel = UICreate.createMoneyLabel(this.gameObject, 0, -75,-358 ,-0.01f);
        this.moneyLabel.setDepth(2);
        this.moneyLabel.txtColor = "ffffff";
        // Gold-cost label, hidden until the auto-buy box is checked (see onBoxChange).
        this.moneyLabel2 = UICreate.createMoneyLabel(this.gameObject, 3, -62, -480, -0.01f);
        this.moneyLabel2.setDepth(2);
        this.moneyLabel2.txtColor = "ffffff";
        this.moneyLabel2.gameObject.SetActive(false);
        this.lblForce = UICreate.createLabel(this.gameObject, "", -17, -42, 100, 30, 20);
        this.lblForce.fontSize = 28;
        this.lblForce.spacingX = 2;
        this.lblForce.applyGradient = true;
        this.lblForce.gradientTop = new Color32(240, 232, 85, 255);
        this.lblForce.gradientBottom = new Color32(218, 141, 30, 255);
        this.lblForce.name = "lblForce";
        this.lblForce.depth = 2;
        this.lblProp = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30, 20);
        this.lblProp.effectStyle = UILabel.Effect.None;
        this.lblProp.alignment = NGUIText.Alignment.Left ;
        this.lblProp.pivot = UIWidget.Pivot.Right;
        this.lblProp.depth = 2;
        this.lblProp.name = "lblProp";
        this.lblNextProp = UICreate.createLabel(this.gameObject, "", 45, -197, 100, 30, 20);
        this.lblNextProp.effectStyle = UILabel.Effect.None;
        this.lblNextProp.depth = 2;
        this.lblNextProp.name = "lblNextProp";
        this.bar = UICreate.createProgressBar(this.gameObject);
        this.bar.setDepth(2);
        this.bar.setSize(270, 30);
        this.bar.setLocation(-140, -270);
        this.bar.styleName = "ProgressBarGreen";
        this.bar.showLeftRight = 0;
        this.bar.setText("");
        this.btnUpgrade = UICreate.createButton(this.gameObject, LanUtil.getValue("108406"), 5, -405, 125, 60, 24);
        this.btnUpgrade.name = "btnUpgrade";
        this.btnUpgrade.setDepth(2);
        this.btnUpgrade.onClick = new UIEventListener.VoidDelegate(this.upgrade);
        this.btnUpgrade.isCanContinueClick = true;
        this.autoUseBox = UICreate.createCheckBox(this.gameObject, LanUtil.getValue("100575"), -100, -450);
        this.autoUseBox.name = "autoUseBox";
        this.autoUseBox.onStateChange = new UICheckbox.OnStateChange(this.onBoxChange);
        this.autoUseBox.setLabelColor(Color.white);
        // Ten stars, 27 px apart starting at x = -123, so star 9 sits at x = 120. setData lights
        // the first lvl % 10 of them.
        for (int i = 0; i < 10; i++)
        {
        	UISprite star = UICreate.createUISprite(this.gameObject,"petSoulStar0",0,0);
        	star.transform.localPosition=new Vector3(-123+i*27,-300,0);
            star.SetDimensions(28, 28);
            star.depth = 3;
            star.name="star"+i;
        	this.starList.Add(star);
        }
        // One hidden arrow per stat row, stepped 20.33 px down from y = -115. setData shows all of
        // them below the cap.
        for (int j = 0; j < 7; j++)
        {
        	UISprite upArrow=UICreate.createUISprite(this.gameObject,"up_arrow",22,-115-j*20.33f);
            upArrow.depth = 3;
            upArrow.gameObject.SetActive(false);
            upArrow.SetDimensions(18, 18);
        	this.upArrowList.Add(upArrow);
        }
        // This must run before setData, because every branch there compares against MAX_LVL.
        PiFengPanel.MAX_LVL=JsonUtil.getInt(PiFengUtil.getConfig(), "max_lvl");
        
        //侍灵升阶特效
        starEffect=UICreate.createEffect(this.gameObject,UrlManager.ModelPath("GUI_starMove","effects/talismanEffect"),0,0,0);
        starEffect.gameObject.SetActive(false);
    }

    #region 元宝购买开关变化
    /// <summary>
    /// A checked box shows the gold that the missing items would cost and hides the
    /// continuous-click hint; unchecking does the reverse.
    /// </summary>
    private void onBoxChange(bool state)
    {
    	this.moneyLabel2.gameObject.SetActive(state);
        this.lblContinuousClick.gameObject.SetActive(!state);
    }
    #endregion

    #region 升阶提示
    /// <summary>
    /// Button handler. With coin or material missing and auto-buy off, it shows a tip whose OK
    /// callback upgrades with auto_buy; nothing is sent until then.
    /// </summary>
    private void upgrade(GameObject go)
    {
        // At the cap the button does nothing; setData also hides it there.
        if (this.act.lvl >= PiFengPanel.MAX_LVL)
        {
            return;
        }
        if (this.getLackByGold() > 0L && !this.autoUseBox.Selected)
        {
            bool noMoreTips = false;
            // A missing or false masterpiece entry shows the popup and stops here. A true entry
            // skips the popup, so Upgrade below sends auto_buy false although items are short.
            if (!NoMoreTipsWindow.tipsDic2.TryGetValue("masterpiece", out noMoreTips) || !noMoreTips)
            {
                NoMoreTipsWindow.boxShow = true;
                NoMoreTipsWindow.showPopup("masterpiece", string.Format(LanUtil.getValue(110958), this.getLackByGold()), new NoMoreTipsWindow.OKCallback(this.autoAndUpgrade), null, LanUtil.getValue(107426), LanUtil.getValue(107427));
                return;
            }

        }
        this.Upgrade();
    }
    #endregion

    #region 勾选“自动补充并升阶”  升级
    private void autoAndUpgrade()
    {
        // Selecting the box first makes Upgrade send auto_buy true, and it leaves auto-buy on for
        // later clicks.
        this.autoUseBox.Selected = true;
        this.Upgrade();
    }

    private void Upgrade()
    {
        Hashtable data = new Hashtable();
        // PifengProxy.sUpgradePiFeng unboxes this entry with a bool cast and sends it as 1 or 0,
        // so it must stay a bool.
        data ["auto_buy"] = autoUseBox.Selected;
        AppFacade.getInstance ().SendNotification ("sUpgradePiFeng", data);
    }
    #endregion

    #region 点击法阵材料显示物品详细信息
    public void ClickDetail(GameObject go)
    {
        ToolVO toolVo = new ToolVO();
        toolVo = MoreUtil.PackVo("201300027");
        // Marks the item as material before its detail window opens.
        toolVo.packType = (int)PackIndex.Material;
        AssemblyCSharp.ItemDetailUtil.openDetail(WindowManager._WINDOW_ID.PROP_DETAIL, toolVo);
    }
    #endregion

    private void OnDestroy ()
    {
        // Releases the atlas backgrounds registered in Start, then empties the list.
        for (int i = 0; i < this.cleanList.Count; i++)
        {
            this.cleanList[i].Clean();
        }
        this.cleanList.Clear();
    }

    #region 获取 升级时欠缺的 材料 一阶不足 与 金币
    private long getLackByGold()
    {
    	// The material need for the current level comes from cost.<lvl>.201300027, and the coin
    	// need comes from cost.<lvl>.money.3.
    	int reqCount = JsonUtil.getInt(PiFengUtil.getConfig(), "cost." + this.act.lvl + ".201300027");
        int capstoneCounts = PackListUtil.getInstance().getVoInBag("201300027").counts;
        int capstoneLack = (reqCount > capstoneCounts) ? (reqCount - capstoneCounts) : 0;

        int costCopper = JsonUtil.getInt(PiFengUtil.getConfig(), "cost." + this.act.lvl + ".money.3");
        // Bound and unbound coin are pooled before being compared with the cost.
        long ownedCopper = PlayerData.getInstance().data.moneyData.bind_coppper + PlayerData.getInstance().data.moneyData.copper;
        // Example: needing 5 items with 3 in the bag, and 2500 coin with 1000 owned, gives 2 ×
        // goldPrice + CeilToInt(1500 / 1000f) = 2 × goldPrice + 2 gold.
        long lackCopper = (costCopper > ownedCopper) ? costCopper - ownedCopper : 0L;
        // lackCopper / 1000f is a float divide, so a coin shortfall of 1 still costs 1 gold.
        return (capstoneLack * MoreUtil.PackVo("201300027").goldPrice) + Mathf.CeilToInt(lackCopper / 1000f);
    }
    #endregion

    #region 设置数据
    /// <summary>
    /// Called with each new ProtoFairyAct. Passing isUpgrade true with a level above lastLvl plays
    /// the star effect. It relies on the widgets and MAX_LVL set up in Start.
    /// </summary>
    internal void setData(ProtoFairyAct act,bool isUpgrade=false)
    {
        this.act = act;
        if (act.lvl < PiFengPanel.MAX_LVL)
        {
            int reqCount = JsonUtil.getInt(PiFengUtil.getConfig(), "cost." + this.act.lvl + ".201300027");
            // The material text has its 563311 color code swapped for ffffff, as the coin labels
            // below do.
            this.lblCost.text = LanUtil.StringProfile(new string[] { LanUtil.getValue(110391), ToolUtil.makeMaterialString("201300027", reqCount, this.lblCost, 2, true).Replace("563311", "ffffff") });
            this.bc.size = new Vector3(80, 30f);
            this.bc.center = new Vector3(80f, (0f) );
            int costCopper = JsonUtil.getInt(PiFengUtil.getConfig(), "cost." + this.act.lvl + ".money.3");
            this.moneyLabel.setText(MoneyConfig.makeMoneyString(costCopper, 4, true, "563311").Replace("563311", "ffffff"));
            this.moneyLabel2.setText(MoneyConfig.makeLongMoneyString(getLackByGold(), 3, true).Replace("563311", "ffffff"));
            // Progress runs on a fixed scale of 1000 and is shown as, for example, 350/1000.
            this.bar.setMax(1000L);
            this.bar.setValue(act.process);
            this.bar.setText(act.process+"/"+1000);
        }
        else
        {
            // At the cap every cost label, the button and the checkbox are hidden and the bar is
            // shown full. lblContinuousClick is reused to show the text under key 110959.
            this.moneyLabel.gameObject.SetActive(false);
            this.moneyLabel2.gameObject.SetActive(false);
            this.lblCost.gameObject.SetActive(false);
            this.lblContinuousClick.text = LanUtil.getValue(110959);
            this.lblContinuousClick.fontSize = 30;
            this.lblContinuousClick.gameObject.SetActive(true);
            this.lblContinuousClick.transform.localPosition = new Vector3(-70, -398, 0);
            this.btnUpgrade.gameObject.SetActive(false);
            this.autoUseBox.gameObject.SetActive(false);
            this.bar.setMax(1000L);
            this.bar.setValue(1000L);
            this.bar.setText(1000+"/"+1000);
        }
        // Level 23 gives 3 lit stars. Level 30 gives 0, so a new tier starts unlit.
        int roundLvl = act.lvl % 10;

        for (int i = 0; i < starList.Count; i++)
        {
            if (act.lvl < PiFengPanel.MAX_LVL)
            {
                if (i < roundLvl)
                    starList[i].spriteName = "petSoulStar3";
                else
                    starList[i].spriteName = "petSoulStar0";
            }
            else
            {
                starList[i].spriteName = "petSoulStar3";
            }
        }

        if (isUpgrade && act.lvl > lastLvl)
        {
            // A remainder of 0 means the tenth star was just filled, as at level 30. The effect
            // then starts from star index 9 instead of index -1.
            if (act.lvl == PiFengPanel.MAX_LVL || roundLvl == 0) roundLvl = 10;
            starEffect.transform.localPosition = starList[roundLvl - 1].transform.localPosition;
            starEffect.gameObject.SetActive(true);
            // The effect flies to (-711, -170) over 0.4 s, and disableStar hides it at 0.5 s, just
            // after the move ends.
            iTween.MoveTo(starEffect.gameObject, iTween.Hash("position", new Vector3(-711, -170, 0), "time", 0.4f, "islocal", true));
            Invoke("disableStar", 0.5f);
        }
        // This is updated on every call, so the next call compares against this level.
        lastLvl = act.lvl;

        if (act.lvl < PiFengPanel.MAX_LVL)
        {
            this.lblProp.text = this.getPropText(this.getCurrPropDic(act.lvl), true);
            this.lblProp.transform.localPosition = new Vector3(6, -176f);
            // Next-level gains are shown only below the cap, because getUpgradeProp reads level
            // lvl + 1.
            this.lblNextProp.text = this.getPropText(this.getUpgradeProp(), false);
            this.lblNextProp.transform.localPosition = new Vector3(33, -176f);
        }
        else
        {
            this.lblProp.text = this.getPropText(this.getCurrPropDic(act.lvl), true);
            this.lblProp.transform.localPosition = new Vector3(44, -176f);
            this.lblNextProp.text = "";
        }
        // The arrows mark the gain column, so they disappear with it at the cap.
        this.setArrowsVisible(act.lvl < PiFengPanel.MAX_LVL);
        this.lblForce.text = this.getForce(this.getPropDic(act.lvl)).ToString();
    }

    private Dictionary<string, int> getCurrPropDic(int lvl)
    {
        return this.getPropDic(lvl);
    }
    /// <summary>
    /// Rewrites only the stats and force for the stored act and leaves costs, stars and the bar
    /// unchanged. It needs setData to have set act first.
    /// </summary>
    internal void refreshProp()
    {
        this.lblProp.text = this.getPropText(getCurrPropDic(act.lvl), true);
        this.lblForce.text = this.getForce(this.getCurrPropDic(act.lvl)).ToString();
    }
    private void disableStar()
    {
        starEffect.gameObject.SetActive(false);
    }
    #endregion

    private void setArrowsVisible(bool visible)
    {
        foreach (UISprite sp in upArrowList)
        {
            sp.gameObject.SetActive(visible);
        }
    }

    #region 获得提升力
    public string getForce(int lvl)
    {
        return this.getForce(this.getCurrPropDic(PiFengWindow.currAct.lvl)).ToString();
    }

    /// <summary>
    /// Force = attack + defence + health / 50 + 2 × hit + 2 × dodge + crit + toughness + attack ×
    /// damage + 2 × defence × reduction, which is then doubled and truncated. Example with damage
    /// and reduction both 0: attack 100, defence 50, health 1000, hit 10, dodge 10, crit 5 and
    /// toughness 5 sum to 220, giving 440.
    /// </summary>
    private int getForce(Dictionary<string, int> proDic)
    {
        double fightPower = 0.0;
        fightPower += ((((((proDic["attack"] + proDic["defence"]) + (proDic["health"] / 50f)) + (proDic["hit"] * 2)) + (proDic["dodge"] * 2)) + proDic["crit"]) + proDic["toughness"]) + (proDic["attack"] * PlayerData.getInstance().data.damage) + (proDic["defence"] * 2 * PlayerData.getInstance().data.reduction);
        return (int)(fightPower*2);
    }
    #endregion

    #region 获取 提升属性
    private Dictionary<string, int> getUpgradeProp()
    {
        Dictionary<string, int> propDic=new Dictionary<string,int>();
        foreach (string str in propStringList)
        {
            // Each gain is the config value at lvl + 1 minus the value at lvl; for example, attack
            // 120 at the next level and 100 now shows +20.
            propDic.Add(str, this.getPropDic(act.lvl+1)[str]-this.getPropDic(act.lvl)[str]);
        }
        return propDic;
    }
    #endregion

    #region 获得 配置表 等级 属性文本
    private Dictionary<string, int> getPropDic(int lvl)
    {
        Dictionary<string, int> propDic=new Dictionary<string,int>();
        foreach (string str in propStringList)
        {
            // Keys take the form attr.<stat>.<lvl>, for example attr.attack.12.
            int value = JsonUtil.getInt(PiFengUtil.getConfig(), "attr." + str + "."+lvl);
            propDic.Add(str, value);
        }
        return propDic;
    }
    #endregion

    #region 获取 属性文本
    /// <summary>
    /// With need true the rows are labelled current values; with need false they are green '+'
    /// lines for the gains. Rows run health, attack, defence, crit, toughness, hit, dodge, which is
    /// not the propStringList order, and each propText index picks one row's label.
    /// </summary>
    private string getPropText(Dictionary<string,int> propList, bool need = true)
    {
        return LanUtil.StringProfile(new string[]{
            need? "":"[00ff00]", this.propText(2, need),
            propList["health"].ToString(),"\n",
            this.propText(3, need),
            propList["attack"].ToString(),"\n",
            this.propText(4, need),
            propList["defence"].ToString(),"\n",
            this.propText(5, need),
            propList["crit"].ToString(),"\n",
            this.propText(6, need),
            propList["toughness"].ToString(),"\n",
            this.propText(7, need),
            propList["hit"].ToString(),"\n",
            this.propText(8, need),
            propList["dodge"].ToString(),"[-]"});
    }

    private string propText(int index, bool need)
    {
        // Label keys are 10490 followed by the index, so index 2 reads key 104902.
        return (!need)?"+":LanUtil.getValue("10490" + index);
    }
    #endregion
}
