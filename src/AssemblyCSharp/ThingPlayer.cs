/*
 * Shows one scene entity: loadBody creates a root object and loads the model bundle
 * asynchronously, with fallback models on failure. loadBodyComplete then instantiates the model
 * and attaches a collider, title label, optional HP bar, model effect and stored buffs.
 * setTitlePoint moves the root and fades the model on some map cells. updateInView uses that
 * position to load, reactivate, hide or dispose the entity. isLoading is shared by loadBody,
 * loadError, loadBodyComplete and dispose, so a completion with no pending load, or one arriving
 * after dispose, does nothing. The constructor registers frameScript with the frame timer at once,
 * and dispose removes it.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace AssemblyCSharp
{
	/// <summary>
	/// Base for displayed entities; subclasses override the empty hooks such as initBody,
	/// subFrameScript, AddAnimationListener and the shield methods.
	/// </summary>
	public class ThingPlayer 
	{
		/// <summary>
		/// Created in loadBodyComplete only after the model exists; until then forceUpdate does
		/// nothing and actionState reads 0.
		/// </summary>
		protected AnimatorControl _animationControl;
		public VoidCallback callBack;
		public TextTweenEffect textEffect;
		public BaseEffect attackEffect;
		public PlayerBuff playerBuff;
		
		/// <summary>
		/// Last result of updateInView; loading or hiding work runs only when this flips.
		/// </summary>
		public bool inView;

		protected ThingData _data;
		/// <summary>
		/// Map position stored by setTitlePoint and read by updateInView and addFightText.
		/// </summary>
		public Vector2 _currentPoint;
		protected bool _isAlpha;
		protected bool _selected;
		protected int _currDir;
		protected AnimationListener animationListener;
		/// <summary>
		/// Returns the outer root container, not the instantiated model; self returns the model.
		/// </summary>
		public GameObject avatar {
			get { return root; }
		}
		
		public GameObject self {
			get { return _avatar; }
		}

		/// <summary>
		/// Container created once in loadBody and kept across reloads until dispose; it holds the
		/// collider and is what direction rotates, with the model instantiated as its child.
		/// </summary>
		protected GameObject root = null;
		protected GameObject _avatar = null;
		protected BoxCollider boxCollider;
		protected UILabel titleText;
		protected UISprite hpBar;
		
		public bool isInitComplete = false;
		public bool isToMemory = false;
		protected LoadParam loadParam;
		protected bool isLoading = false;
		private bool _isInteractive = true;
		public List<PlayerBuffData> buffDataList = new List<PlayerBuffData>();
		public int performancePriority = 0;//performance 优先级，越小显示优先级越高
		
		/// <summary>
		/// Static, so it is shared by every instance and lets a newly selected entity deselect the
		/// previous one.
		/// </summary>
		public static ThingPlayer lastSelected = null;
		/// <summary>
		/// Asset name to instantiate from the loaded bundle, set by initModelSrc or by the pet
		/// config; setAlpha compares it with defaultCid to spot a fallback model.
		/// </summary>
		protected string model_src;
		/// <summary>
		/// The frame callback is registered before any data is assigned, so frameScript overrides
		/// run while data and the model may still be null.
		/// </summary>
		public ThingPlayer()
		{
			play();
		}

		/// <summary>
		/// Clearing defaultCid lets initModelSrc pick modelSrc or srcCid again unless a fallback
		/// path sets it. The root is rotated 180 degrees about Z when created; checkSrcExit handles
		/// a loaded bundle and loadError a failed one.
		/// </summary>
		public virtual void loadBody()
		{
			// Marks a pending load; loadBodyComplete does no work unless this is true.
			isLoading = true;
			data.defaultCid = null;

			if(root == null)
			{
				root = UICreate.createGameObject(DataUtils.getThingGo, 0,0,0);
				root.name = data.roleId.ToString();
				root.transform.rotation = Quaternion.Euler(new Vector3(0,0,180));
			}

			LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(data.srcCid,data.category), checkSrcExit, null
			                                           , loadError,null, 2);
		}

		/// <summary>
		/// For users and players whose bundle lacks model_src, reloads with a fallback cid and
		/// sends that result to loadBodyComplete; every other case goes straight to
		/// loadBodyComplete.
		/// </summary>
		protected void checkSrcExit (LoadParam param)
		{
			if((data.kind == AnKind.USER || data.kind == AnKind.PLAYER) && !param.assetbundle.Contains(model_src))
			{
				DebugManager.Log(data.srcCid + " doesn't exsit "+ model_src + " GameObject!!! and replace with default src");
				// The fallback cid is the first two characters of srcCid, e.g. "123456" gives
				// "12"; Substring throws if srcCid is shorter than two characters.
				data.defaultCid = data.srcCid.Substring(0,2);
				LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(data.defaultCid,data.category), loadBodyComplete, null
				                                           , loadError,null, 2);
			}else{
				loadBodyComplete(param);
			}
		}

		/// <summary>
		/// Picks a fallback model by kind and loads it with no error callback, so a failing
		/// fallback is not retried. NPCs and monsters use fixed shared models, users and players
		/// the two-character cid, and pets switch srcCid to cid; other kinds only log the URL.
		/// </summary>
		public virtual void loadError(LoadRequest request)
		{
			// Set again so the fallback's completion passes the isLoading check in
			// loadBodyComplete.
			isLoading = true;
			if(data.kind == AnKind.NPC)
			{
				data.defaultCid = "npc_shaderdow";
				LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("npc_shaderdow","npc"), loadBodyComplete, null
				                                           , null,null, 2);
			}else if(data.kind == AnKind.MONSTER)
			{
				data.defaultCid = "moster_sharedow";
				LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("moster_sharedow","monster"), loadBodyComplete, null
				                                           , null,null, 2);
			}else if(data.kind == AnKind.USER || data.kind == AnKind.PLAYER)
			{
				data.defaultCid = data.srcCid.Substring(0,2);
				LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(data.defaultCid,data.category), loadBodyComplete, null
				                                           , null,null, 2);
			}else if(data.kind == AnKind.PET)
			{
				data.srcCid = data.cid;
				LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(data.srcCid,data.category), loadBodyComplete, null
				                                           , null,null, 2);
			}else{
				Debug.Log("load_error_url=>" + request.requestURl);
			} 
		}

		/// <summary>
		/// 获得当前仙灵所处的特显示阶段
		/// </summary>
		/// <returns>The pets phase level.</returns>
		/// <param name="petId">Pet identifier.</param>
		/// <param name="lvl">Lvl.</param>
		private int getPetsPhaseLvl(int petId,int lvl)
		{
			// Each PetPhase entry holds a threshold at lvl.0 and a phase at lvl.1, and the last
			// entry in list order whose threshold is not above lvl wins. Example: thresholds 10,
			// 20, 30 with phases 1, 2, 3 and lvl 25 give 2; lvl 5 gives 0.
			int phase = 0;
			List<object> items = JsonUtil.getMiniObject(
					MountEvolutionConfig.getPetConfig(),data.srcCid + ".PetPhase") as List<object>;
			for(int i=0;i<items.Count;++i){
				int itemId = JsonUtil.getInt(
						MountEvolutionConfig.getPetConfig(),data.srcCid + ".PetPhase." + i + ".lvl.0");			
				if(lvl < itemId){
					continue;
				}
				phase = JsonUtil.getInt(
						MountEvolutionConfig.getPetConfig(),data.srcCid + ".PetPhase." + i + ".lvl.1");			
			}
			return phase;
		}

		/// <summary>
		/// Results that no longer apply are thrown away before anything is built. A monster whose
		/// scene differs from the current one has its bundle removed. Monsters, pets and users in a
		/// different space from the local player are skipped.
		/// </summary>
		public virtual void loadBodyComplete(LoadParam param)
		{
			if(data.kind ==AnKind.MONSTER){
	                if (MapUtil.mapData != null && data.scene_id.ToString() != MapConfig.currSceneId)
	                {
	                    LoadManager.getInstance().removeResource(UrlManager.ModelPath(data.srcCid, data.category));
	                    return;
	                }

	                if (GlobalVar.gameWorld != null)
	                {
	                    GlobalVar.gameWorld.enterMonsterModelPath(UrlManager.ModelPath(data.srcCid, data.category));
	                }
			}

            if (data.kind == AnKind.MONSTER || data.kind == AnKind.PET || data.kind == AnKind.USER)
            {
                // A negative space_id on either side turns the check off: player 3 and thing 5
                // return here, player -1 and thing 5 carry on.
                if (PlayerData.getInstance().data.space_id >= 0 && data.space_id >= 0 && PlayerData.getInstance().data.space_id != data.space_id)
                    return;
            }

			// dispose clears isLoading and root, so a late callback stops here; clearing isLoading
			// also makes a second callback for the same load do nothing.
			if(!isLoading || root == null) return; 
			isLoading = false;
			loadParam = param;
			initModelSrc();

			// Pets below the first phase threshold use modelID, otherwise modelPhaseID indexed by
			// the phase. With the thresholds above, evolve_lvl 5 uses modelID and 25 uses
			// modelPhaseID.2. int.Parse requires a numeric srcCid.
			if(data.kind == AnKind.PET){
				if(data.evolve_lvl < JsonUtil.getInt(MountEvolutionConfig.getPetConfig(),data.srcCid + ".PetPhase.0.lvl.0")){
					model_src=JsonUtil.getString(MountEvolutionConfig.getPetConfig(),
					                             data.srcCid + ".modelID");
				}else{
					//设置模型
					model_src = JsonUtil.getString(MountEvolutionConfig.getPetConfig(),
					                               data.srcCid + ".modelPhaseID." + getPetsPhaseLvl(int.Parse(data.srcCid),data.evolve_lvl));
				}
			}
			// Null when the bundle has no asset of that name; the method then logs and stops,
			// leaving isInitComplete false.
			GameObject go = param.assetbundle.Load(model_src, typeof(GameObject)) as GameObject;

			if(go == null)
			{
				DebugManager.LogError(param.url + " doesn't exsit "+ model_src + " GameObject!!!");
				return;
			}

			// The model sits under root at zero local position and rotation, scaled by data.scale,
			// and is named by roleId like the root.
			_avatar = UnityEngine.Object.Instantiate(go);
			_avatar.transform.parent = root.transform;
			_avatar.transform.localScale = data.scale;
			_avatar.transform.localPosition = Vector3.zero;
			_avatar.transform.localEulerAngles = Vector3.zero;
			_avatar.name = data.roleId.ToString();
			EffectUitl.resetShader(_avatar.transform);

			if(data.material != null)
			{
				// Replaces the main texture on the first child's material with the texture named
				// by data.material; GetChild(0) throws if the model has no children.
				_avatar.transform.GetChild(0).renderer.material.mainTexture = param.assetbundle.Load(data.material, typeof(Texture)) as Texture;
			}

            // If this entity is already selected in a FengYing copy scene, the head notification
            // is sent once the model exists.
            if (FuBenUtil.isFengYing() && _selected)
                AppFacade.getInstance().SendNotification("showNpcHead",_data);

			AddAnimationListener();
			


			if(data.effect != null)
			{
				// The effect loads separately; LoadEffectComplete checks _avatar because the
				// entity may be disposed by then.
				LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(data.effect,"effects/modelEffect"), LoadEffectComplete, null
				                                           , null,null, 2);
			}

			// addFightText and the direction setter check textEffect for null, so both do nothing
			// until this point.
			textEffect = new TextTweenEffect();

			initBoxCollider();

			_animationControl = new AnimatorControl(_avatar);

			if(!NewBieUtil.isIngoreName) initTitle();
			// Only AnData with hideName set gets an HP bar, built as a child of titleText's
			// GameObject.
			if((data as AnData).hideName) initHpBar();
			isInitComplete = true;
			// Reassigning data reruns initData now that the model and title exist. This reapplies
			// direction, which also resets the title rotation, and position, which can now set
			// alpha.
			data = _data;
			initBody();

		    // Monsters in scene 30001 get a countdown label; in scene 50001 the entity is turned
		    // to direction -175.
		    if(PlayerData.getInstance().data.sceneId == 30001 && data.kind == AnKind.MONSTER){
		        showLeftTime();
		    }else if(PlayerData.getInstance().data.sceneId == 50001){
		        direction = -175;
		    }
		    // Buffs stored in buffDataList before the model existed are played now.
		    initBuff();
		}
		
		/// <summary>
		/// Returns early when the model was disposed or never built. Two listed effect names go on
		/// a fixed bone path and "boss_wp" on a hand bone, with the model as parent if the bone is
		/// null; others go on the model. Every effect gets unit scale and a zero local pose.
		/// </summary>
		protected void LoadEffectComplete(LoadParam param)
		{
			if(_avatar == null) return;

			if(GlobalVar.gameWorld != null)
			{
                GlobalVar.gameWorld.enterMonsterEffect(UrlManager.ModelPath(data.effect, "effects/modelEffect"));
            }

			GameObject effect = UnityEngine.Object.Instantiate(param.assetbundle.Load(data.effect, typeof(GameObject))) as GameObject;
			if(data.effect == "503040102_effect" || data.effect == "503040103_effect")
			{
				GameObject Bone = _avatar.transform.FindChild("root/root_renwu/Bone001/Bone002").gameObject;
				if(Bone != null)
				{
					effect.transform.parent = Bone.transform;
				}else{
					effect.transform.parent = _avatar.transform;
				}

				effect.transform.localScale = Vector3.one;

			}else if(data.effect == "boss_wp")
			{
				GameObject Bone = _avatar.transform.FindChild("root/root_renwu/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/Bone005").gameObject;
				if(Bone != null)
				{
					effect.transform.parent = Bone.transform;
				}else{
					effect.transform.parent = _avatar.transform;
				}
				
				effect.transform.localScale = Vector3.one;
			}else{
				effect.transform.parent = _avatar.transform;
				effect.transform.localScale = Vector3.one;
			}

			effect.transform.localEulerAngles = Vector3.zero;
			effect.transform.localPosition = Vector3.zero;
			EffectUitl.resetShader(effect.transform);
		}
		
		/// <summary>
		/// Plays each stored buff through EffectManager, in list order.
		/// </summary>
		protected void initBuff()
		{
			for(int i=0;i<buffDataList.Count;i++)
			{
				EffectManager.getInstance().playPlayerBuff (this,buffDataList [i]);
			}

		}

	    private UILabel leftTimeLabel;
        /// <summary>
        /// Creates the label once under the model's root/name node. Each call registers with
        /// FactionUtil, recomputes leftTime and adds onLeftTimeFrame to TimeManager;
        /// clearLefetimeLabel removes the callback.
        /// </summary>
        private void showLeftTime(){
            if(leftTimeLabel == null){
                leftTimeLabel = NGUITools.AddWidget<UILabel>(_avatar);
                leftTimeLabel.font = MyUISettings.font;
                leftTimeLabel.transform.parent = _avatar.transform.Find("root/name");
                leftTimeLabel.transform.localScale = new Vector3(0.015f,0.015f,1f);
                leftTimeLabel.transform.localPosition = new Vector3(0f,0f,-0.4f);
                leftTimeLabel.transform.rotation = Direction2D.BACK;
            }
            FactionUtil.addGuardMonster(this);
            refreshTime();
            TimeManager.add(onLeftTimeFrame);
        }
	    private int leftTime = 0;
        /// <summary>
        /// Truncated difference of deadTime and the current tick, e.g. deadTime 1500 and cur_tick
        /// 1380 give 120.
        /// </summary>
        public void refreshTime(){
            leftTime = (int)((data as AnData).deadTime - GlobalVar.cur_tick);
        }

        /// <summary>
        /// Counts down by one per TimeManager callback. Example: leftTime 2 shows 1; the next call
        /// reaches 0 and removes the label and the callback.
        /// </summary>
        private void onLeftTimeFrame(){
            leftTime--;
            if(leftTime <= 0 && leftTimeLabel != null){
                clearLefetimeLabel();
            }else
                leftTimeLabel.text = TimeTransform.getInstance().transSeconds5(leftTime);
        }

        /// <summary>
        /// Does nothing without a label, so dispose can call it whether or not a countdown ever
        /// started.
        /// </summary>
        private void clearLefetimeLabel() {
            if (leftTimeLabel != null)
            {
                TimeManager.remove(onLeftTimeFrame);
                leftTimeLabel.gameObject.SetActive(false);
                GameObject.Destroy(leftTimeLabel.gameObject);
                leftTimeLabel = null;
            }
        }

		/// <summary>
		/// Order of choice is defaultCid, then modelSrc, then srcCid, e.g. defaultCid null,
		/// modelSrc null and srcCid "5001" give "5001".
		/// </summary>
		protected virtual void initModelSrc()
		{
			if(data.defaultCid != null) model_src = data.defaultCid;
			else model_src = (data.modelSrc == null)?data.srcCid : data.modelSrc;
		}
		
		/// <summary>
		/// Added to root rather than the model; center and size are the ThingUtil values for srcCid
		/// multiplied by 100.
		/// </summary>
		protected virtual void initBoxCollider()
		{
			boxCollider = root.AddComponent<BoxCollider>();
			boxCollider.center = ThingUtil.getBodilyCenter(data.srcCid) * 100;
			boxCollider.size = ThingUtil.getBodilySize(data.srcCid) * 100;
		}

		/// <summary>
		/// Hook run near the end of loadBodyComplete, after the collider, animator and title exist.
		/// </summary>
		public virtual void initBody()
		{

		}

		public virtual void InitIntensifyRing()
		{
		}

		/// <summary>
		/// Builds an 80 by 8 black background, left-pivoted at (-40,25) under the title so it spans
		/// x -40 to 40, then a del_line sprite inside it. hpBar ends up pointing at the inner
		/// sprite, which updateLife scales.
		/// </summary>
		protected void initHpBar()
		{
			if(hpBar == null){
				hpBar = UICreate.createUISprite(titleText.gameObject, "black_bg", 0, 0);
                hpBar.pivot = UIWidget.Pivot.Left;
                hpBar.SetDimensions(80, 8);
				hpBar.transform.localPosition = new Vector3(-40,25,0);
				hpBar = UICreate.createUISprite(hpBar.gameObject, "del_line", 0, 0);
                hpBar.pivot = UIWidget.Pivot.Left;
                hpBar.SetDimensions(80, 8);
				hpBar.transform.localPosition = Vector3.zero;
			}
		} 
		 /// <summary>
		 /// Adds the label to the model and reparents it to root/root_zhixing/name for players or
		 /// the roles category, otherwise to root/name. If that node is missing, styling stops
		 /// there.
		 /// </summary>
		 public virtual void initTitle()
		{
			if(_avatar == null) return;

			titleText = NGUITools.AddWidget<UILabel>(_avatar);
			titleText.fontSize = 20;
			titleText.bitmapFont = MyUISettings.font;
			titleText.overflowMethod = UILabel.Overflow.ResizeFreely;
			titleText.maxLineCount = 2;
			titleText.text = "New Label";

			// RolePlayer names get depth 2 and all others -1, so they draw above other names.
			if(this is RolePlayer)
				titleText.depth = 2;
			else
				titleText.depth = -1;

			titleText.applyGradient = true;

			titleText.effectStyle = UILabel.Effect.Outline;
			titleText.effectDistance = new Vector2(1f,1f);
			titleText.effectColor = new Color(39/255f,39/255f,39/255f);

			if(data.kind == AnKind.PLAYER || data.category == "roles")
			{
				titleText.transform.parent = _avatar.transform.Find("root/root_zhixing/name");
			}
			else if(_avatar != null)
			{
				titleText.transform.parent = _avatar.transform.Find("root/name");
			}

			if(titleText.transform.parent == null) return;

			// The node's scale cancels the model scale so text size stays constant, e.g. scale.x 2
			// gives 0.5.
			titleText.transform.parent.localScale = Vector3.one / data.scale.x;

			titleText.transform.localPosition = new Vector3(0,0,0);
			titleText.transform.rotation = Direction2D.TITLE_RATATION;

			resetTitleColor();
		}

		/// <summary>
		/// Does nothing without a title. Other kinds get a white-to-color gradient when
		/// ShowOtherColor is true; players and users always get a flat color with the gradient off.
		/// </summary>
		public void changeTitleColor(Color color,bool ShowOtherColor = true)
		{
			if(titleText != null)
			{
				titleText.applyGradient = ShowOtherColor;
				titleText.gradientTop = Color.white;
			 	titleText.gradientBottom = color;
			}else{
				return;
			}

			if(this.data.kind == AnKind.PLAYER || this.data.kind == AnKind.USER)
			{
				if(titleText == null) return;
				titleText.color = color;
				titleText.applyGradient = false;
			}
		}

		/// <summary>
		/// RolePlayer gender 1 gets blue and any other gender pink, NPCs orange, cids starting
		/// "505" green, and everything else flat white. Substring needs a cid of at least three
		/// characters.
		/// </summary>
		public void resetTitleColor()
		{
			if(this.data == null) return;

			if(this is RolePlayer)
			{
				if(data.gender == 1) changeTitleColor(new Color(0,216/255f,1),true);//blue
				else changeTitleColor(new Color(253/255f,118/255f,232/255f),true);//pink
			}else if(data.kind == AnKind.NPC)
			{
				changeTitleColor(new Color(250/255f,153/255f,0/255f),true);
			}else if(data.cid != null && data.cid.ToString().Substring(0,3) == "505")//505 transfer point
			{
				changeTitleColor(new Color(0/255f,1,12/255f),true);
			}else
			{
				changeTitleColor(Color.white,false);	
			}
		}
		
		/// <summary>
		/// Stores the position in both _currentPoint and data and moves root on the XZ plane with y
		/// 0. Cell values 6 and 3 make the model translucent and others opaque; before the model
		/// exists alpha is left as it is.
		/// </summary>
		public virtual void setTitlePoint(int px,int py)
		{
			_currentPoint.x = px; 
			_currentPoint.y = py;

			data.px = px;
			data.py = py;

			if(root != null)
				root.transform.localPosition = new Vector3(px,0,py);

			Vector2 cell_point = MapUtil.getCellPoint(px,py);
			int cell_value = MapUtil.getPointValue((int)cell_point.x,(int)cell_point.y);
			if(_avatar != null)
			{
				setAlpha(cell_value == 6 || cell_value == 3);
			}
		}

		/// <summary>
		/// Acts only when visibility changes. Entering view clears isToMemory and calls
		/// onEnterView. Leaving view while actionState is 2 forces action 0, with step 4 when
		/// fight_state is above 0 and step 1 otherwise, then removes the entity if FuBenUtil
		/// allows.
		/// </summary>
		public void updateInView()
		{
			bool isVisible = SceneRange.isInView(_currentPoint.x, _currentPoint.y);
			if(data.kind == AnKind.MONSTER && MapUtil.mapData != null && data.scene_id != MapUtil.mapData.mapId)
			{
				//比如地府长安在一个场景文件中，让不属于此地图的monster不可见
				isVisible = false;
			}
			if(isVisible != inView)
			{
				inView = isVisible;

				if(inView)
				{
					isToMemory = false;
					onEnterView();
				}
				else
				{
					if (actionState == 2)
                    {
                        if (data.fight_state > 0)
                        {
                            forceUpdate(0, 4);
                        }
                        else
                        {
                            forceUpdate(0, 1);
                        }
                    }

					if(FuBenUtil.canRemoveThing(this))
					{
						removeFromStage();
					}
				}
			}
		}
		
		/// <summary>
		/// Hides root; scene effects, effects and NPCs are also disposed, and onEnterView reloads
		/// them later because _avatar is then null.
		/// </summary>
		public void removeFromStage()
		{
			if(root != null)
				root.SetActive(false);

			if(data.category == "sceneEffect" || data.category == "effects" || data.kind == AnKind.NPC)
			{
				dispose();
			}
		}
	
		/// <summary>
		/// Loads when there is no model and no pending load; otherwise an inactive root is
		/// reactivated, and an entity with hp 0 and nonzero maxHp is forced to action 4.
		/// </summary>
		protected virtual void onEnterView()
		{
			if(_avatar == null && !isLoading)
			{
				loadBody();
			}else if(root != null && !root.activeSelf)
			{
				root.SetActive(true);
				if((data as AnData).hp == 0 && (data as AnData).maxHp != 0 )
					forceUpdate(4, 1, true);
			}
		}

		/// <summary>
		/// Only a boss value of 2 asking for action 1 is remapped. When fighting it sets step 1
		/// unless the current action is 2, in which case nothing happens; when not fighting it sets
		/// step 2.
		/// </summary>
		public void forceUpdate(int action, int step = 1, bool isForce = false)
		{
			if(_animationControl != null)
			{
				if((data as AnData).boss == 2 && action == 1)
				{
					if((data as AnData).fight_state != 0 && _animationControl.CurAction != 2)
						_animationControl.SetAction(1, 1, false);
					else if((data as AnData).fight_state == 0) 
						_animationControl.SetAction(1, 2, false);
				}else _animationControl.SetAction(action, step, isForce);
			}
		}
		
		protected void setTitleStyle ()
		{

		}
		
		/// <summary>
		/// The setter runs initData, so assigning data also applies direction and position.
		/// </summary>
		public virtual ThingData data {
			get {
				return _data;
			}
			set {
				initData(value);
			}
		}

		/// <summary>
		/// _data is stored before the direction and setTitlePoint calls because both read data.
		/// </summary>
		private void initData(ThingData thing_data)
		{
			if(isToMemory)
			{
				isToMemory = false;
			}
			
			_data = thing_data;
			direction = thing_data.dir;
			setTitlePoint(thing_data.px, thing_data.py);
			setTitleStyle();
		}

		public void initThingData(ThingData thing_data)
		{
			initData(thing_data);
		}
		
		public Vector2 currentPoint {
			get {
				return _currentPoint;
			}
		}
		
		/// <summary>
		/// Built from the type that AnKind gives for the kind, plus roleId.
		/// </summary>
		public string id {
			get {
				int type = AnKind.getType(_data.kind);
				return AnUtil.getThingId(type, _data.roleId);
			}
		}
		
		/// <summary>
		/// Ignored until root exists, so _currDir keeps its old value. The setter turns root about
		/// Y by -value on top of Direction2D.RIGHT. It then puts the title, the countdown label and
		/// this role's floating numbers back to their fixed rotations so they don't turn with root.
		/// </summary>
		public virtual int direction {
			get {
				return _currDir; 
			}
			set {
				if(root)
				{
					Quaternion quaternion = Quaternion.Euler(new UnityEngine.Vector3(0, -value, 0)) * Direction2D.RIGHT;
					root.transform.rotation = Direction2D.ZERO;
					root.transform.rotation = quaternion;
					_currDir = value;

                    if (titleText != null)
                    {
                        titleText.transform.rotation = Direction2D.TITLE_RATATION;
                    }

                    if (leftTimeLabel != null)
                    {
                        leftTimeLabel.transform.rotation = Direction2D.BACK;
                    }
					
					if(textEffect != null)
					{
						List<HeadTextStruct> list= textEffect.proList;
						int count = list.Count;
						FightNumberEffect numberEff;
						HeadTextStruct effStruct;
						long m_roleId = data.roleId;
						while(count > 0)
						{
							effStruct = list[count-1];
							numberEff = effStruct.numberEff;
							if(effStruct.isInit && effStruct.id == m_roleId && numberEff != null && numberEff.gameObject != null)
							{
								numberEff.transform.rotation = Direction2D.TITLE_RATATION;
							}
							count--;
						}
					}
				}
			}
		}
		
		public AnimatorControl animationControl {
			get {
					return _animationControl;
			}
		}
		
		/// <summary>
		/// Adds frameScript to the frame timer; the constructor calls this and stop removes the
		/// callback.
		/// </summary>
		public void play()
		{
			FrameTimerManager.getInstance().add(1, 0, frameScript);
		}
		
		public void stop()
		{
			FrameTimerManager.getInstance().remove(frameScript);
		}
		
		/// <summary>
		/// Delegates to subFrameScript so subclasses can add per-frame work.
		/// </summary>
		public virtual void frameScript()
		{
			subFrameScript();
		}
		
		protected virtual void subFrameScript()
		{
			
		}
		
		/// <summary>
		/// Clearing isLoading makes late load callbacks stop at the loadBodyComplete check.
		/// Destroying root also removes the model, collider and labels under it, and a later
		/// loadBody builds a new root.
		/// </summary>
		public virtual void dispose()
		{
            clearLefetimeLabel();
			stop();
			if(textEffect != null)
			{
				textEffect.destroy();
			}
            isLoading = false;
			GameObject.Destroy(root);
			root = null;
			_avatar = null;
		}

		/// <summary>
		/// Skips when nothing changes, when there is no model, or when the fallback model is shown,
		/// leaving _isAlpha as it was. Only direct children of the model are tinted, and
		/// Color.white times 0.3 gives (0.3,0.3,0.3,0.3), so alpha drops too.
		/// </summary>
		public virtual void setAlpha(bool isAlpha)
		{
			if(_isAlpha == isAlpha) return;
			if(_avatar == null || _avatar.transform == null || model_src == data.defaultCid){
				return;
			}
			_isAlpha = isAlpha;
			Color color = Color.white * (isAlpha ?  0.3f : 1);
			for(int i = 0;i < _avatar.transform.childCount;++i){
				Transform t = _avatar.transform.GetChild(i);
				if(t != null && t.renderer != null && t.renderer.material != null){
					t.renderer.material.color = color;
				}
			}
		}
		
		public bool isInteractive {
			get {
				return _isInteractive;	
			}
			set {
				_isInteractive = value;
			}
		}
		
		/// <summary>
		/// Repeats are ignored. Selecting deselects the previous selectEntity and lastSelected
		/// through this same setter, then records this entity in both and in
		/// FightConfig.selectedId. Deselecting clears selectedId only if it still holds this
		/// roleId.
		/// </summary>
		public virtual bool selected {
			get {
					return _selected; 
			}
			set {
				if(_selected == value)
					return;

				_selected = value;

				if (_selected)
				{
					 if (ThingUtil.selectEntity != null)
					{
						ThingUtil.selectEntity.selected = false;
					}

					ThingUtil.selectEntity = this;

					if (data != null)
					{
						FightConfig.selectedId = data.roleId;
					}

                    if (lastSelected != null && lastSelected != this)
                        lastSelected.selected = false;

                    lastSelected = this;
				}
				else
				{
					if(FightConfig.selectedId == data.roleId)
						FightConfig.selectedId = 0;
					ThingUtil.selectEntity = null;
				}
			}
		}
		
		/// <summary>
		/// Reads 0 when there is no animator; setting runs forceUpdate with step 1, not forced.
		/// </summary>
		public int actionState {
			get {
				return animationControl == null ? 0 : animationControl.CurAction;
			}
			set {
				forceUpdate(value);
			}
		}
		
		/// <summary>
		/// Scales the inner bar on x by value over maxValue, e.g. 30 of 120 gives 0.25; without a
		/// bar nothing happens.
		/// </summary>
		public void updateLife(int value, int maxValue = -1)
		{
            if (hpBar != null)
            {
                hpBar.transform.localScale = new Vector3(value / (float)maxValue, 1, 1);
            }
		}
		
		/// <summary>
		/// After setting the text, some cids get a prefix in NGUI colour markup. For one group the
		/// league name is green and FECarData.FECar takes this roleId when the league matches the
		/// player's faction; otherwise it is red. Another group is always green. Other cids add the
		/// caller name.
		/// </summary>
		public virtual void updateDisplayName(string value)
		{
			if(value != null && titleText != null){
				titleText.text = value;
				if(data.cid == "503040101"||data.cid == "503040102"||data.cid == "503040103"){
					if(data.league_name==PlayerData.getInstance().data.factionVo.name){
						titleText.text = "[00ff00]" + data.league_name + "[-] " + value;
						FECarData.FECar=data.roleId;
					}else{
						titleText.text = "[ff0000]" + data.league_name + "[-] " + value;
					}
				}
				else if(data.cid == "503040104"||data.cid == "503040105"||data.cid == "503040106"){
					titleText.text = "[00ff00]" + data.league_name + "[-] " + value;
				}else if(data.srcCid == "506000133" && FuBenUtil.isNormalScene()){
					titleText.text = LanUtil.getValue(112520) + "[00ff00]" + data.caller_name + "[-]\n" + value;
				}else if(data.cid == "503040107"){
					titleText.text = "[00ff00]" + data.caller_name + "[-]"+value;
				}
                titleText.MakePixelPerfect();
			}
		}
		
		/// <summary>
		/// Needs a model with a child named root and a textEffect. Types 3 and 8 always show; other
		/// types skip a zero amount.
		/// </summary>
		public void addFightText(int type, int num, long  attackId = 0)
		{
			if(_avatar == null || _avatar.transform == null){
				return;
			}
			Transform t = _avatar.transform.Find("root");

			if(t == null || textEffect == null)
			{
				return;
			}
            
			switch(type)
			{
			case 3:
			case 8:
				textEffect.beginTween(_avatar, t, data.roleId, _currentPoint, type, num,null,attackId);
				break;
			default:
				if(num == 0)
				{
					break;
				}
				textEffect.beginTween(_avatar, t, data.roleId, _currentPoint, type, num,null,attackId);
				break;
			}
			
		}
		
		private Transform FindTextParent(Transform t)
		{
			if(t.name == "injured_point") return t;
			else
			{
				for(int i=0;i< t.childCount;i++)
				{
					Transform child = t.GetChild(i);
					for(int j=0;j<child.childCount;j++)
					{
						DebugManager.Log(child.GetChild(j).name);
						FindTextParent(child.GetChild(j));
					}
				}
			}

			return null;
		}


		//设置显示隐藏模式
		public virtual void setPerformanceVisible(int visible)
		{

		}

		/// <summary>
		/// Visibility hooks for subclasses; the base versions do nothing.
		/// </summary>
		public virtual void shieldWing(bool isVisible)
		{
		}

		public virtual void shieldRoleTitle(bool isVisible)
		{
		}
		public virtual void shieldMonsterName(bool isVisible)
		{
		}

		public virtual void shieldTalisman(bool isVisible)
		{
		}

		public virtual void shieldIntensifyRing(bool isVisible)
		{
			
		}

		public virtual void shieldMasterpiece(bool isVisible)
		{
			
		}
		
		public virtual void shieldPiFeng(bool isVisible)
		{
			
		}
		
		public virtual void shieldSpoor(bool isVisible)
		{
			
		}

		public virtual void shieldSoulWeapon(bool isVisible)
		{
			
		}

		/// <summary>
		/// Hides root while ThingUtil.isWatchStatue is set, then replays the current action with
		/// force.
		/// </summary>
		public virtual void SetWatchingStatue()
		{
			root.SetActive(!ThingUtil.isWatchStatue);
			forceUpdate(actionState,1,true);
		}

		/// <summary>
		/// The base version only logs an error; loadBodyComplete calls it, so subclasses are
		/// expected to override it.
		/// </summary>
		protected virtual void AddAnimationListener()
		{
			Debug.LogError("ThingPlayer.AddAnimationListener");
		}
        /// <summary>
        /// Null until initTitle has created the label.
        /// </summary>
        public UILabel GetTitle()
        {
            if (titleText != null)
                return titleText;
            else
                return null;
        }
	}
}
