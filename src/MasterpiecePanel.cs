/*
 * Builds and refreshes the panel that levels up one act (ProtoFairyAct). Start creates every
 * widget once, setData fills them from the act and the MasterpieceUtil config, and the upgrade
 * button sends "sUpgradeMasterpiece". setData stores the act that getLackByGold, getCurrPropDic
 * and getUpgradeProp read, so none of them can run before the first setData. Stats come from the
 * config keys "attr.<stat>.<lvl>" plus a drug bonus scaled by MasterpieceWindow.data.drug_used,
 * and getForce derives the power number from those stats. lastLvl keeps the previous level so the
 * star effect plays only when an upgrade raises it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using AssemblyCSharp;
using Proto;

public class MasterpiecePanel : MonoBehaviour {

	/// <summary>
	/// Loaded from the config key "max_lvl" at the end of Start. setData compares act.lvl against
	/// it, so Start must have run before setData.
	/// </summary>
	public static int MAX_LVL;
	/// <summary>
	/// The atlas backgrounds that OnDestroy calls Clean on.
	/// </summary>
	List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg> ();
	private Dictionary<string, object> config;
	private UILabel lblForce;
	private UILabel lblProp, lblNextProp;
	private UILabel lblCost;
	private UILabel lblContinuousClick;
	private MoneyLabel moneyLabel,moneyLabel2;
	private Button btnUpgrade;
	private ProgressBar bar;
	private List<UISprite> starList = new List<UISprite> ();
	private List<UISprite> upArrowList = new List<UISprite>();

	private CheckBox autoUseBox;

	//protoFairy.Act
	private ProtoFairyAct act;
	private BoxCollider bc;
	/// <summary>
	/// The seven stat keys that every stat dictionary is built from. getPropText and getForce index
	/// these names directly, so each one must stay in the list.
	/// </summary>
	private List<string> propStringList = new List<string>(){"attack","health","defence","crit","hit","dodge","toughness"}; 
	private UIEffect starEffect;
	/// <summary>
	/// The level from the previous setData call, starting at 0. It lets the star effect fire only
	/// on a real level rise.
	/// </summary>
	private int lastLvl=0;
	void Start(){
		UIAtlasSimpleBg forceBg = UICreate.createUIAtlasSimpleBg (gameObject, UrlManager.ModuleAtlasPath ("artifact", "force", "uiatlas"), -53, -44);
		forceBg.depth = 2;
		cleanList.Add (forceBg);

		UISprite titlebg = UICreate.createUISprite (gameObject, "titleBg4", -1, -85);
		titlebg.SetDimensions (276, 34);
		titlebg.depth = 1;

		UIAtlasSimpleBg propbg =  UICreate.createUIAtlasSimpleBg (gameObject, UrlManager.ModuleAtlasPath ("artifact", "prop", "uiatlas"), 2, -84);
		propbg.depth = 2;
		cleanList.Add (propbg);
				
		lblContinuousClick = UICreate.createLabel (gameObject, LanUtil.getValue (110957), -114, -468);
		lblContinuousClick.effectStyle = UILabel.Effect.None;
		lblContinuousClick.depth = 2;

		lblCost=UICreate.createLabel(gameObject,"",-90,-325);
		lblCost.effectStyle=UILabel.Effect.None;
		lblCost.depth=2;

		// The collider makes the material cost text clickable, which opens the item detail.
		// setData sets its size and centre.
		bc= lblCost.gameObject.AddComponent<BoxCollider> ();
		UIEventListener.Get (bc.gameObject).onClick = ClickDetail;
		moneyLabel = UICreate.createMoneyLabel (gameObject, 0, -75, -349);
		moneyLabel.setDepth (2);
		moneyLabel.txtColor = "FFFFFF";
		// This label shows the gold shortfall. It is visible only while auto-buy is ticked (see
		// onBoxChange).
		moneyLabel2 = UICreate.createMoneyLabel (gameObject, 3, -62, -468);
		moneyLabel2.setDepth (2);
		moneyLabel2.gameObject.SetActive (false);
		moneyLabel2.txtColor = "FFFFFF";

		lblForce = UICreate.createLabel (gameObject, "", -17, -46);
		lblForce.fontSize = 28;
		lblForce.spacingX = 2;
		lblForce.applyGradient = true;
		lblForce.gradientTop = new Color32(240, 232, 85, 255);
		lblForce.gradientBottom = new Color32(218, 141, 30, 255);
		lblForce.name = "lblForce";
		lblForce.depth = 2;

		lblProp = UICreate.createLabel (gameObject, "", 0, 0);
		lblProp.effectStyle = UILabel.Effect.None;
		lblProp.alignment = NGUIText.Alignment.Left;
		lblProp.pivot = UIWidget.Pivot.TopLeft;
		lblProp.depth = 2;
		lblProp.name = "lblProp";

		lblNextProp=UICreate.createLabel(gameObject,"",45,-197);
		lblNextProp.effectStyle=UILabel.Effect.None;
		lblNextProp.depth=2;
		lblNextProp.name="lblNextProp";

		bar = UICreate.createProgressBar (gameObject);
		bar.setDepth (2);
		bar.setSize (245, 30);
		bar.setLocation (-123, -264);
		bar.styleName = "ProgressBarGreen";
		bar.showLeftRight = 0;
		bar.setText ("");

		btnUpgrade = UICreate.createButton (gameObject, LanUtil.getValue ("108406"), 5, -393, 125, 60, 24);
		btnUpgrade.name = "btnUpgrade";
		btnUpgrade.setDepth (2);
		btnUpgrade.onClick = upgrade;
		btnUpgrade.isCanContinueClick = true;

		autoUseBox = UICreate.createCheckBox (gameObject, LanUtil.getValue ("100575"), -100, -441);
		autoUseBox.setLabelColor (Color.white);
		autoUseBox.name = "autoUseBox";
		autoUseBox.onStateChange=onBoxChange;

		// Ten stars, one for each level within a block of ten, placed 27 px apart starting at x =
		// -123.
		for (int i = 0; i < 10; i++) {
			UISprite star = UICreate.createUISprite (gameObject, "petSoulStar0", 0, 0);
			star.transform.localPosition = new Vector3 (-123+i*27, -297, 0);
			star.SetDimensions (28, 28);
			star.depth = 3;
			star.name = "star"+i;
			starList.Add (star);
		}

		// Seven arrows, one for each of the seven stat lines, each stepped 20.33 px lower than the
		// last. They start hidden, and setArrowsVisible shows them only below max level.
		for (int i = 0; i < 7; i++) {
			UISprite upArrow = UICreate.createUISprite(gameObject,"up_arrow",22,-115-i*20.33f);
			upArrow.depth=3;
			upArrow.gameObject.SetActive(false);
			upArrow.SetDimensions(18,18);
			upArrowList.Add(upArrow);
		}
		MAX_LVL = JsonUtil.getInt (MasterpieceUtil.getConfig (), "max_lvl");
		starEffect = UICreate.createEffect (gameObject, UrlManager.ModelPath ("GUI_starMove", "effects/talismanEffect"), 0, 0, 0);
		starEffect.gameObject.SetActive (false);
	}

	/// <summary>
	/// Swaps the gold-shortfall label with the continuous-click hint, so exactly one of the two
	/// shows.
	/// </summary>
	void onBoxChange(bool state){
		moneyLabel2.gameObject.SetActive (state);
		lblContinuousClick.gameObject.SetActive(!state);
	}

	void upgrade(GameObject go){
		// While the prompt is open nothing is sent; accepting it sends the request with auto-buy on.
		if (getLackByGold () > 0 && !autoUseBox.Selected) {
			// The "masterpiece" entry in tipsDic2 turns the popup off. When it is true, the
			// request goes out right away with the box's current state, so auto-buy stays off.
			bool isNoTips = false;
			NoMoreTipsWindow.tipsDic2.TryGetValue ("masterpiece", out isNoTips);
			if (!isNoTips) {
				NoMoreTipsWindow.boxShow = true;
				NoMoreTipsWindow.showPopup ("masterpiece", string.Format (LanUtil.getValue (110958), getLackByGold ()), autoAndUpgrade, null, LanUtil.getValue (107426), LanUtil.getValue (107427));
				return;
			}
		}
		Upgrade ();
	}

	/// <summary>
	/// Ticks the box before Upgrade, so the request carries autoBuy = true and the box stays ticked
	/// for later clicks.
	/// </summary>
	void autoAndUpgrade(){
		autoUseBox.Selected = true;
		Upgrade ();
	}

	/// <summary>
	/// 请求进阶
	/// </summary>
	void Upgrade(){
		// MasterpieceProxy.sUpgradeMasterpiece unboxes "id" as int and "autoBuy" as bool, so these
		// value types must not change.
		Hashtable sendObj=new Hashtable();
		sendObj["id"]=1;
		sendObj["autoBuy"]=autoUseBox.Selected;
		AppFacade.getInstance().SendNotification("sUpgradeMasterpiece",sendObj);
	}

	public void ClickDetail(GameObject go)
	{
		ToolVO vo = new ToolVO ();
		vo = MoreUtil.PackVo ("201300013");
		vo.packType = (int)PackIndex.Material;
		ItemDetailUtil.openDetail (WindowManager._WINDOW_ID.PROP_DETAIL, vo);
	}
	
	void OnDestroy(){
		foreach (var item in cleanList) {
			item.Clean();
		}
		cleanList.Clear ();
	}


	/// <summary>
	/// 获取差的元宝
	/// </summary>
	/// <returns>The lack by gold.</returns>
	long getLackByGold(){
		// Adds up the gold needed to cover the shortfall for the current level. Example: needing 5
		// items and holding 3 leaves 2 short; at goldPrice 10 that is 20 gold. Needing 2500 copper
		// and holding 1000 leaves 1500 short, which is ceil(1.5) = 2 gold. The total is 22.
		var needCost = JsonUtil.getInt (MasterpieceUtil.getConfig (), "cost." + act.lvl + ".201300013");
		var myCost = PackListUtil.getInstance ().getVoInBag ("201300013").counts;
		var lackCost = needCost > myCost ? (needCost - myCost) : 0;

		var costCopper = JsonUtil.getInt (MasterpieceUtil.getConfig (), "cost." + act.lvl + ".money.3");
		// Bound and unbound copper both count toward the copper cost.
		var myCopper = PlayerData.getInstance ().data.moneyData.bind_coppper + PlayerData.getInstance ().data.moneyData.copper;
		var lackCopper = (costCopper > myCopper)?(costCopper - myCopper) : 0;
		// Each 1000 copper short costs one gold, rounded up, so a shortfall of 1 copper still
		// costs 1 gold.
		return (lackCost) * MoreUtil.PackVo ("201300013").goldPrice + Mathf.CeilToInt(lackCopper / 1000f);
	}

	/// <summary>
	/// isUpgrade enables the star fly effect; plain refreshes pass false.
	/// </summary>
	internal void setData (ProtoFairyAct act,bool isUpgrade=false) {
		this.act = act;
		if (act.lvl < MAX_LVL) {
			int needCost = JsonUtil.getInt (MasterpieceUtil.getConfig (), "cost." + act.lvl + ".201300013");
			lblCost.text = LanUtil.StringProfile (
				LanUtil.getValue (110391),
				ToolUtil.makeMaterialString ("201300013", needCost, lblCost).Replace ("563311", "ffffff"));
			bc.size = new Vector3 (80, 30);
			bc.center = new Vector3 (80, 0);
			
			int costCopper = JsonUtil.getInt (MasterpieceUtil.getConfig (), "cost." + act.lvl + ".money.3");
			moneyLabel.setText (MoneyConfig.makeMoneyString(costCopper, 4, true, "563311").Replace("563311","ffffff"));
			moneyLabel2.setText(MoneyConfig.makeLongMoneyString(getLackByGold(), 3, true).Replace("563311","ffffff"));

			// Progress is shown out of a fixed 1000.
			bar.setMax (1000);
			bar.setValue (act.process);
			bar.setText (act.process + "/" + 1000);
		} else {
			moneyLabel.gameObject.SetActive(false);
			moneyLabel2.gameObject.SetActive(false);
			lblCost.gameObject.SetActive(false);
			lblContinuousClick.text = LanUtil.getValue(110959);
			lblContinuousClick.fontSize = 30;
			lblContinuousClick.gameObject.SetActive (true);
			lblContinuousClick.transform.localPosition = new Vector3(-70,-398);
			btnUpgrade.gameObject.SetActive(false);
			autoUseBox.gameObject.SetActive(false);
			bar.setMax(1000);
			bar.setValue (1000);
			bar.setText (1000 + "/" + 1000);
		}


		// The level within its block of ten sets how many stars are lit. Example: level 23 lights
		// 3 stars, level 20 lights none below max, and at max all ten are lit.
		int remainder = act.lvl % 10;
		for (int i = 0; i < starList.Count; i++) {
			if(act.lvl<MAX_LVL){
				if (i < remainder) starList [i].spriteName = "petSoulStar3";
				else starList [i].spriteName = "petSoulStar0";
			}else{
				starList[i].spriteName = "petSoulStar3";
			}
		}
		// The effect starts on the star that was just lit. At level 23 that is index 2. At level
		// 20 or at max, remainder 0 is forced to 10, which picks index 9. The effect then tweens
		// to local (-675, -255) over 0.4 s, and disableStar hides it at 0.5 s.
		if (isUpgrade&&act.lvl>lastLvl) {
			if(act.lvl==MAX_LVL||remainder==0)
				remainder=10;
			starEffect.transform.localPosition = starList [remainder - 1].transform.localPosition;
			starEffect.gameObject.SetActive (true);
			iTween.MoveTo (starEffect.gameObject, iTween.Hash ("position", new Vector3 (-675, -255), "time", 0.4f, "islocal", true));
			Invoke ("disableStar", 0.5f);
		}
		lastLvl=act.lvl;
		if (act.lvl < MAX_LVL) {
			lblProp.text = getPropText (getCurrPropDic ());
			lblProp.transform.localPosition = new Vector3(6,-176);
			
			// The next-level column shows each stat's gain, drawn green and prefixed with "+".
			lblNextProp.text = getPropText(getUpgradeProp(),false);
			lblNextProp.transform.localPosition = new Vector3 (33, -176);
		} else {
			lblProp.text = getPropText (getCurrPropDic ());
			// At max level there is no next-level column, so the current stats move right to fill
			// the space.
			lblProp.transform.localPosition = new Vector3(44,-176);
			lblNextProp.text = "";
		}
		setArrowsVisible (act.lvl < MAX_LVL);
		// Power here includes the drug bonus, as in refreshProp.
		lblForce.text=getForce(getCurrPropDic()).ToString();
	}

	/// <summary>
	/// 获取当前属性值（加上丹药的增加）
	/// </summary>
	/// <returns>The curr property dic.</returns>
	private Dictionary<string,int> getCurrPropDic(){
		// Base stats for the level, plus drug_used times each drug_attr value. Example: base
		// attack 100, drug attack 5 and 4 drugs used give 120. Every drug_attr key must be one of
		// the seven stats, or the += throws KeyNotFoundException.
		Dictionary<string, int> tempDic = getPropDic (act.lvl);
		Dictionary<string, object> drugSet = JsonUtil.getMiniObject (MasterpieceUtil.getConfig (), "drug_attr") as Dictionary<string,object>;
		foreach (string key in drugSet.Keys.ToArray()) {
			tempDic [key] += MasterpieceWindow.data.drug_used * Convert.ToInt32 (drugSet [key]);
		}
		return tempDic;
	}

	/// <summary>
	/// Updates only the current stats and the power number. The next-level column and the stars
	/// stay as they are.
	/// </summary>
	internal void refreshProp(){
		lblProp.text = getPropText (getCurrPropDic ());
		lblForce.text=getForce(getCurrPropDic()).ToString();
	}

	void disableStar(){
		starEffect.gameObject.SetActive (false);
	}

	void setArrowsVisible(bool visible){
		foreach (var item in upArrowList) {
			item.gameObject.SetActive(visible);
		}
	}

	//计算战力
	int getForce(Dictionary<string, int> proDic){
		// Example with attack 100, defence 50, health 1000, hit 10, dodge 10, crit 20, toughness
		// 20, and damage and reduction both 0: 100 + 50 + 20 + 20 + 20 + 20 + 20 = 250, doubled to
		// 500. The int cast drops any fraction.
		double fightPower=0;
		fightPower +=  proDic["attack"] + proDic["defence"] + proDic["health"] / 50f  + proDic["hit"] * 2  + proDic["dodge"] * 2 + 
			proDic["crit"]  + proDic["toughness"] + proDic["attack"]*PlayerData.getInstance().data.damage + proDic["defence"]*2*PlayerData.getInstance().data.reduction;
		fightPower*=2;
		return (int)fightPower;
	}

	//获取当前阶进阶所需属性
	private Dictionary<string,int> getUpgradeProp(){
		// Each value is the config value at lvl+1 minus the value at lvl. setData calls this only
		// below max level, so lvl+1 always exists within the range.
		Dictionary<string,int> tempDic = new Dictionary<string, int> ();
		foreach(string key in propStringList){
			tempDic.Add (key, getPropDic ( act.lvl+1)[key] - getPropDic ( act.lvl)[key]);
		}
		return tempDic;
	}

	//获取当前阶属性
	private Dictionary<string,int> getPropDic(int lvl){
		// Reads "attr.<stat>.<lvl>" for each of the seven stats.
		Dictionary<string, int> tempDic = new Dictionary<string, int> ();
		foreach (string key in propStringList) {
			int value = JsonUtil.getInt (MasterpieceUtil.getConfig (), "attr." + key + "." + lvl);
			tempDic.Add (key,value);
		}
		return tempDic;
	}


	/// <summary>
	/// With need = true, each line gets a localized stat label. With need = false, each line gets
	/// "+" and the block is wrapped in NGUI green colour markup. The lines always run in the order
	/// health, attack, defence, crit, toughness, hit, dodge.
	/// </summary>
	private string getPropText(Dictionary<string,int> propList, bool need=true){
		return LanUtil.StringProfile (
			need?"":"[00ff00]",propText(2,need),propList["health"].ToString(),"\n",
			propText(3,need),propList["attack"].ToString(),"\n",
		    propText(4,need),propList["defence"].ToString(),"\n",
		    propText(5,need),propList["crit"].ToString(),"\n",
		    propText(6,need),propList["toughness"].ToString(),"\n",
		    propText(7,need),propList["hit"].ToString(),"\n",
		    propText(8,need),propList["dodge"].ToString(),"[-]");
	}

	/// <summary>
	/// Indexes 2 to 8 are appended to "10490" to form the language keys "104902" to "104908".
	/// </summary>
	private string propText(int index,bool need){
		return need?LanUtil.getValue ("10490"+index):"+";
	}



}
