/*
 * Builds the pet evolution screen for three evolution phases and keeps it in step with server
 * replies. OnStart asks for the pet list, registers a mediator and calls initUI, which lays out
 * the widgets and reads the level cap and costs from MountEvolutionConfig. The static setData
 * stores the reply in data502 and draws phase 0. Arrow clicks change showPhase, and
 * setData(ProtoBeastEvolve) redraws cost, progress, attributes, bound pet and skill text for that
 * phase from the config. Upgrade and reset requests record the phase in i_EvolutionPhase or
 * i_ResetPhase, so that rPetsEvolution and rPetsReset replace the matching list entry.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using AssemblyCSharp;
using Proto;

public class petsEvolutionWindow : Window {

	/// <summary>
	/// Set by the constructor and cleared in destroy. The static setData forwards data only while
	/// this is non-null.
	/// </summary>
	public  static petsEvolutionWindow instance;
	private List<UIAtlasSimpleBg> 		 cleanList = new List<UIAtlasSimpleBg>();
	
	// 界面实例
	private CustomInlayButton btnLeft;
	private CustomInlayButton btnRight;
	private Button AppearanceBtn;
	private UIAtlasSimpleBg  choosePetBtn;			// 选中的宠物	
											 
	private UIAtlasSimpleBg	 riseToFull;			// 灵兽真身

	private UILabel lblCost;					// 消耗
	private BoxCollider lblCostBc;
	private UILabel lblContinuousClick;			// 连续使用提示
	private MoneyLabel  moneyLabel;
	private MoneyLabel  moneyLabel2;
	private CheckBox    autoUseBox;
	private CustomInlayButton btnUpgrade;
	private ProgressBar bar;
	private UISprite 	upArrow;
	
	
	private UILabel 	roleAttributeAddition;	// 角色属性
	private UILabel 	roleAttributeNext;		// 角色属性增加
	private UILabel 	petsAttributeAddition;	// 宠物属性
	private UILabel 	petsAttributeNext;		// 宠物属性增加
	private UILabel 	choosePet;				// 选择灵兽
	private UILabel 	skillLevel;				// 技能等级
	private UILabel 	explain;				// 技能说明
	private BoxCollider choosePetBc;
	private UIEffect 	evolutionEffect;
	private UIPanel         explainPanel;
	private UIDraggablePanel dragPanel;
	/// <summary>
	/// Read from config in initUI. A phase at or above this level counts as complete: setData hides
	/// the cost row, progress bar and upgrade button, and shows riseToFull.
	/// </summary>
	public 	static int	MAX_LVL;				// 进化系统的最大等级
	/// <summary>
	/// Used as the progress bar maximum. msg.degree is shown against it as "degree/evolutionLevel".
	/// </summary>
	private int evolutionLevel;					//每阶进化最大等级
	/// <summary>
	/// Entry 0 is an item id and entry 1 is a count. Both are inserted into the reset confirmation
	/// text.
	/// </summary>
	private List <object> unbindCost;
	/// <summary>
	/// Holds four arrows. Indexes 0 and 1 sit beside the role attribute lines, and 2 and 3 beside
	/// the pet attribute lines.
	/// </summary>
	private List<UISprite> upArrowList = new List<UISprite>();							//属性增加箭头
	/// <summary>
	/// Attribute keys in display order. The same keys index the role_attr and beast_attr config
	/// tables.
	/// </summary>
	private List<string> propStringList =new List<string>(){
		"blood","attack","defence","crit","toughness","hit","avoid","element_attack","all_element_defence"};
	/// <summary>
	/// Maps each key to its list position plus 2, so blood → 2 through all_element_defence → 10.
	/// propText turns that index into a label.
	/// </summary>
	private Dictionary<string,int> propOrderDic = new Dictionary<string, int>();

	private petsEvolutionMap PetsEvolutionMap;
	/// <summary>
	/// Set true by every arrow click. While it stays true, OnArrowClick ignores clicks.
	/// </summary>
	public bool	b_ArrowBtn = false;
	//阶段
	public static	Proto51400502	data502;
	/// <summary>
	/// Holds one entry per phase, indexed by showPhase (0 to 2). Server replies replace single
	/// entries.
	/// </summary>
	public List <ProtoBeastEvolve> BeastEvolveList = new List<ProtoBeastEvolve>();
	public int showPhase = 0;
	/// <summary>
	/// Level from the last redraw. setData plays the star effect only when an upgrade reply raises
	/// the level above this value.
	/// </summary>
	private int lastLvl = 11;
	/// <summary>
	/// Recorded when the request is sent, so the reply updates the phase that was evolved even if
	/// the user has switched phases since.
	/// </summary>
	private int i_EvolutionPhase 	= 0;		// 记录进化的阶段
	private int i_ResetPhase 		= 0;		// 记录重置的阶段	
	/// <summary>
	/// Zero means no pet is bound to the shown phase. In that case firme refuses to reset, and
	/// setData shows the choose-pet prompt.
	/// </summary>
	private int beast_Sort			= 0;		// 灵兽的具体种类
	/// <summary>
	/// Set only when a bound pet is found. Both appearance calls reuse the last value.
	/// </summary>
	private string headIconId;
	/// <summary>
	/// Sent as the auto_buy flag (1 or 0) of the reset request.
	/// </summary>
	private bool b_reset			= false;
	
	// 构造函数
	public petsEvolutionWindow(){
		instance = this;
	}
	
	// 窗口开启时
	protected override void OnStart () {
		// This unqualified depth resolves to the static field declared at the end of the class.
		depth = getParentDepth() + 1;
		AppFacade.getInstance().SendNotification("sGetPetLIst");
		AppFacade.getInstance().RegisterMediator(new petsEvolutionMediator(this));
		setSize(978, 510);
		initUI ();
	}
	
	private void initUI(){

		// 左箭头
		btnLeft = UICreate.createCustomInlayButton(base.gameObject, "left_Arrow", "left_Arrow", "left_Arrow", "",  72, -293, OnArrowClick, "MyUISettings");
		btnLeft.setDepth(2);
		
		btnLeft.setSize(33, 56);
		
		// 右箭头
		btnRight = UICreate.createCustomInlayButton(base.gameObject, "right_Arrow", "right_Arrow", "right_Arrow", "", 650, -293, OnArrowClick, "MyUISettings");
		btnRight.setDepth(2);
		btnRight.setSize(33, 56);
		
		// 进化地图
		PetsEvolutionMap = UICreate.create<petsEvolutionMap>(content, 10, 0, 0);
		PetsEvolutionMap.name = "petsEvolutionMap";
		
		// Groups the cost, progress and upgrade row so the whole row sits 8 units lower.
		GameObject belowObject = new GameObject();
		belowObject.name = "belowObject";
		belowObject.transform.parent = content.transform;
		belowObject.transform.localScale = new Vector3(1, 1, 1);
		belowObject.transform.localPosition = new Vector3(0, -8, 0);

		//灵兽真身
		riseToFull = UICreate.createUIAtlasSimpleBg(belowObject.gameObject, UrlManager.ModuleAtlasPath("petsEvolution", "riseToFull", "uiatlas"), 0, 0, 1, 1, 0);
		riseToFull.pivot = UIWidget.Pivot.Center;
		riseToFull.SetDimensions(684, 96);
		riseToFull.transform.localPosition = new Vector3(377, -477, 0);
		riseToFull.depth = 4;
		
		//重置按钮
		Button resetButton 			= UICreate.createButton(content, "Button_defaultImage", 85, -460, 90, 45,24);
		resetButton.setText(LanUtil.getValue("112530"));
		resetButton.onClick 		= reset;
		resetButton.name 			= "btnReset";
		resetButton.setDepth(3);
		//连续进化提示
		lblContinuousClick			= UICreate.createLabel(belowObject, LanUtil.getValue("112534"), 136, -495, 100, 30, 20);
		lblContinuousClick.effectStyle 	= UILabel.Effect.None;
		lblContinuousClick.fontSize 	= 18;
		lblContinuousClick.depth		= 2;
		//消耗
		lblCost						= UICreate.createLabel(belowObject, "", 315, -495, 100, 30, 20);
		lblCost.effectStyle 	= UILabel.Effect.None;
		lblCost.depth			= 2;
		lblCost.fontSize 		= 18;
		// The collider makes the cost text clickable to open ClickDetail. setData sizes the
		// collider once the text exists.
		lblCostBc					= lblCost.gameObject.AddComponent<BoxCollider>();
		UIEventListener.Get(lblCostBc.gameObject).onClick = ClickDetail;
		//消耗绑定铜钱
		moneyLabel 					= UICreate.createMoneyLabel(belowObject, 0, 500, -495);
		moneyLabel.setDepth(2);
        moneyLabel.txtColor = "ffffff";
		//消耗铜钱
		moneyLabel2 					= UICreate.createMoneyLabel(belowObject, 3, 150, -495);
		moneyLabel2.setDepth(2);
        moneyLabel2.txtColor = "ffffff";
		// Hidden until autoUseBox is checked. onBoxChange and setData swap it with
		// lblContinuousClick, since both occupy the same row.
		moneyLabel2.gameObject.SetActive(false);
		//进度条
		bar 					= UICreate.createProgressBar(belowObject);
		bar.setDepth(2);
		bar.setSize(225, 30);
		bar.setLocation(328, -455);
		bar.styleName		 	= "ProgressBarGreen";
		bar.showLeftRight 		= 0;
		bar.setText("");
		//进化按钮
		btnUpgrade = UICreate.createCustomInlayButton(belowObject, "btnUpgrade","btnUpgrade","btnUpgrade2", "",  615, -452, upgrade, "petsEvolution",false);
		btnUpgrade.setDepth(2);
		btnUpgrade.setSize(115, 50);
		//自动购买复选框
		btnUpgrade.isCanContinueClick = true;
		autoUseBox					= UICreate.createCheckBox(belowObject, LanUtil.getValue("100575"), 148, -455);
		autoUseBox.fontSize 	= 18;
		autoUseBox.name 			= "autoUseBox";
		autoUseBox.onStateChange 	= onBoxChange;
		autoUseBox.setLabelColor(Color.white);
		// 规则说明
		UILabel lblRule              = UICreate.createHyLabel(belowObject, "规则说明", 88, -494, onTips);
		lblRule.effectStyle 		     = UILabel.Effect.None;
		lblRule.color 				 = Color.white;
		
		// Right-hand column at x=826, holding the attribute, pet and skill widgets.
		GameObject rightObject = new GameObject();
		rightObject.name = "rightObject";
		rightObject.transform.parent = content.transform;
		rightObject.transform.localScale = new Vector3(1, 1, 1);
		rightObject.transform.localPosition = new Vector3(826, 0, 0);
		
		UISprite upBg1 				= UICreate.createUISprite(rightObject, "titleBg4", -10, -65);
		upBg1.SetDimensions(300, 34);
		upBg1.depth 				= 3;
		UIAtlasSimpleBg upArrowBg1 = UICreate.createUIAtlasSimpleBg(upBg1.gameObject, UrlManager.ModuleAtlasPath("petsEvolution", "roleAttributeAdd", "uiatlas"), 0, 0, 1, 1, 0);
		upArrowBg1.pivot = UIWidget.Pivot.Center;
		upArrowBg1.transform.localPosition = new Vector3(10, 0, 0);
		upArrowBg1.depth = 4;
		// 角色属性
		roleAttributeAddition 		= UICreate.createLabel(rightObject, "生命:51850\n攻击:1037", -105, -112, 100, 30, 20);
		roleAttributeAddition.transform.localPosition = new Vector3(-105, -112);
		roleAttributeAddition.depth = 2;
		// 角色属性增加
		roleAttributeNext 			= UICreate.createLabel(rightObject, "+1111\n+22222", 35, -112, 100, 30, 20);
		roleAttributeNext.transform.localPosition = new Vector3(35, -112);
		roleAttributeNext.color 	= Color.green;
		roleAttributeNext.depth 	= 2;
		
		UISprite upBg2				= UICreate.createUISprite(rightObject, "titleBg4", -10, -154);
		upBg2.SetDimensions(300, 34);
		upBg2.depth 				= 3;
		UIAtlasSimpleBg upArrowBg2 = UICreate.createUIAtlasSimpleBg(upBg2.gameObject, UrlManager.ModuleAtlasPath("petsEvolution", "petsAttributeAdd", "uiatlas"), 0, 0, 1, 1, 0);
		upArrowBg2.pivot = UIWidget.Pivot.Center;
		upArrowBg2.transform.localPosition = new Vector3(10, 0, 0);
		upArrowBg2.depth = 4;
		// 宠物属性
		petsAttributeAddition		= UICreate.createLabel(rightObject, "生命:51850\n攻击:1037", -105, -197, 100, 30, 20);
		petsAttributeAddition.transform.localPosition = new Vector3(-105, -197);
		petsAttributeAddition.depth = 2;
		// 宠物属性增加
		petsAttributeNext 			= UICreate.createLabel(rightObject, "+111\n+222", 35, -197, 100, 30, 20);
		petsAttributeNext.transform.localPosition = new Vector3(35, -197);
		petsAttributeNext.color 	= Color.green;
		petsAttributeNext.depth     = 2;
		// 上升箭头
		for(int i=0; i<4;++i){
			UISprite upArrow               = UICreate.createUISprite(rightObject, "up_arrow", 25, -101-i*21);
			upArrow.depth                  = 3;
			upArrow.SetDimensions(18, 18);
			if(i< 2)
				upArrow.transform.localPosition = new Vector3(25, -101-i*21);
			else
				upArrow.transform.localPosition = new Vector3(25, -186-(i-2)*21);
			upArrow.gameObject.SetActive(true);
			
			upArrowList.Add(upArrow);
		}
		// 选择的宠物
		UISprite gridBg = UICreate.createUISprite(rightObject, "single_grid", 0, -257);
		gridBg.SetDimensions(76, 76);
		gridBg.depth = 1;
		
		choosePetBtn                   = UICreate.createUIAtlasSimpleBg(rightObject, "", 0, -257, 1, 1,0);
		choosePetBtn.SetDimensions(75, 75);
		choosePetBtn.depth             = 2;
		choosePetBc                    = choosePetBtn.gameObject.AddComponent<BoxCollider>();
		choosePetBc.size               = new Vector3(75f, 75f);
		choosePetBc.center             = new Vector3(0f, 0f);
		// Opens pet selection. setData disables this collider while a pet is bound.
		UIEventListener.Get(choosePetBc.gameObject).onClick = (GameObject btnObj) => {
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("choosePetWindow"));
		};
		
		// 外观按钮
		AppearanceBtn               = UICreate.createButton(rightObject, "Button_defaultImage", 87, -257, 85, 40,24);
		AppearanceBtn.setText(LanUtil.getValue("112532"));
		AppearanceBtn.onClick 		= ClickAppearance;	
		AppearanceBtn.name 			= "AppearanceBtn";
		AppearanceBtn.setDepth(3);
		AppearanceBtn.gameObject.SetActive(false);
		
		// 选择灵兽
		choosePet 					= UICreate.createLabel(rightObject, LanUtil.getValue("112535"), 0, -310, 100, 30, 20);
		choosePet.pivot = UIWidget.Pivot.Center;
		choosePet.transform.localPosition = new Vector3(0, -310, 0);
		choosePet.depth = 2;
		
		// 技能等级
		skillLevel                  = UICreate.createLabel(rightObject, LanUtil.getValue("112536"), 0, -335, 100, 30,20);	
		skillLevel.pivot = UIWidget.Pivot.Center;
		skillLevel.fontSize         = 18;
		skillLevel.transform.localPosition = new Vector3(0, -335, 0);
		skillLevel.depth = 2;
		
		UISprite rightBg 				= UICreate.createUISprite(rightObject, "titleBg4", -10, -365);
		rightBg.SetDimensions(300, 34);
		rightBg.depth 				= 3;
		UIAtlasSimpleBg rightArrowBg = UICreate.createUIAtlasSimpleBg(rightBg.gameObject, UrlManager.ModuleAtlasPath("petsEvolution", "skillEffect", "uiatlas"), 0, 0, 1, 1, 0);
		rightArrowBg.pivot = UIWidget.Pivot.Center;
		rightArrowBg.transform.localPosition = new Vector3(10, 0, 0);
		rightArrowBg.depth = 4;
		
		// 技能说明
		explain 					= UICreate.createLabel(rightObject, "", -140, -385, 100, 30,20);
		explain.pivot               = UIWidget.Pivot.TopLeft;
		explain.overflowMethod      = UILabel.Overflow.ResizeHeight;
		explain.SetDimensions(280, 85);
		explain.transform.localPosition = new Vector3(-140, -385, 0);
		explain.depth               = 2;
		explain.gameObject.AddComponent<BoxCollider>();
		// A separate panel soft-clips the text to 280x85. The clip centre (140, -41) suits the
		// top-left pivot, so the visible box starts at the label origin.
		explainPanel				= explain.gameObject.AddComponent<UIPanel>();
		explainPanel.depth			= getParentDepth()+5;
		explainPanel.clipping       = UIDrawCall.Clipping.SoftClip;
		explainPanel.baseClipRegion = new Vector4(140, -42+1, 280, 85);
		explainPanel.clipOffset     = Vector2.zero;
		
		// Allows vertical dragging only (scale is Vector3.up), so long skill text can scroll.
		// Dragging is turned off when the text fits.
		dragPanel             = explain.gameObject.AddComponent<UIDraggablePanel>();
		dragPanel.scale       = Vector3.up;
		dragPanel.disableDragIfFits = true;
		explain.gameObject.AddComponent<UIDragPanelContents>().draggablePanel = dragPanel;

		// 预览按钮
		Button btnPreview           = UICreate.createButton(rightObject, "Button_defaultImage", 0, -492, 106, 50,24);
		btnPreview.setText("预览");
		btnPreview.onClick 		= ClickPreview;
		btnPreview.name       = "btnPreview";
		btnPreview.setDepth(3);
		// 数值配表
		MAX_LVL							= JsonUtil.getInt(MountEvolutionConfig.getEvolutionConfig (), "max_lvl");
		evolutionLevel					= JsonUtil.getInt(MountEvolutionConfig.getEvolutionConfig (), "evolutionLevel");
		unbindCost						= JsonUtil.getMiniObject (MountEvolutionConfig.getEvolutionConfig(), "unbind_cost") as List<object>;
		
		// Created hidden on the map. setData shows the effect for 0.5 s when a level is gained.
		evolutionEffect                 = UICreate.createEffect(PetsEvolutionMap.gameObject, UrlManager.ModelPath("GUI_CWJINHUA_shine", "effects/pet"));
		evolutionEffect.gameObject.SetActive(false);
		
		for(int i=0; i<propStringList.Count; ++i){
			propOrderDic.Add(propStringList[i], i+2);
		}
		//阶段
		if(data502 != null){
			BeastEvolveList = data502.beast_evolve;
			this.setData(BeastEvolveList[showPhase]);
		}
   	}
	
	/// <summary>
	/// Cycles through phases 0 to 2. Right from 2 wraps to 0, and left from 0 wraps to 2; for
	/// example, showPhase 0 with a left click becomes 2. Both the map and the panel are then
	/// redrawn.
	/// </summary>
	private void OnArrowClick(GameObject go) {
		if(b_ArrowBtn)  return;
		if(go!= null){
			switch (go.name){
			case "right_Arrow":
				if(showPhase < 2)
					++showPhase;
				else
					showPhase = 0;
				break;
			case "left_Arrow":
				if(showPhase > 0)
					--showPhase;
				else
					showPhase = 2;
				break;
			default 	 :
				break;
			}
			// A button with any other name leaves showPhase unchanged but still locks the arrows
			// and redraws.
			b_ArrowBtn = true;
			PetsEvolutionMap.setMap(BeastEvolveList[showPhase], showPhase);
			this.setData(BeastEvolveList[showPhase]);
		}
	}
	
	// 设置左右按钮可用
	private void setArrowEnable(){
		btnRight.setEnable(showPhase < 3);
		btnLeft.setEnable(showPhase>1);
	}
	
	//计算缺少的材料换算的金币值
	private long getLackByGold(){
		
		// Converts the shortfall into gold: missing items cost goldPrice each, and missing coins
		// cost 1 gold per started 1000. For example, needing 10 items with 4 held gives 6 ×
		// goldPrice. Needing 25000 coins with 12000 held leaves 13000, and CeilToInt(13.0) adds
		// 13.
		int needMaterialNum = JsonUtil.getInt(MountEvolutionConfig.getEvolutionConfig (), "cost."+BeastEvolveList[showPhase].lvl +".item.1");
		int haveMaterialNum = PackListUtil.getInstance().getVoInBag("204000006").counts;
		int lackMaterialNum = ((needMaterialNum > haveMaterialNum)?(needMaterialNum - haveMaterialNum):0);
		
		int needMoneyNum = JsonUtil.getInt(MountEvolutionConfig.getEvolutionConfig (), "cost."+BeastEvolveList[showPhase].lvl +".money.3");
		// Bound and unbound coins both count toward the coin cost.
		long haveMoneyNum = PlayerData.getInstance().data.moneyData.bind_coppper+PlayerData.getInstance().data.moneyData.copper;
		long lackMoneyNum = ((needMoneyNum > haveMoneyNum)?(needMoneyNum - haveMoneyNum):0);
		
		return lackMaterialNum * MoreUtil.PackVo("204000006").goldPrice + Mathf.CeilToInt(lackMoneyNum/1000f);
	}
	// 箭头显示
	private void setArrowsVisible(bool visible){
		foreach(UISprite arrow in upArrowList){
			arrow.gameObject.SetActive(visible);
		}
	}
	
	// 设置数据
	internal void setData(ProtoBeastEvolve msg, bool isUpgrade = false){
		// isUpgrade is true only when called from rPetsEvolution, which enables the star effect.
		// The method writes lastLvl and beast_Sort, which later calls read.
		int needMaterialNum;
		int needMoneyNum;
		
		// Below the cap, shows the cost row, progress bar and upgrade controls. At or above it,
		// hides everything tied to upgrading.
		if(msg.lvl < MAX_LVL){
			// 消耗
			needMaterialNum  = JsonUtil.getInt(MountEvolutionConfig.getEvolutionConfig (), "cost."+msg.lvl +".item.1");
			// Swaps the colour code "563311" for "ffffff" so the material text matches the white
			// labels.
			lblCost.text 	 = LanUtil.StringProfile(new string[]{LanUtil.getValue(110391),ToolUtil.makeMaterialString("204000006",needMaterialNum, lblCost, 2, true).Replace("563311","ffffff")});
			lblCostBc.size = new Vector3(150, 20);
			lblCostBc.center= new Vector3(72, 0);
			// 消耗铜钱
			needMoneyNum     = JsonUtil.getInt(MountEvolutionConfig.getEvolutionConfig (), "cost."+msg.lvl +".money.3");
			moneyLabel.setText(MoneyConfig.makeMoneyString(needMoneyNum, 4, true,"563311").Replace("563311","ffffff"));
			// 消耗金币
			moneyLabel2.setText(MoneyConfig.makeLongMoneyString(getLackByGold(), 3, true).Replace("563311","ffffff"));
			//进度条
			bar.gameObject.SetActive(true);
			bar.setMax(evolutionLevel);
			bar.setValue(msg.degree);
			// The degree is shown with at most two decimals, followed by the bar maximum.
			bar.setText(msg.degree.ToString("0.##") +"/"+ evolutionLevel);
			// 进化界面图片
			riseToFull.gameObject.SetActive(false);
			// 消耗绑定铜钱
			moneyLabel.gameObject.SetActive(true);
			// 消耗
			lblCost.gameObject.SetActive(true);
			// 连续使用提示
			lblContinuousClick.gameObject.SetActive(true);
			lblContinuousClick.text = LanUtil.getValue(112541);
			lblContinuousClick.fontSize = 18;
			// The continuous-click hint and the gold cost share one spot, and the checkbox state
			// decides which is shown.
			lblContinuousClick.gameObject.SetActive( !autoUseBox.Selected );
			lblContinuousClick.transform.localPosition = new Vector3(136, -495);
			moneyLabel2.gameObject.SetActive( autoUseBox.Selected );
			// 进化按钮
			btnUpgrade.gameObject.SetActive(true);
			// 自动购买复选框
			autoUseBox.gameObject.SetActive(true);
			setArrowsVisible(true);
		}else{
			riseToFull.gameObject.SetActive(true);
			moneyLabel.gameObject.SetActive(false);
			moneyLabel2.gameObject.SetActive(false);
			lblCost.gameObject.SetActive(false);
			lblContinuousClick.gameObject.SetActive(false);
			btnUpgrade.gameObject.SetActive(false);
			// Stops any held clicking so no more requests are sent once the phase is maxed.
			btnUpgrade.StopContinueClick();
			autoUseBox.gameObject.SetActive(false);
			setArrowsVisible(false);
			bar.gameObject.SetActive(false);
			
		}
		// 角色属性增加

		if(msg.lvl < MAX_LVL){
			roleAttributeAddition.text 	= getPropText(getPropDic(msg.lvl));
			roleAttributeAddition.transform.localPosition = new Vector3(-105, -112);
			roleAttributeNext.text  	= getPropText(getUpgradeProp(),false);
			// A newline means two or more role lines, so arrow 0 moves to the upper line and arrow
			// 1 is shown. With a single line, arrow 0 is centred at -111.
			if(roleAttributeNext.text.Contains('\n')){
				upArrowList[0].transform.localPosition    = new Vector3(25, -101, 0);
				upArrowList[1].gameObject.SetActive(true);
			}else{
				upArrowList[0].transform.localPosition    = new Vector3(25, -111, 0);
				upArrowList[1].gameObject.SetActive(false);
			}
			
			// 宠物属性增加
			petsAttributeAddition.text 	= getPetsPropText(getPetsPropDic(msg.lvl));
			petsAttributeAddition.transform.localPosition = new Vector3(-105, -197);
			petsAttributeNext.text 		= getPetsPropText(getPetsUpgradeProp(), false);
			// The pet arrows are placed by the line count of the current values text.
			if(petsAttributeAddition.text.Contains('\n')){
				upArrowList[2].transform.localPosition    = new Vector3(25, -186, 0);
				upArrowList[3].gameObject.SetActive(true);
			}else{
				upArrowList[2].transform.localPosition    = new Vector3(25, -196, 0);
				upArrowList[3].gameObject.SetActive(false);
			}
			
		}else{
			roleAttributeAddition.text 	= getPropText(getPropDic(msg.lvl));
			// At the cap there is no increase column, so the values move right to x -55.
			roleAttributeAddition.transform.localPosition = new Vector3(-55, -112);
			roleAttributeNext.text  	= "";
			// 宠物属性增加
			petsAttributeAddition.text 	= getPetsPropText(getPetsPropDic(msg.lvl));
			petsAttributeAddition.transform.localPosition = new Vector3(-55, -197);
			petsAttributeNext.text 		= "";
		}

		List<object> starPosition;
		// Marks the level just passed. The position comes from "(phase+1).position.(lastLvl%10)";
		// for example, phase 0 with lastLvl 23 reads "1.position.3". Both entries are unboxed as
		// long, so the config must store them that way.
		if(isUpgrade  && msg.lvl > lastLvl){
			// 进化星星动画
			starPosition = JsonUtil.getMiniObject (MountEvolutionConfig.getEvolutionConfig(), (showPhase+1)+".position."+lastLvl%10) as List<object>;
			evolutionEffect.gameObject.SetActive(true);
			evolutionEffect.transform.localPosition = new Vector3((long)starPosition [0], (long)starPosition [1]);
			Invoke ("disableStar", 0.5f);
		}
		// Updated on every redraw, including arrow switches, so a later upgrade reply is compared
		// against the level last drawn.
		lastLvl = msg.lvl;
		
		// 宠物信息
		string petName 	 = JsonUtil.getString(MountEvolutionConfig.getPetConfig(),beast_Sort+".name");//默认的灵兽名字
		// Stops at the matching pet, and each miss before a match resets beast_Sort to 0. No match
		// therefore leaves 0, and an empty beast_set keeps the old value.
		for (int i=0; i<data502.beast_set.Count; ++i) {
			if(msg.bind_beast == data502.beast_set[i].beast_id){
				beast_Sort		 = data502.beast_set[i].beast_sort;
				petName		 	 = data502.beast_set[i].beast_name;
				break;
			}else{
				beast_Sort		 = 0;
			}
		}
		// With a pet bound, shows its portrait and name, shows the Appearance button and blocks
		// choosing another pet. Otherwise shows a "+" icon and enables the picker.
		if(beast_Sort != 0){
			headIconId 				 = JsonUtil.getString(MountEvolutionConfig.getPetConfig(), beast_Sort+".headPortrait");
			choosePetBtn.Url		 = UrlManager.ModuleAtlasPath("petIcon", headIconId, "uiatlas");
			AppearanceBtn.gameObject.SetActive(true);
			choosePetBc.enabled		 = false;
			choosePet.text 			 = petName;
		}else{
			choosePet.text 			 = LanUtil.getValue("112535");
			choosePetBtn.Url		 = UrlManager.ModuleAtlasPath("petsEvolution", "+", "uiatlas");
			choosePetBc.enabled		 = true;
			//  外观按钮
			AppearanceBtn.gameObject.SetActive(false);
		}
		// 技能等级
		if(msg.lvl < MAX_LVL){
			// Reads the level threshold of the phase's first skill. Levels are split as /10 and
			// %10 for display, so 23 becomes 2 and 3.
			int conditionLvl = JsonUtil.getInt(MountEvolutionConfig.getEvolutionConfig(), (showPhase+1)+".skill_set.0.skill_lvl.0");
			if(msg.lvl < conditionLvl){
				skillLevel.text		= string.Format( LanUtil.getValue("112536"), 0,conditionLvl/10, conditionLvl%10);
				explain.text		= string.Format (LanUtil.getValue("112543"), conditionLvl/10, conditionLvl%10);
			}else{
				skillLevel.text	    = string.Format( LanUtil.getValue("112536"), getSkillIntroduce(msg.lvl, true), getSkillLevel(msg.lvl)/10, getSkillLevel(msg.lvl)%10);
				explain.text		= getSkillIntroduce(msg.lvl, false);
				// Sizes the collider to the printed text so the full scrolling text can be
				// dragged, not just the clipped 280x85 box.
				explain.GetComponent<BoxCollider>().center = new Vector3(explain.width/2, -explain.printedSize.y/2);
				explain.GetComponent<BoxCollider>().size   = new Vector3(explain.width, explain.printedSize.y);
			}
		}else{
			// At the cap, only the skill name and its description are shown.
			skillLevel.text	    = string.Format(LanUtil.getValue("112545"), getSkillIntroduce(msg.lvl, true));
			explain.text		= getSkillIntroduce(msg.lvl, false);
			explain.GetComponent<BoxCollider>().center = new Vector3(explain.width/2, -explain.printedSize.y/2);
			explain.GetComponent<BoxCollider>().size   = new Vector3(explain.width, explain.printedSize.y);
		}
		
	}
	
	private void disableStar(){
		// Called through Invoke 0.5 s after setData shows the effect.
		evolutionEffect.gameObject.SetActive(false);
	}

	private Dictionary<string, int> getUpgradeProp() //property_value
	{
		// For each key, computes next-level value minus current-level value of the shown phase's
		// role attributes. For example, blood 500 now and 650 next gives 150. It requires a config
		// row for lvl+1, and setData calls it only below MAX_LVL.
		Dictionary<string, int> dic = new Dictionary<string, int>();
		foreach(string p in propStringList){
			dic.Add(p, getPropDic(BeastEvolveList[showPhase].lvl+1)[p] - getPropDic(BeastEvolveList[showPhase].lvl)[p]);
		}
		
		return dic;
	}
	
	
	//得到配表中角色属性的当前值
	private Dictionary<string, int> getPropDic(int lvl){
		Dictionary<string, int> dic = new Dictionary<string,int>();
		
		foreach (string str in propStringList){
			// Keys take the form "(phase+1).role_attr.lvl.key"; for example, phase 0, level 5,
			// attack gives "1.role_attr.5.attack".
			int value = JsonUtil.getInt(MountEvolutionConfig.getEvolutionConfig( ), (showPhase+1)+".role_attr."+lvl+"."+str);
			dic.Add(str, value);
		}
		
		return dic;
	}

	//将配表中当前阶数的属性拼接为字符串
	private string getPropText(Dictionary<string, int> propList, bool need = true){
		// With need true, builds lines of label plus value. With need false, builds "+value" lines
		// inside a [00ff00]…[-] green tag. Lines are joined with "\n", with no newline before the
		// first.
		bool needAdd = false;
		string dsc = (need == false)? "[00ff00]":"";
		for(int i=0; i<propStringList.Count; ++i){
			// At level 0 the row filter uses level-1 values, so stats first granted at level 1
			// already appear. At other levels it keeps rows whose current value is non-zero.
			if(BeastEvolveList[showPhase].lvl == 0 && getPropDic(BeastEvolveList[showPhase].lvl+1)[propStringList[i]] != 0){ 
				dsc = LanUtil.StringProfile(new string[4]{dsc, (needAdd == true)? "\n":"" , propText(propOrderDic[propStringList[i]], need) , propList[propStringList[i]].ToString()});
				needAdd = true;
				continue;
			}
			if(propList.ContainsKey(propStringList[i]) && getPropDic(BeastEvolveList[showPhase].lvl)[propStringList[i]] != 0){ 
				dsc = LanUtil.StringProfile(new string[4]{dsc , (needAdd == true)? "\n":"" , propText(propOrderDic[propStringList[i]], need) , propList[propStringList[i]].ToString()});
				needAdd = true;
			}
		}
		// Closes the colour tag. When need is true, no tag was opened.
		dsc += "[-]";
		return dsc;
	}
	
	//得到配表中宠物属性的下一状态值
	private Dictionary<string, int> getPetsUpgradeProp()  //property_value
	{
		
		// Does the same as getUpgradeProp, but over the beast_attr table.
		Dictionary<string, int> dic = new Dictionary<string, int>();
		foreach(string p in propStringList){
			dic.Add(p, getPetsPropDic(BeastEvolveList[showPhase].lvl+1)[p] - getPetsPropDic(BeastEvolveList[showPhase].lvl)[p]);
		}
		
		return dic;
	}
	
	
	//得到配表中宠物属性的当前显示值
	private Dictionary<string, int> getPetsPropDic(int lvl){
		Dictionary<string, int> dic = new Dictionary<string,int>();
		
		foreach (string str in propStringList){
			int value = JsonUtil.getInt(MountEvolutionConfig.getEvolutionConfig( ), (showPhase+1)+".beast_attr."+lvl+"."+str);
			dic.Add(str, value);
		}
		
		return dic;
	}
	
	private string getPetsPropText(Dictionary<string, int> propList, bool need = true){
		bool needAdd 	= false;
		// Uses the same row rules as getPropText, filtered by pet values.
		string dsc 		= (need == false)? "[00ff00]":"";
		
		for(int i=0; i<propStringList.Count; ++i){
			if(BeastEvolveList[showPhase].lvl == 0 && getPetsPropDic(BeastEvolveList[showPhase].lvl+1)[propStringList[i]] != 0){ 
				dsc = LanUtil.StringProfile(new string[4]{dsc , ((needAdd == true)? "\n":"") , propText(propOrderDic[propStringList[i]], need) , propList[propStringList[i]].ToString()});
				needAdd = true;
				continue;
			}
			if(propList.ContainsKey(propStringList[i]) && getPetsPropDic(BeastEvolveList[showPhase].lvl)[propStringList[i]] != 0){ 
				dsc = LanUtil.StringProfile(new string[4]{dsc , ((needAdd == true)? "\n":"") , propText(propOrderDic[propStringList[i]], need) ,propList[propStringList[i]].ToString()});
				needAdd = true;
				continue;
			}
		}
		dsc += "[-]";
		return dsc;
	}
	
	// 取当前技能等级
	private int getSkillLevel(int lvl, bool b_NextLvl = true){
		// Walks skill_set in order, and the last entry whose threshold is at or below lvl wins.
		// With b_NextLvl, returns the following entry's threshold. For thresholds 11, 21, 31 and
		// lvl 25, entry 1 matches, giving 31, or 21 without b_NextLvl. Returns 0 when nothing
		// matches.
		int result 		= 0;
		List<object> skillList 		  = JsonUtil.getMiniObject(MountEvolutionConfig.getEvolutionConfig(),(showPhase+1)+".skill_set") as List<object>;
		for(int i=0; i<skillList.Count; ++i){
			int skillForlvl        		= JsonUtil.getInt (MountEvolutionConfig.getEvolutionConfig(), (showPhase+1)+".skill_set."+i+".skill_lvl.0");
			if(lvl >= skillForlvl){
				if(b_NextLvl)
					result				= JsonUtil.getInt (MountEvolutionConfig.getEvolutionConfig(), (showPhase+1)+".skill_set."+(i+1)+".skill_lvl.0");
				else
					result				= JsonUtil.getInt (MountEvolutionConfig.getEvolutionConfig(), (showPhase+1)+".skill_set."+i+".skill_lvl.0");
			}
		}
		return result;
	}
	// 取当前技能的介绍
	private string getSkillIntroduce(int lvl,bool b_lvl = false){
		// Walks skill_set the same way. Returns skill_lvl.1 when b_lvl is set, and reMark
		// otherwise. Returns "" when lvl is below every threshold.
		string skillIntroduce = "";
		List<object> skillList = JsonUtil.getMiniObject(MountEvolutionConfig.getEvolutionConfig(),(showPhase+1)+".skill_set") as List<object>;
		for(int i=0; i<skillList.Count; ++i){
			int skillForlvl        = JsonUtil.getInt (MountEvolutionConfig.getEvolutionConfig(), (showPhase+1)+".skill_set."+i+".skill_lvl.0");
			if(lvl >= skillForlvl){
				if(b_lvl)
					skillIntroduce = JsonUtil.getString (MountEvolutionConfig.getEvolutionConfig(), (showPhase+1)+".skill_set."+i+".skill_lvl.1");
				else
					skillIntroduce = JsonUtil.getString (MountEvolutionConfig.getEvolutionConfig(), (showPhase+1)+".skill_set."+i+".reMark");
			}
		}
		return skillIntroduce;
	}
	
	//  返回属性类型
	private string propText(int index, bool need){
		string result = "";
		// Indexes 2 to 6 use keys "104902" to "104906", index 9 uses 112024, and 7, 8 and 10 use
		// 112025. With need false, returns "+" instead of the label.
		if(index < 7)
			result = LanUtil.getValue("10490"+index);
		else
			result = (index == 9)? LanUtil.getValue(112024):LanUtil.getValue(112025);
		return need == true? result:"+";
	}
	
	// 收到进化的消息时
	internal void rPetsEvolution(Proto51400528 data528){
		// The level before the reply, kept so an actual rise can be detected.
		int i_Star						= BeastEvolveList[i_EvolutionPhase].lvl;
		
		// showPhase follows the server's 1-based type. The entry replaced is the one recorded when
		// the request was sent.
		showPhase						= data528.evolve_type.type - 1;
		BeastEvolveList[i_EvolutionPhase]= data528.evolve_type;
		// Redraws only when the evolved phase is the one now shown.
		if(i_EvolutionPhase == showPhase){
			this.setData(BeastEvolveList[i_EvolutionPhase], true);
			PetsEvolutionMap.setMap(BeastEvolveList[showPhase], showPhase);
		}
		
		// Stops when the level did not change or no pet is bound.
		if(i_Star == BeastEvolveList[i_EvolutionPhase].lvl) 					return;
		if(BeastEvolveList[i_EvolutionPhase].bind_beast == 0)			 		return;
		// 显示外观
		List<object> PetPhase  = JsonUtil.getMiniObject (MountEvolutionConfig.getEvolutionConfig(), (i_EvolutionPhase+1).ToString()+".PetPhase") as List<object>;
		for (int i=0; i<PetPhase.Count; ++i) {
			int lvl					= JsonUtil.getInt(MountEvolutionConfig.getEvolutionConfig(), (i_EvolutionPhase+1).ToString()+".PetPhase."+i+".lvl.0");
			if(BeastEvolveList[i_EvolutionPhase].lvl == lvl){
				petsAppearanceWindow.getInstance().showWindow(headIconId, i_EvolutionPhase+1, BeastEvolveList[i_EvolutionPhase].lvl-1, true);
			}
		}
	}
	// 收到重置的消息时
	internal void rPetsReset(Proto51400527 data527){
		// Follows the pattern of rPetsEvolution: the i_ResetPhase entry is replaced and redrawn
		// only if that phase is shown.
		showPhase = data527.evolve_type.type -1;
		BeastEvolveList[i_ResetPhase]		= data527.evolve_type;
		
		if(i_ResetPhase == showPhase){
			this.setData(BeastEvolveList[i_ResetPhase]);
			PetsEvolutionMap.setMap(BeastEvolveList[showPhase], showPhase);
		}
	}
	// 收到选择宠物时
	internal void rChoosePets(Proto51400529 data529){
		showPhase = data529.evolve_type.type - 1;
		BeastEvolveList[showPhase]	= data529.evolve_type;
		// Keeps the last matching pet's sort and leaves beast_Sort unchanged on no match. setData
		// recomputes it anyway.
		for (int i=0; i<data502.beast_set.Count; ++i) {
			if(data529.evolve_type.bind_beast == data502.beast_set[i].beast_id)
				beast_Sort = data502.beast_set[i].beast_sort;
		}
		this.setData(BeastEvolveList[showPhase]);
		PetsEvolutionMap.setMap(BeastEvolveList[showPhase], showPhase);
	}
	private void onBoxChange(bool state) {
		// The gold cost shows when auto-buy is checked, and the hint shows otherwise.
		moneyLabel2.gameObject.SetActive( state );
		lblContinuousClick.gameObject.SetActive( !state );
	}
	//点击消耗的品质说明
	public void ClickDetail(GameObject go)
	{
		ToolVO item = new ToolVO();
		item = MoreUtil.PackVo("201300014");
		item.packType = (int)PackIndex.Material;
		// Shows details of a fixed item id, flagged with the Material pack type.
		ItemDetailUtil.openDetail (WindowManager._WINDOW_ID.PROP_DETAIL, item);
	}
	// 点击重置按钮
	private void reset(GameObject go){
		MyAlert.cancelEnable = true;
		// Fills the message with the coloured name of item unbindCost[0] and the count
		// unbindCost[1]. firme runs on confirm.
		string decp = string.Format( LanUtil.getValue("112539"), ToolUtil.getItemNameWithColorById(unbindCost[0].ToString()), unbindCost[1]);
		MyAlert.getInstance().showWindow(decp, firme, "", close);
		
	}
	private void firme(){
		// Without a bound pet, only a message is shown. If none of the checked item is held, asks
		// whether to reset with auto-buy, unless "petsReset" is true in tipsDic2, in which case it
		// auto-buys directly. If the item is held, sends without auto-buy.
		if(beast_Sort != 0){
			if(PackListUtil.getInstance().getVoInBag("204000007").counts == 0){
				bool a = false;
				if(NoMoreTipsWindow.tipsDic2.TryGetValue("petsReset", out a) == false || a == false){
					NoMoreTipsWindow.boxShow = false;
					NoMoreTipsWindow.showPopup("petsReset", LanUtil.getValue("112552"), autoAndReset,null, null,LanUtil.getValue(107427));
				}else{
					autoAndReset();
				}
			}else{
				b_reset = false;
				resetSendOut();
			}
		}else{
			OperateAlert.getInstance().show(LanUtil.getValue("112540"));
		}
	}
	private void autoAndReset(){
		b_reset = true;
		resetSendOut();
	}
	private void resetSendOut(){
		Proto11400527   data527     = new Proto11400527();
		// The phase is sent 1-based. i_ResetPhase records it so rPetsReset updates that entry.
		data527.type                = showPhase +1;
		data527.auto_buy			= b_reset ? 1 : 0;
		AppFacade.getInstance().SendNotification("sResetBtn", data527);
		i_ResetPhase				= showPhase;
	}
	private void close(){}

	// 点击进化按钮
	private void upgrade(GameObject go){
		// A shortfall with auto-buy unchecked asks first. If "petsEvolution" is true in tipsDic2,
		// the request is sent without auto-buy instead.
		if(getLackByGold() > 0 && !autoUseBox.Selected){
			bool a = false;
			if(NoMoreTipsWindow.tipsDic2.TryGetValue("petsEvolution", out a) == false || a == false){
				NoMoreTipsWindow.boxShow = true;
				NoMoreTipsWindow.showPopup("petsEvolution", string.Format(LanUtil.getValue(110958), getLackByGold()), autoAndUpgrade,
				                            null, LanUtil.getValue(107426), LanUtil.getValue(107427));
				return;
			}
		}

		Upgrade ();
	}
	
	private void autoAndUpgrade(){
		// Confirming checks the box, so later clicks auto-buy without asking again.
		autoUseBox.Selected = true;
		Upgrade ();
	}
	
	private void Upgrade(){
		Proto11400528 data528 = new Proto11400528();
		data528.type = showPhase+1;
		data528.auto_buy = autoUseBox.Selected ? 1 : 0;
		AppFacade.getInstance().SendNotification("sEvolutionBtn", data528);
		// Recorded after sending. rPetsEvolution reads it when the reply arrives.
		i_EvolutionPhase = showPhase;
	}
	// 点击外观按钮
	private void ClickAppearance(GameObject go){
		// Passes the current level, whereas rPetsEvolution passes the new level minus 1.
		petsAppearanceWindow.getInstance().showWindow(headIconId, showPhase+1, BeastEvolveList[showPhase].lvl, false);
	}
	
	// 预览按钮点击
	private void ClickPreview(GameObject go){
		skillPreviewWindow.getInstance().showWindow (showPhase + 1, BeastEvolveList[showPhase].lvl, MAX_LVL);
	}

	// 点击了规则说明
	private void onTips(GameObject go){
		IntroduceWindow.getInstance (LanUtil.getValue ("112538"), -1)
			.show ();
	}
	
	// 窗口关闭时
	public override void onClose(GameObject gameobject){
		// Destroys this window and then reopens the cutePet module.
		destroy ();
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("cutePet", 0, ModuleParam.ACTION_OPEN));
	}
	
	public override void destroy(){
		// Clears the static data so the next opening starts empty. Once instance is null, the
		// static setData drops incoming messages.
		data502 = null;
		foreach(UIAtlasSimpleBg bg	in cleanList)	bg.Clean();
		cleanList.Clear();
		
		instance = null;
		LoadManager.getInstance ().removeResource (UrlManager.ModelPath("petsEvolution", "uiatlas"));
		base.destroy();
	}
	
	// 获得资源时
	static internal void setData(Proto51400502 msg){
		// Shows entry 0 without changing showPhase. The map receives msg even when it is null.
		if(instance != null){
			data502 = msg;
			if(data502 != null){
				instance.BeastEvolveList = data502.beast_evolve;
				instance.setData(data502.beast_evolve[0]);
			}
			instance.PetsEvolutionMap.setData(msg);
		}
	}
	
	//记录打开
	public static int depth 		= 0;
}
