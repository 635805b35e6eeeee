/*
 * Shows the end-of-dungeon result popup in two stages. Start loads the dungeon atlas, and initUI
 * builds the base view once it arrives, replaying any result data that came in early. setData then
 * starts ShowStar, which animates the earned stars and calls initUI2. initUI2 builds the reward
 * stage: the time, reward items that fade in through Update, exp, money and score that count up,
 * and an "ok" button with a countdown. Pressing "ok" either exits or calls initUI3 for the
 * card-flip stage, where four cards bounce in turn until one is picked. Both stages share count,
 * prefix and btnOkOrLeave, which onTimer uses to run the button countdown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;
using Proto;

public class FuBenOverPopup : Popup
{
		/// <summary>
		/// Read in OnClick: when false, the ZhenMo, DragonDen and Quartet modes exit instead of
		/// moving on to the card stage.
		/// </summary>
		public static bool isShowCard = true;
		private GameObject content;
		private GameObject effect;
		private UISprite starBg;
		private UILabel lblExp;
		private UILabel mmoney;
		private UILabel lblAiScore;
		private UISprite star1;
		private UISprite star2;
		private UISprite star3;
		private UISprite[] stars;
		private UIPanel[] alphaControl;
		private ScrollContainer toolContainer;
		private Image role_bg;

		private FuBenOverMediator mediator;
		private Button btnContinue;
		private Button btnOkOrLeave;

		private UILabel lblOkOrLeave;
		
		/// <summary>
		/// Local positions of the three star slots under starBg, used both for the placeholders and
		/// for the earned stars in ShowStar, which indexes this array by star number.
		/// </summary>
		private Vector2[] pos = new Vector2[3] {
				new Vector2 (-113 + 1, -100),
				new Vector2 (6 + 1, -100),
				new Vector2 (121 + 1, -100)
		};
		
		/// <summary>
		/// May be assigned by setData before the atlas has loaded; initUI replays it once the
		/// content exists.
		/// </summary>
		private Proto80400906 data;
		private List<PlayCard> list;
		
		private UIAtlas atlas;
		private Dictionary<string, object> config;
		private string prefix;
		/// <summary>
		/// Update fades the item panels in one at a time while this is true, with alphaIndex
		/// pointing at the panel currently fading.
		/// </summary>
		private bool isAlphaChange = false;
		private int alphaIndex = 0;
		/// <summary>
		/// Set by initUI once content exists; until then setData only stores the data.
		/// </summary>
		private bool isCreate = false;
		/// <summary>
		/// Set by onClickCard; onExit uses it to choose between auto-picking a card and exiting.
		/// </summary>
		private bool selected = false;
		/// <summary>
		/// Taken from setCardData; playAll shows an extra image alert when it is set.
		/// </summary>
		private bool isMultAward=false;
		/// <summary>
		/// Set when the atlas arrived without a texture; destroy then unloads the atlas texture and
		/// resource.
		/// </summary>
		private bool needDestroy=false;
		/// <summary>
		/// Set by onLeftTime when no attempts are left; onContinue then does nothing.
		/// </summary>
		public bool noTime=false;//时间到了没退
		
		protected void Start ()
		{
				PopupUtil.SetTransparentBgAlpha(0.72549019607843f);
				// The atlas loads asynchronously, with initUI as the callback; every '?' is
				// removed from the path first.
				LoadManager.getInstance ().LoadModuleResource (UrlManager.ModuleAtlasPath ("fubenAtlas", "", "uiatlas").Replace ("?", ""), initUI, null, null, null, 2);
				gameObject.transform.localScale = Vector3.one;
				this.w=1136;
				this.h=640;
				OnLaterStart();	
				// The parent's collider is resized to cover the whole screen.
				BoxCollider boxCollider = transform.parent.GetComponent<BoxCollider>();
				if(boxCollider!=null)
				{
					boxCollider.size=new Vector3(MainWinUtil.fullScreenWidth,MainWinUtil.fullScreenHeight);
				}
		}

		/// <summary>
		/// If the atlas has no texture, the cached resource is dropped and the same load is
		/// requested again with this callback, so this repeats until a texture is present.
		/// </summary>
		private void initUI (LoadParam param)
		{
				atlas = param.uiatlas;
				if (atlas.texture == null) {
						needDestroy = true;
						LoadManager.getInstance ().RemoveResourceNow (param.url);
						LoadManager.getInstance ().LoadModuleResource (UrlManager.ModuleAtlasPath ("fubenAtlas", "", "uiatlas").Replace ("?", ""), initUI, null, null, null, 2);
				} else {
						content = UICreate.createGameObject (this.gameObject, 0, 0, -50);
						content.name = "content";
			// The content panel starts at render queue 3300 and sits one depth above the parent,
			// so it draws over the popup background.
			UIPanel pl = content.AddComponent<UIPanel>(); 
			pl.renderQueue = UIPanel.RenderQueue.StartAt;
			pl.startingRenderQueue = 3300;
			pl.depth = getParentDepth() + 1;
						
						// Scroll area for the reward items; initUI2 fills and positions it.
						toolContainer = UICreate.createScrollContainer (content);
						toolContainer.setSize (825, 150);
			toolContainer.setLocation(-340, -71, 0);
						toolContainer.dragable = true;
						toolContainer.setDepth(getParentDepth());
						
						//star_bg
			if (FuBenUtil.isGongBoss () || FuBenUtil.isDragonDen() || FuBenUtil.isQuartetEscape() || FuBenUtil.isQuartetChase() || FuBenUtil.isQuartetResuce())
				UICreate.createUISprite (content, "victory", 0, 105, null, atlas).depth = 3;
			else
			{
				// The five listed modes show a single "victory" sprite instead of stars. The
				// locals star1–star3 hide the fields of the same name, so those fields stay
				// unassigned.
				starBg = UICreate.createUISprite (content, "star_bg", 0, 200, null, atlas);
				UISprite star1 = UICreate.createUISprite (starBg.gameObject, "star2", 0, 0, null, atlas);
				UISprite star2 = UICreate.createUISprite (starBg.gameObject, "star2", 0, 0, null, atlas);
				UISprite star3 = UICreate.createUISprite (starBg.gameObject, "star2", 0, 0, null, atlas);

				star1.transform.localPosition = pos [0];
				star2.transform.localPosition = pos [1];
				star3.transform.localPosition = pos [2];
				star1.depth = star2.depth = star3.depth = 2;
				}
						
						// LoadSuccessEffectComplete stores the loaded halo in effect.
						LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("script_halo","effects"),LoadSuccessEffectComplete,"script_halo");
						
						isCreate = true;
						
			// Covers the case where setData ran before the atlas finished loading.
			if (data != null)
				setData (data);
				}
		}
		/// <summary>
		/// Builds the reward stage. It needs data, atlas and content, and outside the special modes
		/// also stars, which ShowStar fills first.
		/// </summary>
		private void initUI2()
		{
			// Only the for loop belongs to this if; all the lines below run in every mode. Forcing
			// each star to scale one fixes its final size after the ScaleFrom tween.
			if (!FuBenUtil.isGongBoss () && !FuBenUtil.isDragonDen() && !FuBenUtil.isQuartetEscape() && !FuBenUtil.isQuartetChase() && !FuBenUtil.isQuartetResuce())
				for (int i = 0; i < data.star_level; i++)
					stars[i].transform.localScale = Vector3.one;
					UILabel usedTick = UICreate.createLabel (content, TimeTransform.getInstance ().transSeconds5 (data.used_tick), -148, 22, 100, 30, 20);
					usedTick.fontSize = 24;
					usedTick.color=Color.white;
					usedTick.effectStyle=UILabel.Effect.None;
					usedTick.effectColor = new Color(67/255.0f,9/255.0f,139/255.0f);
					usedTick.effectDistance=new Vector2(2,1);			
				
				UISprite time_la = UICreate.createUISprite (content, "time_la", -216, 24, null, atlas);
				time_la.depth=1;
				
				UISprite award_bg = UICreate.createUISprite (content, "award_bg", 0, -32, null, atlas);
				award_bg.SetDimensions (720, 366);
				UISprite award_up = UICreate.createUISprite (content, "award_up", 0, -30, null, atlas);
				award_up.SetDimensions (750, 172);
				
				// A drag-panel scale of (1,0,0) limits dragging to the x axis.
				toolContainer.content.clipRange = new Vector4 (335, 0, toolContainer.w, toolContainer.h);
				toolContainer.dragPanel.scale = new Vector3 (1, 0, 0);
				// With more than five items the collider is widened to 115 per item. For example,
				// 8 items give a width of 920 and a center of 8*15/2 = 60 in integer math.
				if (data.item.Count > 5) {
						BoxCollider boxCollider = toolContainer.dragPanel.gameObject.GetComponent<BoxCollider> ();
						boxCollider.center = new Vector3 (data.item.Count * 15 / 2, 0, 0);
						boxCollider.size = new Vector3 (data.item.Count * 115, 150, 0);	
				}
				// With five or fewer items the row is centered instead. For example, 3 items give
				// 70 - 345/2 = 70 - 172 = -102.
				if (data.item.Count < 6) {
						toolContainer.setLocation (70 - data.item.Count*115/2, -71, 0);
				}
				
				// Each item gets its own panel starting at alpha 0, which Update raises in item
				// order.
				alphaControl = new UIPanel[data.item.Count];
				isAlphaChange = true;
				for (int i = 0; i < data.item.Count; i++) 
				{
						// This rewrites data.item in place, so any later read of this item sees
						// the new id.
						if (data.item[i].id == 102)
						{
							data.item[i].id = 207000003;
						}
						ToolVO vo = new ToolVO ();
						vo = MoreUtil.PackVo (data.item [i].id.ToString ());
						// Any bind value other than UN_BIND becomes BINDED.
						vo.bind = data.item [i].bind == ToolUtil.UN_BIND ? ToolUtil.UN_BIND : ToolUtil.BINDED; //修改使用原有绑定属性而不是固定为绑定
						vo.counts = data.item [i].amount;
						ToolImage toolImage = UICreate.create<ToolImage> (toolContainer.content.gameObject, 0, 0, 0);
						toolImage.Value = vo;
						toolImage.cellType=CellType.Cell_Prop;
						toolImage.setSize (PackUtil.packImageWidth, PackUtil.packImageHeight);
						toolImage.setLocation (i * 115, 28, 0);
						alphaControl [i] = toolImage.gameObject.AddComponent<UIPanel> ();
						alphaControl [i].alpha = 0;
						alphaControl [i].depth=getParentDepth() + 2;
						// The name is wrapped in the color code that QuasInt gives for the item's
						// quality.
						UILabel lbl = UICreate.createLabel (toolImage.gameObject, "[" + ToolUtil.QuasInt [vo.color] + "]" + vo.name + "[-]", 0, 0, 100, 30, 20);
						lbl.pivot=UIWidget.Pivot.Center;
						lbl.transform.localPosition = new Vector3 (0, -51 - 4, 0);
					}
						
						int lv = PlayerData.getInstance ().data.lvl;
						UILabel lblLv = UICreate.createLabel (content, "[6ce170]" + "Lvl " + lv + "[-]", -280, -150, 100, 30, 20);
						lblLv.fontSize = 25;
						// Above 1000, the level is shown through a format string with lv/1000 and
						// lv%1000. For example, 2035 gives 2 and 35, and lv becomes 35 for the
						// config lookup below.
						if (lv > 1000) {
								lblLv.text = String.Format (LanUtil.getValue (110300), lv / 1000, lv % 1000);
								lblLv.transform.localPosition = new Vector3 (-319, -150, 0);
								lv %= 1000;
						}
			
						Dictionary<string, object> levelConfig = ConfigManager.getInstance ().getMiniJson ("level");
						ProgressBar expProgressBar = UICreate.createProgressBar (content);
						expProgressBar.setLocation (-190, -150);
						// The key is the level followed by ".0", for example "35.0".
						long maxExp = JsonUtil.getInt64 (levelConfig, lv.ToString () + ".0");
						long preExp = PlayerData.getInstance ().data.exp;
						expProgressBar.setMax (maxExp);
						expProgressBar.setDepth (2);
						if(PlayerData.getInstance ().data.exp < maxExp)
						expProgressBar.setValue(PlayerData.getInstance ().data.exp);
						else
						expProgressBar.setValue(maxExp);
						// A maxExp of 0 shows 100%; otherwise the value is clamped to 0–100. For
						// example, exp 450 of 1000 gives 45%.
						int per = (int)(maxExp == 0 ? 100 : (preExp * 100) / maxExp);
						if (per < 0)
								per = 0;
						else if (per > 100)
								per = 100;
						expProgressBar.setText(per + "%");
						expProgressBar.setSize (438, 30);
						
						UISprite expIcon = UICreate.createUISprite (content, "expepe", -16, 24, null, atlas);
						expIcon.SetDimensions (64,28);
						// Starts at "0" and is counted up by cal.
						lblExp = UICreate.createLabel (content, "0", 30, 22, 100, 30, 20);
						lblExp.fontSize = 24;
						lblExp.color=Color.white;
						lblExp.effectStyle=UILabel.Effect.None;
						lblExp.effectColor = new Color(67/255.0f,9/255.0f,139/255.0f);
						lblExp.effectDistance=new Vector2(2,1);
						UISprite moneyIcon = UICreate.createUISprite (content, "mmoney", 200, 24, null, atlas);
						moneyIcon.SetDimensions (64,28);
						mmoney = UICreate.createLabel (content, "mmoney", 236, 22, 100, 30, 20);
						mmoney.fontSize = 24;
						mmoney.color=Color.white;
						mmoney.effectStyle=UILabel.Effect.None;
						mmoney.effectColor = new Color(67/255.0f,9/255.0f,139/255.0f);
						mmoney.effectDistance=new Vector2(2,1);
						mmoney.text=data.copper.ToString();
				
						UISprite aiIcon = UICreate.createUISprite (content, "jifen", 187, 24, null, atlas);
						aiIcon.SetDimensions (64,28);
						lblAiScore = UICreate.createLabel (content, "lblAiScore", 223, 22, 100, 30, 20);
						lblAiScore.fontSize = 24;
						lblAiScore.color=Color.white;
						lblAiScore.effectStyle=UILabel.Effect.None;
						lblAiScore.effectColor = new Color(67/255.0f,9/255.0f,139/255.0f);
						lblAiScore.effectDistance=new Vector2(2,1);
						lblAiScore.text=data.ai_score.ToString();
						// ZhenMo dungeons show only the AI score; every other dungeon shows exp
						// and money instead.
						if (FuBenUtil.isZhenMoFuben()) {
								moneyIcon.gameObject.SetActive(false);
								mmoney.gameObject.SetActive(false);
								lblExp.gameObject.SetActive(false);
								expIcon.gameObject.SetActive(false);
						}else
						{
								lblAiScore.gameObject.SetActive(false);
								aiIcon.gameObject.SetActive(false);
						}
						
		
						// Each tick adds one sixtieth of the total, so exp 600 adds 10 per tick.
						// overCal then writes the exact totals. Without exp, no timer starts, and
						// the money and score labels keep the totals set above.
						step = data.exp / 60;
						moneystep = data.copper / 60;
						aiStep = data.ai_score / 60;
						curExp = 0;
						curmoney = 0;
						aiScore = 0;
						if (data.exp > 0)
								FrameTimerManager.getInstance ("default").add (1, 60, cal, overCal, -1);
						//condition
						int i_fuben = PlayerData.getInstance ().data.sceneId / 100 * 100;
						config = ConfigManager.getInstance ().getMiniJson ("fuben");
						// The first two star_lvl entries are time thresholds; the two-star line
						// shows star_lvl.1 and the three-star line shows star_lvl.0.
						int s2 = JsonUtil.getInt (config, i_fuben + ".star_lvl.0");
						int s3 = JsonUtil.getInt (config, i_fuben + ".star_lvl.1");
			if (!FuBenUtil.isGongBoss() && !FuBenUtil.isDragonDen() && !FuBenUtil.isQuartetEscape() && !FuBenUtil.isQuartetChase() && !FuBenUtil.isQuartetResuce())
			{
				ShowPassCondition(2, -150, -188, 30, TimeTransform.getInstance().transSeconds5 (s3));
				ShowPassCondition(3, 70, -188, 30, TimeTransform.getInstance().transSeconds5 (s2));
			}	
						// This label is parented to gameObject rather than content, so it stays
						// when initUI3 destroys content.
						if (FuBenUtil.isBeastIsland()) {
							if(data.rescue_amount!=0)
								UICreate.createNormalLabel(gameObject,string.Format(LanUtil.getValue(110301),data.rescue_amount),-350, -250, 300, 30, 20);
							else
								UICreate.createNormalLabel(gameObject,LanUtil.getValue(110302),-350, -250, 300, 30, 20);

						}
						
				
						// Shows the countdown from count. onTimer lowers it each tick and presses
						// the button itself at zero.
						btnOkOrLeave = UICreate.createButton (content, LanUtil.getValue("100203")+"("+count+")", 0, -260, 124, 60, 24);
						btnOkOrLeave.name = "ok";
						btnOkOrLeave.onClick = OnClick;
						btnOkOrLeave.setDepth (1);
						prefix = LanUtil.getValue("100203");
				FrameTimerManager.getTimer("default").add(1, 0, onTimer);
		}

		/// <summary>
		/// 显示通关条件
		/// </summary>
		private void ShowPassCondition(int starCount, int start_x, int y, int gap, string str)
		{
			UISprite star;
			for (int i = 0; i < starCount; i++) {
				star = UICreate.createUISprite (content, "star_1", start_x + i * gap, y, null, atlas);
				star.SetDimensions (28, 27);
			}
			
			UILabel lbl = UICreate.createLabel (content, str, start_x + starCount * gap, y, 100, 30, 20);
			lbl.color = Color.white;
			lbl.effectStyle = UILabel.Effect.None;
			lbl.effectColor = new Color (67/255.0f, 9/255.0f, 139/255.0f);
			lbl.effectDistance = new Vector2 (2, 1);
			lbl.fontSize = 25;
		}

		/// <summary>
		/// Replaces the reward stage with the card stage. When the starjump effect finishes
		/// loading, its callback starts the first card bounce.
		/// </summary>
		private void initUI3 ()
		{
				Destroy (this.effect);
				Destroy (content);
				content = UICreate.createGameObject (this.gameObject, 0, 0, -50);
				content.name = "content";
				LoadManager.getInstance()
						.LoadSceneUnity3d(UrlManager.ModelPath("script_starjump", "effects"),
						LoadSuccessEffectComplete
						, "script_starjump");
				UISprite award_bg = UICreate.createUISprite (content, "award_bg", 0, -24, null, atlas);
				award_bg.SetDimensions (609, 425);
				UISprite award_up = UICreate.createUISprite (content, "award_up", 0, -20, null, atlas);
				award_up.SetDimensions (609, 260);
				
				UISprite turn_card = UICreate.createUISprite (content, "turn_card", 0, 150, null, atlas);
				UISprite turn_off = UICreate.createUISprite (content, "turnoff", 0, 253, null, atlas);
		turn_off.depth = -1;
				
				list = new List<PlayCard> ();
				for (int i = 0; i < 4; i++) 
				{
						PlayCard playCard = UICreate.create<PlayCard> (content, 0, 0, 0);
						// Cards sit at x -285, -103, 79 and 261 with y -20. Update and
						// StopStarJump use the same formula to reset a card to its place.
						playCard.transform.localPosition = new Vector3 (-285 + i * 182, 20 - 40, -1);
						playCard.onClick = onClickCard;
						list.Add (playCard);
				}
				int scene = PlayerData.getInstance ().data.sceneId;

				// The dungeon type from config is compared with a localized string.
				bool isSanguo = JsonUtil.getString(config, scene / 100 * 100 + ".type")== LanUtil.getValue("102318");
				
				// Continue appears only for ZhanYao or Sanguo dungeons, excluding scenes 20531 and
				// 20131, and stays hidden until a card is clicked.
				if ((FuBenUtil.isZhanYaoFuBen() ||isSanguo )
					&&scene!=20531&&scene!=20131)
				{
						btnContinue = UICreate.createButton (content, LanUtil.getValue("102319"), -180, -200, 124, 60, 24);
						btnContinue.onClick = OnClick;
						btnContinue.name = "continue";
						btnContinue.setDepth (1);
						if(!FuBenUtil.isZhanYaoFuBen()){
							btnContinue.setText(LanUtil.getValue("102320"));
							AppFacade.getInstance ().SendNotification ("sFubenList");
						}
						btnContinue.gameObject.SetActive(false);
				}
				// The countdown restarts at 10 for the new leave button. btnOkOrLeave and prefix
				// now refer to it, because the old button was destroyed with content.
				count = 10;
				btnOkOrLeave = UICreate.createButton (content, LanUtil.getValue("102321")+"("+count+")", 180, -200, 125, 60, 24);
				btnOkOrLeave.onClick = OnClick;
				btnOkOrLeave.name = "leave";
				btnOkOrLeave.setDepth (1);
		btnOkOrLeave.transform.localPosition = new Vector3(180, -200);
				prefix = LanUtil.getValue("102321");
				FrameTimerManager.getTimer("default").add(1, 0, onTimer);
		}

		/// <summary>
		/// Finds the entry for the current dungeon key; if it has no attempts left, continue is
		/// disabled and marked with noTime.
		/// </summary>
		public void onLeftTime (Proto50400918 list)
		{
				int scene = PlayerData.getInstance ().data.sceneId;
				foreach (ProtoScriptInfo sct in list.script_list) {
						if (sct.script_sort == scene / 100 * 100) {
								if (sct.left_times == 0) {
										noTime=true;
										btnContinue.enable = false;
								}
								break;
						}
				}
		}

		private void LoadSuccessEffectComplete (LoadParam param)
		{
				// The asset name is taken from customParam. initUI3 destroys the previous effect
				// before this one replaces it.
				this.effect = UnityEngine.Object.Instantiate (param.assetbundle.Load (param.customParam.ToString ())) as GameObject;
				effect.transform.parent = transform;
				effect.transform.localScale = Vector3.one;
				effect.transform.localPosition = new Vector3 (19, 157, 0);
				effect.transform.localEulerAngles = Vector3.zero;
				
				if (param.customParam.ToString () == "script_starjump") {
						PlayCardJump ();
				}
		}
		
		
		private bool isJumpCard = false;
		private int jumpCardIndex = 0;
		/// <summary>
		/// state is +1 while the card rises and -1 while it falls; time scales each step, and y is
		/// the height at which the card turns.
		/// </summary>
		private int state = 1;
		public float time = 0.05f;
		public int y = -50;
		void Update ()
		{
				// Each frame moves the current card by state*time. With the defaults, a card
				// starting at -20 already passes the y > -50 test on the first frame, so it turns
				// at once and falls until below -20. It is then snapped home, the index wraps mod
				// 4, and PlayStarJump schedules the next bounce.
				if (isJumpCard) {
						Transform tran = list [jumpCardIndex].transform;
						tran.Translate((new Vector3(0,state,0))*time);
						if (state == 1) {
								if (tran.localPosition.y > y) {
										state = -1;
								}
						} else {
								if (tran.localPosition.y < -20) {
										state = 1;
										
										isJumpCard = false;
										tran.localPosition = new Vector3 (-285 + jumpCardIndex * 182, 20 - 40, -1);
										jumpCardIndex++;
										if (jumpCardIndex == 4)
												jumpCardIndex = 0;
										
										PlayStarJump();			
								}
						}
				}
				
				if (isAlphaChange) {
						// Alpha rises by 0.06 per frame, so each item takes 17 frames (16 steps
						// reach 0.96). Once every item is done, the drag collider is switched off
						// and on once.
						if (alphaIndex < alphaControl.Length) {
								alphaControl [alphaIndex].alpha += 0.06f;
								if (alphaControl [alphaIndex].alpha >= 1) {
										alphaIndex++;
								}
						} else {
								isAlphaChange = false;

								if (toolContainer != null && toolContainer.dragPanel != null)
								{
										toolContainer.dragPanel.gameObject.GetComponent<BoxCollider> ().enabled = false;
										toolContainer.dragPanel.gameObject.GetComponent<BoxCollider> ().enabled = true;

								}
						}
				}
		}
		
		/// <summary>
		/// Places the effect at x -450 + index*182, restarts it by toggling it active, and
		/// schedules the next PlayCardJump through the timer.
		/// </summary>
		private void PlayStarJump ()
		{
				effect.transform.localPosition = new Vector3 (-450 + jumpCardIndex * 182, 80, -1);
				effect.SetActive (false);
				effect.SetActive (true);							
				FrameTimerManager.getInstance ("default").add (30, 1, PlayCardJump, null);
		}
		
		/// <summary>
		/// Returns the current card home, cancels any pending bounce and hides the effect. destroy
		/// also calls this, so it checks list and effect for null.
		/// </summary>
		private void StopStarJump ()
		{
				if (list != null && list[jumpCardIndex])
						list [jumpCardIndex].transform.localPosition = new Vector3 (-285 + jumpCardIndex * 182, 20 - 40, -1);
				FrameTimerManager.getInstance ("default").remove (PlayCardJump);
				isJumpCard = false;
				if (effect != null)
						effect.SetActive (false);
		}

		public void PlayCardJump ()
		{
				isJumpCard = true;
		}
		
		private double step = 1, curExp = 0;
		private float moneystep = 1, curmoney = 0;
		private float aiStep = 1, aiScore = 0;
		private void cal ()
		{
				// Repeated for each tick of the 60-tick timer started in initUI2.
				curExp += step;
				lblExp.text = curExp.ToString ();
				curmoney += moneystep;
				mmoney.text = curmoney.ToString ();
				aiScore += aiStep;
				lblAiScore.text = aiScore.ToString ();
		}
		
		/// <summary>
		/// Writes the exact totals, replacing the stepped values.
		/// </summary>
		private void overCal ()
		{
				lblExp.text = data.exp.ToString ();
				mmoney.text = data.copper.ToString ();
				lblAiScore.text = data.ai_score.ToString ();
		}

		/// <summary>
		/// Shared by both stages' countdowns; onExit sets it to 7.
		/// </summary>
		int count=10;
		private void OnClick (GameObject go)
		{
			// Stopping the countdown first means a manual press and the automatic press at zero
			// cannot both act.
			FrameTimerManager.getTimer("default").remove(onTimer);
				switch (go.name) {
				case "ok":
					
						// When ShowCard is set, AI dungeons and DragonDen exit at once, and the
						// listed modes exit as well; every other case moves on to the card stage.
						// When it is not set, some modes send an exit, and the popup then always
						// closes with ShowCard set back to true.
						if (FuBenProxy.ShowCard){
							FuBenProxy.ShowCard = true;
							if (AIFuBenUtil.isAiFuBen(int.Parse(MapConfig.currSceneId)) || FuBenUtil.isDragonDen()) {
								AppFacade.getInstance ().SendNotification ("sFubenExit");
								destroy ();
								break;
							}
							if (FuBenUtil.isFiveElement () || FuBenUtil.isDemon () || FuBenUtil.isBuryGod () || FuBenUtil.isGongBoss ()
								|| ((FuBenUtil.isZhenMoFuben() || FuBenUtil.isDragonDen() || FuBenUtil.isQuartetChase() || FuBenUtil.isQuartetResuce() || FuBenUtil.isQuartetEscape()) && !isShowCard)) {
								AppFacade.getInstance ().SendNotification ("sFubenExit");
								destroy ();
								break;
							}
							initUI3 ();
							break;
						}
					if (FuBenUtil.isFiveElement () || FuBenUtil.isDemon () 
							|| FuBenUtil.isBuryGod () || FuBenUtil.isDragonDen()
							|| FuBenUtil.isQuartetChase()
							|| FuBenUtil.isQuartetResuce()
							|| FuBenUtil.isQuartetEscape())
							AppFacade.getInstance ().SendNotification ("sFubenExit");
						FuBenProxy.ShowCard = true;
						destroy ();
					break;
				case "leave":
						onExit ();
						break;
				case "continue":
						onContinue ();
						break;
				}
		}

		/// <summary>
		/// Sends the 1-based card index, flips every card and shows continue. For ZhanYao, continue
		/// is hidden again at piece 7 chapter 8, or when the player's level is below the level of
		/// the next entry. That entry comes from the next piece's first entry once chapter reaches
		/// 16.
		/// </summary>
		private void onClickCard (GameObject g)
		{
				StopStarJump ();
				selected = true;
				int index = list.IndexOf (g.transform.GetComponent<PlayCard> ());
				AppFacade.getInstance ().SendNotification ("sTurnCard", index + 1);
				playAll ();
				PlayCard pc;
				// This local hides the countdown field of the same name.
				int count = list.Count;
				for (int i = 0; i < count; i++) {
						pc = list [i];
						pc.setEnable ();

				}
				
				if (btnContinue == null)
						return;
				btnContinue.gameObject.SetActive(true);
				if (FuBenUtil.isZhanYaoFuBen ()) {
						int currentlvl=1;
						if(FuBenUtil.chapter<16)
							currentlvl = JsonUtil.getInt (ConfigManager.getInstance ().getMiniJson ("zhanyao_fuben"), FuBenUtil.piece + "." + (getNext () - 1) + ".lvl");
						else	
							currentlvl  = JsonUtil.getInt (ConfigManager.getInstance ().getMiniJson ("zhanyao_fuben"), (FuBenUtil.piece+1).ToString() + ".0.lvl");
						if ((FuBenUtil.piece==7&&FuBenUtil.chapter==8) 
							||PlayerData.getInstance ().data.lvl < currentlvl) {
							
								btnContinue.gameObject.SetActive(false);
						}
						
				}
				
		}

		private void playAll ()
		{
				PlayCard pc;
				int count = list.Count;
				for (int i = 0; i < count; i++) {
						pc = list [i];
						pc.play ();
				}
				
				if (isMultAward) {
						ImageAlert.show("qiyuetishi",150);
				}
		}

		/// <summary>
		/// Waits one second. The special modes go straight to initUI2; otherwise one star is added
		/// every half second, scaled down from ten times its size over 0.6s with a sound, before
		/// initUI2. Because za is all zeros, the stars are never rotated.
		/// </summary>
		private IEnumerator ShowStar()
		{
				yield return new WaitForSeconds(1.0f);
		if (FuBenUtil.isGongBoss () || FuBenUtil.isDragonDen() || FuBenUtil.isQuartetEscape() || FuBenUtil.isQuartetChase() || FuBenUtil.isQuartetResuce()) {
			initUI2();
		}else{
			        int[] za = new int[3];

				stars = new UISprite[data.star_level];
				
				for (int i= 0;i < data.star_level;i++)
				{
					stars [i] = UICreate.createUISprite (starBg.gameObject, "star", pos[i].x, pos[i].y, null, atlas);
					stars [i].depth = 3;
					stars [i].transform.localEulerAngles = new Vector3 (0,0, za[i]);
					stars [i].SetDimensions(86,86);
					iTween.ScaleFrom (stars [i].gameObject,Vector3.one*10,0.6f);
					//播放声音
					AudioManager.play("script_star", false);
					yield return new WaitForSeconds(0.5f);
				}
			initUI2();
		}
		}

	
		/// <summary>
		/// Before initUI has run, this only stores the data. A star_level of 0 starts no coroutine,
		/// so the reward stage is not built.
		/// </summary>
		public void setData (Proto80400906 data)
		{
				this.data = data;
				if (!isCreate)
						return;
				if (data.star_level > 0) {
			
					StartCoroutine (
						ShowStar()
					);
				}
		}

		/// <summary>
		/// Assigns items to cards by index, so it needs initUI3 to have built list, with no more
		/// items than the four cards. The VIP tip is created but left disabled.
		/// </summary>
		public void setCardData (Proto50400910 data)
		{
				for (int i = 0; i < data.item_list.Count; i++) {
						list [i].setTool (data.item_list [i], data.vip_multiple);
				}
				if (data.vip_multiple == 1) {
						//VIP礼包
						UISprite vip_tip = UICreate.createUISprite (content, "vip_tip", 0, -330 + 80, null, atlas);
						vip_tip.enabled = false;
				}
				isMultAward = data.is_script_compact == 1;
		}
		
		/// <summary>
		/// The first leave press without a pick marks a random card out of the four and restarts
		/// the countdown from 7. Later presses after a pick exit the dungeon.
		/// </summary>
		private void onExit ()
		{
				if (!selected) {
						StopStarJump ();
						int rnd = UnityEngine.Random.Range (0, 4);
						this.list [rnd].setSelected ();
						FrameTimerManager.getTimer("default").add(1, 0, onTimer);
						count=7;
				} else {
						AppFacade.getInstance ().SendNotification ("sFubenExit");
						destroy ();
				}
		}
		
		private void onContinue ()
		{
				// The existing note applies: this is a repeatable dungeon, and once time is up it
				// cannot be entered again.
				if(noTime)return ;//这个是可重复副本，时间到了就不能重复进入了
				if (FubenStarPanel.instance != null)
						Destroy (FubenStarPanel.instance.gameObject);

				if(FuBenUtil.isZhanYaoFuBen())
				{
					// Before chapter 8, the next unpassed chapter of this piece is requested;
					// otherwise chapter 1 of the next piece is requested.
					if(FuBenUtil.chapter<8)
						AppFacade.getInstance().SendNotification("sExchallengeFuben",new List<int>{20300,FuBenUtil.piece,getNext()});
					else
						AppFacade.getInstance().SendNotification("sExchallengeFuben",new List<int>{20300,FuBenUtil.piece+1,1});
				}
				else
				{
				// Lowers the cached "left" count in the config dictionary, then requests the scene
				// rounded to tens, for example 20537 to 20530.
				int scene = PlayerData.getInstance().data.sceneId;
					(config [(scene/100*100).ToString()] as Dictionary<string, object>)["left"] 
				= JsonUtil.getInt (config, scene/100*100 + ".left") -1;
					UICreate.create<FubenCountDownPanel2>(DataUtils.getMainUIGo, 0, 0, 0);
					AppFacade.getInstance ().SendNotification ("sExchallengeFuben",new List<int>{scene/10*10,0,0});
				}
		
		if(LianZhanPanel.instance!=null)
			LianZhanPanel.instance.gameObject.SetActive(false);
		if(TaiXuInfoPanel.instance!=null)
			TaiXuInfoPanel.instance.ResetColor();
				// Polls every 0.01s until a loading screen or countdown panel appears, then closes
				// the popup.
				InvokeRepeating ("check", 0.01f, 0.01f);
		}

		/// <summary>
		/// Returns the 1-based number of the first unpassed chapter from the current chapter
		/// onward, or 8 if all are passed. For example, chapter 3 with entry 3 unpassed gives 4.
		/// </summary>
		private int getNext ()
		{
				Dictionary<string, object> config = ConfigManager.getInstance ().getMiniJson ("zhanyao_fuben");
				List<object> config2 = config [FuBenUtil.piece.ToString ()] as List<object>;

				for (int i = FuBenUtil.chapter; i < 8; i++) {
						if (JsonUtil.getInt (config2 [i], "is_passed") == 0)
								return i + 1;
				}
				return 8;
		}

		private void check ()
		{
				if (LoadingScreen.isShow || FubenCountDownPanel2.instance!=null) {
						CancelInvoke ();
						destroy ();
				}
		}

		/// <summary>
		/// The mediator is created once and registered again on each show.
		/// </summary>
		public override void show ()
		{
				base.show ();
				if (mediator == null)
						mediator = new FuBenOverMediator ("FuBenOverMediator", this);
				AppFacade.getInstance ().RegisterMediator (mediator);
		}
		
		/// <summary>
		/// Each tick lowers count and relabels the button; at zero it removes itself and presses
		/// the current button.
		/// </summary>
		private void onTimer(){
			count--;	
			btnOkOrLeave.setText(prefix+"("+count+")");
			if(count>0)return ;
			btnOkOrLeave.setText(prefix);
			FrameTimerManager.getTimer("default").remove(onTimer);
			OnClick(btnOkOrLeave.gameObject);
		}
		
		/// <summary>
		/// Stops the bounce and countdown and frees the effect and both effect bundles. The atlas
		/// is unloaded only when needDestroy was set. Last, the mediator is unregistered.
		/// </summary>
		public override void destroy ()
		{
			base.destroy();
			if (role_bg != null) {
				role_bg.dispose();
				role_bg = null;
			}
			if (effect != null) {
				UnityEngine.Object.Destroy (effect);
				effect = null;
			}
			StopStarJump ();
			FrameTimerManager.getTimer("default").remove(onTimer);
			if(needDestroy){
				if (atlas != null && atlas.texture != null)
					Resources.UnloadAsset(atlas.texture);
				LoadManager.getInstance().removeResource(UrlManager.ModelPath("fubenAtlas","uiatlas"));
			}
				LoadManager.getInstance().removeResource(UrlManager.ModelPath("script_halo","effects"));
				LoadManager.getInstance().removeResource(UrlManager.ModelPath("script_starjump","effects"));
				AppFacade.getInstance().RemoveMediator ("FuBenOverMediator");
		}
}
