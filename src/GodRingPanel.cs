/*
 * Builds a ring panel in code under its own GameObject and fills its labels from a GodRingData
 * plus the JSON config returned by GodRingUtil.getConfig. Start creates the widgets, reads
 * max_level into the static MAX_LVL and maps each attribute key to a language index. setData must
 * come after Start, because it writes those labels and reads MAX_LVL. setData pulls per-level
 * attributes through getPropDic, formats them with getPropText and turns them into a force figure
 * with getForce. The upgrade button only opens the window's upgrade panel, and OnDestroy releases
 * the atlas backgrounds collected in cleanList.
 */
using System.Collections.Generic;
using UnityEngine;
using Proto;
using System.Collections;
using AssemblyCSharp;
/// <summary>
/// 神戒面板
/// </summary>
public class GodRingPanel : MonoBehaviour
{
	/// <summary>
	/// Atlas backgrounds created in Start, each of which gets Clean called in OnDestroy; the plain
	/// sprites are not added here.
	/// </summary>
	private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();
	Dictionary<string, object> config;
	/// <summary>
	///力量值
	/// </summary>
	private UILabel lblForce;
	/// <summary>
	/// 属性文本
	/// </summary>
	private UILabel lblProp;
	/// <summary>
	/// 信息文本
	/// </summary>
	private UILabel lblSkillTips;
	private UILabel lblSkillTips2;
	private Button btnUpgrade;
	/// <summary>
	/// 数据
	/// </summary>
	private GodRingData data;
	private BoxCollider bc;
	/// <summary>
	/// Attribute keys in display order; getPropDic, getPropText and getUpgradeProp all iterate this
	/// list. getForce indexes these keys by name, so removing one makes its dictionary lookup throw
	/// KeyNotFoundException.
	/// </summary>
	private List<string> propStringList = new List<string>(){"health","attack","defence","crit","toughness","hit","dodge"};
	/// <summary>
	/// Filled in Start so that the key at position i maps to i+2, giving health 2 through dodge 8;
	/// propText appends that number to "10490" to form the language key.
	/// </summary>
	private Dictionary<string,int> propOrderDic=new Dictionary<string,int>();

	private UIEffect starEffect;//胶片动画

	/// <summary>
	/// Static, so every panel shares it and it is set again each time Start runs; setData reads it
	/// for the next-stage check.
	/// </summary>
	public static int MAX_LVL;

	private int lastLvl;
	
