/*
 * Shows another player's pet and mount in a tab panel. Start builds the fixed widgets through
 * createChildren, and the scroll container's completion callback, onContainerComplete, builds the
 * attribute labels and the 24 soul stars. Only after that callback does the panel send its info
 * request, either at once from init or deferred through isWaiting. setDataInfo fills every label,
 * star and skill cell from the reply and starts async loads of the pet and mount models.
 * loadPetComplete and loadMountComplete instantiate those models under the panel, and destroy
 * releases the sprites, models and loaded resources.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Implements ITabbed: getTitle, getEnglishTitle and isCreated supply the tab metadata, and init is
/// the per-selection entry point.
/// </summary>
public class OtherCutePanel : MonoBehaviour,ITabbed{

	/// <summary>
	/// Holds the instantiated model, or null before the first load. Each load callback destroys the
	/// previous instance before creating a new one, and destroy removes whichever one remains.
	/// </summary>
	public GameObject petModel = null;
	public GameObject mountModel = null;

	//星星列表
	List<UISprite> skyStarList;
	/// <summary>
	/// Each of the three star lists holds eight sprites, filled in order by onContainerComplete and
	/// indexed 0 to 7 by setDataInfo.
	/// </summary>
	List<UISprite> landStarList;
	List<UISprite> lifeStarList;

	//灵魂提升文字
	UILabel skySoulText;
	/// <summary>
	/// The soul texts are created hidden, and setDataInfo shows one only when its soul value is
	/// zero or below, in place of that row's stars.
	/// </summary>
	UILabel landSoulText;
	UILabel lifeSoulText;

	/// <summary>
	/// A vertical list of PetSkillCell2 cells, fed one Hashtable per skill by setDataInfo.
	/// </summary>
	private DragList petsskilldraglist;
	List<PetSkillCell> petskillList;//要创建的技能列表

	//属性  资质成长精魂等级
	UILabel aptitudeLab;
	UILabel growUpLab;//成长
	UILabel lvlLab;//等级
	UILabel petNameLab;//名称
	UILabel capabilitylab;//战斗力
	//当前属性
	UILabel gongjiLab;//攻击
	UILabel mingzhongLab;//命中
	UILabel baojiLab;//暴击
	UILabel elementalAttackLab;//元素攻击

	//精魂提升
	UILabel gongjiGrowAdd;
	UILabel mingzhongGrowAdd;
	UILabel baojiGrowAdd;
	UILabel gongjiSoulAdd;
	UILabel mingzhongSoulAdd;
	UILabel baojiSoulAdd;

	/// <summary>
	/// Read by key path: "aptitude.&lt;i&gt;" gives the minimum ability for name colour tier i, and
	/// "&lt;growth&gt;.property.&lt;n&gt;" gives the growth bonus for stat n.
	/// </summary>
	Dictionary<string, object> growUpData; //成长配置数据
	Dictionary<string, object> petSoulData; // 精魂配置数据

	/// <summary>
	/// Keyed by the pet's beast_sort, with "modelID", "modelPhaseID.&lt;n&gt;" and
	/// "PetPhase.&lt;i&gt;.lvl.0/1" entries read by setDataInfo, loadPetComplete and
	/// getPetsPhaseLvl.
	/// </summary>
	Dictionary<string, object> petData;//灵宠配置数据

	UILabel currentSkillLabel;//技能

	/// <summary>
	/// Effect instances are assigned only by loadEffectComplete. effectGo2 holds the one attached
	/// at mount_point001.
	/// </summary>
	GameObject effectGo;//雁
	
	GameObject effectGo2;//熊

	//坐骑
	UILabel m_nameLab;//名字
	UILabel m_lvlLab;//等级

	UILabel m_speedLab;//速度
	UILabel m_attackLab;//攻击
	UILabel m_liftValueLab;//生命值
	UILabel m_defenseLab;//防御
	UILabel m_critLab;//暴击
	UILabel m_tenacityLab;//韧性
	UILabel m_hitLab;//命中
	UILabel m_dodgeLab;//闪避
	/// <summary>
	/// Looked up by mount grade for the grade name and its eight-entry currentProperty list, and by
	/// mount shape for the mount's name.
	/// </summary>
	Dictionary<string,object> m_mountData;
	
	/// <summary>
	/// Static, so every instance shares it. Start replaces it with a new list, and destroy releases
	/// one effect resource per id in it, then clears it.
	/// </summary>
	public static List<int> skillList;

	/// <summary>
	/// NGUI colour-tag prefixes. Index i pairs with the "aptitude.i" threshold in growUpData, so
	/// there are six tiers, 0 to 5.
	/// </summary>
	string[] nameColor = new string[]{"[ffffff]","[07ff01]","[00deff]","[cc00ff]","[ffb400]","[ff0000]"};

	GameObject content;
	GameObject imgConteng;

	/// <summary>
	/// Set at the end of onContainerComplete, when every label setDataInfo writes exists.
	/// </summary>
	bool iscreatedOver = false;//创建界面控件是否完成
	/// <summary>
	/// Set by init when it runs before the widgets are ready, so onContainerComplete sends the
	/// request itself.
	/// </summary>
	bool isWaiting = false;//是否要发协议
	
	public OtherCutePanel(){
	}

	/// <summary>
	/// String form of the last beast_sort; loadPetComplete uses it as the config key. The two model
	/// names record the last requested bundle, so setDataInfo can skip a reload and destroy can
	/// release the bundle.
	/// </summary>
	string beastSort="";
	string petModelName = "";
	string mountModelName = "";
	
	UISprite Bg;//背景图
	UISprite leftTitleBg,petBg;//物理输出=>精魂
	UISprite mountBg;//坐骑
	UISprite mountModelBg;
	UISprite skillBg;//bottomLeftBg;
	UISprite currentProperty;
	UIAtlasSimpleBg soul;
	UISprite petNameBg;	
	UIAtlasSimpleBg cellBg;
	
	UILabel title;
	
	UISprite petModelBg;
	
	UISprite mountTitleBg;

	UIAtlasSimpleBg leftFigure;
	UIAtlasSimpleBg rightFigure;

	/// <summary>
	/// Stored by setDataInfo before it starts the pet load, because loadPetComplete reads it to
	/// choose between the base model and a phase model.
	/// </summary>
	int evolveLvl;
	
	/// <summary>
	/// Order matters: skillList must exist before destroy can iterate it. createChildren starts the
	/// scroll container, whose completion callback builds the rest of the widgets later.
	/// </summary>
	void Start(){
		skillList = new List<int>();
		this.gameObject.name = "OtherCutePanel";
		createChildren();
		this.gameObject.transform.localPosition = new Vector3(101,-39,0);
	}
		

	/// <summary>
	/// Builds every widget that does not live inside the scroll container and loads the config
	/// tables setDataInfo reads. Values are cleared first, so a rebuilt panel does not match stale
	/// model names.
	/// </summary>
	protected void createChildren(){
		beastSort= "";
		petModelName = "";
		mountModelName = "";
		//内容框
		content = UICreate.createGameObject(this.gameObject,0,0,0);
		content.name = "content";
		content.AddComponent<UIPanel>();
		content.transform.localPosition = new Vector3(0, -30.3f ,0);
		content.GetComponent<UIPanel>().depth = PopupUtil.getNewDepth();

		// imgConteng holds the background art and is pushed back slightly on z, at 0.1.
		imgConteng = UICreate.createGameObject(this.gameObject,0,0,0);
		imgConteng.name = "imgConteng";
		imgConteng.transform.localPosition = new Vector3(0,0,0.1f);
		
		UISprite titleSprite = NGUITools.AddWidget<UISprite>(imgConteng);
		titleSprite.type = UIBasicSprite.Type.Sliced;
		titleSprite.name = "titleSprite";
		titleSprite.depth = 0;
		titleSprite.atlas = MyUISettings.atlas;			
		titleSprite.spriteName = "window_title";		
		titleSprite.transform.localScale = new Vector3(1,1,1);
		titleSprite.transform.localPosition = new Vector3(396,-4,0);
		titleSprite.SetDimensions(974,50);
		//精灵，精魂等文字标题 
		UILabel yellowLabel=UICreate.createYellowLabel(content, "label", 0, 0, 100, 30, 20);
		yellowLabel.fontSize = 30;
		yellowLabel.text = LanUtil.getValue(110330);
		yellowLabel.effectStyle = UILabel.Effect.None;
		yellowLabel.pivot = UIWidget.Pivot.Center;
		yellowLabel.transform.localPosition = new Vector3(394,24);
		
		//属性,属性
		UILabel label1 = UICreate.createColorLabel(imgConteng.gameObject,LanUtil.getValue(100387), 54, -66, 100, 30, 20);
		label1.name = "title1";
		label1.effectStyle = UILabel.Effect.Outline;
		label1.depth = 10;
		label1.fontSize = 22;
		UILabel label2 = UICreate.createColorLabel(imgConteng.gameObject,LanUtil.getValue(100388), 682, -66, 100, 30, 20);
		label2.name = "title2";
		label2.depth = 10;
		label2.effectStyle = UILabel.Effect.Outline;
		label2.fontSize = 22;
		//背景底纹
		Bg = UICreate.createUISprite(imgConteng.gameObject,"defaultBaseboard10",398,-274, null, null);
		Bg.SetDimensions(932,476);
		Bg.depth = 0;
		Bg.name = "Bg";
		
		Bg = UICreate.createUISprite(imgConteng.gameObject,"titleBg1",265,-406, null, null);
		Bg.SetDimensions(305,30);
		Bg.depth = 2;
		Bg.name = "Bg2";
		leftTitleBg = UICreate.createUISprite(imgConteng.gameObject,"titleBg1",84,-64, null, null);
		leftTitleBg.name = "leftTitleBg";
		leftTitleBg.SetDimensions(284,32);
		leftTitleBg.depth = 1;
		
		petBg = UICreate.createUISprite(imgConteng.gameObject,"defaultBaseboard3",84,-240, null, null);
		petBg.SetDimensions(286,284);
		petBg.depth = 1;
		petBg.name = "petBg";
		//精灵人物背景
		petModelBg = UICreate.createUISprite(imgConteng.gameObject,"petBg",84,-300,null,null);
		petModelBg.SetDimensions(262,98);
		petModelBg.name = "petModelBg";
		petModelBg.depth = 2;
		
		//坐骑背景
		mountBg = UICreate.createUISprite(imgConteng.gameObject,"defaultBaseboard3",712,-240,null,null);
		mountBg.SetDimensions(286,282);
		mountBg.depth =1;
		mountBg.name = "mountBg";
		//坐骑人物背景
		mountModelBg = UICreate.createUISprite(mountBg.gameObject,"petBg",0,-72,null,null);
		mountModelBg.name = "mountModelBg1";
		mountModelBg.SetDimensions(262,98);
		mountModelBg.depth = 2;
		
		// mountTitleBg is reassigned at once below, so the field keeps the second title sprite,
		// the one parented to mountBg.
		mountTitleBg = UICreate.createUISprite(imgConteng.gameObject,"titleBg1",712,-64,null,null);
		mountTitleBg.name = "mountModelBg2";
		mountTitleBg.SetDimensions(284,32);
		mountTitleBg.depth = 2;

		mountTitleBg = UICreate.createUISprite(mountBg.gameObject,"titleBg1",0,114,null,null);
		mountTitleBg.name = "mountModelBg3";
		mountTitleBg.SetDimensions(205,32);
		mountTitleBg.depth = 2;
		
		skillBg = UICreate.createUISprite(imgConteng.gameObject,"defaultBaseboard6",250,-450, null, null);
		skillBg.SetDimensions(620,120);
		skillBg.depth = 1;
		skillBg.name = "skillBg";

		//技能图片左右底片
		leftFigure=UICreate.createUIAtlasSimpleBg(skillBg.gameObject,UrlManager.ModuleAtlasPath("pet","leftFigure","uiatlas"),-276,0,1,1,0);	
		leftFigure.name="leftFigure";
		leftFigure.depth = 1;

		rightFigure=UICreate.createUIAtlasSimpleBg(skillBg.gameObject,UrlManager.ModuleAtlasPath("pet","rightFigure","uiatlas"),276,0,1,1,0);
		rightFigure.name="rightFigure";
		rightFigure.depth = 1;

		UISprite rightBottomBg = UICreate.createUISprite(imgConteng, "defaultBaseboard6", 712, -450, null, null);
		rightBottomBg.name = "rightBottomBg";
		rightBottomBg.SetDimensions(286, 120);

		currentSkillLabel = UICreate.createColorLabel(skillBg.gameObject,LanUtil.getValue(100389), -38, 42, 100, 30, 20);
		currentSkillLabel.name = "currentSkillLabel";
		currentSkillLabel.depth = 3;
		currentSkillLabel.fontSize = 22;
		currentSkillLabel.effectStyle = UILabel.Effect.Outline;
		
		petNameBg = UICreate.createUISprite(imgConteng.gameObject,"ComboBox_defaultImage",398,-101, null, null);
		petNameBg.name = "petNameBg";
		petNameBg.SetDimensions(325,30);
		petNameBg.depth = 1;

		currentProperty = UICreate.createUISprite(imgConteng.gameObject,"defaultBaseboard13",400,-258, null, null);
		currentProperty.SetDimensions(325,248);
		currentProperty.depth = 1;
		currentProperty.name = "currentProperty";
		UILabel label11 = UICreate.createLabel(currentProperty.gameObject,LanUtil.getValue(110519),-60,98,100,30,20);//资质
		label11.effectStyle = UILabel.Effect.None;
		label11.depth = 3;
		UILabel label22 = UICreate.createLabel(currentProperty.gameObject,"成长",15,98,100,30,20);
		label22.effectStyle = UILabel.Effect.None;
		label22.depth = 3;
		UILabel label3=UICreate.createLabel(currentProperty.gameObject,"精魂",100,98,100,30,20);
		label3.effectStyle = UILabel.Effect.None;
		label3.depth = 3;
	
		UIAtlasSimpleBg line=UICreate.createUIAtlasSimpleBg(currentProperty.gameObject,UrlManager.ModuleAtlasPath("pet","shuxing","uiatlas"),-112,100,90,26,0);
		line.setDepth(3);
		UISprite cutoffRule = UICreate.createUISprite(currentProperty.gameObject,"cutoffRule",0,80, null, null);
		cutoffRule.SetDimensions(320,2);
		cutoffRule.depth = 3;

		// Shared parent for the pet's aptitude, growth, level and power labels, and also for the
		// two mount name labels created further down.
		GameObject property = UICreate.createGameObject(content,0,-14,0);
			
		aptitudeLab = UICreate.createYellowLabel(property, "", 0, 0, 100, 30, 20);
		aptitudeLab.transform.localPosition = new Vector3(-36,-81,0);	
		aptitudeLab.depth = 2;
		aptitudeLab.name = "aptitudeLab";
		aptitudeLab.effectStyle = UILabel.Effect.None;

		growUpLab = UICreate.createYellowLabel(property, "", 0, 0, 100, 30, 20);
		growUpLab.name = "growUpLab";
		growUpLab.depth = 2;
		growUpLab.effectStyle = UILabel.Effect.None;
		growUpLab.transform.localPosition = new Vector3(-36,-106,0);	
			
		lvlLab = UICreate.createYellowLabel(property, "", 0, 0, 100, 30, 20);
		lvlLab.name="lblLab";
		lvlLab.fontSize = 30;
		lvlLab.effectStyle = UILabel.Effect.None;
		// Right pivot, so the level text grows leftward from x 195 whatever its length.
		lvlLab.pivot = UIWidget.Pivot.Right;
		lvlLab.transform.localPosition = new Vector3(195,-91,0);	
		lvlLab.depth = 2;
			
		capabilitylab = UICreate.createYellowLabel(property, "0", 0, 0, 100, 30, 20);
		capabilitylab.name = "capabilitylab";
		capabilitylab.effectStyle = UILabel.Effect.None;
		capabilitylab.transform.localPosition = new Vector3(30,-318,0);	

		// The container's content is ready only when onComplete fires, which is why the attribute
		// labels are built in onContainerComplete rather than here. Its depth sits one above
		// OtherPlayerInfoWinodw.depth.
		shieldContainer = UICreate.createScrollContainer(this.gameObject);
		shieldContainer.setSize (782, 200);
		shieldContainer.setLocation (-17,-50, 0);
		shieldContainer.dragable = true;
		shieldContainer.setDepth(OtherPlayerInfoWinodw.depth+1);
		shieldContainer.onComplete = onContainerComplete;


		// The skill cells sit at the bottom-left, over skillBg. The list's scrollbar is hidden,
		// and autoShowAndHideEffect is configured here.
		petsskilldraglist = new DragList(this.gameObject,new Vector4(210,0,525,90),DragList.Vertical,"dragList");				
		petsskilldraglist.setCell<PetSkillCell2>(100, 105, 1, 1, 83, 0);			
		petsskilldraglist.setLocation(38, -464, 0);
		petsskilldraglist.setBarVisible(false);
		petsskilldraglist.depth = PopupUtil.getNewDepth();
		petsskilldraglist.autoShowAndHideEffect (50, 40, 0);

		// Loaded once here, and setDataInfo reads them on every update without reloading.
		growUpData = MountEvolutionConfig.getGrowUpConfig ();
		petSoulData =  MountEvolutionConfig.getSoulConfig ();
		petData = MountEvolutionConfig.getPetConfig();

		//坐骑
		GameObject matterData = UICreate.createGameObject(content,0,-10,0);
		matterData.name = "wulusai";
		// Despite its name, this label receives the mount grade's config name in setDataInfo,
		// while m_nameLab receives the shape's name.
		m_lvlLab = UICreate.createLabel(property, "", 724, -84, 100, 30, 20);
		m_lvlLab.name="m_lvlLab";
		m_lvlLab.effectStyle = UILabel.Effect.None;
		
		m_nameLab = UICreate.createLabel(property, "", 0, 0, 100, 30, 20);
		m_nameLab.name="m_nameLab";
		m_nameLab.effectStyle = UILabel.Effect.None;
		m_nameLab.pivot = UIWidget.Pivot.Center;
		m_nameLab.transform.localPosition = new Vector3(672f,-84f,0f);
		
		// Eight mount stat labels in two columns, at x 596 and x 739, with rows at y -366, -396,
		// -424 and -453.
		m_speedLab = UICreate.createLabel(matterData, "", 0, 0, 100, 30, 20);
		m_speedLab.name="m_speedLab";
		m_speedLab.effectStyle = UILabel.Effect.None;
		m_speedLab.transform.localPosition = new Vector3(596,-366,0);	
		
		m_liftValueLab = UICreate.createLabel(matterData, "", 0, 0, 100, 30, 20);
		m_liftValueLab.name="m_liftValueLab";
		m_liftValueLab.effectStyle = UILabel.Effect.None;
		m_liftValueLab.transform.localPosition = new Vector3(596,-396,0);	
		
		m_attackLab = UICreate.createLabel(matterData, "", 0, 0, 100, 30, 20);
		m_attackLab.name="m_attackLab";
		m_attackLab.effectStyle = UILabel.Effect.None;
		m_attackLab.transform.localPosition = new Vector3(596,-424,0);	
		
		m_defenseLab = UICreate.createLabel(matterData, "", 0, 0, 100, 30, 20);
		m_defenseLab.name="m_defenseLab";
		m_defenseLab.effectStyle = UILabel.Effect.None;
		m_defenseLab.transform.localPosition = new Vector3(596,-453,0);	

		m_critLab = UICreate.createLabel(matterData, "", 0, 0, 100, 30, 20);
		m_critLab.name="m_critLab";
		m_critLab.effectStyle = UILabel.Effect.None;
		m_critLab.transform.localPosition = new Vector3(739,-366,0);	
		
		m_tenacityLab = UICreate.createLabel(matterData, "", 0, 0, 100, 30, 20);
		m_tenacityLab.name="m_tenacityLab";
		m_tenacityLab.effectStyle = UILabel.Effect.None;
		m_tenacityLab.transform.localPosition = new Vector3(739,-396,0);	
		
		m_hitLab = UICreate.createLabel(matterData, "", 0, 0, 100, 30, 20);
		m_hitLab.name="m_hitLab";
		m_hitLab.effectStyle = UILabel.Effect.None;
		m_hitLab.transform.localPosition = new Vector3(739,-424,0);	
		
		m_dodgeLab = UICreate.createLabel(matterData, "", 0, 0, 100, 30, 20);
		m_dodgeLab.name="m_dodgeLab";
		m_dodgeLab.effectStyle = UILabel.Effect.None;
		m_dodgeLab.transform.localPosition = new Vector3(739,-453,0);	
		
		m_mountData = MountEvolutionConfig.getConfig();

	}

	/// <summary>
	/// The scroll container for the pet attribute rows; its content is only usable after
	/// onContainerComplete runs.
	/// </summary>
	ScrollContainer shieldContainer;
	//属性容器创建完成
	void onContainerComplete(GameObject obj){
		
		// Clips the content to a 320 by 192 area centred at (420, -230), so rows outside it are
		// hidden until scrolled.
		shieldContainer.content.clipRange = new Vector4(420, -230,320, 192); 

		// Seven row backgrounds spaced 31 units apart, starting at y -151. For example, i = 6
		// gives -151 - 186 = -337.
		for (int i=0;i<7 ;++i) {
			UIAtlasSimpleBg line=UICreate.createUIAtlasSimpleBg(shieldContainer.content.gameObject,UrlManager.ModuleAtlasPath("pet","textbg","uiatlas"),417,-151-i*31,315,29,0);
			line.setDepth(1);
		};

		// Captions for the seven rows: attack, hit, crit and elemental attack, then the three soul
		// rows.
		UILabel gongjiperson = UICreate.createLabel(shieldContainer.content.gameObject,LanUtil.getValue("110522"),272,-151,100,30,20);//攻击
		gongjiperson.name = "gongji";
		gongjiperson.depth = 2;

		UILabel mingzhongLabel2 = UICreate.createLabel(shieldContainer.content.gameObject,LanUtil.getValue("110523"),272,-182,100,30,20);//命中
		mingzhongLabel2.name = "mingzhong";
		mingzhongLabel2.depth = 2;

		UILabel baojiLabel = UICreate.createLabel(shieldContainer.content.gameObject,LanUtil.getValue("110524"),272,-216,100,30,20);//暴击
		baojiLabel.name = "baoji";
		baojiLabel.depth = 2;

		UILabel elementalAttackLabel = UICreate.createLabel(shieldContainer.content.gameObject,"元素攻击",272,-247,100,30,20);//元素
		elementalAttackLabel.name = "elementalAttack";
		elementalAttackLabel.depth = 2;

		UILabel tianhunLabel = UICreate.createLabel(shieldContainer.content.gameObject,LanUtil.getValue("110525"),272,-277,100,30,20);//天魂
		tianhunLabel.name = "tianhun";
		tianhunLabel.depth = 2;
		
		UILabel dihunLabel = UICreate.createLabel(shieldContainer.content.gameObject,LanUtil.getValue("110526"),272,-308,100,30,20);//地魂
		dihunLabel.name = "dihun";
		dihunLabel.depth = 2;
		UILabel minghunLabel1 = UICreate.createLabel(shieldContainer.content.gameObject,LanUtil.getValue("110527"),272,-339,100,30,20);//明魂
		minghunLabel1.name = "minghun";
		minghunLabel1.depth = 2;
		
		// Placeholder texts that take the place of a soul row's stars. They stay hidden until
		// setDataInfo finds that soul value zero or below.
		skySoulText = UICreate.createLabel(shieldContainer.content.gameObject,LanUtil.getValue(102801),0,0,100,30,20);//天魂未开启  已开
		skySoulText.name = "skySoulText";
		skySoulText.effectStyle = UILabel.Effect.None;
		skySoulText.transform.localPosition = new Vector3(369,-278);
		landSoulText = UICreate.createLabel(shieldContainer.content.gameObject,LanUtil.getValue(102801),0,0,100,30,20);
		landSoulText.transform.localPosition = new Vector3(369,-311);
		landSoulText.name = "landSoulText";
		landSoulText.effectStyle = UILabel.Effect.None;	
		lifeSoulText = UICreate.createLabel(shieldContainer.content.gameObject,LanUtil.getValue(102801),0,0,100,30,20);
		lifeSoulText.transform.localPosition = new Vector3(369,-344);
		lifeSoulText.name = "lifeSoulText";
		lifeSoulText.effectStyle = UILabel.Effect.None;	
		skySoulText.gameObject.SetActive(false);
		landSoulText.gameObject.SetActive(false);
		lifeSoulText.gameObject.SetActive(false);
		
		// Parented to content rather than the scroll container, so the pet's name is not clipped
		// or scrolled with the rows.
		petNameLab = UICreate.createLabel(content,LanUtil.getValue(102801),0,0,100,30,20);//精灵名字
		petNameLab.name = "petNameLab";
		petNameLab.pivot = UIWidget.Pivot.Center;
		petNameLab.transform.localPosition = new Vector3(390,-72);

		gongjiLab = UICreate.createLabel(shieldContainer.content.gameObject,"0",0,0,100,30,20);
		gongjiLab.name = "gongjiLab";
		gongjiLab.effectStyle = UILabel.Effect.None;
		gongjiLab.pivot = UIWidget.Pivot.Left;
		gongjiLab.transform.localPosition = new Vector3(358,-151);
		gongjiLab.depth = 2;
		
		mingzhongLab = UICreate.createLabel(shieldContainer.content.gameObject,"0",0,0,100,30,20);
		mingzhongLab.name = "mingzhongLab";
		mingzhongLab.effectStyle = UILabel.Effect.None;
		mingzhongLab.pivot = UIWidget.Pivot.Left;
		mingzhongLab.transform.localPosition = new Vector3(358,-182);	
		mingzhongLab.depth = 2;
		
		baojiLab = UICreate.createLabel(shieldContainer.content.gameObject,"0",0,0,100,30,20);
		baojiLab.name = "baojiLab";
		baojiLab.effectStyle = UILabel.Effect.None;
		baojiLab.pivot = UIWidget.Pivot.Left;
		baojiLab.transform.localPosition = new Vector3(358,-216);		
		baojiLab.depth = 2;

		elementalAttackLab = UICreate.createLabel(shieldContainer.content.gameObject,"0",0,0,100,30,20);
		elementalAttackLab.pivot = UIWidget.Pivot.Left;
		elementalAttackLab.transform.localPosition = new Vector3(358,-247);
		elementalAttackLab.name = "elementalAttackLab";
		elementalAttackLab.depth = 2;
		
		// Growth bonus labels are right-pivoted at x 450 and the soul bonus labels at x 530, on
		// the same rows as the stat values.
		gongjiGrowAdd = UICreate.createLabel(shieldContainer.content.gameObject,"+0",0,0,100,30,20);
		gongjiGrowAdd.name = "gongjiGrowAdd";
		gongjiGrowAdd.effectStyle = UILabel.Effect.None;
		gongjiGrowAdd.transform.localPosition = new Vector3(450,-149);	
		gongjiGrowAdd.pivot = UIWidget.Pivot.Right;
		gongjiGrowAdd.depth = 2;
		
		mingzhongGrowAdd = UICreate.createLabel(shieldContainer.content.gameObject,"+0",0,0,100,30,20);
		mingzhongGrowAdd.name = "mingzhongGrowAdd";
		mingzhongGrowAdd.effectStyle = UILabel.Effect.None;
		mingzhongGrowAdd.transform.localPosition = new Vector3(450,-182);	
		mingzhongGrowAdd.pivot = UIWidget.Pivot.Right;
		mingzhongGrowAdd.depth = 2;
		
		baojiGrowAdd=UICreate.createLabel(shieldContainer.content.gameObject,"+0",0,0,100,30,20);
		baojiGrowAdd.name = "baojiGrowAdd";
		baojiGrowAdd.effectStyle = UILabel.Effect.None;
		baojiGrowAdd.transform.localPosition = new Vector3(450,-216);	
		baojiGrowAdd.pivot = UIWidget.Pivot.Right;
		baojiGrowAdd.depth = 2;

		gongjiSoulAdd = UICreate.createLabel(shieldContainer.content.gameObject,"+0",0,0,100,30,20);
		gongjiSoulAdd.name = "gongjiSoulAdd";
		gongjiSoulAdd.effectStyle = UILabel.Effect.None;
		gongjiSoulAdd.transform.localPosition = new Vector3(530,-149);	
		gongjiSoulAdd.pivot = UIWidget.Pivot.Right;
		gongjiSoulAdd.depth = 2;
		
		mingzhongSoulAdd = UICreate.createLabel(shieldContainer.content.gameObject,"+0",0,0,100,30,20);
		mingzhongSoulAdd.name = "mingzhongSoulAdd";
		mingzhongSoulAdd.effectStyle = UILabel.Effect.None;
		mingzhongSoulAdd.transform.localPosition = new Vector3(530,-182);	
		mingzhongSoulAdd.pivot = UIWidget.Pivot.Right;
		mingzhongSoulAdd.depth = 2;
		
		baojiSoulAdd = UICreate.createLabel(shieldContainer.content.gameObject,"+0",0,0,100,30,20);
		baojiSoulAdd.name = "baojiSoulAdd";
		baojiSoulAdd.effectStyle = UILabel.Effect.None;
		baojiSoulAdd.transform.localPosition = new Vector3(530,-216);	
		baojiSoulAdd.pivot = UIWidget.Pivot.Right;
		baojiSoulAdd.depth = 2;

		skyStarList = new List<UISprite>();
		landStarList = new List<UISprite>();
		lifeStarList = new List<UISprite> ();
		
		// Sprites 0 to 7 go to the sky row (y -265), 8 to 15 to the land row (y -296) and 16 to 23
		// to the life row (y -327), with x = 29 × column + 338. For example, i = 10 is land column
		// 2, at x 396.
		for(int i=0;i<24;i++){			
			UISlicedSprite star = NGUITools.AddWidget<UISlicedSprite>(shieldContainer.content.gameObject);
			star.depth = 2;
			star.pivot = UIWidget.Pivot.TopLeft;
			star.name = LanUtil.StringProfile(new string[]{"Tempfeather"+i});
			star.atlas = MyUISettings.atlas;
			// Every star starts on sprite level 0, and setDataInfo replaces the suffix with the
			// computed level.
			star.spriteName = "petSoulStar0";
			star.MakePixelPerfect();
			if(i<8){
				star.transform.localPosition = new Vector3(29*i+338,-265,-0.01f);
				skyStarList.Add(star);
			}
			if(i>=8&&i<16){
				star.transform.localPosition = new Vector3(29*(i-8)+338,-296,-0.01f);
				landStarList.Add(star);
			}
			if(i>=16){
				star.transform.localPosition = new Vector3(29*(i-16)+338,-327,-0.01f);
				lifeStarList.Add(star);
			}
		}

		// This flag must be set before the deferred send, because setDataInfo writes to labels
		// created above and in createChildren.
		iscreatedOver = true;
		// init ran before the widgets existed, so the request it deferred is sent now.
		if(isWaiting){
			isWaiting = false;
			sendMsg();
		}
	}
	
	//选标签时
	public void init(){
		// Sends the request only once the widgets exist, because setDataInfo writes into them.
		// Otherwise it leaves a flag for onContainerComplete.
		if(iscreatedOver){
			sendMsg();
		}else{
			isWaiting = true;
		}
	}
	
	/// <summary>
	/// Set only by sendMsg and never reset here, so later tab selections send no new request.
	/// </summary>
	private bool isHaveSend = false;
	
	void sendMsg(){
		if(isHaveSend)
			return;
		isHaveSend = true;
		// Asks for the other player's pet and mount info through the app facade. The reply is
		// expected to reach setDataInfo.
		AppFacade.getInstance ().SendNotification ("sOtherPetMountInfo");
	}
	
	/// <summary>
	/// Tears down what this panel created. Sprite fields are dropped, the star sprites are
	/// disposed, the model instances are destroyed, atlas images are cleaned, and loaded bundles
	/// are removed by path.
	/// </summary>
	public void destroy(){	
		Bg = null;
		skillBg = null;
		petNameBg =null;
		
		DestoryUtil.disposeUISprite(skyStarList);
		skyStarList = null;
		DestoryUtil.disposeUISprite(landStarList);
		landStarList = null;
		DestoryUtil.disposeUISprite(lifeStarList);
		lifeStarList = null;
		
		DestoryUtil.disposePetSkillCell(petskillList);
		petskillList = null;		

		// The models are children of this panel, but they are destroyed explicitly so the fields
		// end up null together with the instances.
		if(petModel != null){			
			GameObject.Destroy(petModel.gameObject);
			petModel = null;
		}
				
		if(mountModel != null){
			GameObject.Destroy(mountModel.gameObject);
			mountModel = null;
		}

		if(petBg != null){
			petBg = null;
		}
		if(mountModelBg != null){
			mountModelBg = null;
		}
		if(currentProperty != null){
			currentProperty = null;
		}
		if(leftFigure!=null){
			leftFigure.Clean();
			leftFigure=null;
		};
		if(rightFigure!=null){
			rightFigure.Clean();
			rightFigure=null;
		};
		
		if(soul != null){
			soul.Clean();
			soul = null;
		}
		
		if(cellBg!=null){
			cellBg.Clean();
			cellBg=null;
		}	
		
		// Removes the shared pet and vip atlases that the panel's widgets draw from.
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("pet","uiatlas"));
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("vip","uiatlas"));
		// Each id in skillList is turned into a path under effects/petMount and removed. The list
		// is then cleared, because it is static and shared.
		for (int j=0,length=skillList.Count; j<length; j++) {
			LoadManager.getInstance ().removeResource (UrlManager.ModelPath (skillList [j] + "", "effects/petMount"));
		}
		skillList.Clear ();

		// Uses the last requested model names. For the pet, this is the name loadPetComplete
		// finally loaded, which may be a phase model.
		LoadManager.getInstance().removeResource(UrlManager.ModelPath(mountModelName,"mounts"));
		LoadManager.getInstance().removeResource(UrlManager.ModelPath(petModelName,"mounts"));
	}

	/// <summary>
	/// Empty. All teardown happens in destroy.
	/// </summary>
	public void dispose(){

	}

	/// <summary>
	/// Writes into labels from createChildren and onContainerComplete, so it must run only after
	/// both. It fills the pet stats, name colour, skills and stars, then the mount stats, and
	/// finally reloads the models only when their names changed.
	/// </summary>
	public void setDataInfo(Proto.Proto50100031 obj){
		
		aptitudeLab.text = LanUtil.getValue(100390)+obj.ability;
		growUpLab.text = LanUtil.getValue(100391)+obj.growth;
		lvlLab.text = obj.beast_level+LanUtil.getValue(100660);
		capabilitylab.text = LanUtil.getValue(100392)+obj.beast_force;

		// Walks the tiers from the highest down and takes the first whose threshold the ability
		// meets. With aptitude.3 = 60 and aptitude.4 = 80, an ability of 70 fails 5 and 4 and gets
		// nameColor[3]. If no tier matches, the name label keeps its previous text.
		for (int i = nameColor.Length-1; i >=0; i--) {
			if (obj.ability >= JsonUtil.getInt(growUpData, "aptitude." + i)) {
				petNameLab.text = nameColor[i] + obj.beast_name;
				break;
			}
		}  //配置表取精灵名字
		
		// Each skill cell receives its skill entry, the pet's level and its own index in one
		// Hashtable.
		List<object> dataList = new List<object>();
		for (int i = 0; i < obj.skill_set.Count; i++) {
			Hashtable hash  = new Hashtable();
			hash["listdata"] = obj.skill_set[i];
			hash["beastLvl"] = obj.beast_level;
			hash["currentIndex"] = i;
			dataList.Add(hash);
		}
		petsskilldraglist.setListData(dataList);

		// A soul value fills eight stars in cycles: value / 8 is the base star level, and the
		// first value % 8 stars get one level more. For example, 19 gives levels 3, 3, 3, 2, 2, 2,
		// 2, 2.
		string starName = "petSoulStar";
		for (int i = 0; i < 8; ++i) {
			//精魂值
			if(i < obj.sky_soul%8){
				skyStarList[i].spriteName = starName + (obj.sky_soul/8+1);
			}else{
				skyStarList[i].spriteName = starName + (obj.sky_soul/8);
			}
			if(i < obj.earth_soul%8){
				landStarList[i].spriteName = starName + (obj.earth_soul/8+1);
			}else{
				landStarList[i].spriteName = starName + (obj.earth_soul/8);
			}
			if(i < obj.life_soul%8){
				lifeStarList[i].spriteName = starName + (obj.life_soul/8+1);
			}else{
				lifeStarList[i].spriteName = starName + (obj.life_soul/8);
			}

			// Stars are re-shown on each call, then hidden again for a row whose value is zero or
			// below, so an earlier update's state does not persist.
			skyStarList[i].gameObject.SetActive(true);
			landStarList[i].gameObject.SetActive(true);
			lifeStarList[i].gameObject.SetActive(true);


			if(obj.sky_soul<=0){
				skyStarList[i].gameObject.SetActive(false);
			}
			if(obj.earth_soul<=0){
				landStarList[i].gameObject.SetActive(false);
			}
			if(obj.life_soul<=0){
				lifeStarList[i].gameObject.SetActive(false);
			}
		}
		skySoulText.gameObject.SetActive( obj.sky_soul<=0 ? true : false);
		landSoulText.gameObject.SetActive(obj.earth_soul<=0 ? true : false );
		lifeSoulText.gameObject.SetActive(obj.life_soul<=0 ? true : false);
		
		gongjiLab.text = obj.attack.ToString();
		mingzhongLab.text = obj.hit.ToString();
		baojiLab.text = obj.crit.ToString();
		elementalAttackLab.text = obj.element_attack.ToString();
		// The growth bonuses come from config, keyed by the growth value. The three soul bonus
		// labels show the reply's sky, life and earth values, in that order.
		gongjiGrowAdd.text = JsonUtil.getInt(growUpData,obj.growth + ".property.0").ToString();
		mingzhongGrowAdd.text = JsonUtil.getInt(growUpData,obj.growth + ".property.1").ToString();
		baojiGrowAdd.text = JsonUtil.getInt(growUpData,obj.growth + ".property.2").ToString();
		gongjiSoulAdd.text = obj.sky_value.ToString();
		mingzhongSoulAdd.text = obj.life_value.ToString();
		baojiSoulAdd.text = obj.earth_value.ToString();
		// When mount_grade is missing from the config, data is null and the property labels are left as they are.
		Dictionary<string,object> data = JsonUtil.getMiniObject(m_mountData,obj.mount_grade.ToString()) as Dictionary<string,object>;
		// The ?? operator turns a null lookup into an empty label, so a missing grade or shape
		// blanks the name instead of showing stale text.
		m_lvlLab.text = JsonUtil.getString(data, "name") ?? "";
		m_nameLab.text = JsonUtil.getString(m_mountData, obj.mount_shape.ToString()+".name") ?? "";

		if (data != null) {
		// Expects at least eight entries: speed shown as a percentage, then life, attack, defence,
		// crit, tenacity, hit and dodge.
		List<object> property = data["currentProperty"] as List<object>;
		m_speedLab.text = "[3b270c]" + LanUtil.getValue(104901) + property[0] + "%";
		m_liftValueLab.text = "[3b270c]" + LanUtil.getValue(104902) + property[1];
		m_attackLab.text = "[3b270c]" + LanUtil.getValue(104903) + property[2];
		m_defenseLab.text = "[3b270c]" + LanUtil.getValue(104904) + property[3];
		m_critLab.text = "[3b270c]"+ LanUtil.getValue(104905) + property[4];
		m_tenacityLab.text = "[3b270c]" + LanUtil.getValue(104906) + property[5];
		m_hitLab.text = "[3b270c]" +LanUtil.getValue(104907) + property[6];
		m_dodgeLab.text = "[3b270c]" + LanUtil.getValue(104908) + property[7];
		}
		// Must be set before the load below starts, because loadPetComplete reads evolveLvl and
		// beastSort when it fires.
		evolveLvl = obj.evolve_lvl;
		beastSort = obj.beast_sort.ToString();
		
		// A matching name means the model is already loaded, so only its Animator action is reset
		// to 0. loadPetComplete may replace petModelName with a phase model ID, so this match
		// holds only while the loaded name equals the base modelID.
		if (petModelName == JsonUtil.getString(petData, obj.beast_sort.ToString() + ".modelID")) {
			petModel.GetComponent<Animator>().SetInteger("action",0);
		} else {
			petModelName = JsonUtil.getString(petData, obj.beast_sort.ToString() + ".modelID");
			LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(petModelName,"mounts"),loadPetComplete,null,null,null,2);
		}
		
		// The mount bundle is named by mount_shape directly. The same shape only resets the
		// Animator action, and a new shape loads and replaces the model.
		if (mountModelName == obj.mount_shape.ToString()) {
			mountModel.GetComponent<Animator>().SetInteger("action",0);
		} else {
			mountModelName = obj.mount_shape.ToString();
			LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(mountModelName,"mounts"),loadMountComplete,null,null,null,2);
		}
	}
	
	/// <summary>
	/// Returns the phase index for a level: every PetPhase entry whose lower bound lvl.0 is at or
	/// below lvl overwrites index with its lvl.1, so the last qualifying entry wins. For example,
	/// entries [10,1] and [30,2] give 2 at level 35, 1 at level 20 and 0 at level 5.
	/// </summary>
	private int getPetsPhaseLvl(int petId, int lvl)
	{
		int index = 0;
		List<object> tempList = JsonUtil.getMiniObject(petData, petId + ".PetPhase") as List<object>;
		for(int i=0; i<tempList.Count; ++i)
		{
			int chkMin = JsonUtil.getInt(petData, petId + ".PetPhase." + i + ".lvl.0");
			if(lvl >= chkMin)
			{
				index = JsonUtil.getInt(petData, petId + ".PetPhase." + i + ".lvl.1");
			}
		}
		return index;
	}
	
	private void loadPetComplete(LoadParam param)
	{
		// The previous instance is destroyed first, so repeated loads leave only one pet model
		// under the panel.
		if(null != petModel)
		{
			UnityEngine.Object.Destroy(petModel);
		}
		// The pet's type id (beast_sort) is the config key. Once evolveLvl reaches the lower bound
		// of the first PetPhase entry, the phase model ID replaces the loaded name; otherwise the
		// name becomes the config's modelID for that key. The bundle asset is then loaded under
		// the new name.
		if(evolveLvl >= JsonUtil.getInt(MountEvolutionConfig.getPetConfig(), beastSort + ".PetPhase.0.lvl.0"))
		{
			petModelName = JsonUtil.getString(petData, beastSort + ".modelPhaseID." +getPetsPhaseLvl(int.Parse(beastSort), evolveLvl));
		}
		else
		{
			petModelName = JsonUtil.getString(petData, beastSort + ".modelID");
		}
		
		// Loads the asset under the final name, then parents it to the panel with a fixed position
		// over the pet background and a fixed yaw of 130.
		petModel = UnityEngine.Object.Instantiate(param.assetbundle.Load(petModelName, typeof(GameObject)),this.transform.localPosition,UnityEngine.Quaternion.identity) as GameObject;
		petModel.transform.parent = this.gameObject.transform;
		petModel.transform.localScale = new Vector3(1,1,1);
		petModel.transform.localPosition = new Vector3(84,-330, -100);
		petModel.transform.eulerAngles = new Vector3(0, 130f, 0);
		// Once the model is instantiated the bundle is released. destroy removes the same path
		// again by name.
		LoadManager.getInstance().removeResource(param.url);
	}

	// 隐藏播放动画
	private void EnableAnima(string point, string name, bool isEnabled)
	{
		// A non-empty point selects the child by that name; otherwise name is used. The Animator
		// on that child is switched to isEnabled, and a missing child is skipped.
		Transform objTrans;
		if (point == "")
		{
			objTrans = mountModel.transform.FindChild(name);
		}
		else
		{
			objTrans = mountModel.transform.FindChild(point);
		}
		
		if (objTrans != null)
		{
			objTrans.gameObject.GetComponent<Animator>().enabled = isEnabled;
		}
	}

	/// <summary>
	/// Replaces any existing mount instance with the loaded one, placed over the mount background.
	/// Certain shape IDs then get their own position, rotation or animator adjustments.
	/// </summary>
	public void loadMountComplete(LoadParam param){
		if(null != mountModel){
			UnityEngine.Object.Destroy(mountModel);
		}
		mountModel =UnityEngine.Object.Instantiate (param.assetbundle.Load (mountModelName, typeof(GameObject)), this.transform.localPosition, UnityEngine.Quaternion.identity) as GameObject;
		mountModel.transform.parent = this.gameObject.transform;
		mountModel.transform.localScale = new Vector3 (1, 1, 1);
		mountModel.transform.localPosition = new Vector3 (712, -340f, -500);
		mountModel.transform.eulerAngles = new Vector3 (0, -150f, 0);
		LoadManager.getInstance ().removeResource (param.url);

		// Per-model overrides run after the default placement, so they replace only the values
		// they set.
		if(mountModelName == "600000010"){//双核死侍（轩辕）
			mountModel.transform.localPosition = new Vector3(686,-418f,-500);
			EnableAnima("","zuoqi_100",true);
		}
		if(mountModelName == "600000013"){//火焰猎豹（龙挽雷车）
			mountModel.transform.eulerAngles = new Vector3(20,-150f,5);
		}
		if(mountModelName == "600000017"){//玩具坦克
			mountModel.transform.eulerAngles = new Vector3(10,-130f,15);
		}
		if(mountModelName == "600000018"){//雪国冰熊(猿皇八戒)
			mountModel.transform.eulerAngles = new Vector3(10,-150f,0);
		}
		if(mountModelName == "600001001"){//飞天仙魄(二郎鹰魄)
			mountModel.transform.localPosition = new Vector3(712,-450f,-500);
			EnableAnima("","zuoqi_110",true);
		}
	}

	/// <summary>
	/// Chooses an effect by the load's customParam, instantiates it, and attaches it either to a
	/// head bone path or to the mount root. Each attached effect is scaled with a ParticleScaler
	/// and has its shaders reset. If there is no mount or the bone is not found, the effect stays
	/// unattached.
	/// </summary>
	private void loadEffectComplete(LoadParam param){
		string path;
		Transform mountTrs;
		if(param.customParam == "GUI_ZQ_yang_EF02"){//二郎神 鹰魄
			path = "root_renwu/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head";
			effectGo = UnityEngine.Object.Instantiate (param.assetbundle.Load("GUI_ZQ_yang_EF02",typeof(GameObject))) as GameObject;
			if(null!=mountModel && null!=effectGo){
				mountTrs = mountModel.transform.Find(path);
				if(null!=mountTrs){
					effectGo.transform.parent = mountTrs;
					effectGo.transform.localScale = Vector3.one;
					effectGo.transform.localPosition = Vector3.zero;
					effectGo.transform.localRotation = new Quaternion(0,0,0,0);
					effectGo.AddComponent<ParticleScaler>().particleScale =0.003125f;
					EffectUitl.resetShader(effectGo.transform);
				}
			}
		}else if(param.customParam == "GUI_ZQ_xiongMao_EF01"){//熊猫八戒 猿皇八戒
			effectGo = UnityEngine.Object.Instantiate (param.assetbundle.Load("GUI_ZQ_xiongMao_EF01",typeof(GameObject))) as GameObject;
			if(null!=mountModel && null!=effectGo){
				mountTrs = mountModel.transform;
				if(null!=mountTrs){
					effectGo.transform.parent = mountTrs;
					effectGo.transform.localScale = Vector3.one;
					effectGo.transform.localPosition = Vector3.zero;
					effectGo.transform.localRotation = new Quaternion(0,0,0,0);
					effectGo.AddComponent<ParticleScaler>().particleScale =0.003125f;
					EffectUitl.resetShader(effectGo.transform);
				}
			}
		}else if(param.customParam == "GUI_ZQ_xiong_EF01"){//熊猫八戒 猿皇八戒
			path = "root_renwu/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head";
			effectGo = UnityEngine.Object.Instantiate (param.assetbundle.Load("GUI_ZQ_xiong_EF01",typeof(GameObject))) as GameObject;
			if(null!=mountModel && null!=effectGo){
				mountTrs = mountModel.transform.Find(path);
				if(null!=mountTrs){
					effectGo.transform.parent = mountTrs;
					effectGo.transform.localScale = Vector3.one;
					effectGo.transform.localPosition = Vector3.zero;
					effectGo.transform.localRotation = new Quaternion(0,0,0,0);
					effectGo.AddComponent<ParticleScaler>().particleScale =0.003125f;
					EffectUitl.resetShader(effectGo.transform);
				}
			} 
		}else if(param.customParam == "GUI_ZQ_xiong_EF02"){//熊猫八戒 猿皇八戒
			// This effect goes to effectGo2 and a mount point rather than the head, so it can
			// coexist with the head effect stored in effectGo.
			path = "root_renwu/mount_point001";
			effectGo2 = UnityEngine.Object.Instantiate (param.assetbundle.Load("GUI_ZQ_xiong_EF02",typeof(GameObject))) as GameObject;
			if(null!=mountModel && null!=effectGo2){
				mountTrs = mountModel.transform.Find(path);
				if(null!=mountTrs){
					effectGo2.transform.parent = mountTrs;
					effectGo2.transform.localScale = Vector3.one;
					effectGo2.transform.localPosition = Vector3.zero;
					effectGo2.transform.localRotation = new Quaternion(0,0,0,0);
					effectGo2.AddComponent<ParticleScaler>().particleScale =0.003125f;
					EffectUitl.resetShader(effectGo2.transform);
				}
			} 
		}

	}

	/// <summary>
	/// Always reports the tab as created, whatever the widget state; readiness is tracked
	/// separately by iscreatedOver.
	/// </summary>
	public bool isCreated(){
		return true;
	}

	/// <summary>
	/// The tab caption comes from the localisation table.
	/// </summary>
	public string getTitle(){
		return LanUtil.getValue(100904);
	}
	
	/// <summary>
	/// A fixed identifier that matches the name Start gives the GameObject.
	/// </summary>
	public string getEnglishTitle(){		
		return "OtherCutePanel";		
	}
}
