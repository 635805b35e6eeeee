/*
 * Drives the wing tab: it builds two NGUI layouts, one for a wing that is not yet activated (level
 * 0) and one for an activated wing, and fills them from WingConfig, the bag and the player's money
 * each time SetData receives a WingInfo. SetData only refreshes once CreateChildren has built the
 * widgets; before that it just requests wing info. The activate and level-up buttons check
 * materials and copper, may open a purchase popup, and then send S_LvlUpWing through AppFacade.
 * When a refresh shows the level reaching a stage or skill threshold, compared against
 * WingVO.lastLvl, effect bundles load and play in a chain driven by removeEffect. Every loaded
 * effect and URL is recorded so dispose can destroy and unload it.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using AssemblyCSharp;
using UnityEngine;

public class WingPanel :MonoBehaviour ,ITabbed
{
		/// <summary>
		/// Created lazily in SetIsActivity and reused after that; loadRotationEffect and
		/// rChangeWing do nothing while it is null.
		/// </summary>
		protected RotationPlayer rotationPlayer;
		private UISprite rightDownBg1;//活动的底图
		private List<UISprite> baseFrame;//道具框
		private UISprite rightTitle;//活动底图
		/// <summary>
		/// The wing currently shown; SetData, the click handlers and the effect placement all read
		/// its wingId and wingLvl.
		/// </summary>
		public WingInfo data;

		private UISprite playerBg;//左侧底图
		private UISprite currentBg;//蓝条
		private UILabel currentLabel;
		private UISprite rightBg;//右侧人物底图
		private UILabel tipsLabel;//tips
		private UILabel skillName;//技能名字
		private UISprite cutOff;//分割线
		private UIAtlasSimpleBg skillBg;//技能底图
		private UISprite gouSprite;//对钩
		private UILabel skillDes;//技能描述信息
		private UILabel describeLabel;//羽翼描述信息
		protected Button activityBtn;//激活按钮
		/// <summary>
		/// Three x/y slots on the activated layout. The stage item icons sit at these points
		/// shifted up by 20, and the absorb and obtain effects are placed on them to match the
		/// stage being reached.
		/// </summary>
		private float[,] itemPos = new float[,]{{236, -72},{365, -293},{117, -288}};
		private GameObject unActivityObj;//未激活羽翼的obj
		private UIAtlasSimpleBg wingBg;
		private UIAtlasSimpleBg progress1;
		private UIAtlasSimpleBg progress2;
		private UIAtlasSimpleBg progress3;
		/// <summary>
		/// The same button serves as equip and unequip: SetData and rChangeWing rename it "hideBtn"
		/// or "equipBtn", and OnBtnClick dispatches on that name.
		/// </summary>
		protected Button hideBtn;	//装备按钮
		protected UIAtlasSimpleBg illusionBtn;

		private UISprite titleBg;//标题底图
		private UILabel title;//自身标题
		private UISprite proBg;//属性底图
		private UILabel proTitle;//属性标题
		private UILabel currentProLabel ;//羽翼属性
		private UILabel nextProLabel ;//羽翼属性
		private UILabel skillDes1 ;//羽翼描述信息
		private ProgressBar bar ;//提进度条
		private UILabel itemCostLabel;//消耗物品的信息
		private MoneyLabel moneyLabel;//花费的元宝
		private MoneyLabel moneyLabel2;//自动使用的元宝
		private CheckBox autoBuyBox;//自动使用元宝
		protected Button lvlUpBtn;//升级按钮修炼
		private GameObject activityObj;//activityObj的obj
		private ToolImage itemImage;//道具图标
		private List<ToolImage> imageArr;//image数组
		/// <summary>
		/// The WingConfig entry for data.wingId, reloaded on each SetData refresh.
		/// </summary>
		protected Dictionary<string, object> configData; 
		/// <summary>
		/// Per-level cost rows from the config. Row N holds the material id at "N.0.0", its count
		/// at "N.0.1", copper at "N.1.0" and bound copper at "N.1.1"; row 0 is the activation cost.
		/// </summary>
		private List<object> costItem;
		private   bool IsMaterialEnough;//材料是否足够
		private string itemName;//材料名
		/// <summary>
		/// After SetData this is the absolute difference between the required and owned material
		/// count. It equals the number to buy only when IsMaterialEnough is false.
		/// </summary>
		private int itemCount;//材料不足的数量
		private ToolVO itemVo;//每个材料的实体
		/// <summary>
		/// URLs of loaded effect bundles, released in dispose.
		/// </summary>
		private List<string> urlList;
		/// <summary>
		/// Every effect instance created here is added to this list so dispose can destroy it,
		/// including ones already replaced or destroyed.
		/// </summary>
		private List<GameObject> effectList;//特效数组
		private GameObject activeEffect;//升级特效
		private GameObject xiShouEffect;//吸收特效
		private GameObject rotationEffect;//特效
		private GameObject getWingEffect;//获得羽翼特效
		private GameObject wingEffect;//羽翼特效
		private GameObject skillLvlUpEffect;//技能升级特效
		private Transform uiAnchor;
		/// <summary>
		/// Set when the purchase popup path is taken, so the request sent after confirmation asks
		/// for auto-buy even with the checkbox off.
		/// </summary>
		private bool isClickNoMore=false;
		/// <summary>
		/// Stage level thresholds from the config "level" list. Index 0 triggers the first-stage
		/// animation, while indexes 1 and 2 split the three progress bars and the stage effects.
		/// </summary>
		private List<object> jieList;//阶数列表
		/// <summary>
		/// Index 0 is the skill id; the later entries are the wing levels at which the skill steps
		/// up.
		/// </summary>
		private List<object> activeSkill;//激活羽翼的技能列表
	private UILabel lblTips;

		public WingPanel ()
		{
		}
		/// <summary>
		/// True from CreateChildren until the first delayed SetGray runs. While true, SetIsActivity
		/// rebuilds the model on an activated wing and SetGray grays the stage icons.
		/// </summary>
		private bool isFirstOpen=true;
		/// <summary>
		/// The wing worn when a button was last clicked; the stage animation previews that wing
		/// before UpdateModel switches to the new one.
		/// </summary>
		private int lastId=0;
   		/// <summary>
   		/// Both layout containers start hidden; SetIsActivity shows exactly one of them once data
   		/// arrives.
   		/// </summary>
   		private void Start ()
		{
				urlList = new List<string> ();
				effectList = new List<GameObject> ();
				imageArr = new List<ToolImage> ();
				jieList= new List<object>();
				activeSkill = new List<object>();
				costItem = new List<object>();
				unActivityObj = UICreate.createGameObject (gameObject, 0.0f, 0.0f, 0.0f);
				unActivityObj.name = "unActivityObj";
				activityObj = UICreate.createGameObject (gameObject, 0.0f, 0.0f, 0.0f);
				activityObj.name = "activityObj";
				activityObj.transform.localPosition = new Vector2 (-5, 0);
				unActivityObj.gameObject.SetActive (false);
				unActivityObj.transform.localPosition = new Vector3(93,-15);
				activityObj.gameObject.SetActive (false);
				gameObject.transform.localScale = Vector3.one;
				// The base hook is empty, so widgets exist only after something calls
				// CreateChildren.
				OnStart ();
		}

		protected virtual void OnStart ()
		{
		}

		/// <summary>
		/// Every widget is created only when its field is null, so repeated calls build only what
		/// is missing. isFirstOpen and the auto-buy state are still reset on every call. Nodes
		/// under unActivityObj belong to the level-0 view, nodes under activityObj to the activated
		/// view, and nodes under gameObject to both.
		/// </summary>
		protected void CreateChildren ()
		{
			// Re-arms the first-open model refresh in SetIsActivity and the initial icon graying
			// in SetGray.
			isFirstOpen=true;
				// currentBg 蓝条
				if (currentBg == null) {
						currentBg = UICreate.createUISprite (unActivityObj, "titleBg3", 141, -360.0f, null, null);
						currentBg.SetDimensions (385, 40);
						currentBg.depth = 2;
				}

				// currentLabel
				if (currentLabel == null) {
						currentLabel = UICreate.createLabel (unActivityObj, "", 10, -360, 100, 30, 20);
						currentLabel.name = "CurrentLabel";
						currentLabel.fontSize = 20;
						currentLabel.depth = 2;
				}
				
				// tipsLabel
				if (tipsLabel == null) {
						// Two labels are made here. The field ends up holding the second, empty
						// one, which SetData fills; the first keeps its fixed text as a child of
						// unActivityObj.
						tipsLabel = UICreate.createYellowLabel (unActivityObj, LanUtil.getValue (106501), 436, -20, 100, 30, 20);
						tipsLabel.name = "tipsLabel1";
						tipsLabel.fontSize = 20;
						tipsLabel.depth = 2;
						tipsLabel = UICreate.createLabel (unActivityObj, "", 436, -45, 100, 30, 20);
						tipsLabel.name = "tipsLabel2";
						tipsLabel.fontSize = 20;
						tipsLabel.depth = 2;
				}
				
				// cutOff
				if (cutOff == null) {
						cutOff = UICreate.createUISprite (unActivityObj, "cutoffRule", 588f, -92.0f, null, null);
						cutOff.type = UISprite.Type.Sliced;
						cutOff.SetDimensions (420, 2);
						cutOff.depth = 2;
						cutOff.name = "cutOff";
				}

				if (skillDes == null) {
						skillDes = UICreate.createBlackLabel (unActivityObj, "", 516, -116, 100, 30, 20);
						skillDes.name = "skillDes";
						skillDes.pivot = UIWidget.Pivot.TopLeft;
						skillDes.overflowMethod = UILabel.Overflow.ResizeHeight;
						skillDes.SetDimensions(210,20);
						skillDes.fontSize = 20;
						skillDes.depth = 2;
						skillDes.color = Color.green;
						skillDes.spacingY = 2;
				}

				if (describeLabel == null) {
						describeLabel = UICreate.createLabel (unActivityObj, "", 376, -210, 100, 30, 20);
						describeLabel.name = "describeLabel";
						describeLabel.fontSize = 20;
						describeLabel.pivot = UIWidget.Pivot.TopLeft;
						describeLabel.spacingY = 5;
						describeLabel.depth = 2;
						describeLabel.transform.localPosition = new Vector2 (376, -210);
				}

				if (activityBtn == null) {
						activityBtn = UICreate.createButton (unActivityObj, LanUtil.getValue (106503), 746, -364, 125, 60, 22);
						activityBtn.name = "activityBtn";
						activityBtn.onClick = OnBtnClick;
						activityBtn.setDepth (2);
				}

				if (playerBg == null) {
						playerBg = UICreate.createUISprite (gameObject, "playerBg", 230, -323.0f, null, null);
						playerBg.depth = 3;
						playerBg.name = "PlayerBg";
				}

				if (rightDownBg1 == null) {
						rightDownBg1 = UICreate.createUISprite (gameObject, "defaultBaseboard12", 686, -214, null, null);
						rightDownBg1.SetDimensions (466, 410);
						rightDownBg1.depth = 0;
						rightDownBg1.name = "rightDownBg";
				}

				// rightBg
				if (rightBg == null) {
						rightBg = UICreate.createUISprite (gameObject, "defaultBaseboard6", 686, -287, null, null);
						rightBg.type = UISprite.Type.Sliced;
						rightBg.SetDimensions (448, 246);
						rightBg.depth = 1;
						rightBg.name = "rightBg";
				}

				// skillName
				if (skillName == null) {
						skillName = UICreate.createLabel (gameObject, "", 581, -189, 100, 30, 20);
						skillName.name = "skillName";
						skillName.fontSize = 20;
						skillName.color = Color.yellow;
						skillName.depth = 2;
				}

				// skillBg
				if (skillBg == null) {
						skillBg = UICreate.createUIAtlasSimpleBg(gameObject, "", 523, -222, 85, 85, 0);
						skillBg.setDepth (2);
				}

				if (wingBg == null) {
						// Size 1x1 at creation; the actual size presumably comes from the atlas
						// image once it loads.
						wingBg = UICreate.createUIAtlasSimpleBg(activityObj, UrlManager.ModuleAtlasPath ("wing", "progressBg", "uiatlas"), 237.0f, -195, 1, 1, 0);
						wingBg.setDepth (2);
				}
			if(lblTips==null)
			{
				lblTips=UICreate.createYellowLabel(activityObj,"长按按钮可连续点击",528,-396,100,30,20);
			}
				// The three stage fill bars start hidden; SetData shows one, two or all three of
				// them depending on which stage the level falls in.
				if (progress1 == null) {
						progress1 = UICreate.createUIAtlasSimpleBg(activityObj, UrlManager.ModuleAtlasPath ("wing", "progress", "uiatlas"), 335.0f, -146, 125, 208, 0);
						progress1.type = UISprite.Type.Filled;
						progress1.fillDirection = UISprite.FillDirection.Vertical;
						progress1.invert = true;
						progress1.setDepth (2);
						progress1.gameObject.SetActive(false);
				}
				if (progress2 == null) {
						progress2 = UICreate.createUIAtlasSimpleBg(activityObj, UrlManager.ModuleAtlasPath ("wing", "progress2", "uiatlas"), 227.0f, -327, 204, 58, 0);
						progress2.type = UISprite.Type.Filled;
						progress2.fillDirection = UISprite.FillDirection.Horizontal;
						progress2.invert = true;
						progress2.setDepth (2);
						progress2.gameObject.SetActive(false);
				}
				if (progress3 == null) {
						progress3 = UICreate.createUIAtlasSimpleBg(activityObj, UrlManager.ModuleAtlasPath ("wing", "progress3", "uiatlas"), 140.0f, -146, 122, 216, 0);
						progress3.type = UISprite.Type.Filled;
						progress3.fillDirection = UISprite.FillDirection.Vertical;
						progress3.invert = false;
						progress3.setDepth (2);
					progress3.gameObject.SetActive(false);
				}	
				if (hideBtn == null) {
						hideBtn = UICreate.createButton (activityObj, LanUtil.getValue (106504), 60, -392, 125, 60, 22);
						hideBtn.name = "hideBtn";
						hideBtn.setSize(109, 52);
						hideBtn.onClick = OnBtnClick;
						hideBtn.setDepth (2);
				}
				
				if (illusionBtn == null)
				{
					illusionBtn = UICreate.createUIAtlasSimpleBg (activityObj, UrlManager.ModuleAtlasPath ("wing", "wingIllusionBtn", "uiatlas"), 411, -385, 1, 1, 0);
					illusionBtn.name = "illusionBtn";
					illusionBtn.setSize(68,62);
					// A BoxCollider lets NGUI route clicks to this plain image; the click asks for
					// wing illusion data rather than going through OnBtnClick.
					BoxCollider collider = illusionBtn.gameObject.AddComponent<BoxCollider>();
					collider.size = new Vector3(68,62);
					collider.center = new Vector3(0,0);
					UIEventListener.Get(collider.gameObject).onClick = delegate(GameObject btnObj) { 
						AppFacade.getInstance().SendNotification("sGetWingIllusion");    		
					};
					illusionBtn.setDepth (2);
					// Visibility follows the global MainWinUtil.isOpenWingIllusion flag read at
					// creation time.
					illusionBtn.gameObject.SetActive(MainWinUtil.isOpenWingIllusion);
				}

				// itemImage 道具图标
				if (itemImage == null) {
						// One icon per stage. The count of three matches the rows of itemPos, and
						// SetData and SetGray index imageArr by stage.
						for (int i = 0; i < 3; i++) {
								itemImage = UICreate.create<ToolImage> (activityObj, 0f, 0f, 0f);
								itemImage.setSize (PackUtil.packImageWidth, PackUtil.packImageHeight);
								itemImage.cellType = CellType.Cell_Prop;
								itemImage.name = "ItemImage_" + i;
								// Draws each icon above everything already under the panel.
								itemImage.setPackImageDepth (NGUITools.CalculateNextDepth (gameObject));
								itemImage.transform.localPosition = new Vector3 (itemPos [i, 0], itemPos [i, 1] + 20f, 0f);
								imageArr.Add (itemImage);
						}
				}

				// baseFrame 道具框
				if (baseFrame == null) {
						baseFrame = new List<UISprite> ();
						for (int i = 0; i < 3; i++) {
								baseFrame.Add (UICreate.createUISprite (activityObj, "defaultBaseboard13", 690f, -76 - i * 34, null, null));
								baseFrame [i].name = "baseFrame" + i;
								baseFrame [i].SetDimensions (438, 26);
						}
				}

				if (rightTitle == null) {
						rightTitle = UICreate.createUISprite (activityObj, "titleBg3", 684, -36, null, null);
						rightTitle.SetDimensions (336, 36);
				}
				
				// titleBg 标题底图
				if (titleBg == null) {
						titleBg = UICreate.createUISprite (activityObj, "titleBg7", 568.0f, -35.0f, null, null);
						titleBg.type = UISprite.Type.Sliced;
						titleBg.SetDimensions (340, 35);
						titleBg.depth = 1;
						titleBg.name = "titleBg";
						titleBg.gameObject.SetActive(false);
				}
				
				// title
				if (title == null) {
						title = UICreate.createColorLabel (activityObj, "", 688, -36, 100, 30, 20);
						title.name = "title";
						title.pivot = UIWidget.Pivot.Center;
						title.effectStyle = UILabel.Effect.None;
						title.fontSize = 24;
						title.depth =2;
						title.color = FontConfig.WordColor;
						title.gradientBottom = Color.white;
				}
				
				// proBg 属性底图
				if (proBg == null) {
						proBg = UICreate.createUISprite (activityObj, "defaultBaseboard6", 568, -100, null, null);
						proBg.type = UISprite.Type.Sliced;
						proBg.SetDimensions (340, 85);
						proBg.depth = 1;
						proBg.name = "proBg";
						proBg.gameObject.SetActive(false);
				}
				
				// proTitle 属性标题
				if (proTitle == null) {
						proTitle = UICreate.createLabel (activityObj, LanUtil.getValue (106506), 476, -77, 100, 30, 20);
						proTitle.name = "proTitle";
						proTitle.effectStyle = UILabel.Effect.None;
						proTitle.pivot = UIWidget.Pivot.Left;
						proTitle.fontSize = 20;
						proTitle.depth = 2;

				}
				
				// currentProLabel 羽翼属性
				if (currentProLabel == null) {
						currentProLabel = UICreate.createBlackLabel (activityObj, "", 476, -136, 100, 30, 20);
						currentProLabel.name = "currentProLabel";
						currentProLabel.fontSize = 20;
						currentProLabel.depth = 2;
						currentProLabel.color = Color.white;
						currentProLabel.spacingY = 15;
				}
				
				// nextProLabel,下一等级属性 羽翼属性
				if (nextProLabel == null) {
						nextProLabel = UICreate.createBlackLabel (activityObj, "", 828, -136, 100, 30, 20);
						nextProLabel.name = "nextProLabel";
						nextProLabel.fontSize = 20;
						nextProLabel.depth = 2;
						nextProLabel.color = Color.green;
						nextProLabel.spacingY = 15;
				}
				
				if (gouSprite == null) {
						gouSprite = UICreate.createUISprite (activityObj, "CheckBox_selectedImage", 552, -224, null, null);
						gouSprite.SetDimensions (34, 34);
						gouSprite.depth = 3;
						gouSprite.name = "gouSprite";
						gouSprite.gameObject.SetActive(false);
				}
				
				// skillDes1 羽翼描述信息
				if (skillDes1 == null) {
						skillDes1 = UICreate.createLabel (activityObj, "", 592, -215, 100, 30, 20);
						skillDes1.name = "skillDes1";
						skillDes1.pivot = UIWidget.Pivot.TopLeft;
						skillDes1.overflowMethod = UILabel.Overflow.ResizeHeight;
						skillDes1.SetDimensions(210,20);
						skillDes1.effectStyle = UILabel.Effect.None;
						skillDes1.fontSize = 20;
						skillDes1.depth = 2;
				}
				
				// bar提进度条
				if (bar == null) {
						bar = UICreate.createProgressBar (activityObj);
						bar.name = "bar";
						bar.setLocation (510, -281);
						bar.setSize (370, 29);
						bar.setDepth (2);
						bar.styleName = "ProgressBarGreen";
				}
				
				// itemCostLabel 消耗物品的信息
				if (itemCostLabel == null) {
						itemCostLabel = UICreate.createLabel (activityObj, "", 507, -328, 100, 30, 20);
						itemCostLabel.name = "itemCostLabel";
						itemCostLabel.fontSize = 20;
						itemCostLabel.depth = 2;
						itemCostLabel.fontSize = 18;
				}
				
				// moneyLabel 花费的元宝
				if (moneyLabel == null) {
						moneyLabel = UICreate.createMoneyLabel (activityObj, 0, 696, -328, -0.01f);
						moneyLabel.setDepth (2);
						moneyLabel.fontSize = 18;
				}
				
				// moneyLabel 自动使用的元宝
				if (moneyLabel2 == null) {
						moneyLabel2 = UICreate.createMoneyLabel (activityObj, 3, 563, -397, -0.01f);
						moneyLabel2.setDepth (2);
						moneyLabel2.gameObject.SetActive(false);
				}
				// Hides the gold-cost label on every call, including reopen; OnClickAutoBuy and
				// SetData show it again when auto-buy is checked.
				if(moneyLabel2!=null)moneyLabel2.gameObject.SetActive(false); 

				// autoBuyBox,自动使用元宝
				if (autoBuyBox == null) {
						autoBuyBox = UICreate.createCheckBox (activityObj, LanUtil.getValue (106507), 513, -365);
						autoBuyBox.name = "autoBuyBox";
						autoBuyBox.onStateChange = OnClickAutoBuy;
						autoBuyBox.fontSize = 18;
						autoBuyBox.setLabelColor (Color.white);
				}
				
				// Clears the suppression flag and the checkbox each time, so a reopened panel asks
				// before buying again.
				if (autoBuyBox != null) {
						NoMoreTipsWindow.tipsDic2["WingLvlUp"] = false;
						autoBuyBox.Selected = false;
				}
				if (lvlUpBtn == null) {
						lvlUpBtn = UICreate.createButton (activityObj, LanUtil.getValue (106508), 836, -378, 125, 60, 22);
						lvlUpBtn.name = "lvlUpBtn";
						lvlUpBtn.onClick = OnBtnClick;
						lvlUpBtn.setDepth (2);
						// Lets the button fire repeatedly while held; OnBtnClick stops this
						// whenever it does not send the request directly.
						lvlUpBtn.isCanContinueClick=true;
				}
				// The rotation effect loads asynchronously. Its callback discards the result
				// unless rotationPlayer already exists.
				LoadManager.getInstance ().LoadSceneUnity3d (UrlManager.ModelPath ("GUI_xianYu_rotation", "effects/wingEffect"), loadRotationEffect);
		}

		/// <summary>
		/// Replaces any earlier rotation effect with a hidden new one at a fixed spot. removeEffect
		/// shows and rotates it after the absorb effect ends, and hides it again when the obtain
		/// effect starts.
		/// </summary>
		private void loadRotationEffect (LoadParam param)
		{
				if(rotationPlayer == null || gameObject == null)
					return;
				if (rotationEffect != null) {
						UnityEngine.Object.Destroy (rotationEffect);
						rotationEffect = null;
				}
				rotationEffect = UnityEngine.Object.Instantiate (param.assetbundle.Load ("GUI_xianYu_rotation", typeof(GameObject))) as GameObject;	
				rotationEffect.gameObject.SetActive (false);
				rotationEffect.name = "rotationEffect";
				rotationEffect.transform.parent = gameObject.transform;
				rotationEffect.transform.localPosition = new Vector3 (180, -180, -200);
				rotationEffect.transform.localScale = Vector3.one;
				effectList.Add (rotationEffect);
				urlList.Add (param.url);
				EffectUitl.resetShader(rotationEffect.transform);
				// The instance has already been created from the bundle, so the loader entry is
				// released right away; the URL is still kept for dispose.
				LoadManager.getInstance ().removeResource (param.url);
		}
		/// <summary>
		/// 自动购买点击框
		/// </summary>
		private void OnClickAutoBuy (bool state)
		{
				// Mirrors the checkbox into the shared "WingLvlUp" flag, which OnBtnClick reads as
				// "don't show the popup again".
				NoMoreTipsWindow.tipsDic2["WingLvlUp"] = autoBuyBox.Selected;
				// The gold cost appears only when auto-buy is on; the hold-to-repeat hint takes
				// its place when it is off.
				moneyLabel2.gameObject.SetActive (autoBuyBox.Selected);
				lblTips.gameObject.SetActive(!autoBuyBox.Selected);
		}
		
		/// <summary>
		/// b is true for an activated wing. Both branches build a display model from the player's
		/// current look. The activated one uses the real wing level and refreshes the model only on
		/// first open. The level-0 preview always refreshes and shows the wing at WingVO.maxLvl.
		/// The shared widgets are then moved to fit each layout.
		/// </summary>
		private void SetIsActivity (bool b)
		{
			if (b) {
				UsData modelData = new UsData ();
				modelData.career = PlayerData.getInstance ().data.career;
				modelData.cid = PlayerData.getInstance ().data.cid;
				modelData.srcCid = PlayerData.getInstance ().data.srcCid;
				modelData.category = PlayerData.getInstance ().data.category;
				modelData.nickname = "";
				modelData.hp = 1;
				modelData.kind = AnKind.USER;
				modelData.fashionList = PlayerData.getInstance ().data.fashionList;
				modelData.equipList = PlayerData.getInstance ().data.equipList;
				modelData.wingId = data.wingId;
				modelData.wingLvl = data.wingLvl;
				modelData.talismanId = PlayerData.getInstance ().data.talismanId;
				modelData.talismanGrade = PlayerData.getInstance ().data.talismanGrade;
				modelData.allIntensifyLvl = PlayerData.getInstance ().data.allIntensifyLvl;
				modelData.masterpiece = PlayerData.getInstance().data.masterpiece;
				modelData.spoorId = PlayerData.getInstance().data.spoorId;
				modelData.soulId = PlayerData.getInstance().data.soulId;
				modelData.clothId = PlayerData.getInstance().data.clothId;
				modelData.IsUI = true;
				if (rotationPlayer == null) {
					rotationPlayer = new RotationPlayer (gameObject, "", modelData);
				}
				// Career 3 gets a model 10 units lower in both layouts.
				rotationPlayer.setLocation(233,PlayerData.getInstance().data.career == 3 ? -392 : -382,-400);
				if(isFirstOpen)
				rotationPlayer.updateModel (modelData);
				playerBg.transform.localPosition = new Vector3(237, -386);
				skillName.transform.localPosition = new Vector3(581, -189);
				skillBg.setLocation(524, -221, 0);
				skillBg.setSize(80,80);
				rightBg.transform.localPosition = new Vector3(684, -287);
				rightBg.SetDimensions (438, 246);
			} else {
				UsData modelData = new UsData ();
				modelData.career = PlayerData.getInstance ().data.career;
				modelData.cid = PlayerData.getInstance ().data.cid;
				modelData.srcCid = PlayerData.getInstance ().data.srcCid;
				modelData.category = PlayerData.getInstance ().data.category;
				modelData.nickname = "";
				modelData.hp = 1;
				modelData.kind = AnKind.USER;
				modelData.fashionList = PlayerData.getInstance ().data.fashionList;
				modelData.equipList = PlayerData.getInstance ().data.equipList;
				modelData.wingId = data.wingId;
				modelData.wingLvl = WingVO.maxLvl;
				modelData.talismanId = PlayerData.getInstance ().data.talismanId;
				modelData.talismanGrade = PlayerData.getInstance ().data.talismanGrade;
				modelData.allIntensifyLvl = PlayerData.getInstance ().data.allIntensifyLvl;
				modelData.masterpiece = PlayerData.getInstance().data.masterpiece;
				modelData.spoorId = PlayerData.getInstance().data.spoorId;
				modelData.soulId = PlayerData.getInstance().data.soulId;
				modelData.clothId = PlayerData.getInstance().data.clothId;
				modelData.IsUI = true;
				if (rotationPlayer == null) {
					rotationPlayer = new RotationPlayer (gameObject, "", modelData);
				}
				rotationPlayer.setLocation(226,PlayerData.getInstance().data.career == 3 ? -330 : -320,-200);
				rotationPlayer.updateModel (modelData);
				playerBg.transform.localPosition = new Vector3(223, -320);
				skillName.transform.localPosition = new Vector3(530, -84);
				skillBg.setLocation(532, -160, 0);
				skillBg.setSize(85,85);
				rightBg.transform.localPosition = new Vector3(684, -116);
				rightBg.SetDimensions (440, 200);
			}
				// The skill icon is grayed in the level-0 view, and SetData grays it again later
				// based on the first skill threshold.
				skillBg.setGray (!b); 
				unActivityObj.gameObject.SetActive (!b);
				activityObj.gameObject.SetActive (b);
		}
		
		/// <summary>
		/// Activation and level-up share one path that chooses between sending at once and opening
		/// a purchase popup. The popup, if confirmed, calls sendLvlUpNotic with isClickNoMore set.
		/// If the popup is suppressed, the click sends nothing.
		/// </summary>
		private void OnBtnClick (GameObject go) {
				lastId = WingVO.currentWingId;
				switch (go.name) {
						case "activityBtn":
						case "lvlUpBtn":
								bool sentDirectly = false;
								string cost_item_cid = JsonUtil.getString (costItem, "0.0.0");//材料ID

							//判断材料是否足够
							if (PackListUtil.getInstance ().getVoInBag (cost_item_cid).counts < JsonUtil.getInt (costItem, "0.0.1") && !autoBuyBox.Selected && data.wingLvl == 0) {
									//如果元宝不足提示会添加购买材料的界面
									bool dontShowAgain = false;
									// The popup shows unless the "WingLvlUp" flag is present and
									// true.
									if (! (NoMoreTipsWindow.tipsDic2.TryGetValue ("WingLvlUp", out dontShowAgain)) || !dontShowAgain) {
											isClickNoMore = true;
											ToolVO vo = MoreUtil.PackVo (cost_item_cid);
											int buyCount = (JsonUtil.getInt (costItem, "0.0.1") - PackListUtil.getInstance ().getVoInBag (cost_item_cid).counts);
											// For example, 3 missing items at a goldPrice of 10
											// cost 30 gold.
											int goldCost = buyCount * vo.goldPrice;
											NoMoreTipsWindow.boxShow = false;
											string prompt = string.Format (LanUtil.getValue ("100525"), goldCost, MoneyConfig.MONEY_TYPE_ARR [3], buyCount, FontConfig.makeColorStr (vo.name, ToolUtil.QuasInt [vo.color]));
											NoMoreTipsWindow.showPopup ("WingLvlUp", prompt, sendLvlUpNotic, null, null, vo.name + LanUtil.getValue (21));
									}
							} else if (!IsMaterialEnough && !autoBuyBox.Selected  && data.wingLvl != 0) {
									//如果元宝不足提示会添加购买材料的界面
									bool dontShowAgain = false;
									if (! (NoMoreTipsWindow.tipsDic2.TryGetValue ("WingLvlUp", out dontShowAgain)) || !dontShowAgain) {
											isClickNoMore = true;
											int goldCost = itemCount * itemVo.goldPrice;
											NoMoreTipsWindow.boxShow = false;
										int bindCopper=JsonUtil.getInt(costItem,data.wingLvl+".1.1");
										// Bound and unbound copper are pooled when checking the
										// copper requirement.
										long copper = PlayerData.getInstance().data.moneyData.bind_coppper+PlayerData.getInstance().data.moneyData.copper;
										if(copper>=bindCopper){
											string prompt = string.Format (LanUtil.getValue ("100525"), goldCost, MoneyConfig.MONEY_TYPE_ARR [3], itemCount, FontConfig.makeColorStr (itemName, ToolUtil.QuasInt [itemVo.color]));
											NoMoreTipsWindow.showPopup ("WingLvlUp", prompt, sendLvlUpNotic, null, null, itemName + LanUtil.getValue (21));
										}else{
											string prompt = "是否花费[FFFF00]{0}元宝[-]购买[00FF00]{1}[-]个[cc00ff]炼羽神水[-]和{2}元宝购买{3}绑定铜钱";
											// Missing copper is converted to gold at 1000 copper
											// per gold, rounded up. For example, a need of 5000
											// with 2300 owned leaves 2700, which costs 3 gold.
											prompt = string.Format (prompt, goldCost,itemCount,Mathf.CeilToInt((bindCopper-copper)/1000f),bindCopper-copper);
											NoMoreTipsWindow.showPopup ("WingLvlUp", prompt, sendLvlUpNotic, null, null, "材料不足");
										}
									}
							} else {
									// Materials are enough, or auto-buy is on, so the request goes
									// out without a popup and without the auto-buy override.
									isClickNoMore = false;
									sendLvlUpNotic ();
									sentDirectly = true;
							}
							if (!sentDirectly)
								lvlUpBtn.StopContinueClick ();
			
								break;
						case "hideBtn":
				//取消时传0
								AppFacade.getInstance ().SendNotification ("S_ChangeWing", 0);
								break;
						case "equipBtn":
				//点击装备发送的参数
								AppFacade.getInstance ().SendNotification ("S_ChangeWing", data.wingId);
								break;
				}
		}
		
		/// <summary>
		/// autoBuy is sent as 1 when either the checkbox is on or the request came through the
		/// purchase popup; wingLevel is the level before the upgrade.
		/// </summary>
		private void sendLvlUpNotic ()
		{
				Hashtable param = new Hashtable ();
				param ["id"] = data.wingId;
				param ["autoBuy"] = Convert.ToInt32 (autoBuyBox.Selected || isClickNoMore);
				param ["wingLevel"] = data.wingLvl;
				AppFacade.getInstance ().SendNotification ("S_LvlUpWing", param);
		}
		
		/// <summary>
		/// Entry point for new wing data. Before the widgets exist it only requests wing info;
		/// afterwards it picks the layout by level, fills the texts from config, computes costs and
		/// progress, and starts threshold effects by comparing against WingVO.lastLvl.
		/// </summary>
		public virtual void SetData (WingInfo info)
		{
				data = info;
				if (lvlUpBtn == null) {
						AppFacade.getInstance ().SendNotification ("S_GetWingInfo");
				} else {
					autoBuyBox.gameObject.SetActive(true);
					moneyLabel.gameObject.SetActive(true);
										// The gold-cost label is shown only while auto-buy is on;
										// the max-level branch below hides it again.
										moneyLabel2.gameObject.SetActive(autoBuyBox.Selected);
						SetIsActivity (data.wingLvl != 0);
						configData = JsonUtil.getMiniObject(WingConfig.getConfig(),data.wingId.ToString()) as Dictionary<string,object>;
						activeSkill = JsonUtil.getMiniObject(configData,"active_skill") as List<object>;
						string skillId = JsonUtil.getString (activeSkill, "0");
						string skillNameStr = JsonUtil.getString(SkillConfig.getConfig(),skillId + ".name");
						// Traced with activeSkill [id, 10, 20, 30]: level 5 uses label 106509 with
						// 10, level 15 shows 20, level 20 shows 30, and level 30 uses 106511. At
						// level 35 no branch matches, and the text stays unchanged.
						int count = activeSkill.Count;
						// activeSkill[0] is the skill id. Entries from 1 onward are ascending wing
						// levels where the skill steps up. Below activeSkill[1], label 106509
						// (first unlock) is used. At exactly a listed level, the next entry is
						// shown; at the last entry, label 106511.
						for (int i = 1; i < count; i++) {
								if(data.wingLvl < Convert.ToInt32(activeSkill[1])){
										skillName.text = string.Format(LanUtil.getValue(106509),activeSkill[i],skillNameStr);
										break;
								}else if (data.wingLvl < Convert.ToInt32(activeSkill[i])) {
										string lvl = activeSkill [i].ToString ();
										skillName.text = string.Format (LanUtil.getValue(106510), lvl,skillNameStr);
										break;
								} else if(data.wingLvl == Convert.ToInt32(activeSkill[count - 1])) {
										skillName.text = string.Format(LanUtil.getValue(106511), skillNameStr);
										break;
								} else if(data.wingLvl == Convert.ToInt32(activeSkill[i])) {
										string lvl = activeSkill [i + 1].ToString ();
										skillName.text = string.Format (LanUtil.getValue(106510), lvl,skillNameStr);
										break;
								}
						}
						string wingName = JsonUtil.getString (configData, "name");
						string pro0 = IntensifyUtil.switchProStringToName (JsonUtil.getString (configData["property"], "0"));
						string pro1 = IntensifyUtil.switchProStringToName (JsonUtil.getString (configData["property"], "1"));
						costItem = JsonUtil.getMiniObject (configData, "cost_item") as List<object>;
						skillBg.Url = UrlManager.ModuleAtlasPath ("toolIcon", skillId,"uiatlas");
						// Level 0 fills the activation view: current and tip text, the skill
						// description, and a requirements list that gains a prerequisite line when
						// active_wing_level is non-empty.
						if (data.wingLvl == 0) {
								currentLabel.text = string.Format (LanUtil.getValue (106512), wingName,wingName);
								tipsLabel.text = string.Format (LanUtil.getValue(106502), pro0, pro1);
								skillDes.text = JsonUtil.getString (configData, "skillDes");
//								提示信息
								describeLabel.text = "";
								describeLabel.text += LanUtil.getValue(106513);
								string id = JsonUtil.getString (costItem, "0.0.0");
								int counts = PackListUtil.getInstance().getVoInBag(id).counts;
								if ((JsonUtil.getMiniObject(configData,"active_wing_level") as List<object>).Count > 0) {
										// active_wing_level holds a prerequisite wing id at index
										// 0 and its required level at index 1.
										string lvl = JsonUtil.getString (configData, "active_wing_level.0");
										string name = JsonUtil.getString (WingConfig.getConfig (),lvl + ".name");
										describeLabel.text += LanUtil.StringProfile("\n1.",string.Format (LanUtil.getValue (106514), name,JsonUtil.getString(configData,"active_wing_level.1")),"\n2.",LanUtil.getValue(106515),ToolUtil.makeMaterialString (id, JsonUtil.getInt (costItem, "0.0.1"),describeLabel,2,true));
								} else {
										describeLabel.text +=LanUtil.StringProfile("\n1. ",LanUtil.getValue(106515),ToolUtil.makeMaterialString (id, JsonUtil.getInt (costItem, "0.0.1"),describeLabel,2,true));
								}
								
								
						} else {
								// Indexing imageArr by wingItem position assumes the config lists
								// no more than three stage items.
								List<object> wingItemList = JsonUtil.getMiniObject (configData, "wingItem") as List<object>;
								jieList= JsonUtil.getMiniObject(configData,"level") as List<object>;
								int currentWingInfo = WingVO.wingInfoList.Count; //当前已激活道具
				
								for (int i = 0; i < wingItemList.Count; i++) {
										ToolVO vo = MoreUtil.getVoById (wingItemList [i].ToString ());
					// Counts are zeroed so the icons show no stack number; the current gray state
					// is re-applied after the value is set.
					vo.counts = 0;
					imageArr[i].Value = vo;
					imageArr [i].setToGray (imageArr [i].isGray);
				}
				
				List<object> lvlCondiction = JsonUtil.getMiniObject(configData,"lvlCondiction") as List<object>;
				
				title.text = LanUtil.StringProfile(wingName , " ", string.Format(LanUtil.getValue(102800) ,data.wingLvl.ToString()));
				
//				一阶的时候进度条的处理
				if(data.wingLvl <= Convert.ToInt32(jieList[1])){
						progress1.gameObject.SetActive(true);
						progress2.gameObject.SetActive(false);
						progress3.gameObject.SetActive(false);
						progress1.fillAmount = (float)data.wingLvl/Convert.ToInt32(jieList[1]);
				}else if(data.wingLvl > Convert.ToInt32(jieList[1])&&data.wingLvl <= Convert.ToInt32(jieList[2])){
						progress1.gameObject.SetActive(true);
						progress2.gameObject.SetActive(true);
						progress3.gameObject.SetActive(false);
						int currentLvl = data.wingLvl - Convert.ToInt32(jieList[1]);
						int max = Convert.ToInt32(jieList[2]) - Convert.ToInt32(jieList[1]);
						progress2.fillAmount = (float)currentLvl/max;
				}else if(data.wingLvl > Convert.ToInt32(jieList[2])){
						progress1.gameObject.SetActive(true);
						progress2.gameObject.SetActive(true);
						progress3.gameObject.SetActive(true);
						int currentLvl = data.wingLvl - Convert.ToInt32(jieList[2]);
						// The last stage runs from jieList[2] to WingVO.maxLvl.
						int max = WingVO.maxLvl - Convert.ToInt32(jieList[2]);
						progress3.fillAmount = (float)currentLvl/max;
				}
				// lvlCondiction row wingLvl-1 describes the current level; the row at index
				// wingLvl, looked up by string key, describes the next one.
				currentProLabel.text = LanUtil.StringProfile(pro0 , "：" , JsonUtil.getString (lvlCondiction [data.wingLvl - 1], "pro.0") , "\n" , pro1 , "：" , JsonUtil.getString (lvlCondiction [data.wingLvl - 1], "pro.1"));
				if (data.wingLvl < lvlCondiction.Count) {
										Dictionary<string,object> nextLvlConfig = JsonUtil.getMiniObject(lvlCondiction,data.wingLvl.ToString()) as Dictionary<string,object>;
										nextProLabel.text = LanUtil.StringProfile(JsonUtil.getString (nextLvlConfig, "pro.0") , "\n" , JsonUtil.getString (nextLvlConfig, "pro.1"));
				} else
										nextProLabel.text =LanUtil.getValue(106516);
				skillDes1.text = JsonUtil.getString (lvlCondiction [data.wingLvl - 1], "content");
				int allProcess = JsonUtil.getInt (lvlCondiction [data.wingLvl - 1], "process");
				// A cost row exists for this level only below the maximum. Otherwise the else
				// branch shows the capped state and disables upgrading.
				if (data.wingLvl < costItem.Count) {
												string cost_item_cid = JsonUtil.getString (costItem, data.wingLvl + ".0.0");//材料ID
						itemVo = MoreUtil.PackVo (cost_item_cid);
						itemName = itemVo.name;
						itemCount = JsonUtil.getInt (costItem, data.wingLvl + ".0.1");
						int cost_item_number = JsonUtil.getInt (costItem, data.wingLvl + ".1.0");//铜钱
						int bindCopper = JsonUtil.getInt (costItem, data.wingLvl + ".1.1");//绑定铜钱
						itemCostLabel.text = LanUtil.StringProfile(LanUtil.getValue(106515), ToolUtil.makeMaterialString (cost_item_cid, itemCount,itemCostLabel,2,true));
						moneyLabel.setText (MoneyConfig.makeMoneyString (bindCopper, 4,true,"563311"));
						IsMaterialEnough = ToolUtil.isMaterialEnough (cost_item_cid, itemCount);
						// Mathf.Abs turns a shortfall such as need 3, own 1 into 2, but need 3,
						// own 5 also gives 2.
						itemCount -= PackListUtil.getInstance ().getVoInBag (cost_item_cid).counts;
						itemCount = Mathf.Abs (itemCount);

						long copper = PlayerData.getInstance().data.moneyData.bind_coppper+PlayerData.getInstance().data.moneyData.copper;
						// The copper shortfall is added as gold at 1000 per gold, rounded up, so
						// the shown total covers both material and copper.
						int xtra = bindCopper>copper?Mathf.CeilToInt((bindCopper-copper)/1000f):0;
						moneyLabel2.setText ("[279A38]" + MoneyConfig.makeMoneyString (itemCount * itemVo.goldPrice+xtra, 3,false,"563311") + "[-]");
						bar.setValue (data.wingProcess);
						bar.setText (LanUtil.StringProfile(data.wingProcess.ToString() , "/" , allProcess.ToString()));
						bar.setMax (allProcess);
						} else {
							moneyLabel2.gameObject.SetActive(false);
								itemCostLabel.text =LanUtil.getValue(106517);
							autoBuyBox.gameObject.SetActive(false);
							moneyLabel.gameObject.SetActive(false);
								lvlUpBtn.enable = false;
								bar.setValue(allProcess);
								bar.setText(LanUtil.StringProfile(allProcess.ToString() , "/" , allProcess.ToString()));
								bar.setMax(allProcess);
						}
						// If this wing is worn, the button unequips it; otherwise it equips this
						// wing.
						if (WingVO.currentWingId == data.wingId) {
						hideBtn.name = "hideBtn";
								hideBtn.setText (LanUtil.getValue (106505));
						} else if (WingVO.currentWingId == 0 || WingVO.currentWingId != data.wingId) {
						hideBtn.name = "equipBtn";
								hideBtn.setText (LanUtil.getValue (106504));
						}
						// The check mark shows when this wing's skill is the selected wing skill.
						// When none is selected, it shows for the worn wing once the first skill
						// level is reached.
						if (WingVO.wingSkillId != 0)
								gouSprite.gameObject.SetActive (skillId == WingVO.wingSkillId.ToString ());
						else if(WingVO.wingSkillId == 0 && data.wingId == PlayerData.getInstance().data.wingId)//当前佩戴羽翼
										gouSprite.gameObject.SetActive (data.wingLvl >= Convert.ToInt32(activeSkill[1]));

						// The delay lets the icon values set above apply before SetGray grays them
						// on first open.
						Invoke("SetGray",0.25f);
					

						// Reaching jieList[0] from one level below plays the full-screen stage
						// animation once, then records the new level.
						if(WingVO.lastLvl == (Convert.ToInt32(jieList[0])-1)&&data.wingLvl == Convert.ToInt32(jieList[0])){
								WingVO.lastLvl = data.wingLvl;
								LoadManager.getInstance ().LoadSceneUnity3d (UrlManager.ModelPath ("wingAnimationGRP", "effects/newbie"), loadEffectComplete);
						}
						// On reaching stage threshold 1 or 2, the icons are regrayed and the model
						// updated. The absorb effect starts the chain absorb, obtain, wing inside
						// removeEffect.
						if(IsWingLvlUp()){
								  int stageCount = jieList.Count;                     
                                  for (int i = 0; i < stageCount; i++)
                                  {
										  imageArr[i].setToGray (data.wingLvl < Convert.ToInt32(jieList[i]));
                                  }   
                                  WingVO.lastLvl = data.wingLvl;     
								UsData modelData = new UsData ();
								modelData.cid = PlayerData.getInstance ().data.cid;
								modelData.srcCid = PlayerData.getInstance ().data.srcCid;
								modelData.category = PlayerData.getInstance ().data.category;
								modelData.nickname = "";
								modelData.hp = 1;
								modelData.kind = AnKind.USER;
								modelData.fashionList = PlayerData.getInstance ().data.fashionList;
								modelData.equipList = PlayerData.getInstance ().data.equipList;
								modelData.wingId = data.wingId;
								modelData.wingLvl = data.wingLvl;
								modelData.IsUI = true;
								modelData.talismanId = PlayerData.getInstance ().data.talismanId;
								modelData.talismanGrade = PlayerData.getInstance ().data.talismanGrade;
								modelData.masterpiece = PlayerData.getInstance().data.masterpiece;
								modelData.spoorId = PlayerData.getInstance().data.spoorId;
								modelData.career = PlayerData.getInstance().data.career;
								rotationPlayer.updateModel (modelData);
								LoadManager.getInstance ().LoadSceneUnity3d (UrlManager.ModelPath ("GUI_xianYu_xiShou", "effects/wingEffect"), loadEffectComplete);
						}
						// Checked after the stage check, so both can fire on the same level when
						// thresholds coincide; each updates WingVO.lastLvl.
						if(IsSkillLvlUp()){
								WingVO.lastLvl = data.wingLvl;
								LoadManager.getInstance ().LoadSceneUnity3d (UrlManager.ModelPath ("GUI_xianYu_skill", "effects/wingEffect"), loadEffectComplete);
						}
						skillBg.setGray (data.wingLvl < Convert.ToInt32(activeSkill[1]));
						}
				}
}

/// <summary>
/// Called after the worn wing changes. It updates the equip button and check mark for an activated
/// wing and redraws the rotating model with the wing PlayerData now reports.
/// </summary>
public virtual void rChangeWing()
{
if(data.wingLvl!=0){
if (WingVO.currentWingId == data.wingId)
{
						hideBtn.name = "hideBtn";
						hideBtn.setText(LanUtil.getValue(106505));
										gouSprite.gameObject.SetActive (data.wingLvl >= Convert.ToInt32(activeSkill[1]));
}
else if (WingVO.currentWingId == 0 || WingVO.currentWingId != data.wingId)
{
						hideBtn.name = "equipBtn";
						hideBtn.setText(LanUtil.getValue(106504));
					
}
}
if(rotationPlayer!=null){
				UsData modelData = new UsData ();
				modelData.cid = PlayerData.getInstance ().data.cid;
				modelData.srcCid = PlayerData.getInstance ().data.srcCid;
				modelData.category = PlayerData.getInstance ().data.category;
				modelData.nickname = "";
				modelData.hp = 1;
				modelData.kind = AnKind.USER;
				modelData.fashionList = PlayerData.getInstance ().data.fashionList;
				modelData.equipList = PlayerData.getInstance ().data.equipList;
				modelData.wingId = PlayerData.getInstance ().data.wingId;
				modelData.wingLvl =PlayerData.getInstance ().data.wingLvl;
				modelData.talismanId = PlayerData.getInstance ().data.talismanId;
				modelData.talismanGrade = PlayerData.getInstance ().data.talismanGrade;
				modelData.masterpiece = PlayerData.getInstance().data.masterpiece;
				modelData.spoorId = PlayerData.getInstance().data.spoorId;
				modelData.career = PlayerData.getInstance().data.career;
				rotationPlayer.updateModel (modelData);
}
}

public virtual void init()
{
}

/// <summary>
/// CancelInvoke drops any pending SetGray or UpdateModel before the fields they use are cleared.
/// Each widget is cleaned, each recorded effect destroyed and each recorded URL released, and the
/// list fields end null.
/// </summary>
public virtual void dispose()
{
		CancelInvoke ();
if(wingBg!=null)
{
	 wingBg.Clean();
	 wingBg=null;
}
if(skillBg!=null)
{
	 skillBg.Clean();
	 skillBg=null;
}
if(progress1!=null)
{
	 progress1.Clean();
	 progress1=null;
}
if(progress2!=null)
{
	 progress2.Clean();
	 progress2=null;
}
if(progress3!=null)
{
	 progress3.Clean();
	 progress3=null;
}
// itemImage refers to the last icon made in CreateChildren, which is also in imageArr, so it is
// cleaned here and again in the loop below.
if(itemImage!=null)
{
	 itemImage.Clean();
	 itemImage=null;
}
if(imageArr!=null&&imageArr.Count>0)
{
	int count=imageArr.Count;
	for(int i=0;i<count;i++)
	{
		ToolImage image=imageArr[i];
		image.Clean();
		UnityEngine.Object.Destroy(image.gameObject);
	}
	imageArr.Clear();
	imageArr=null;
}
if(urlList!=null&&urlList.Count>0)
{
	int count=urlList.Count;
	for(int i=0;i<count;i++)
	{
	LoadManager.getInstance().removeResource(urlList[i]);
	}
	urlList.Clear();
	urlList=null;
}
if(effectList!=null&&effectList.Count>0)
{
	int count=effectList.Count;
	for(int i=0;i<count;i++)
	{
		if (effectList [i] != null) {
		UnityEngine.Object.Destroy (effectList [i].gameObject);
		effectList [i] = null;
		}
	}
	effectList.Clear();
	effectList=null;
}
				if (rotationPlayer != null) {
						rotationPlayer.destroy ();
						rotationPlayer = null;
				}
				
		// Removing the timer callback keeps a pending effect step from running on a disposed
		// panel.
		FrameTimerManager.getInstance ("default").remove (removeEffect);
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("wing","uiatlas"));
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("daoju6","uiatlas"));
}

public virtual bool isCreated()
{
return true;
}

public virtual string getTitle()
{
return "";
}

public virtual string getEnglishTitle()
{
return "";
}

/// <summary>
/// True when the level has just reached a skill step from exactly one level below. For example,
/// lastLvl 9 and wingLvl 10 with 10 in activeSkill.
/// </summary>
private bool IsSkillLvlUp()
{
	int count = activeSkill.Count;
	for (int i = 1; i < count; i++) {
		if(WingVO.lastLvl == Convert.ToInt32(activeSkill[i]) - 1 && data.wingLvl == Convert.ToInt32(activeSkill[i])){
			return true;
		}
	}
	return false;
}
//判断羽翼等级是否发生改变
private bool IsWingLvlUp()
{
	// Same one-level-below rule for stage thresholds 1 and 2. For example, with jieList[1] = 10,
	// going from 9 to 10 returns true, but jumping from 8 to 10 does not.
	if(WingVO.lastLvl == Convert.ToInt32(jieList[1])-1 && data.wingLvl == Convert.ToInt32(jieList[1]) || WingVO.lastLvl == Convert.ToInt32(jieList[2])-1 && data.wingLvl == Convert.ToInt32(jieList[2]))
		return true;
	else
		return false;
}

/// <summary>
/// Runs once per open, after the delay set in SetData. Each stage icon is gray until the wing level
/// reaches that stage's jieList threshold, and then later calls are skipped.
/// </summary>
private void SetGray(){
	if (isFirstOpen) {
				for (int stageCount = jieList.Count, i = 0; i < stageCount; i++) {
				imageArr [i].setToGray (data.wingLvl < Convert.ToInt32 (jieList [i]));
												
				}
		}
		isFirstOpen=false;
}
/// <summary>
/// Routes each loaded bundle by a marker in its URL; IndexOf &gt; 0 requires the marker past the
/// first character. Each branch replaces its previous instance, records the new one and its URL,
/// releases the loader entry, and schedules removeEffect.
/// </summary>
private void loadEffectComplete (LoadParam param)
{
		if (param.url.IndexOf ("wingAnimationGRP") > 0) {
			//  等级提升的动画
				if (activeEffect != null) {
						UnityEngine.Object.Destroy (activeEffect);
						activeEffect = null;
				}
				// The UI anchor is moved off to x 5000 while the stage animation, placed near that
				// x with its own camera, plays. removeEffect moves the anchor back to zero.
				uiAnchor=DataUtils.getUIRootCamera.transform.Find("Anchor");
				uiAnchor.localPosition = new Vector3(5000,0,0);
				activeEffect = UnityEngine.Object.Instantiate (param.assetbundle.Load ("wingAnimationGRP", typeof(GameObject))) as GameObject;
				activeEffect.name = "activeEffect";
				activeEffect.transform.parent = null;
				activeEffect.transform.localPosition = new Vector3(5000,0,-8000);
				activeEffect.transform.localScale = Vector3.one;

				//不能删除
				Transform tran = activeEffect.transform.Find("cameraGRP/Main Camera");
				// Removes the animation camera's AudioListener, since Unity expects only one
				// active listener in a scene.
				UnityEngine.Object.Destroy(tran.GetComponent<AudioListener>());
				EffectUitl.resetShader(activeEffect.transform);
				FrameTimerManager.getInstance ("default").add (200, 0, removeEffect);
				UsData modelData = new UsData ();
				modelData.cid = PlayerData.getInstance ().data.cid;
				modelData.srcCid = PlayerData.getInstance ().data.srcCid;
				modelData.category = PlayerData.getInstance ().data.category;
				modelData.career = PlayerData.getInstance ().data.career;
				modelData.nickname = "";
				modelData.hp = 1;
				modelData.kind = AnKind.USER;
				modelData.fashionList = PlayerData.getInstance ().data.fashionList;
				modelData.equipList = PlayerData.getInstance ().data.equipList;
				// The preview model first shows the wing worn at click time at max level.
				// UpdateModel swaps it to the shown wing 3.5 seconds later.
				modelData.wingId = lastId;
				modelData.wingLvl = WingVO.maxLvl;
				modelData.IsUI = true;
				modelData.talismanId = PlayerData.getInstance ().data.talismanId;
				modelData.talismanGrade = PlayerData.getInstance ().data.talismanGrade;
				playerModel = new ModelPlayer ();
        playerModel.init (DataUtils.getUIRootGo, new Vector3 (0, -150, -200), new Vector3 (0, 170, 0), modelData,null,1.5f);
				Invoke("UpdateModel",3.5f);
				effectList.Add (activeEffect);
				urlList.Add (param.url);
				LoadManager.getInstance ().removeResource (param.url);
		} else if (param.url.IndexOf ("GUI_xianYu_xiShou") > 0) {
				//  吸收特效
				if (xiShouEffect != null) {
					UnityEngine.Object.Destroy (xiShouEffect);
					xiShouEffect = null;
				}
				xiShouEffect = UnityEngine.Object.Instantiate (param.assetbundle.Load ("GUI_xianYu_xiShou", typeof(GameObject))) as GameObject;
				xiShouEffect.name = "xiShouEffect";
				xiShouEffect.transform.parent = gameObject.transform;
				// The absorb effect sits on the stage icon being filled: slot 0 for threshold 1,
				// slot 1 for threshold 2, slot 2 otherwise.
				if (data.wingLvl == Convert.ToInt32 (jieList [1]))
						xiShouEffect.transform.localPosition = new Vector3 (itemPos [0, 0], itemPos [0, 1], -10);
				else if (data.wingLvl == Convert.ToInt32 (jieList [2]))
						xiShouEffect.transform.localPosition = new Vector3 (itemPos [1, 0], itemPos [1, 1], -10);
				else
						xiShouEffect.transform.localPosition = new Vector3 (itemPos [2, 0], itemPos [2, 1], -10);
				xiShouEffect.transform.localScale = Vector3.one;
				EffectUitl.resetShader(xiShouEffect.transform);
				effectList.Add (xiShouEffect);
				urlList.Add (param.url);
				LoadManager.getInstance ().removeResource (param.url);
				FrameTimerManager.getInstance ("default").add (50, 0,removeEffect);
		} else if (param.url.IndexOf ("GUI_xianYu_huoDe") > 0) {
				//  获得羽翼的特效
				if (getWingEffect != null) {
						UnityEngine.Object.Destroy (getWingEffect);
						getWingEffect = null;
				}
				if (rotationEffect != null)
						rotationEffect.gameObject.SetActive (false);
				getWingEffect = UnityEngine.Object.Instantiate (param.assetbundle.Load ("GUI_xianYu_huoDe", typeof(GameObject))) as GameObject;
				getWingEffect.name = "getWingEffect";
				getWingEffect.transform.parent = gameObject.transform;
				// The obtain effect moves on to the next slot and is rotated by 240, 120 or 0
				// degrees to match the rotation effect angle set in removeEffect.
				if (data.wingLvl == Convert.ToInt32 (jieList [1])) {
						getWingEffect.transform.localPosition = new Vector3 (itemPos [1, 0], itemPos [1, 1], -10);
						getWingEffect.transform.localEulerAngles = new Vector3 (0, 0, 240);
				} else if (data.wingLvl == Convert.ToInt32 (jieList [2])) {
						getWingEffect.transform.localPosition = new Vector3 (itemPos [2, 0], itemPos [2, 1], -10);
						getWingEffect.transform.localEulerAngles = new Vector3 (0, 0, 120);
				} else {
						getWingEffect.transform.localPosition = new Vector3 (itemPos [0, 0], itemPos [0, 1], -10);
						getWingEffect.transform.localEulerAngles = new Vector3 (0, 0, 0);
				}
				getWingEffect.transform.localScale = Vector3.one;
				//不能删除
				EffectUitl.resetShader(getWingEffect.transform);
				FrameTimerManager.getInstance ("default").add (50, 0,removeEffect);
				effectList.Add (getWingEffect);
				urlList.Add (param.url);
				LoadManager.getInstance ().removeResource (param.url);
		} else if (param.url.IndexOf ("GUI_xianYu_wing") > 0) {
				//  羽翼特效
				if (wingEffect != null) {
						UnityEngine.Object.Destroy (wingEffect);
						wingEffect = null;
				}
				wingEffect = UnityEngine.Object.Instantiate (param.assetbundle.Load ("GUI_xianYu_wing", typeof(GameObject))) as GameObject;
				wingEffect.name = "wingEffect";
				wingEffect.transform.parent = gameObject.transform;
				wingEffect.transform.localPosition = new Vector3 (237, -156, -200);
				wingEffect.transform.localScale = Vector3.one;
				EffectUitl.resetShader(wingEffect.transform);
				effectList.Add (wingEffect);
				urlList.Add (param.url);
				LoadManager.getInstance ().removeResource (param.url);
				FrameTimerManager.getInstance ("default").add (50, 0,removeEffect);
		} else if (param.url.IndexOf ("GUI_xianYu_skill") > 0) {
				//	羽翼技能升级特效
				if (skillLvlUpEffect != null) {
						UnityEngine.Object.Destroy (skillLvlUpEffect);
						skillLvlUpEffect = null;
				}
				skillLvlUpEffect = UnityEngine.Object.Instantiate (param.assetbundle.Load ("GUI_xianYu_skill", typeof(GameObject))) as GameObject;
				skillLvlUpEffect.name = "skillLvlUpEffect";
				skillLvlUpEffect.transform.parent = gameObject.transform;
				skillLvlUpEffect.transform.localPosition = new Vector3 (524, -221, -10);
				skillLvlUpEffect.transform.localScale = Vector3.one;
				EffectUitl.resetShader(skillLvlUpEffect.transform);
				effectList.Add (skillLvlUpEffect);
				urlList.Add (param.url);
				LoadManager.getInstance ().removeResource (param.url);
				FrameTimerManager.getInstance ("default").add (50, 0,removeEffect);
		}
}
/// <summary>
/// Temporary model for the stage animation; removeEffect destroys its avatar.
/// </summary>
private ModelPlayer playerModel;
private void UpdateModel(){
	        		UsData modelData = new UsData ();
                    modelData.cid = PlayerData.getInstance ().data.cid;
                    modelData.srcCid = PlayerData.getInstance ().data.srcCid;
                    modelData.category = PlayerData.getInstance ().data.category;
					modelData.career = PlayerData.getInstance ().data.career;
	                modelData.nickname = "";
	                modelData.hp = 1;
	                modelData.kind = AnKind.USER;
	                modelData.fashionList = PlayerData.getInstance ().data.fashionList;
	                modelData.equipList = PlayerData.getInstance ().data.equipList;
	                modelData.wingId = data.wingId;
	                modelData.wingLvl = WingVO.maxLvl;
                    modelData.IsUI = true;
                    modelData.talismanId = PlayerData.getInstance ().data.talismanId;
                    modelData.talismanGrade = PlayerData.getInstance ().data.talismanGrade;
                    playerModel.updateBody (modelData);
}

/// <summary>
/// A single timer callback advances every effect chain. An active absorb effect is replaced by the
/// rotation effect plus an obtain load, an obtain effect by a wing effect load, and the stage
/// animation, wing and skill effects simply end. It then unregisters itself; the next loads
/// register it again.
/// </summary>
private void removeEffect ()
{
		if (activeEffect != null) {
				UnityEngine.Object.Destroy (activeEffect);
				activeEffect = null;
		}
		if(playerModel !=null){
				UnityEngine.Object.Destroy(playerModel.Avatar);
				playerModel = null;
		}
		if (xiShouEffect != null) {
				UnityEngine.Object.Destroy (xiShouEffect);
				xiShouEffect = null;
				// The rotation effect is turned 0, 240 or 120 degrees to point at the stage just
				// reached.
				if (rotationEffect != null) {
						rotationEffect.transform.localPosition = new Vector3 (238, -215, -200);
						rotationEffect.gameObject.SetActive (true);
						if (data.wingLvl == Convert.ToInt32 (jieList [1]))
								rotationEffect.transform.localEulerAngles = new Vector3 (0, 0, 0);
						else if (data.wingLvl == Convert.ToInt32 (jieList [2]))
								rotationEffect.transform.localEulerAngles = new Vector3 (0, 0, 240);
						else
								rotationEffect.transform.localEulerAngles = new Vector3 (0, 0, 120);
				}
				LoadManager.getInstance ().LoadSceneUnity3d (UrlManager.ModelPath ("GUI_xianYu_huoDe", "effects/wingEffect"), loadEffectComplete);
		}
		if (getWingEffect != null) {
				UnityEngine.Object.Destroy (getWingEffect);
				getWingEffect = null;
				LoadManager.getInstance ().LoadSceneUnity3d (UrlManager.ModelPath ("GUI_xianYu_wing", "effects/wingEffect"), loadEffectComplete);
		}
		if (wingEffect != null) {
				UnityEngine.Object.Destroy (wingEffect);
                wingEffect = null;
		}
		
		// Restores the anchor moved away for the stage animation.
		if (uiAnchor != null)
			uiAnchor.localPosition = Vector3.zero;
		if (skillLvlUpEffect != null) {
				UnityEngine.Object.Destroy (skillLvlUpEffect);
				skillLvlUpEffect = null;
		}
		FrameTimerManager.getInstance ("default").remove (removeEffect);
}
}