	void Start()
	{
		//背景图
		UIAtlasSimpleBg bg=UICreate.createUIAtlasSimpleBg(this.gameObject,UrlManager.ModuleAtlasPath("artifact","force","uiatlas"),-53,-44,1,1,0f);
		bg.depth=2;
		cleanList.Add(bg);
		UISprite sp=UICreate.createUISprite(gameObject,"titleBg4",-17,-81);
		sp.SetDimensions(250,30);
		sp.depth=1;

		UISprite sp2=UICreate.createUISprite(gameObject,"titleBg4",-17,-250);
		sp2.SetDimensions(250,30);
		sp2.depth=2;
		UIAtlasSimpleBg b=UICreate.createUIAtlasSimpleBg(sp2.gameObject,UrlManager.ModuleAtlasPath("godRing","ringSkill","uiatlas"),17,0f);
		b.depth=3;
		cleanList.Add(b);
		UISprite sp1 = UICreate.createUISprite(gameObject, "promoteBg",-3,-256);
		sp1.SetDimensions (322, 480);
		sp1.depth = 1;
		b = UICreate.createUIAtlasSimpleBg(this.gameObject,UrlManager.ModuleAtlasPath("godRing","prop","uiatlas"),0f,-81);
		b.depth=2;
		cleanList.Add(b);
		lblSkillTips = UICreate.createLabel(this.gameObject,"",-114,-468,100,30,20);
		lblSkillTips.effectStyle = UILabel.Effect.None;
		lblSkillTips.depth=2;
		lblSkillTips.fontSize=17;
		lblSkillTips.spacingY=4;
		lblSkillTips.pivot = UIWidget.Pivot.TopLeft;
		lblSkillTips.transform.localPosition=new Vector3(-145,-276);
		lblSkillTips.overflowMethod = UILabel.Overflow.ClampContent;
		lblSkillTips.SetDimensions(274,140);
		
		lblSkillTips2 = UICreate.createLabel(this.gameObject,"[00ff00]神戒阶数越高，技能越强力[-]",-121,-413,100,30,20);
		lblSkillTips2.effectStyle = UILabel.Effect.None;
		lblSkillTips2.depth=2;

		//力量值
		lblForce=UICreate.createLabel(gameObject,"",-17,-46,100,30,20);
		lblForce.fontSize=28;
		lblForce.spacingX = 2;
		lblForce.applyGradient = true;
		lblForce.gradientTop = new Color32(240,232,85,255);
		lblForce.gradientBottom = new Color32(218,141,30,255);
		lblForce.name = "lblForce";
		lblForce.depth=2;
		//属性页签显示数值

		lblProp=UICreate.createLabel(gameObject,"",0,0,100,30,20);
		lblProp.effectStyle = UILabel.Effect.None;
		lblProp.alignment=NGUIText.Alignment.Left;
		lblProp.pivot = UIWidget.Pivot.Center;
		lblProp.transform.localPosition=new Vector3(-4,-165);
		lblProp.depth=2;
		lblProp.name="lblProp";

		//升级按钮
		btnUpgrade=UICreate.createButton(gameObject,"神戒铸炼",-4,-461,125,60,24);
		btnUpgrade.name="btnUpgrade";
		btnUpgrade.setDepth(2);
		btnUpgrade.onClick=upgrade;

		MAX_LVL = JsonUtil.getInt(GodRingUtil.getConfig(),"max_level");

		starEffect=UICreate.createEffect(this.gameObject,UrlManager.ModelPath("GUI_starMove","effects/talismanEffect"),0,0,0);
		starEffect.gameObject.SetActive(false);

		// Add throws on a repeated key, so this fill relies on Start running once per component
		// and on propStringList holding no duplicates.
		for(int i=0;i<propStringList.Count;i++)
		{
			propOrderDic.Add(propStringList[i],i+2);
		}
	}
	
	
	/// <summary>
	/// 升级响应
	/// </summary>
	/// <param name="go"></param>
	void upgrade( GameObject go )
	{
		// Only shows the upgrade panel; no request is sent from here.
		GodRingWindow.getInstance ().showUpgradePanel (true);
	}
	void autoAndUpgrade()
	{
		Upgrade ();
	}
	void Upgrade()
	{
		// Posts the sUpgradeGodRing notification with ring id 1 as the body's only entry.
		Hashtable table = new Hashtable();
		table["id"] = 1;
		AppFacade.getInstance ().SendNotification ("sUpgradeGodRing",table);
	}
	/// <summary>
	/// 查看道具详情
	/// </summary>
	/// <param name="go"></param>
	public void ClickDetail( GameObject go )
	{
		ToolVO vo=new ToolVO();
		// Item 201300011 is the same material that the upgrade cost reads from the config; its
		// detail view is opened as a material-pack item.
		vo=MoreUtil.PackVo("201300011");
		vo.packType=(int)PackIndex.Material;
		ItemDetailUtil.openDetail(WindowManager._WINDOW_ID.PROP_DETAIL,vo);
	}
	void OnDestroy()
	{
		foreach(UIAtlasSimpleBg bg in cleanList)
		{
			bg.Clean();
		}
		cleanList.Clear();
	}
	/// <summary>
	/// 根据神戒当前等级获取缺少的菩提果将要花费的钻石数量
	/// </summary>
	/// <returns></returns>
	int getLackByGold()
	{
		// Item and money requirements come from cost.<level> in the config, and only the shortfall
		// is charged. For example, a requirement of 10 with 4 owned and a goldPrice of 20 gives
		// 6*20 = 120. Money of 5000 against 3500 owned leaves 1500, and ceil(1500/1000) = 2, so
		// the total is 122.
		int require =JsonUtil.getInt( GodRingUtil.getConfig(), "cost."+data.level+".201300011" );		
		int haveCount = PackListUtil.getInstance().getVoInBag("201300011").counts;

		int realCost = 0;
		if( haveCount < require )realCost = require - haveCount; 

		int reqMoney = JsonUtil.getInt( GodRingUtil.getConfig(), "cost."+data.level+".money.3" );
		// Bound and unbound copper count together toward the money requirement.
		long haveMoney = PlayerData.getInstance().data.moneyData.bind_coppper + PlayerData.getInstance().data.moneyData.copper;
		long realNeed = 0;
		if( reqMoney >  haveMoney)realNeed = reqMoney - haveMoney; 

		return realCost * MoreUtil.PackVo("201300011").goldPrice + Mathf.CeilToInt(realNeed/1000f);
	}

