/*
 * Builds the spoor upgrade panel in Start and fills it in setData from a server message: cost,
 * progress bar, ten level stars, current and next-level stats and a force value. Costs and stats
 * come from the spoor config keyed by the message's level, and levels at or above MAX_LVL switch
 * the panel to a max-level layout. The upgrade button sends "sUpgradeSpoor" with the auto-buy
 * state, after a prompt when gold would be needed. setData needs the widgets and MAX_LVL made in
 * Start, and getLackByGold needs the message stored by setData.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Proto;
using AssemblyCSharp;


public class SpoorPanel : MonoBehaviour
{
    List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();
    Dictionary<string, object> config;
    UILabel lblForce;
    UILabel lblProp;
    UILabel lblNextProp;
    UILabel lblCost;
    UILabel lblContinuousClick;
    MoneyLabel moneyLabel;
    MoneyLabel moneyLabel2;

    Button btnUpgrade;

    ProgressBar bar;

    List<UISprite> starList = new List<UISprite>();
    List<UISprite> upArrowList = new List<UISprite>();
    CheckBox autoUseBox;

    /// <summary>
    /// Last message passed to setData; getLackByGold and getUpgradeProp read its spoor_lv.
    /// </summary>
    Proto51403204 data;
    BoxCollider bc;

    List<string> propStringList = new List<string>{"attack", "health", "defence","crit", "hit", "dodge" ,"toughness","speed"};


    UIEffect starEffect;
    /// <summary>
    /// Set from the config in Start; SpoorModel reads it too, and it stays 0 until a panel has
    /// started.
    /// </summary>
    public static int MAX_LVL;
    /// <summary>
    /// Level from the previous setData, used to tell a real level rise from a repeated message.
    /// </summary>
    int lastLvl;
    
    // Use this for initialization
    void Start()
    {
        UIAtlasSimpleBg root = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("artifact", "force", "uiatlas"),
           -56, -43, 1, 1, 0);
        root.depth = 2;
        cleanList.Add(root);

        UISprite titleBg = UICreate.createUISprite(gameObject, "titleBg4",-22, -78);
        titleBg.SetDimensions(250, 34);
        titleBg.depth = 1;

        UIAtlasSimpleBg propBg = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("spoor", "prop", "uiatlas"),
            -11, -78, 1, 1, 0);
        propBg.depth = 2;
        cleanList.Add(propBg);

        lblContinuousClick = UICreate.createLabel(gameObject, LanUtil.getValue(110957), -114, -475, 100, 30, 20);
        lblContinuousClick.effectStyle = UILabel.Effect.None;
        lblContinuousClick.depth = 2;

        lblCost = UICreate.createLabel(gameObject, "", -90, -325, 100, 30, 20);
        lblCost.effectStyle = UILabel.Effect.None;
        lblCost.depth = 2;
        bc = lblCost.gameObject.AddComponent<BoxCollider>();
        UIEventListener.Get(bc.gameObject).onClick = ClickDetail;

        moneyLabel = UICreate.createMoneyLabel(gameObject, 0, -75, -349);
        moneyLabel.setDepth(2);
        moneyLabel.txtColor = "ffffff";

        // Gold shortfall label, shown in place of lblContinuousClick only while auto-buy is
        // checked.
        moneyLabel2 = UICreate.createMoneyLabel(gameObject, 3, -62, -475);
        moneyLabel2.setDepth(2);
        moneyLabel2.gameObject.SetActive(false);
        moneyLabel2.txtColor = "ffffff";


        lblForce = UICreate.createLabel(gameObject, "", -17, -45, 100, 30, 20);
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

        lblNextProp = UICreate.createLabel(gameObject, "", 45, -197, 100, 30, 20);
        lblNextProp.effectStyle = UILabel.Effect.None;
        lblNextProp.depth = 2;
        lblNextProp.name = "lblNextProp";

        bar = UICreate.createProgressBar(gameObject);
        bar.setDepth(2);
        bar.setSize(268, 30);
        bar.setLocation(-136, -263);
        bar.styleName = "ProgressBarGreen";
        bar.showLeftRight = 0;
        bar.setText("");

        btnUpgrade = UICreate.createButton(gameObject, LanUtil.getValue("108406"), -4, -402, 125, 60, 24);
        btnUpgrade.name = "btnUpgrade";
        btnUpgrade.setDepth(2);
        btnUpgrade.onClick = upgrade;
        btnUpgrade.isCanContinueClick = true;
        autoUseBox = UICreate.createCheckBox(gameObject, LanUtil.getValue("100575"), -100, -448);
        autoUseBox.name = "autoUseBox";
        autoUseBox.setLabelColor(Color.white);
        autoUseBox.onStateChange = onBoxChange;

        // Ten stars 27 units apart; setData lights spoor_lv % 10 of them.
        for (int i = 0; i < 10; i++)
        {
            UISprite star = UICreate.createUISprite(gameObject, "petSoulStar0");
            star.transform.localPosition = new Vector3(-123 + i * 27, -295);
            star.SetDimensions(28, 28);
            star.depth = 3;
            star.name = "star" + i;
            starList.Add(star);
        }

        // Seven up arrows about 20.33 units apart, one beside each of the seven rows in
        // lblNextProp; setData shows them only below MAX_LVL.
        for (var jj = 0; jj < 7; jj++)
        {
            UISprite up = UICreate.createUISprite(gameObject, "up_arrow", 20, -115f - jj * 20.33f);
            up.depth = 3;
            up.gameObject.SetActive(false);
            up.SetDimensions(18, 18);
            upArrowList.Add(up);
        }

        MAX_LVL = JsonUtil.getInt (SpoorUtil.getConfig (), "max_lvl");

        starEffect = UICreate.createEffect(gameObject, UrlManager.ModelPath("GUI_starMove", "effects/talismanEffect"),0, 0);
        starEffect.gameObject.SetActive(false);
    }

    void onBoxChange(bool state)
    {
        // Auto-buy on shows the gold shortfall label; auto-buy off shows the continuous-click
        // hint.
        moneyLabel2.gameObject.SetActive(state);
        lblContinuousClick.gameObject.SetActive(!state);
    }

    void upgrade(GameObject go)
    {
        // The prompt appears only when gold would be needed, auto-buy is off and the "spoor" entry
        // in tipsDic2 is missing or false; otherwise the request goes out at once with the
        // checkbox state as it is.
        if (getLackByGold() > 0 && !autoUseBox.Selected)
        {
            bool show = false;
            if (!NoMoreTipsWindow.tipsDic2.TryGetValue("spoor", out show) || !show)
            {

            NoMoreTipsWindow.boxShow = true;
            NoMoreTipsWindow.showPopup("spoor", string.Format(LanUtil.getValue(110958), getLackByGold()), autoAndUpgrade, null, LanUtil.getValue(107426), LanUtil.getValue(107427));
            return;
            }
        }
        // While the prompt is open nothing is sent; accepting it in autoAndUpgrade sends the
        // request with auto-buy on.
        Upgrade();
    }

    void autoAndUpgrade()
    {
        // Accepting the prompt turns auto-buy on, so this and later requests carry true.
        autoUseBox.Selected = true;
        Upgrade();
    }

    void Upgrade()
    {
        AppFacade.getInstance().SendNotification("sUpgradeSpoor", autoUseBox.Selected);
    }

    public void ClickDetail(GameObject go)
    {
        ToolVO Vo = new ToolVO();
        // Shows details of material 201300017, the item each upgrade consumes, as a material-pack
        // item.
        Vo = MoreUtil.PackVo("201300017");
        Vo.packType = (int)PackIndex.Material;
        ItemDetailUtil.openDetail(WindowManager._WINDOW_ID.PROP_DETAIL, Vo);
    }

    void OnDestroy()
    {
        foreach (UIAtlasSimpleBg sp in cleanList)
        {
            sp.Clean();
        }
        cleanList.Clear();
    }

    /// <summary>
    /// Each missing item costs its goldPrice, and missing money (bound plus unbound copper) costs 1
    /// gold per 1000, rounded up. Example: need 5 items, hold 2, price 10 gives 30; need 12500
    /// money, hold 10000 gives ceil(2.5) = 3; total 33.
    /// </summary>
    long getLackByGold()
    {
        int itemLoss = JsonUtil.getInt(SpoorUtil.getConfig(),"spoor_property.cost." + data.spoor_lv + ".item.1");
        int holdItem = PackListUtil.getInstance().getVoInBag("201300017").counts;
        int lackItem = itemLoss - holdItem > 0 ? itemLoss - holdItem :0;
        int moneyLoss = JsonUtil.getInt(SpoorUtil.getConfig(),"spoor_property.cost." + data.spoor_lv + ".money.3");
        long holdMoney =  PlayerData.getInstance().data.moneyData.bind_coppper + PlayerData.getInstance().data.moneyData.copper;
        long lackMoney = moneyLoss - holdMoney > 0 ? moneyLoss - holdMoney : 0;
        return lackItem * MoreUtil.PackVo("201300017").goldPrice + Mathf.CeilToInt(lackMoney / 1000f);
    }

    /// <summary>
    /// Refreshes the whole panel from a server message; with isUpgrade set and the level risen, the
    /// star animation also plays.
    /// </summary>
    internal void setData(Proto51403204 msg, bool isUpgrade = false)
    {
        data = msg;
        if (msg.spoor_lv < MAX_LVL) {
            int itemLoss = JsonUtil.getInt (SpoorUtil.getConfig (), "spoor_property.cost." + msg.spoor_lv + ".item.1");
            // The colour code 563311 in the generated text is replaced by ffffff, matching the
            // white txtColor of the money labels.
            lblCost.text = LanUtil.StringProfile (LanUtil.getValue (110391), ToolUtil.makeMaterialString ("201300017", itemLoss, lblCost, 2).Replace ("563311", "ffffff"));
            bc.size = new Vector3 (80, 30);
            bc.center = new Vector3 (80, 0);
            int moneyLoss = JsonUtil.getInt (SpoorUtil.getConfig (), "spoor_property.cost." + msg.spoor_lv + ".money.3");
            moneyLabel.setText (MoneyConfig.makeMoneyString (moneyLoss, 4).Replace ("563311", "ffffff"));
            moneyLabel2.setText (MoneyConfig.makeLongMoneyString (getLackByGold (),3).Replace ("563311", "ffffff"));

            //经验
            bar.setMax (msg.progress_upper);
            bar.setValue (msg.spoor_progress);
            // Progress shows up to two decimals: 12.5 of 100 reads "12.5/100", and 12 reads
            // "12/100".
            bar.setText (msg.spoor_progress.ToString ("0.##") + "/" + msg.progress_upper);

        } else {
            moneyLabel.gameObject.SetActive (false);
            moneyLabel2.gameObject.SetActive (false);
            lblCost.gameObject.SetActive (false);
            
            // At max level the continuous-click label is reused for the max-level text, the
            // upgrade controls are hidden and the bar is drawn full.
            lblContinuousClick.text = LanUtil.getValue(110959);
            lblContinuousClick.fontSize = 30;
            lblContinuousClick.gameObject.SetActive (true);
            lblContinuousClick.transform.localPosition = new Vector3(-70, -398);;
            btnUpgrade.gameObject.SetActive (false);
            autoUseBox.gameObject.SetActive (false);
            bar.setMax (msg.progress_upper);
            bar.setValue (msg.progress_upper);
            bar.setText (msg.progress_upper +"/"+ msg.progress_upper);
        }
            


        //等级
        int lvl = msg.spoor_lv %10;
        // Below MAX_LVL the first spoor_lv % 10 stars are lit (23 lights 3); at MAX_LVL all ten
        // are lit.
        for (int i = 0; i < starList.Count; i++)
        {
            if (msg.spoor_lv < MAX_LVL) {
                if (i < lvl)
                    starList [i].spriteName = "petSoulStar3";
                else
                    starList [i].spriteName = "petSoulStar0";
            } else {
                starList [i].spriteName = "petSoulStar3";
            }
        }
        if (isUpgrade && (msg.spoor_lv > lastLvl))
        {
            // A remainder of 0 means the level just reached a multiple of ten, e.g. 29 to 30, so
            // the effect starts from the tenth star, as it does at MAX_LVL.
            if (msg.spoor_lv == MAX_LVL || lvl == 0)
                lvl = 10;
            starEffect.transform.localPosition = starList [lvl - 1].transform.localPosition;
            starEffect.gameObject.SetActive (true);
            // The effect flies to a fixed local point over 0.4 seconds, and disableStar hides it
            // at 0.5 seconds.
            iTween.MoveTo (starEffect.gameObject, iTween.Hash ("position", new Vector3 (-675, -255, 0), "time", 0.4f, "islocal", true));
            Invoke ("disableStar", 0.5f);
        }
        lastLvl = msg.spoor_lv;

        //属性
        if (msg.spoor_lv < MAX_LVL) {
            lblProp.text = getPropText (getPropDic (msg.spoor_lv));
            lblProp.transform.localPosition = new Vector3 (-10,-178);
            // The next-level row shows per-stat gains in green, with "+" in place of each stat
            // name.
            lblNextProp.text = getPropText (getUpgradeProp (), false);
            lblNextProp.transform.localPosition = new Vector3 (33,-178);
        } else {
            lblProp.text = getPropText (getPropDic (msg.spoor_lv));
            lblProp.transform.localPosition = new Vector3 (44,-178);
            lblNextProp.text = "";
        }
        
        //战斗力
        setArrowsVisible (msg.spoor_lv < MAX_LVL);
        lblForce.text = getForce(getPropDic(msg.spoor_lv)).ToString();
    }

    void disableStar()
    {
        starEffect.gameObject.SetActive(false);
    }

    void setArrowsVisible(bool visible)
    {
        foreach (UISprite jj in upArrowList)
        {
            jj.gameObject.SetActive(visible);
        }

    }

    /// <summary>
    /// Sums attack + defence + health/50 + 2*hit + 2*dodge + crit + toughness + attack*damage +
    /// 2*defence*reduction, doubles it and truncates. Example: attack 100, defence 50, health 1000,
    /// others 0, damage 0.1, reduction 0.2 gives 200, then 400.
    /// </summary>
    int getForce(Dictionary<string, int> proDic)
    {
        double ratio = 0;
        ratio += (proDic["attack"] + proDic["defence"] + proDic["health"] / 50.0f + proDic["hit"] * 2 + proDic["dodge"] *2 + proDic["crit"] + proDic["toughness"] + proDic["attack"] * PlayerData.getInstance().data.damage + proDic["defence"] * 2 * PlayerData.getInstance().data.reduction);
        ratio *= 2;
        return (int)ratio;
    }

    Dictionary<string,int> getUpgradeProp()
    {
        Dictionary<string,int> diff = new Dictionary<string, int>();
        foreach (string str in propStringList)
        {
            diff.Add(str, getPropDic(data.spoor_lv + 1)[str] - getPropDic(data.spoor_lv)[str]);
        }
        return diff;
    }

    Dictionary<string, int> getPropDic(int lvl)
    {
        Dictionary<string,int> dic = new Dictionary<string, int>();
        foreach (string str in propStringList)
        {
            // Each stat comes from spoor_property.attr.<stat>.<level>; every name in
            // propStringList is added, so callers can index any of them.
            int value = JsonUtil.getInt(SpoorUtil.getConfig(), "spoor_property.attr." + str +"." + lvl);
            dic.Add(str,value);
        }
        return dic;
    }

    string getPropText(Dictionary<string,int> propList, bool need = true)
    {
        // Seven rows in fixed order: health, attack, defence, crit, toughness, hit, dodge. With
        // need false, the text opens with the green [00ff00] code, and the trailing [-] closes it.
        return LanUtil.StringProfile(
            need?"" : "[00ff00]",
            propText(2, need), propList["health"].ToString().ToString(), "\n"
            , propText(3, need), propList["attack"].ToString(), "\n"
            , propText(4, need), propList["defence"].ToString(), "\n"
            , propText(5, need), propList["crit"].ToString(), "\n"
            , propText(6, need), propList["toughness"].ToString(), "\n"
            , propText(7, need), propList["hit"].ToString(), "\n"
            , propText(8, need), propList["dodge"].ToString(),"[-]"
        );
    }

    string propText(int index, bool need)
    {
        // The key is built by concatenation, so index 3 gives "104903"; without need, each label
        // is just "+".
        return need ? LanUtil.getValue("10490" + index) : "+";
    }
}
