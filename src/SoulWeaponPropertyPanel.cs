/*
 * Builds a soul-weapon upgrade panel and keeps it in step with server data and the "soulweapon"
 * config. Start creates every widget once and reads MAX_LVL, and the caller must then feed each
 * update through setData. setData fills in costs, progress, stars, current and next-level
 * attributes and a force value, all read from the config by level. Pressing the upgrade button
 * checks for max level and any gold shortfall, may show a confirmation popup, and then sends a
 * "sSoulWeaponUpgrade" notification carrying the auto-buy flag. OnDestroy releases the atlas
 * backgrounds that Start created.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class SoulWeaponPropertyPanel : MonoBehaviour
{
    /// <summary>
    /// Atlas backgrounds made in Start; OnDestroy calls Clean on each one and then empties the
    /// list.
    /// </summary>
    List<UIAtlasSimpleBg> cleanList=new List<UIAtlasSimpleBg>();
    private Dictionary<string, object> config;
    private UILabel lblForce;
    private UILabel lblProp;
    private UILabel lblNextProp;
    private UILabel lblCost;
    private UILabel lblContinuousClick;
    /// <summary>
    /// Static, so every panel instance shares it; it is only assigned in Start from the config's
    /// "max_level", so it stays 0 until some panel has started.
    /// </summary>
    public static int MAX_LVL;
    private MoneyLabel moneyLabel;
    private MoneyLabel moneyLabel2;
    private Button btnUpgrade;
    private ProgressBar bar;
    private List<UISprite> starList = new List<UISprite>();
    private List<UISprite> upArrowList = new List<UISprite>();
    private CheckBox autoUseBox;
    private Proto.Proto51403401 data;
    private BoxCollider bc;
    /// <summary>
    /// The seven attribute keys, read from the config as "attr.&lt;level&gt;.&lt;key&gt;";
    /// getPropDic and getUpgradeProp build their dictionaries in this order.
    /// </summary>
    private List<string> propStringList = new List<string>() { "health", "attack", "defence", "crit", "toughness", "hit", "dodge" };
    /// <summary>
    /// The level from the previous setData call, starting at 0; the star animation plays only when
    /// a new level is higher than this.
    /// </summary>
    private int lastLvl;
    private UIEffect starEffect;

    void Start()
    {
        UIAtlasSimpleBg atlasBg1 = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("artifact", "force", "uiatlas"), -46, -36);
        atlasBg1.depth = 2;
        cleanList.Add(atlasBg1);

        UISprite bgForce = UICreate.createUISprite(gameObject, "titleBg4", -10, -77);
        bgForce.SetDimensions(250, 34);
        bgForce.depth = 1;
        UIAtlasSimpleBg atlasBgForce = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("artifact", "prop", "uiatlas"), 2, -76);
        atlasBgForce.depth = 2;
        cleanList.Add(atlasBgForce);

        lblContinuousClick = UICreate.createLabel(gameObject, LanUtil.getValue(110957), -114, -478, 100, 30, 20);
        lblContinuousClick.effectStyle = UILabel.Effect.None;
        lblContinuousClick.depth = 2;

        lblCost = UICreate.createLabel(this.gameObject, "", -80, -332, 100, 30, 20);
        lblCost.effectStyle = UILabel.Effect.None;
        lblCost.depth = 2;
        // Makes the cost label clickable so it opens the item detail; setData sizes the collider
        // to 80x30 and centres it 80 units right of the label's origin.
        bc = lblCost.gameObject.AddComponent<BoxCollider>();
        UIEventListener.Get(bc.gameObject).onClick = ClickDetail;
        moneyLabel = UICreate.createMoneyLabel(this.gameObject, 0, -55, -356, -0.01f);
        moneyLabel.setDepth(2);
        moneyLabel.txtColor = "ffffff";

        moneyLabel2 = UICreate.createMoneyLabel(this.gameObject, 3, -55, -476, -0.01f);
        moneyLabel2.setDepth(2);
        moneyLabel2.txtColor = "ffffff";
        // Stays hidden until the auto-buy box is ticked (see onBoxChange).
        moneyLabel2.gameObject.SetActive(false);


        lblForce = UICreate.createLabel(this.gameObject, "", -2, -38, 100, 30, 20);
        lblForce.fontSize = 28;
        lblForce.spacingX = 2;
        lblForce.applyGradient = true;
        lblForce.gradientTop = new Color32(240, 232, 85, 255);
        lblForce.gradientBottom = new Color32(218, 141, 30, 255);
        lblForce.name = "lblForce";
        lblForce.depth = 2;

        lblProp = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30, 20);
        lblProp.effectStyle = UILabel.Effect.None;
        lblProp.alignment = NGUIText.Alignment.Center;
        lblProp.pivot = UIWidget.Pivot.Right;
        lblProp.depth = 2;
        lblProp.name = "lblProp";

        lblNextProp = UICreate.createLabel(this.gameObject, "", 47, -176, 100, 30, 20);
        lblNextProp.effectStyle = UILabel.Effect.None;
        lblNextProp.depth = 2;
        lblNextProp.name = "lblNextProp";

        bar = UICreate.createProgressBar(this.gameObject);
        bar.setDepth(2);
        bar.setSize(268, 25);
        bar.setLocation(-140, -275);
        bar.styleName = "ProgressBarGreen";
        bar.showLeftRight = 0;
        bar.setText("");

        btnUpgrade = UICreate.createButton(this.gameObject, "提 升", 0, -408, 125, 60, 24);
        btnUpgrade.name = "btnUpgrade";
        btnUpgrade.setDepth(2);
        btnUpgrade.onClick = upgrade;
        btnUpgrade.isCanContinueClick = true;

        autoUseBox = UICreate.createCheckBox(gameObject, LanUtil.getValue("100575"), -100, -450);
        autoUseBox.name = "autoUseBox";
        autoUseBox.setLabelColor(Color.white);
        autoUseBox.onStateChange = onBoxChange;

        // Ten star slots 28 units apart starting at x = -131, one for each level within a block of
        // ten.
        for (int i = 0; i < 10; i++)
        {
            UISprite star = UICreate.createUISprite(this.gameObject, "petSoulStar0", 0, 0);
            star.transform.localPosition = new Vector3(-131 + i * 28, -306, 0);
            star.SetDimensions(28, 28);
            star.depth = 3;
            star.name = "star" + i;
            starList.Add(star);
        }

        // Seven arrows about 20.33 units apart, one per attribute line; they stay hidden until
        // setData shows them below max level.
        for (int i = 0; i < 7; i++)
        {
            UISprite upArrow = UICreate.createUISprite(this.gameObject,"up_arrow", 35, -115 - i * 20.33f);
            upArrow.depth = 3;
            upArrow.gameObject.SetActive(false);
            upArrow.SetDimensions(18, 18);
            upArrowList.Add(upArrow);
        }

        // Must be read before setData runs, because setData compares data.level against it.
        MAX_LVL = AssemblyCSharp.JsonUtil.getInt(SoulWeaponSkillUtil.getConfig(), "max_level");
        starEffect = UICreate.createEffect(this.gameObject, UrlManager.ModelPath("GUI_starMove", "effects/talismanEffect"), 0, 0, 0);
        starEffect.gameObject.SetActive(false);
    }

    /// <summary>
    /// With auto-buy on, the gold-cost label replaces the continuous-click hint, and the reverse
    /// when it is turned off.
    /// </summary>
    private void onBoxChange(bool state)
    {
        moneyLabel2.gameObject.SetActive(state);
        lblContinuousClick.gameObject.SetActive(!state);
    }

    /// <summary>
    /// Nothing happens at max level; otherwise the request is sent at once unless gold would be
    /// needed and auto-buy is off.
    /// </summary>
    private void upgrade(GameObject go)
    {
        if (data.is_max_level == 1)
        {
            return;
        }

        if (getLackByGold() > 0 && !autoUseBox.Selected)
        {
            bool isNoMore = false;
            // The popup shows unless the "masterpiece" key has been stored as true, meaning the
            // player asked not to be reminded; a missing key counts as false.
            if (!NoMoreTipsWindow.tipsDic2.TryGetValue("masterpiece", out isNoMore) || !isNoMore)
            {
                NoMoreTipsWindow.boxShow = true;
                // Confirming runs autoAndUpgrade, which ticks auto-buy first, so the request goes
                // out with the auto flag set.
                NoMoreTipsWindow.showPopup("masterpiece", string.Format(LanUtil.getValue(110958), getLackByGold()), autoAndUpgrade, null, LanUtil.getValue(107426), LanUtil.getValue(107427));
            }
            else
            {
                // In this branch the request is sent with auto-buy still off, even though
                // materials or copper are short.
                Upgrade();
            }
        }
        else
        {
            Upgrade();
        }
    }

    private void autoAndUpgrade()
    {
        autoUseBox.Selected = true;
        Upgrade();
    }

    /// <summary>
    /// The mediator listening for "sSoulWeaponUpgrade" gets autoUseBox.Selected as the notification
    /// body; the window's crit counter is reset for each request.
    /// </summary>
    private void Upgrade()
    {
        AssemblyCSharp.AppFacade.getInstance().SendNotification("sSoulWeaponUpgrade", autoUseBox.Selected);
        SoulWeaponWindow.critCount = 0;
    }

    public void ClickDetail(GameObject go)
    {
        ToolVO vo = new ToolVO();
        // The freshly built ToolVO is replaced by the one PackVo returns for item 201300021.
        vo = MoreUtil.PackVo("201300021");
        vo.packType = (int)PackIndex.Material;
        AssemblyCSharp.ItemDetailUtil.openDetail(WindowManager._WINDOW_ID.PROP_DETAIL, vo);
    }

    void OnDestroy()
    {
        foreach (UIAtlasSimpleBg item in cleanList)
        {
            item.Clean();
        }
        cleanList.Clear();
    }

    /// <summary>
    /// Gold needed to cover missing material and copper. Example: if the level needs 5 items and
    /// the bag has 3, and needs 2500 copper with 1000 held, the result is 2 × goldPrice + ceil(1500
    /// / 1000) = 2 × goldPrice + 2.
    /// </summary>
    private long getLackByGold()
    {
        if (data.is_max_level == 1)
        {
            return 0;
        }
        // Config "cost.<level>" holds the item count at index 0 and the copper at index 1.
        int needItemNum = AssemblyCSharp.JsonUtil.getInt(SoulWeaponSkillUtil.getConfig(), "cost." + data.level + ".0");
        int itemCount = PackListUtil.getInstance().getVoInBag("201300021").counts;
        int item = needItemNum > itemCount ? needItemNum - itemCount : 0;
        int needCopper = AssemblyCSharp.JsonUtil.getInt(SoulWeaponSkillUtil.getConfig(), "cost." + data.level + ".1");
        // Bound and unbound copper are counted together.
        long myCopper = AssemblyCSharp.PlayerData.getInstance().data.moneyData.bind_coppper + AssemblyCSharp.PlayerData.getInstance().data.moneyData.copper;
        long copper = needCopper > myCopper ? needCopper - myCopper : 0;

        return (item) * MoreUtil.PackVo("201300021").goldPrice + Mathf.CeilToInt(copper / 1000f);//元宝=(陨铁数量)*单价+Max(铜钱数量)/1000
    }

    /// <summary>
    /// Needs Start to have run first. isUpgrade together with a level rise over lastLvl triggers
    /// the star fly-out animation.
    /// </summary>
    internal void setData(Proto.Proto51403401 data, bool isUpgrade)
    {
        // Stored first because getLackByGold, called below, reads this.data.
        this.data = data;
        //detail
        if (data.level < MAX_LVL)
        {
            int needItemNum = AssemblyCSharp.JsonUtil.getInt(SoulWeaponSkillUtil.getConfig(), "cost." + data.level + ".0");
            // Rewrites the colour code "563311" inside the generated markup to white; the same is
            // done for both money labels.
            lblCost.text = LanUtil.StringProfile( LanUtil.getValue(110391), ToolUtil.makeMaterialString("201300021", needItemNum, lblCost,2,true).Replace("563311", "ffffff"));//需要陨铁
            bc.size = new Vector3(80, 30f);
            bc.center = new Vector3(80, 0);

            int needCopper = AssemblyCSharp.JsonUtil.getInt(SoulWeaponSkillUtil.getConfig(), "cost." + data.level + ".1");
            moneyLabel.setText(MoneyConfig.makeMoneyString(needCopper, 4).Replace("563311", "ffffff"));
            moneyLabel2.setText(MoneyConfig.makeLongMoneyString(getLackByGold(),3).Replace("563311", "ffffff"));


            // Progress is shown against a fixed maximum of 1000.
            bar.setMax(1000);
            bar.setValue(data.progress);
            bar.setText(data.progress + "/" + 1000);
        }
        else
        {
            // At max level the cost widgets, upgrade button and auto-buy box are hidden, and the
            // hint label shows max-level text instead.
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

        //stars
        int index = data.level % 10;
        // Stars light up for level % 10. Example: level 23 lights the first 3; level 30 lights
        // none until max level, where all ten light up.
        for (int i = 0; i < starList.Count; i++)
        {
            if (data.level < MAX_LVL)
            {
                if (i < index)
                {
                    starList[i].spriteName = "petSoulStar3";
                }
                else
                {
                    starList[i].spriteName = "petSoulStar0";
                }
            }
            else
            {
                starList[i].spriteName = "petSoulStar3";
            }
        }
        if (isUpgrade && data.level > lastLvl)//升级时，数值框和+箭头显示出来有个星星到框里面的移动效果
        {
            // A level that completes a block of ten (index 0), or max level, maps to index 10, so
            // the effect starts from the tenth star; level 23 starts from star index 2.
            if (data.level == MAX_LVL || index == 0)
            {
                index = 10;
            }
            starEffect.transform.localPosition = starList[index - 1].transform.localPosition;
            starEffect.gameObject.SetActive(true);
            iTween.MoveTo(starEffect.gameObject, iTween.Hash("position", new Vector3(-681, -177, 0), "time", 0.4f, "islocal", true));
            // Hides the effect after 0.5 s, just after the 0.4 s move finishes.
            Invoke("disableStar", 0.5f);
        }
        // Updated on every call, so a later call with the same level does not replay the
        // animation.
        lastLvl = data.level;
        //label text
        if (data.level < MAX_LVL)
        {
            // Below max level, the current values shift left to make room for the green "+delta"
            // column; at max level they move right and the delta column is emptied.
            lblProp.text = getPropText( getPropDic(data.level));
            lblProp.transform.localPosition = new Vector3(6, -176);
            lblNextProp.text = getPropText( getUpgradeProp(),false);
        }
        else
        {
            lblProp.text = getPropText( getPropDic(data.level));
            lblProp.transform.localPosition = new Vector3(44, -176);
            lblNextProp.text = "";
        }
        if(data.level < MAX_LVL)
        {
            setArrowsVisible(true);
        }
        else
        {
            setArrowsVisible(false);
        }
        //label force
        lblForce.text = getForce(getPropDic(data.level)).ToString();
    }

    private void setArrowsVisible(bool visible)
    {
        foreach(UISprite node in upArrowList)
        {
            node.gameObject.SetActive(visible);
        }
    }

    private void setUpArrowPosition()
    {
        string prop = AssemblyCSharp.JsonUtil.getString(SoulWeaponSkillUtil.getConfig(), "attr." + data.level + ".1");
        for (int i = 0; i < propStringList.Count; i++)
        {
            if (prop == propStringList[i])
            {
            }
        }
    }

    private void disableStar()
    {
        starEffect.gameObject.SetActive(false);
    }

    /// <summary>
    /// Weighted sum: attack + defence + health/50 + 2×hit + 2×dodge + crit + toughness, plus attack
    /// × the player's damage and 2 × defence × reduction, then doubled and truncated. Example:
    /// attack 100, defence 50, health 1000, all else 0, damage and reduction 0 gives (100 + 50 +
    /// 20) × 2 = 340.
    /// </summary>
    private int getForce(Dictionary<string, int> proDic)
    {
        double force = 0;
        force += proDic["attack"] +
            proDic["defence"] +
            proDic["health"] / 50f +
            proDic["hit"] * 2 +
            proDic["dodge"] * 2 +
            proDic["crit"] +
            proDic["toughness"] +
            proDic["attack"] * AssemblyCSharp.PlayerData.getInstance().data.damage +
            proDic["defence"] * 2 * AssemblyCSharp.PlayerData.getInstance().data.reduction;
        force = force * 2;
        return (int)force;
    }

    /// <summary>
    /// Per-attribute gain from data.level to data.level + 1; both level dictionaries are rebuilt
    /// from the config for every key.
    /// </summary>
    private Dictionary<string, int> getUpgradeProp()
    {
        Dictionary<string, int> dic = new Dictionary<string, int>();
        foreach (string itemStr in propStringList)
        {
            dic.Add(itemStr, getPropDic(data.level + 1)[itemStr] - getPropDic(data.level)[itemStr]);
        }
        return dic;
    }

    /// <summary>
    /// Builds all seven keys for the level, so later lookups by any propStringList key always find
    /// an entry.
    /// </summary>
    private Dictionary<string, int> getPropDic(int lvl)
    {
        Dictionary<string, int> dic = new Dictionary<string, int>();
        int temp;
        foreach (string itemStr in propStringList)
        {
            temp = AssemblyCSharp.JsonUtil.getInt(SoulWeaponSkillUtil.getConfig(), "attr." + lvl + "." + itemStr);
            dic.Add(itemStr, temp);
        }
        return dic;
    }

    /// <summary>
    /// need = true gives localized names and uncoloured values; need = false gives a green block
    /// with "+" before each value. The trailing "[-]" closes the colour tag.
    /// </summary>
    private string getPropText(Dictionary<string, int> propList,bool need = true)
    {
        return LanUtil.StringProfile(
            need ? "" : "[00ff00]",
            propText(2, need),propList["health"].ToString(),"\n",
            propText(3, need),propList["attack"].ToString(), "\n",
            propText(4, need),propList["defence"].ToString(), "\n",
            propText(5, need),propList["crit"].ToString(), "\n",
            propText(6, need),propList["toughness"].ToString(), "\n",
            propText(7, need),propList["hit"].ToString(), "\n",
            propText(8, need),propList["dodge"].ToString(),
            "[-]");
    }

    /// <summary>
    /// Name keys are "10490" + index, so indices 2–8 give keys 104902–104908, in the same order as
    /// the lines above.
    /// </summary>
    private string propText(int index,bool need)
    {
        return need ? LanUtil.getValue("10490" + index) : "+";
    }

    internal void rUpgrade()
    {

    }
}