	/// <summary>
	/// 设置数据
	/// </summary>
	/// <param name="data">Data.</param>
	internal void setData(GodRingData data,bool isUpgrade = false)
	{
		this.data = data;
		lblSkillTips.text = "当前等阶效果：" + GodRingUtil.getSkillDesc(data,true);
		// The next-stage line is shown only while the last digit of the id is below MAX_LVL/10 −
		// 1. With MAX_LVL 50 that limit is 4, so ids ending 0–3 show it and the rest show only the
		// current effect.
		if (data.id % 10 < MAX_LVL / 10 - 1)
		{
			lblSkillTips.text += "\n下一等阶效果：" + GodRingUtil.getSkillDesc(data,false);
		}
		if( data.level < MAX_LVL )
		{
				lblProp.text = getPropText( getPropDic( data.level ));
		}else
		{
			lblProp.text = getPropText( getPropDic( data.level ));
		}
		
		// Force is computed from the full attribute totals of the current level, not from the
		// upgrade gain.
		lblForce.text = getForce( getPropDic( data.level )) +"";
	}

	/// <summary>
	/// 关闭飞星
	/// </summary>
	private void disableStar()
	{
		starEffect.gameObject.SetActive(false);
	}
    /// <summary>
    /// 获得战力
    /// </summary>
    /// <returns></returns>
	int getForce(Dictionary<string,int> proDic)
	{
		double force = 0;
		// health is divided by 50 in floating point, hit and dodge count double, and attack and
		// defence also scale with the player's damage and reduction. For example, attack 100,
		// defence 50 and health 1000 with everything else 0 give 100+50+20 = 170, which is doubled
		// to 340.
		force = proDic ["attack"]  + proDic ["defence"]  + proDic ["health"]  /50f
			+ proDic["hit"] *2 + proDic["dodge"] *2  + proDic["crit"]+proDic["toughness"] 
				+ proDic ["attack"] * PlayerData.getInstance().data.damage + proDic["defence"] *2 * PlayerData.getInstance().data.reduction;
		force *= 2;
		// The cast truncates toward zero, so 340.9 becomes 340.
		return (int)force;
	}
	/// <summary>
	/// 返回原阶super神武属性和升级后属性的差值
	/// </summary>
	/// <returns>属性键值对.</returns>
	Dictionary<string,int> getUpgradeProp()
	{
		Dictionary<string,int> dic1 = new Dictionary<string,int>();
		foreach(string key in propStringList)
		{
			// Each entry is the next level's value minus the current level's value for the same
			// key; both full level dictionaries are rebuilt from the config for every key.
			dic1.Add(key, getPropDic(data.level + 1)[key] - getPropDic(data.level)[key]);

		}
		return dic1;
	}
	/// <summary>
	/// 获取神武对应等级的属性
	/// </summary>
	/// <returns>属性键值对.</returns>
	Dictionary<string,int> getPropDic(int lvl)
	{
		Dictionary<string,int> dic1 = new Dictionary<string,int>();
		foreach(string key in propStringList)
		{
			// The config path is <ring type>.attr.<level>.<key>, with the type derived from the
			// ring id by GodRingUtil.getGodRingType.
			int val = JsonUtil.getInt(GodRingUtil.getConfig(),GodRingUtil.getGodRingType(data.id)+".attr."+lvl +"."+key);
			dic1.Add(key,val);
			
		}
		return dic1;
	}
	/// <summary>
	/// 获取字符串
	/// </summary>
	/// <returns>The prop text.</returns>
	/// <param name="propList">Prop list.</param>
	string getPropText(Dictionary<string,int> propList,bool need=true)
	{
		// first turns true once an entry is written, so every later entry is preceded by a
		// newline.
		bool first = false;
		// With need false, the text opens a green colour run and each entry gets a plain "+"
		// prefix instead of the localized attribute name.
		string str = need?"":"[00ff00]";
		for(int i=0;i<propStringList.Count;i++)
		{
			// Keys that are absent from the dictionary or whose value is 0 are skipped, and the
			// output order always follows propStringList.
			if(propList.ContainsKey(propStringList[i]) && propList[propStringList[i]] != 0)
			{
				str = LanUtil.StringProfile(str,(first?"\n":""),propText(propOrderDic[propStringList[i]],need),propList[propStringList[i]].ToString());
				first = true;
			}
		}
		str  = str+"[-]";
		return str;
	}
	private string propText(int index,bool need)
	{
		return need ? LanUtil.getValue("10490"+index) : "+";
	}
}
