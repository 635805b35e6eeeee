/*
 * Shows the selected soul skill and drives its upgrades. Start builds every label, bar, arrow and
 * button once and reads MAX_LVL from config. setData then fills those widgets from a ProtoFairyAct
 * whenever a skill is selected or an upgrade result is applied. Costs, attributes and shortfalls
 * are all read from the masterpiece config by skill id and level minus one, so level 1 uses entry
 * 0. Pressing upgrade may first show a no-more-tips confirmation, then sends an sMasterpieceSoul
 * notification with the id and the auto-buy flag. setData must run after Start, since it writes to
 * the widgets Start creates.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using Proto;
using UnityEngine;
using AssemblyCSharp;

public class MasterpieceSoulPropPanel : MonoBehaviour {

	/// <summary>
	/// Highest skill level, read from config at the end of Start. Because it is static,
	/// MasterpieceSoulSkill also reads it to hide tip badges on maxed skills, and it stays 0 until
	/// a panel has started.
	/// </summary>
	public static int MAX_LVL;
	/// <summary>
	/// Atlas backgrounds that OnDestroy calls Clean on.
	/// </summary>
	private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();
	
	private Dictionary<string,object> config;
	
	private UILabel lblForce;
	
	private UILabel lblProp;

	private UILabel lblNextProp;
	
	private UILabel lblCost;
	
	private UILabel lblLvl;
	
	private UILabel lblSkillTips;
	
	private UILabel lblFullLevel;

	private UILabel lblContinuousClick;
	
	private MoneyLabel moneyLabel;
	
	private MoneyLabel moneyLabel2;

	private UIAtlasSimpleBg skillName;
	
	private Button btnUpgrade;
	
	private ProgressBar bar;

	private List<UISprite> upArrowList = new List<UISprite>();
	
	private CheckBox autoUseBox;
	
	/// <summary>
	/// Skill currently shown, set by setData; the cost, attribute and upgrade methods read it, so
	/// none of them may run before the first setData.
	/// </summary>
	private ProtoFairyAct act;
	
	private int lastLvl;
	
	private BoxCollider bc;

	/// <summary>
	/// Keys looked up under skill.{id}.attr.{lvl-1}; every dictionary built from this list holds
	/// all seven, which getForce and getPropText rely on when indexing by name.
	/// </summary>
	private List<string> propStringList = new List<string>{
		"attack", "health", "defence", "crit", "hit", "dodge", 
		"toughness"
	};

	// Use this for initialization
	void Start () {
		skillName = UICreate.createUIAtlasSimpleBg(gameObject,UrlManager.ModuleAtlasPath("masterpiece","syzh_name","uiatlas"),26,-37,1,1,0);
		skillName.depth = 3;
		
		UIAtlasSimpleBg bg = UICreate.createUIAtlasSimpleBg(gameObject,UrlManager.ModuleAtlasPath("artifact","prop","uiatlas"),24,-70,1,1,0);
		bg.depth = 4;
		cleanList.Add(bg);
		
		UISprite sp = UICreate.createUISprite(bg.gameObject, "titleBg4",-20,0);
		sp.depth = 2;
		sp.SetDimensions(250,32);
		
		UIAtlasSimpleBg bg2 = UICreate.createUIAtlasSimpleBg(gameObject,UrlManager.ModuleAtlasPath("masterpiece","fbjn","uiatlas"),24,-180,1,1,0);
		bg2.depth = 4;
		cleanList.Add(bg2);
		
		sp = UICreate.createUISprite(bg2.gameObject, "titleBg4",-20,0);
		sp.depth = 2;
		sp.SetDimensions(250,32);
		
		lblLvl = UICreate.createLabel(gameObject,"LV:0",104,-42,100,30,20);
		lblLvl.effectStyle = UILabel.Effect.None;
		lblLvl.depth = 4;

		lblCost = UICreate.createLabel(gameObject,"",-50,-337,100,30,20);
		lblCost.effectStyle = UILabel.Effect.None;
		lblCost.depth = 2;

		// Clicking the cost label opens the item detail; setData sizes and offsets this collider.
		bc = lblCost.gameObject.AddComponent<BoxCollider>();
		UIEventListener.Get(bc.gameObject).onClick = ClickDetail;

		moneyLabel = UICreate.createMoneyLabel(gameObject,0,-25,-363,-0.01f);
		moneyLabel.txtColor = "FFFFFF";
		moneyLabel.setDepth(2);

		// Shows the gold needed to cover shortfalls and stays hidden until the auto-buy box is
		// ticked.
		moneyLabel2 = UICreate.createMoneyLabel(gameObject,3,-25,-484,-0.01f);
		moneyLabel2.txtColor = "FFFFFF";
		moneyLabel2.setDepth(2);
		moneyLabel2.gameObject.SetActive(false);

		lblFullLevel = UICreate.createLabel(gameObject,LanUtil.getValue(110957),-80,-484,100,30,20);
		lblFullLevel.effectStyle = UILabel.Effect.None;
		lblFullLevel.depth = 2;

		lblForce = UICreate.createLabel(gameObject,"",-690,-46,100,30,20);
		lblForce.fontSize = 25;
		lblForce.spacingX = 2;
		lblForce.applyGradient = true;
		lblForce.effectStyle = UILabel.Effect.Shadow;
		lblForce.gradientTop =new Color32(240,232,85,255);
		lblForce.gradientBottom =new Color32(255,151,0,255);
		lblForce.name = "lblForce";
		lblForce.depth = 2;

		lblProp = UICreate.createLabel(gameObject,"",0,0,100,30,20);		
		lblProp.effectStyle = UILabel.Effect.None;
		lblProp.alignment = NGUIText.Alignment.Left;
		lblProp.depth = 2;
		lblProp.name = "lblProp";
		lblProp.pivot = UIWidget.Pivot.TopRight;

		lblContinuousClick = UICreate.createLabel(gameObject,LanUtil.getValue(110957),-80,-484,100,30,20);
		lblContinuousClick.depth = 2;

		lblNextProp = UICreate.createLabel(gameObject,"",45,-197,100,30,20);
		lblNextProp.effectStyle = UILabel.Effect.None;
		lblNextProp.depth = 2;
		lblNextProp.name = "lblNextProp";
		lblNextProp.pivot = UIWidget.Pivot.TopLeft;

		bar = UICreate.createProgressBar(gameObject);
		bar.setDepth(2);
		bar.setSize(270,25);
		bar.setLocation(-110,-310);
		bar.styleName = "ProgressBarGreen";
		bar.showLeftRight = 0;
		bar.setText("");
		

		btnUpgrade = UICreate.createButton(gameObject,LanUtil.getValue("108406"),29,-413,125,60,24);
		btnUpgrade.name = "btnUpgrade";
		btnUpgrade.setDepth(2);
		btnUpgrade.onClick = upgrade;
		// Holding the button repeats upgrade; setData stops the repeating once max level is
		// reached.
		btnUpgrade.isCanContinueClick = true;

		autoUseBox = UICreate.createCheckBox(gameObject,LanUtil.getValue("100575"),-80,-458);
		autoUseBox.name = "autoUseBox";
		autoUseBox.setLabelColor(Color.white);
		autoUseBox.onStateChange = onBoxChange;

		lblSkillTips = UICreate.createLabel(gameObject,"",-111,-205,100,30,20);
		lblSkillTips.effectStyle = UILabel.Effect.None;
		lblSkillTips.depth = 2;
		lblSkillTips.fontSize = 18;
		lblSkillTips.spacingY = 5;
		lblSkillTips.pivot = UIWidget.Pivot.TopLeft;
		lblSkillTips.transform.localPosition = new Vector3(-111,-205);
		lblSkillTips.overflowMethod = UILabel.Overflow.ClampContent;
		lblSkillTips.SetDimensions(282,140);
		
		
		
		// Three arrows stacked about 20 units apart; setArrowsVisible shows one per non-zero
		// current attribute.
		for(int i=0;i<3;i++){
			UISprite arrow = UICreate.createUISprite(gameObject,"up_arrow",22,-107-i*20.33f);
			arrow.depth = 3;
			arrow.gameObject.SetActive(false);
			arrow.SetDimensions(18,18);
			upArrowList.Add(arrow);
		}
		
		MAX_LVL = JsonUtil.getInt(MasterpieceUtil.getConfig(),"max_skill_lvl");
		
	}
	//连续购买
	void onBoxChange(bool state){
		// Ticked shows the gold shortfall; unticked shows the continuous-click label in its place.
		moneyLabel2.gameObject.SetActive(state);
		lblContinuousClick.gameObject.SetActive(!state);
	}
	void upgrade(GameObject go){
		// act.id%10-1 picks the config slot, e.g. id 23 gives skill_id.2.0, the unlock level of
		// the third skill; the popup is only considered once the current artifact level reaches
		// it.
		int maxNum = JsonUtil.getInt(MasterpieceUtil.getConfig(),"skill_id."+(act.id%10-1)+".0");
		// The confirmation popup only opens when resources are short, auto-buy is off and the
		// no-more-tips flag is unset; otherwise the request below is sent directly.
		if(getLackByGold()>0&&!autoUseBox.Selected&&MasterpieceWindow.currAct.lvl>=maxNum){
			bool note = false;
			// A missing key and a false value both count as tips not yet suppressed; confirming
			// runs autoAndUpgrade, and cancelling does nothing.
			if(!NoMoreTipsWindow.tipsDic2.TryGetValue("materpieceSoul", out note)||!note){
				NoMoreTipsWindow.boxShow = true;
				NoMoreTipsWindow.showPopup("materpieceSoul",string.Format(LanUtil.getValue(110958),getLackByGold()),autoAndUpgrade,null, LanUtil.getValue(107426),LanUtil.getValue(107427));
				return;
			}
		}
		Upgrade();
	}
	void autoAndUpgrade(){
		// Ticking the box first makes the request below carry autoBuy true.
		autoUseBox.Selected = true;
		Upgrade();
	}
	void Upgrade(){
		// When MasterpieceSoulWindow.rUpgrade applies a result it calls setData with isUpgrade
		// true, which leaves the box as it is between repeated clicks.
		Hashtable table = new Hashtable();
		table["id"] = act.id;
		table["autoBuy"] = autoUseBox.Selected;
		AppFacade.getInstance().SendNotification("sMasterpieceSoul",table);
	}
	
	public void ClickDetail(GameObject go){
		ToolVO vo = new ToolVO();
		vo = MoreUtil.PackVo("201300020");
		vo.packType = (int)PackType.Soul_piece_use;
		ItemDetailUtil.openDetail(ItemDetailType.Materpiece_Show, vo);
	}

	void OnDestroy () {
		foreach(UIAtlasSimpleBg bg in cleanList){
			bg.Clean();
		}
		cleanList.Clear();
	}

	/// <summary>
	/// Gold needed to cover both shortfalls for the next upgrade: missing items at their gold
	/// price, plus missing coin at one gold per 1000, rounded up. E.g. a cost of 5 items owning 2
	/// at price 10 gives 30; a cost of 2500 coin holding 1000 leaves 1500, ceil(1.5)=2, so 32.
	/// </summary>
	long getLackByGold(){
		int number =  JsonUtil.getInt(MasterpieceUtil.getConfig(),"skill."+act.id+".cost."+(act.lvl-1)+".0");
		int own = PackListUtil.getInstance().getVoInBag("201300020").counts;
		int lack = (number>own)?(number-own):0;
		int money =  JsonUtil.getInt(MasterpieceUtil.getConfig(),"skill."+act.id+".cost."+(act.lvl-1)+".1");  ;
		// Bound and unbound coin count together toward the coin cost.
		long haveMoney = PlayerData.getInstance().data.moneyData.bind_coppper+PlayerData.getInstance().data.moneyData.copper;
		long lackMoney = (money>haveMoney)?(money-haveMoney):0;
		return lack*MoreUtil.PackVo("201300020").goldPrice+ Mathf.CeilToInt(lackMoney/1000f);
	}
	
	/// <summary>
	/// isUpgrade is false when a skill is selected, which resets auto-buy to off; it is true when
	/// an upgrade result is applied.
	/// </summary>
	internal void setData(ProtoFairyAct act,bool isUpgrade = false) {
		this.act = act;
		
		
		
		// Below MAX_LVL the cost, bar and upgrade controls show; at MAX_LVL they are hidden,
		// continuous clicking stops and the bar is drawn full.
		if(act.lvl<MAX_LVL){
			int money1 =  JsonUtil.getInt(MasterpieceUtil.getConfig(),"skill."+act.id+".cost."+(act.lvl-1)+".0");
			// The helpers colour their output 563311; the Replace turns that into ffffff to match
			// the white labels set in Start.
			lblCost.text = LanUtil.StringProfile(LanUtil.getValue(110391),ToolUtil.makeMaterialString("201300020",money1,lblCost,2,true).Replace("563311","ffffff"));
			// Moves the click area 80 units right of the label's centre.
			bc.size = new Vector3 (80, 30);
			bc.center = new Vector3 (80,0);
			int money =  JsonUtil.getInt(MasterpieceUtil.getConfig(),"skill."+act.id+".cost."+(act.lvl-1)+".1");
			moneyLabel.setText(MoneyConfig.makeMoneyString(money,4,true,"563311").Replace("563311","ffffff"));
			moneyLabel2.setText(MoneyConfig.makeLongMoneyString(getLackByGold(),3,true).Replace("563311","ffffff"));
			// Progress runs against a fixed 1000, e.g. process 250 shows 250/1000.
			bar.setMax(1000);
			bar.setValue(act.process);
			bar.setText(act.process+"/"+1000);
			moneyLabel.gameObject.SetActive(true);
			lblCost.gameObject.SetActive(true);
			btnUpgrade.gameObject.SetActive(true);
			autoUseBox.gameObject.SetActive(true);
			lblFullLevel.gameObject.SetActive(false);
			// An upgrade result keeps the tick, so held clicks keep auto-buying.
			if(!isUpgrade){
				lblContinuousClick.gameObject.SetActive(true);
				autoUseBox.Selected = false;
			}
		}else{
			moneyLabel.gameObject.SetActive(false);
			moneyLabel2.gameObject.SetActive(false);
			lblCost.gameObject.SetActive(false);
			btnUpgrade.gameObject.SetActive(false);
			btnUpgrade.StopContinueClick();
			autoUseBox.gameObject.SetActive(false);
			lblContinuousClick.gameObject.SetActive(false);
			lblFullLevel.text = LanUtil.getValue(110959);
			lblFullLevel.fontSize = 30;
			lblFullLevel.gameObject.SetActive(true);
			lblFullLevel.transform.localPosition = new Vector3(-70,-445);
			bar.setMax(1000);
			bar.setValue(1000);
			bar.setText(1000+"/"+1000);
		}
		if(act.lvl<MAX_LVL){
			lblProp.text = getPropText(getPropDic(act.lvl));
			// With a next-level column beside it, the current values sit further left (x 6) than
			// at max level (x 44).
			lblProp.transform.localPosition = new Vector3(6,-97);
			
			// need false gives green +value lines showing the gain to the next level.
			lblNextProp.text = getPropText(getUpgradeProp(),false);
			lblNextProp.transform.localPosition = new Vector3(33,-97);
		}else{
			lblProp.text = getPropText(getPropDic(act.lvl));
			lblProp.transform.localPosition = new Vector3(44,-97);
			lblNextProp.text = "";
		}
		
		lblLvl.text = "[00ff00]LV:" + act.lvl;
		
		lblSkillTips.text = "当前等阶效果："+MasterpieceUtil.getSkillDesc(act,true);
		if(act.lvl<MAX_LVL){
			lblSkillTips.text += "\n下一等阶效果："+MasterpieceUtil.getSkillDesc(act,false);
		}
		string skillNameString = JsonUtil.getString(MasterpieceUtil.getConfig(),"skill."+act.id+".cname");
		skillName.Url = UrlManager.ModuleAtlasPath("masterpiece",skillNameString+"_name","uiatlas");
		
		setArrowsVisible(act.lvl<MAX_LVL);
		
		//属性成长
		lblForce.text = getForce(getPropDic(act.lvl)).ToString();
	}
	
	/// <summary>
	/// Rewrites only the attribute text and force for the current act; cost, bar and arrows stay as
	/// they are.
	/// </summary>
	internal void refreshProp(){
		lblProp.text = getPropText(getPropDic(act.lvl));
		lblForce.text = getForce(getPropDic(act.lvl)).ToString();
	}
	
	void disableStar(){
	}
	
	/// <summary>
	/// Shows the first N arrows, where N counts non-zero attributes at the current level, e.g.
	/// attack and health set gives two; with more than three, all three show.
	/// </summary>
	void setArrowsVisible(bool visible){
		if(!visible){
			foreach(UISprite arrow in upArrowList){
				arrow.gameObject.SetActive(visible);
			}
		}else{
			int showNum = 0;
			foreach(int val in getPropDic(act.lvl).Values){
				if(val!=0){
					showNum++;
				}
			}
			for(int i=0;i<upArrowList.Count;i++){
				upArrowList[i].gameObject.SetActive(i<showNum);
			}
		}
	}
	
	
	/// <summary>
	/// Health counts at one fiftieth, hit and dodge double, attack is added again times the
	/// player's damage, and defence again times twice the reduction; the sum then doubles and
	/// truncates. E.g. attack 100, defence 50, health 1000, hit 10, damage 0.1, reduction 0.2:
	/// 100+50+20+20+10+20=220, giving 440.
	/// </summary>
	private int getForce(Dictionary<string,int> proDic){
		double force = 0;
		
		force += (proDic["attack"]+proDic["defence"]+(proDic["health"]/50f)+(proDic["hit"]*2)+(proDic["dodge"]*2)+proDic["crit"]+proDic["toughness"]+(proDic["attack"]*PlayerData.getInstance().data.damage)+(proDic["defence"]*2*PlayerData.getInstance().data.reduction));
		force = force*2;
		return (int)force;
	}
	
	/// <summary>
	/// Gain per attribute from this level to the next; setData only asks for it below MAX_LVL.
	/// </summary>
	private Dictionary<string,int> getUpgradeProp(){
		Dictionary<string,int> propDic = new Dictionary<string, int>();
		foreach(string key in propStringList){
			propDic.Add(key,getPropDic(act.lvl+1)[key]-getPropDic(act.lvl)[key]);
		}
		return propDic;
	}
	
	private Dictionary<string,int> getPropDic(int lvl){		
		Dictionary<string,int> propDic = new Dictionary<string, int>();
		foreach(string key in propStringList){
			Dictionary<string,object> masterpieceConfig = MasterpieceUtil.getConfig();
			int val = JsonUtil.getInt(masterpieceConfig,"skill."+act.id+".attr."+(lvl-1) +"."+key);
			propDic.Add(key,val);
		}
		return propDic;
	}
	
	//若need参数为false，则不是要显示需求值，而是要显示加成值
	private string getPropText(Dictionary<string,int> propList,bool need = true){
		// Lines come in the order health, attack, defence, crit, toughness, hit, dodge; zero
		// values are left out, and dodge, as the last, has no newline. The leading colour and the
		// closing [-] wrap the whole block.
		return LanUtil.StringProfile(
			need?"":"[00ff00]",
			(propList["health"]!=0)?LanUtil.StringProfile(propText(2,need),propList["health"].ToString(),"\n"):"",
			(propList["attack"]!=0)?LanUtil.StringProfile(propText(3,need),propList["attack"].ToString(),"\n"):"",
			(propList["defence"]!=0)?LanUtil.StringProfile(propText(4,need),propList["defence"].ToString(),"\n"):"",
			(propList["crit"]!=0)?LanUtil.StringProfile(propText(5,need),propList["crit"].ToString(),"\n"):"",
			(propList["toughness"]!=0)?LanUtil.StringProfile(propText(6,need),propList["toughness"].ToString(),"\n"):"",
			(propList["hit"]!=0)?LanUtil.StringProfile(propText(7,need),propList["hit"].ToString(),"\n"):"",
			(propList["dodge"]!=0)?LanUtil.StringProfile(propText(8,need),propList["dodge"].ToString()):"",
		"[-]");
	}
	
	/// <summary>
	/// need picks the attribute name text for index 2 to 8; otherwise each line starts with +.
	/// </summary>
	private string propText(int index,bool need){
		return need?LanUtil.getValue("10490"+index):"+";
	}
}
