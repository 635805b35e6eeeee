/*
 * Builds and maintains a player character's model: the body, weapons, wing, talisman, masterpiece,
 * soul weapon, piFeng, footprints, intensify ring, mount and the icons above the name. loadBody
 * picks a body bundle from career and clothing; when it arrives, loadBodyComplete runs a chain of
 * Init methods. Each Init method starts an asynchronous LoadSceneUnity3d request whose callback
 * instantiates the prefab, parents it to a bone path under _avatar, resets its shader and applies
 * the shield settings. weaponEffectUnloadList and mountUnloadList collect the URLs of these loads
 * so they can be released together. changeBody and updateBody rebuild the model when equipment
 * changes; if the body bundle is not yet loaded they start loadSource and are run again from
 * onComplete. rideOnMounts and jumpDownMounts move the avatar, shadow and weapons between the
 * mount and the player's own root.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using Proto;
using System.Text.RegularExpressions;
using System.Linq;
using UnityEngine;



namespace AssemblyCSharp
{
	/// <summary>
	/// Player-specific values are read through the usData property, which casts the inherited data
	/// to UsData. Most attachment code assumes _avatar exists, so it only runs after a body load
	/// has completed.
	/// </summary>
	public class UserPlayer : AnimalPlayer
	{
		/// <summary>
		/// Callback signature for loadCallback.
		/// </summary>
		public delegate void LoadCallback();
		
		/// <summary>
		/// Invoked at the end of loadBodyComplete, and at the end of updateBody when the body is
		/// rebuilt from an already loaded bundle.
		/// </summary>
		public LoadCallback loadCallback;
		
		/// <summary>
		/// initMounts sets this false when it starts a ride and true afterwards; loadMountsComplete
		/// sets it true again once the mount is in place.
		/// </summary>
		public bool isPlayerInitComplete;
		
		/// <summary>
		/// BoxCollider added to the mount by initMountsCollider; setPerformanceVisible and
		/// initMountsCollider enable or disable it with the performance priority.
		/// </summary>
		protected BoxCollider mountsCollider;
		
		/// <summary>
		/// Main weapon object, parented to a hand bone or a back bone depending on the fight state
		/// and on mounting.
		/// </summary>
		public GameObject weapon;
		/// <summary>
		/// Second weapon for career 3, placed on the left-hand bone (index 3 of the path arrays).
		/// </summary>
		public GameObject weapon2;
		/// <summary>
		/// Third weapon piece, created only for the weapon_103112006_b case in initWeapon.
		/// </summary>
		public GameObject weapon2_2;
		/// <summary>
		/// Wing instance created by LoadWingComplete; setAlpha, shieldWing and the mount code
		/// change its transform or visibility.
		/// </summary>
		public GameObject wingObj;
		/// <summary>
		/// Bone path that wings hang from; LoadWingComplete gives up if it is missing from the
		/// avatar.
		/// </summary>
		public string _wing_path = "root/root_zhixing/Bip001/Bip001 Pelvis/Bip001 Spine";
		/// <summary>
		/// Last bone a weapon was parented to. The weapon methods overwrite it, so after career 3
		/// code runs it points at a left-hand or back bone, not the main hand.
		/// </summary>
		public Transform _weapon_hand_p;
		/// <summary>
		/// Wing bone found from _wing_path when the wing is attached.
		/// </summary>
		public Transform _wing_parent;
		/// <summary>
		/// Extra wing effect object that shieldWing and changeBody toggle along with the wing.
		/// </summary>
		private GameObject wing05_Effect;
		/// <summary>
		/// Mount instance created in loadMountsComplete; when it is non-null the avatar is parented
		/// under it.
		/// </summary>
		protected GameObject mount;
		private Transform _mounts_p;
		protected bool _isMount;
		/// <summary>
		/// Role id of the pet last passed to CallOutPet; a matching id means the same pet is being
		/// called again.
		/// </summary>
		public long callOut_pet_id;
		
		private UISprite LabelImage;
		//阵营图标
		private UISprite factionImage;
		//vip图标
		private UISprite vipMark;
		// 技能状态图标
		private UISprite skillMark;

		private UILabel factionLabel;
		
		/// <summary>
		/// Current pet, set by CallOutPet and cleared by callBackPet.
		/// </summary>
		private Pet _pet;
		
		// 公会
		protected UILabel factionName;

		/// <summary>
		/// Mount ids whose rider pose comes from the config key "&lt;srcCid&gt;.animationAction"
		/// and not from forceUpdate. Lookups use long.Parse(srcCid) with
		/// List&lt;object&gt;.Contains, so a match needs the config entries to be boxed long
		/// values.
		/// </summary>
		private List<object> otherAnimationList = JsonUtil.getMiniObject(MountEvolutionConfig.getConfig(), "otherAnimation") as List<object>;
		
		/// <summary>
		/// Hand bones picked with usData.career - 1, so careers 1, 2 and 3 use the first three
		/// entries; a career of 0 would index out of range. Index 3 is the left hand, where second
		/// weapons go.
		/// </summary>
		public string[] _weapon_hand_path = new string[]{
			"root/root_zhixing/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/Bone020",
			"root/root_zhixing/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/Bone026", 
			"root/root_zhixing/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/Bone001(mirrored)",
			"root/root_zhixing/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm/Bip001 L Forearm/Bip001 L Hand/Bone001"
		};

		/// <summary>
		/// Back bones used while weapons are sheathed, indexed the same way as _weapon_hand_path,
		/// with index 3 used for weapon2.
		/// </summary>
		public string[] _weapon_hand_path_when_rideon = new string[]{
			"root/root_zhixing/Bip001/Bip001 Pelvis/Bip001 Spine/Bone019",
			"root/root_zhixing/Bip001/Bip001 Pelvis/Bip001 Spine/Bone029",
			"root/root_zhixing/Bip001/Bip001 Pelvis/Bone015",
			"root/root_zhixing/Bip001/Bip001 Pelvis/Bone015(mirrored)"
		};

		//玩家魔兽头部特效挂点
		private GameObject talismanObj;

		/// <summary>
		/// Set by SetStone and read by DelayModel and SetColor to freeze the animators and gray the
		/// model.
		/// </summary>
		public bool isStone = false;

		/// <summary>
		/// initModelSrc picks model_src and tears down the old model. The bundle id is the career's
		/// base id plus any single-letter suffix of model_src, so several clothing models can share
		/// one body bundle.
		/// </summary>
		public override void loadBody() {
			initModelSrc();
			data.srcCid = AnUtil.getUserCId(usData.career, 1) + SuffixOfRes(model_src);
			base.loadBody();
		}

		/// <summary>
		/// Returns an underscore plus one lowercase letter at the end of the name, or an empty
		/// string when there is none. For example "weapon_103112006_b" gives "_b" and "10001" gives
		/// "". The same suffix rule decides the body bundle here and the weapon bundle in
		/// initWeapon.
		/// </summary>
		protected string SuffixOfRes(string prefabName) {
			Regex r = new Regex("_[a-z]$"); // _[a-z]结尾
			return r.Match(prefabName).ToString();
		}
		
		/// <summary>
		/// Runs after the base class has built root and _avatar. The attachment loads are only
		/// started here; each one finishes later in its own callback, so it can complete after
		/// loadCallback has already run.
		/// </summary>
		public override void loadBodyComplete(LoadParam param) {
			if (!isLoading) { // 之前资源加载出错，正在重新加载，此时isLoading为true
				return;
			}
			base.loadBodyComplete(param);
			// Base processing can leave the avatar unset; every Init call below needs it.
			if (root == null || _avatar == null) {
				return;
			}
			initBodyEffect();
			initWeapon(param);
			InitWing(param);
			InitTalisman();
			InitMasterpiece();
			InitSoulWeapon();
			InitPiFeng();
			InitSpoor();
			// Mounting runs after the weapon and wing have started loading. loadMountsComplete
			// reparents whatever has been attached by then.
			initMounts();
			initLabel();
			InitIntensifyRing();
			// When names are hidden for the newbie flow, the VIP and skill icons are skipped as
			// well.
			if (!NewBieUtil.isIngoreName) {
				InitVipMark();
				updateSkillIcon();
			}
			// Visibility is applied only when the current dungeon allows it.
			if (FuBenUtil.canVisible()) setPerformanceVisible(performancePriority);
			setTitlePoint(data.px, data.py);

			if (loadCallback != null) {
				loadCallback();
			}
			// myTr keeps the name bone so SetLabelPosIsMouter can read its world position when
			// placing the label over a mount.
			if (_avatar.transform.Find("root/root_zhixing/name") != null)
				myTr = _avatar.transform.Find("root/root_zhixing/name").gameObject.transform;
			SetLabelPosIsMouter();

			InitHunterBuff();
		}
		
		/// <summary>
		/// Body effects come from the clothing fashion's efffects map (effect name to bone path).
		/// One bundle request is made per entry, and each URL is recorded for release in
		/// clearWeaponEffect. Nothing loads without a clothing fashion or effects.
		/// </summary>
		private void initBodyEffect() {
			EquipVO vo;
			if (usData.fashionList.ContainsKey(ToolUtil.PART_CLOTH)) vo = usData.fashionList[ToolUtil.PART_CLOTH];
			else vo = null;
			if (vo == null || vo.efffects == null) return;
			foreach (string key in vo.efffects.Keys) {
				Hashtable hab = new Hashtable();
				hab["name"] = key;
				hab["point"] = vo.efffects[key];
				string effectUrl = UrlManager.ModelPath(key, "roles");
				weaponEffectUnloadList.Add(effectUrl);
				LoadManager.getInstance().LoadSceneUnity3d(effectUrl, initBodyEffect, hab);
			}
		}

		/**
		 * 初始化身体的特效，进程
		 * return null
		 **/
		private void initBodyEffect(LoadParam param) {
			// Load callback for a body effect. hab carries the effect name and its bone path from
			// the request above.
			if(avatar == null || avatar.transform == null)return;
			Hashtable hab = param.customParam as Hashtable;
			string effectName = hab["name"].ToString();
			string effectPoint = hab["point"].ToString();
			Transform point = this._avatar.transform.Find(effectPoint);
			// Returns when the bone is missing, or when an effect with that name is already under
			// it, so repeated loads do not stack copies.
			if (point == null || point.Find(effectName) != null) return;
			GameObject effect = Instantiate(param.assetbundle.Load(effectName, typeof(GameObject))) as GameObject;
			effect.name = effectName;
			effect.transform.parent = point;
			effect.transform.localScale = Vector3.one;
			effect.transform.localPosition = Vector3.zero;
			effect.transform.localRotation = new Quaternion(0, 0, 0, 0);
			EffectUitl.resetShader(effect.transform);
			// The instance is in the scene now, so LoadManager is asked to release the bundle at
			// this URL.
			LoadManager.getInstance().removeResource(param.url);
		}

		/// <summary>
		/// Walking stops first. The wing is reloaded only when the id really changes; isShow only
		/// toggles the title and moves the shadow.
		/// </summary>
		public void ChangeWing(int wingId, bool isShow) {
			stopMove();
			if (usData.wingId != wingId) {
				usData.wingId = wingId;
				if (wingObj != null)
					Destroy(wingObj);
				InitWing(loadParam);                
			}
			titleText.transform.parent.gameObject.SetActive(isShow);
			shadow.transform.parent.localPosition = new Vector3(0, 0, isShow ? 0 : 8000);	//不显示翅膀的时候 把影子挪到地底下去
		}
		
		/// <summary>
		/// Acts only when the wingId field is -1, the marker LoadWingComplete leaves after showing
		/// a fallback wing and putting the requested id back. Calling this then retries the
		/// requested wing.
		/// </summary>
		public void reLoadWing() {
			if (wingId == -1) {
				if(wingObj != null) Destroy(wingObj);
				InitWing(loadParam);				
			}
		}

		/// <summary>
		/// Config the current wing id was read from; LoadWingComplete reuses it for the level
		/// thresholds and effect lists.
		/// </summary>
		private Dictionary<string, object> wingConfig;
		/// <summary>
		/// Holds the requested wing id while a fallback wing loads. 0 means no fallback is pending,
		/// a positive value is the id to restore, and -1 means it has been restored.
		/// </summary>
		private int wingId = 0;
	
		/// <summary>
		/// Wing id 0 means no wing. Ids above 1001 read the "wing_illusion" config and the rest
		/// read WingConfig; for example id 1002 reads "1002.srcId" from wing_illusion. The bundle
		/// name is passed as customParam so the callback knows which prefab to load.
		/// </summary>
		protected void InitWing(LoadParam param) {
			if (usData.wingId == 0) return;
			if (usData.wingId > 1001) {
				wingConfig = ConfigManager.getInstance().getMiniJson("wing_illusion");
			} else {
				wingConfig = WingConfig.getConfig();
			}
			var srcId = JsonUtil.getString(wingConfig, usData.wingId + ".srcId");
			string wingUrl = UrlManager.ModelPath(srcId, "roles");
			weaponEffectUnloadList.Add(wingUrl);
			LoadManager.getInstance().LoadSceneUnity3d(wingUrl, LoadWingComplete, srcId, loadWingError);
		}
		
		private void loadWingError(LoadRequest request) {
			// On a load error the requested id is saved in the wingId field and usData.wingId is
			// switched to 1 for a fallback load. LoadWingComplete later writes the saved id back.
			// Once the id is already 1, a further error puts back any saved id and stops loading.
			if (usData.wingId == 1) {
				if (wingId > 0) usData.wingId = wingId;
				wingId = 0;
				return;
			}
			wingId = usData.wingId;
			usData.wingId = 1;
			InitWing(loadParam);
		}
		
		/// <summary>
		/// Returns when the wing was removed meanwhile, when the avatar is gone, when the same wing
		/// is already attached, or when the avatar has no wing bone.
		/// </summary>
		private void LoadWingComplete(LoadParam param) {
			if (usData.wingId == 0 || _avatar ==null || _avatar.transform == null || _avatar.transform.Find(_wing_path + "/" + param.customParam) != null || _avatar.transform.Find(_wing_path) == null) return;
			_wing_parent = _avatar.transform.Find(_wing_path);
			wingObj = Instantiate(param.assetbundle.Load(param.customParam.ToString(), typeof(GameObject))) as GameObject;
			wingObj.name = param.customParam.ToString();
			wingObj.transform.parent = _wing_parent;
			wingObj.transform.localScale = Vector3.one;
			wingObj.transform.localPosition = Vector3.zero;
			setWingPos();
			// While riding this mount the wing is pushed far along X (20000); loadMountsComplete
			// does the same when the mount arrives after the wing.
			if (usData.mountsData != null && usData.mountsData.srcCid == "600000019")
				wingObj.transform.localPosition = new Vector3(20000f, 0, 0);
			animationControl.SetWing(wingObj);
			EffectUitl.resetShader(wingObj.transform);
			// Hidden when the priority is zero, when wings are shielded for other players, or when
			// own effects are shielded for the local player. The same test runs again after the
			// level effects are requested.
			if (wingObj != null && (performancePriority == SettingControl.ZERO_PRIORITY || (usData.roleId != PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldWing) || (usData.roleId == PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldSelfEffect)))
				shieldWing(false);

			// Wing 1001 has no level panels or effects, so it stops here. The fallback restore
			// further down is skipped as well.
			if (usData.wingId == 1001) return;

			if (wingObj.name == "chibang8")
				wingObj.transform.Find("CB_08_01").gameObject.SetActive(true);

			// The "level" entry is a list of thresholds, and indexes 1 and 2 are compared with
			// wingLvl. For example, with thresholds [x, 10, 20]: level 5 hides the "secondLvl"
			// child panels; level 15 changes nothing; level 25 loads the "effectAndPoint" effects.
			List<object> invalidWings = JsonUtil.getMiniObject(wingConfig, usData.wingId + ".level") as List<object>;
			if (usData.wingLvl < Convert.ToInt32(invalidWings[1])) {
				var panels = JsonUtil.getMiniObject(wingConfig, usData.wingId + ".secondLvl") as List<object>;
				if (panels != null) {
					int count = panels.Count;
					for (int i = 0; i < count; i++) {
						GameObject panel = wingObj.transform.Find(panels[i].ToString()).gameObject;
						if (panel == null) return;
						panel.SetActive(false);
					}
				}
			} else if (usData.wingLvl < Convert.ToInt32(invalidWings[2])) {
			}
			
			if (usData.wingLvl >= Convert.ToInt32(invalidWings[2])) {
				// Each entry is [effectName, boneName]. UI models load the "GUI_" version of the
				// effect, and an empty name is skipped.
				var effectAndPoint = JsonUtil.getMiniObject(wingConfig, usData.wingId + ".effectAndPoint") as List<object>;
				for (int i = 0; i < effectAndPoint.Count; i++) {
					var item = effectAndPoint[i] as List<object>;
					var wingEffectName = item[0].ToString();
					if (usData.IsUI) wingEffectName = "GUI_" + wingEffectName;
					if (wingEffectName != "") {
						Dictionary<string, string> parameters = new Dictionary<string, string>();
						parameters["effectName"] = wingEffectName;
						parameters["effectPoint"] = item[1].ToString();
						string effectUrl = UrlManager.ModelPath(wingEffectName, "effects/wingEffect");
						weaponEffectUnloadList.Add(effectUrl);
						LoadManager.getInstance().LoadSceneUnity3d(effectUrl, loadWingEffect, parameters);
					}
				}
			}
			
			if (wingObj != null && (performancePriority == SettingControl.ZERO_PRIORITY || (usData.roleId != PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldWing) || (usData.roleId == PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldSelfEffect)))
				shieldWing(false);

			// A fallback wing has finished, so the requested id goes back into usData and -1 marks
			// that reLoadWing may retry it.
			if (wingId > 0) {
				usData.wingId = wingId;
				wingId = -1;
			}
			
			LoadManager.getInstance().removeResource(param.url);
		}

		/** 设置翅膀位置 **/
		private void setWingPos() {
			wingObj.transform.localPosition = WingConfig.getPosition(usData);
			wingObj.transform.localRotation = new Quaternion(0, 0, 0, 0);
			if (usData.career == 2 && usData.wingId == 4)
				wingObj.transform.Rotate(new Vector3(-90, 83, 0));
			else
				wingObj.transform.Rotate(new Vector3(-90, 90, 0));
		}
		
		/// <summary>
		/// Names containing "chiBang05_wingEf" attach to the avatar root; every other effect goes
		/// to its bone inside wingObj. An effect that is already there is re-enabled and not
		/// instantiated again.
		/// </summary>
		private void loadWingEffect(LoadParam param) {
			if (_avatar == null || _avatar.transform == null)return;
			Dictionary<string, string> parameters = param.customParam as Dictionary<string, string>;
			string effectPoint = parameters["effectPoint"];
			string effectName = parameters["effectName"];
			Transform point = null;
			if (effectName.IndexOf("chiBang05_wingEf") >= 0) 
				point = _avatar.transform;
			else if (wingObj != null)
				point = wingObj.transform.Find(effectPoint);
			else
				UnityEngine.Debug.Log("wingObj is null");
			if (point == null) return;
			Transform effect = point.Find(effectName);
			if (effect != null) {
				effect.gameObject.SetActive(true);
			} else {
				GameObject effectObj = Instantiate(param.assetbundle.Load(effectName, typeof(GameObject))) as GameObject;
				effectObj.name = effectName;
				effectObj.transform.parent = point;
				effectObj.gameObject.SetActive(true);
				effectObj.transform.localScale = Vector3.one;
				effectObj.transform.localPosition = Vector3.zero;
				effectObj.transform.localRotation = new Quaternion(0, 0, 0, 0);
				EffectUitl.resetShader(effectObj.transform);
				LoadManager.getInstance().removeResource(param.url);
				// The shield test runs after each new effect, because effects can arrive after the
				// wing was shown.
				if (wingObj != null && (performancePriority == SettingControl.ZERO_PRIORITY || (usData.roleId != PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldWing) || (usData.roleId == PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldSelfEffect)))
					shieldWing(false);
			}
		}

		/// <summary>
		/// Weapon source order: fashion weapon first, then equipped weapon, else none. A dictionary
		/// entry that is present but null returns at once, before the title colour is updated. When
		/// no weapon exists the field is only cleared; the object on the hand bone is not
		/// destroyed.
		/// </summary>
		protected void initWeapon(LoadParam param) {
			if(_avatar == null || _avatar.transform == null){
				return;
			}
			_weapon_hand_p = _avatar.transform.Find(_weapon_hand_path[usData.career - 1]);
			// Adopts a weapon already on the hand bone, for example one that came with the body
			// prefab, so later code can move it.
			if (weapon == null && _weapon_hand_p != null && _weapon_hand_p.childCount>0) {
				weapon = _weapon_hand_p.GetChild(0).gameObject;
			}

			EquipVO vo = null;
			if (usData.fashionList.ContainsKey(ToolUtil.PART_WEAPON)) {
				vo = usData.fashionList[ToolUtil.PART_WEAPON];
				if(vo == null) {
					return;
				}
			} else if (usData.equipList.ContainsKey(ToolUtil.PART_WEAPON)) {
				vo = usData.equipList[ToolUtil.PART_WEAPON];
				if (vo == null) {
					return;
				}
			}

            changeTitleColor();

			if (vo == null) {
				weapon = null;
			} else {
                    // Weapon prefabs live in the body bundle for the weapon's suffix. If param is
                    // a different bundle, the right one is requested and initWeapon runs again as
                    // its callback, where the name check then passes. Example: career 1 with a
                    // "_b" weapon expects the file getUserCId(1,1)+"_b".
                    string srcCid = AnUtil.getUserCId(usData.career, 1) + SuffixOfRes(vo.srcCid);
                    if (Path.GetFileNameWithoutExtension(param.url) != srcCid) {
                        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(srcCid, data.category), initWeapon);
                        return;
                    }

                // Clears the hand bone before the new weapon is attached. With no hand bone the
                // method logs an error and stops, so no effects or back placement happen.
                if (_weapon_hand_p != null) {
                    for (int i = 0; i < _weapon_hand_p.childCount; i++) {
                        Destroy(_weapon_hand_p.GetChild(0).gameObject);
                    }
                } else {
                    DebugManager.LogError("_weapon_hand_p is null");
                    return;
                }
				if (weapon != null) Destroy(weapon);
                // If the bundle lacks the prefab, an empty placeholder is created, so weapon is
                // non-null for the transforms and effects below.
                if (param.assetbundle.Contains(vo.srcCid)) {
                    weapon = Instantiate(param.assetbundle.Load(vo.srcCid, typeof(GameObject))) as GameObject;
					// A fashion material replaces the weapon's main texture with a texture from
					// the same bundle.
					if (vo.material != null)
                    	weapon.renderer.material.mainTexture = param.assetbundle.Load(vo.material, typeof(Texture)) as Texture;
                    weapon.name = vo.srcCid;
                    weapon.transform.parent = _weapon_hand_p;
                    weapon.transform.localScale = Vector3.one;
                    weapon.transform.localPosition = Vector3.zero;
                    EffectUitl.resetShader(weapon.transform);
                } else {
                    weapon = UICreate.createGameObject(_weapon_hand_p.gameObject, 0, 0, 0);
                }

				// Career 3 gets a second weapon on the left hand (path index 3).
				// weapon_103112006_b uses two dedicated pieces, the second on path index 2; every
				// other weapon is cloned from the same prefab.
				if (usData.career == 3) {
					switch (vo.srcCid) 
					{
					case "weapon_103112006_b":
						weapon.name = "weapon_103112006_b";

						weapon2 = Instantiate(param.assetbundle.Load("weapon_103112006_2_b", typeof(GameObject))) as GameObject;
						weapon2.name = "weapon_103112006_2_b";
						_weapon_hand_p = _avatar.transform.Find(_weapon_hand_path[3]);
						weapon2.transform.parent = _weapon_hand_p;
						weapon2.transform.localScale = Vector3.one;
						EffectUitl.resetShader(weapon2.transform);

						weapon2_2 = Instantiate(param.assetbundle.Load("weapon_103112006_1_b", typeof(GameObject))) as GameObject;
						weapon2_2.name = "weapon_103112006_1_b";
						_weapon_hand_p = _avatar.transform.Find(_weapon_hand_path[2]);
						weapon2_2.transform.parent = _weapon_hand_p;
						weapon2_2.transform.localScale = Vector3.one;
						EffectUitl.resetShader(weapon2_2.transform);

						break;
					default:
						weapon2 = Instantiate(param.assetbundle.Load(vo.srcCid, typeof(GameObject))) as GameObject;
						weapon2.name = vo.srcCid;
						_weapon_hand_p = _avatar.transform.Find(_weapon_hand_path[3]);
						weapon2.transform.parent = _weapon_hand_p;
						weapon2.transform.localScale = Vector3.one;
						weapon2.transform.localPosition = Vector3.zero;
						weapon2.transform.localEulerAngles = Vector3.zero;
						EffectUitl.resetShader(weapon.transform);
						break;
					}
				}

				// Per-weapon hand pose. For weapon_103112003 the pose depends on whether clothing
				// fashion 103022004 is worn.
				switch (vo.srcCid){
				case "weapon_20007_a":
					weapon.transform.localEulerAngles = new Vector3(90f, 0, 0);
					break;
				case "weapon_103112003":
					if (usData.fashionList.ContainsKey(ToolUtil.PART_CLOTH) 
					    && (usData.fashionList[ToolUtil.PART_CLOTH].srcCid == "103022004")) {
						weapon.transform.localPosition = Vector3.zero;
						weapon.transform.localEulerAngles = new Vector3(-16f, 170f, -10f);
					}else {
						weapon.transform.localPosition = new Vector3(-13f, 4f, 4f);
						weapon.transform.localEulerAngles = new Vector3(51f, -59f, -34f);
					}
					break;
				case "weapon_103112006_b":
					weapon2.transform.localPosition = Vector3.zero;
					weapon2.transform.localEulerAngles = Vector3.zero;

					weapon2_2.transform.localPosition = Vector3.zero;
					weapon2_2.transform.localEulerAngles = Vector3.zero;
					break;
				case "weapon_103112007_b":
					weapon.transform.localEulerAngles = Vector3.zero;
					weapon2.transform.localEulerAngles = new Vector3(15f, 180f, 180f);
					break;
				default:
					weapon.transform.localEulerAngles = Vector3.zero;
					break;
				}
			}
			// Effects are requested for the new weapon, and then the weapon is moved to the back
			// bones; changeFightState brings it back to the hand when fighting starts.
			changeWeaponEffect();
			weaponOnBack();
		}

		/// <summary>
		/// Clothing ids for which LoadMasterpieceComplete adds an extra offset to the masterpiece
		/// position.
		/// </summary>
		private List<string> animalFashionCloths = new List<string>() {
			{"103021004"},{"103022004"},{"103023004"}
		};

		/// <summary>
		/// URLs of attachment and effect bundles loaded for this player. clearWeaponEffect releases
		/// them in changeBody, and dispose releases them and sets the list to null. The same URL
		/// can be added more than once, and each entry is released once.
		/// </summary>
		private List<string> weaponEffectUnloadList = new List<string>();

		private void clearWeaponEffect() {
			if (weaponEffectUnloadList == null) return;
			// Captures the count first and walks the entries by index, then clears the list.
			for (int i = weaponEffectUnloadList.Count, j = 0; j < i; j++) {
				LoadManager.getInstance().removeResource(weaponEffectUnloadList[j]);
			}
			weaponEffectUnloadList.Clear();
		}

		/// <summary>
		/// The fashion weapon wins, but it takes its intensifyLevel from the equipped weapon; this
		/// writes into the fashion EquipVO itself. The "path" entry maps level thresholds (as
		/// strings) to effect lists. Each threshold at or below the level loads its effects; for
		/// example keys "5" and "10" with level 12 load both, and level 7 loads only "5".
		/// </summary>
		public void changeWeaponEffect() {
			EquipVO vo = null;
			if (usData.fashionList.ContainsKey(ToolUtil.PART_WEAPON)) vo = usData.fashionList[ToolUtil.PART_WEAPON];
			if (usData.equipList.ContainsKey(ToolUtil.PART_WEAPON)) {
				if (vo == null) vo = usData.equipList[ToolUtil.PART_WEAPON];
				else vo.intensifyLevel = usData.equipList[ToolUtil.PART_WEAPON].intensifyLevel;
			}
			if (vo == null || weapon == null) return;
			if (vo.efffects != null) {
				// The cast result is used without a null check, so efffects must contain a "path"
				// dictionary.
				Dictionary<string, object> d = JsonUtil.getMiniObject(vo.efffects, "path") as Dictionary<string, object>;
				foreach (string key in d.Keys) {
					if (vo.intensifyLevel >= int.Parse(key)) {
						// 时装只需要播一种特效
						if (ToolUtil.isFashionOrNot(vo.id)) {
							Dictionary<string, object> e = d[key] as Dictionary<string, object>;
							// When the key's value is not a dictionary, every value of d is
							// treated as an effect name on the weapon root. Otherwise the keys of
							// e are effect names and their values are bone paths.
							if (e == null) {
								for (int i = 0; i < d.Keys.Count; i++) {
									var name = d.Values.ToArray()[i].ToString();
									if (weapon.transform.Find(name) == null) {
										weaponEffectUnloadList.Add( UrlManager.ModelPath(name, "effects/weaponEffect"));
										Hashtable hash = new Hashtable();
										hash["point"] = "";
										hash["name"] = (usData.IsUI?"GUI_":"") + name;
										LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(hash["name"].ToString(), "effects/weaponEffect"), initFashionEffect, hash);
									}
								}
							} else {
								for (int i = 0; i < e.Keys.Count; i++) {
									var name = e.Keys.ToArray()[i];
									if (weapon.transform.Find(name) == null) {
										weaponEffectUnloadList.Add( UrlManager.ModelPath(name, "effects/weaponEffect"));
										Hashtable hash = new Hashtable();
										hash["point"] = JsonUtil.getString(e, name);
										hash["name"] = (usData.IsUI?"GUI_":"") + name;
										LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(hash["name"].ToString(), "effects/weaponEffect"), initFashionEffect, hash);
									}
								}
							}
							return;
						}
						// Non-fashion entries are lists of [name] or [name, bone]; a missing bone
						// means the weapon root. The same parameters are requested again for
						// weapon2 when it exists.
						List<object> temp = JsonUtil.getMiniObject(d, key) as List<object>;
						if (temp == null) return;
						for (int i = 0; i < temp.Count; i++) {
							List<object> strs = JsonUtil.getMiniObject(temp, i.ToString()) as List<object>;
							Hashtable parameters = new Hashtable();
							var url = JsonUtil.getString(strs, "0");
							if(usData.IsUI) url = "GUI_" + JsonUtil.getString(strs, "0");
							parameters.Add("name", url);
							if (strs.Count > 1) {
								parameters["point"] = JsonUtil.getString(strs, "1");
							} else
								parameters["point"] = "";
							LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(url, "effects/weaponEffect"), initWeaponEffect, parameters);
							weaponEffectUnloadList.Add(UrlManager.ModelPath(url, "effects/weaponEffect"));
							if (weapon2 != null) {
								LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(url, "effects/weaponEffect"), initWeaponEffect2, parameters);
								weaponEffectUnloadList.Add(UrlManager.ModelPath(url, "effects/weaponEffect"));
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Attaches a fashion effect to weapon (at its root when the point is empty) and copies it
		/// onto weapon2 at the same point. It returns early, without releasing the bundle, if
		/// either target already has it or lacks the bone.
		/// </summary>
		private void initFashionEffect(LoadParam param) {
			if (weapon == null) return;
			Hashtable hash = param.customParam as Hashtable;
			var effectName = hash["name"].ToString();
			var effectPoint = hash["point"].ToString();
			Transform point;
			if (effectPoint != "")
				point = weapon.transform.Find(effectPoint);
			else
				point = weapon.transform;
			if (point == null || point.Find(effectName) != null) return;
			GameObject effectObj = Instantiate(param.assetbundle.Load(effectName, typeof(GameObject))) as GameObject;
			effectObj.SetActive(true);
			effectObj.name = effectName;
			effectObj.transform.parent = point;
			effectObj.transform.localScale = Vector3.one;
			effectObj.transform.localPosition = Vector3.zero;
			effectObj.transform.localRotation = new Quaternion(0, 0, 0, 0);
			EffectUitl.resetShader(effectObj.transform);
			if (weapon2 != null && weapon2.transform.Find(effectName) == null) {
				if (effectPoint != "")
					point = weapon2.transform.Find(effectPoint);
				else
					point = weapon2.transform;
				if (point == null || point.Find(effectName) != null) return;
				GameObject effectObj2 = Instantiate(param.assetbundle.Load(effectName, typeof(GameObject))) as GameObject;
				effectObj2.name = effectName;
				effectObj2.transform.parent = point;
				effectObj2.transform.localScale = Vector3.one;
				effectObj2.transform.localPosition = Vector3.zero;
				effectObj2.transform.localRotation = new Quaternion(0, 0, 0, 0);
				EffectUitl.resetShader(effectObj2.transform);
			}

			LoadManager.getInstance().removeResource(param.url);
		}

		/// <summary>
		/// Attaches a normal weapon effect to weapon. An empty or null point means the weapon root,
		/// and a duplicate name or a missing bone skips it.
		/// </summary>
		private void initWeaponEffect(LoadParam param) {
			if (weapon == null) return;
			Hashtable hash = param.customParam as Hashtable;
			var effectName = hash["name"].ToString();
			var effectPoint = hash["point"].ToString();
			Transform point;
			if (string.IsNullOrEmpty(effectPoint))
				point = weapon.transform;
			else
				point = weapon.transform.FindChild(effectPoint);
			if (point == null || point.FindChild(effectName) != null) return;
			GameObject effectObj = Instantiate(param.assetbundle.Load(effectName, typeof(GameObject))) as GameObject;
			effectObj.name = effectName;
			effectObj.transform.parent = point;
			effectObj.transform.localScale = Vector3.one;
			effectObj.transform.localPosition = Vector3.zero;
			effectObj.transform.localRotation = new Quaternion(0, 0, 0, 0);
			EffectUitl.resetShader(effectObj.transform);

			LoadManager.getInstance().removeResource(param.url);
		}

		/// <summary>
		/// Same as initWeaponEffect, but for weapon2; it is requested only when weapon2 existed at
		/// request time.
		/// </summary>
		private void initWeaponEffect2(LoadParam param) {
			if (weapon2 == null) return;
			Hashtable hash = param.customParam as Hashtable;
			var effectName = hash["name"].ToString();
			var effectPoint = hash["point"].ToString();
			Transform point;
			if (string.IsNullOrEmpty(effectPoint))
				point = weapon2.transform;
			else
				point = weapon2.transform.FindChild(effectPoint);
			if (point == null || point.FindChild(effectName) != null) return;
			GameObject effectObj = Instantiate(param.assetbundle.Load(effectName, typeof(GameObject))) as GameObject;
			effectObj.name = effectName;
			effectObj.transform.parent = point;
			effectObj.transform.localScale = Vector3.one;
			effectObj.transform.localPosition = Vector3.zero;
			effectObj.transform.localRotation = new Quaternion(0, 0, 0, 0);
			EffectUitl.resetShader(effectObj.transform);

			LoadManager.getInstance().removeResource(param.url);
		}
		
		/// <summary>
		/// Returns an empty holder at once, scaled by 100, and fills it when the body bundle loads.
		/// The name is kept in one field, so with overlapping calls each callback uses the name set
		/// last.
		/// </summary>
		public GameObject GetWeapon(string weaName, GameObject parent) {
			loadWeaponName = weaName;
			GameObject weaponHolder = UICreate.createGameObject(parent, 0, 0, 0);
			weaponHolder.transform.localScale = Vector3.one * 100;
			LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(data.srcCid, data.category), loadWeaponComplete, weaponHolder);
			return weaponHolder;
		}

		private string loadWeaponName;
		/// <summary>
		/// Returns when the holder has been destroyed since the request.
		/// </summary>
		private void loadWeaponComplete(LoadParam param) {
			if ((param.customParam as GameObject) == null || (param.customParam as GameObject).transform == null) return;
			GameObject weaponObj = Instantiate(param.assetbundle.Load(loadWeaponName, typeof(GameObject))) as GameObject;
			weaponObj.name = loadWeaponName;
			weaponObj.transform.parent = (param.customParam as GameObject).transform;
			weaponObj.transform.localScale = Vector3.one;
			weaponObj.transform.localPosition = Vector3.zero;
			weaponObj.transform.localRotation = new Quaternion(0, 0, 0, 0);
			EffectUitl.resetShader(weaponObj.transform);
		}

		/// <summary>
		/// 更改魔兽
		/// </summary>
		public void changeTalisman() {
			if (talismanObj != null)
				Destroy(talismanObj);
			InitTalisman();
		}

		/**
		 * 加载魔兽资源
		 **/
		private void InitTalisman() {
			if (usData.talismanId == 0 || !MainWinUtil.isOpenTalisman) return;
			var srcId = JsonUtil.getString(TalismanData.getConfig(), usData.talismanId + ".srcId." + usData.talismanGrade);
			weaponEffectUnloadList.Add(UrlManager.ModelPath(srcId, "roles"));
			LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(srcId, "roles"), LoadTalismanComplete, srcId);
		}
		
		/// <summary>
		/// Skips when a "talismanObj" already exists under root. The position list is [x, y, z,
		/// z-rotation]; riding adds 60 to x. UI models use action 1, the "uiLocation" list and the
		/// "GUI_&lt;name&gt;_S" effect; in-scene models use action 2. The effect name is read from
		/// "&lt;id&gt;.effect.&lt;grade&gt;.1".
		/// </summary>
		private void LoadTalismanComplete(LoadParam param) {
			if (_avatar == null || _avatar.transform == null || _avatar.transform.FindChild("root/talismanObj") != null) return;
			talismanObj = Instantiate(param.assetbundle.Load(param.customParam.ToString(), typeof(GameObject))) as GameObject;
			talismanObj.transform.parent = _avatar.transform.FindChild("root");
			talismanObj.name = "talismanObj";
			List<object> xyz = JsonUtil.getMiniObject(TalismanData.getConfig(), usData.talismanId + ".sceneLocation." + usData.talismanGrade) as List<object>;
			talismanObj.transform.localScale = Vector3.one;
			talismanObj.transform.localPosition = new Vector3(JsonUtil.getInt(xyz, "0"), JsonUtil.getInt(xyz, "1"), JsonUtil.getInt(xyz, "2"));
			talismanObj.transform.localEulerAngles = new Vector3(0, 0, JsonUtil.getInt(xyz, "3"));
			EffectUitl.resetShader(talismanObj.transform);

			if (isMount)
				talismanObj.transform.localPosition = new Vector3(JsonUtil.getInt(xyz, "0") + 60, JsonUtil.getInt(xyz, "1"), JsonUtil.getInt(xyz, "2")); // Z轴的位置始终不变！
			else
				talismanObj.transform.localPosition = new Vector3(JsonUtil.getInt(xyz, "0"), JsonUtil.getInt(xyz, "1"), JsonUtil.getInt(xyz, "2"));
			var effectName = JsonUtil.getString(TalismanData.getConfig(), usData.talismanId + ".effect." + usData.talismanGrade + ".1");
			AnimatorControl ac = new AnimatorControl(talismanObj);
			if (usData.IsUI) {
				effectName = "GUI_" + effectName + "_S";
				ac.SetAction(1, 1, false);
				List<object> uixyz = JsonUtil.getMiniObject(TalismanData.getConfig(), usData.talismanId + ".uiLocation." + usData.talismanGrade) as List<object>;
				talismanObj.transform.localScale = Vector3.one;
				talismanObj.transform.localPosition = new Vector3(JsonUtil.getInt(uixyz, "0"), JsonUtil.getInt(uixyz, "1"), JsonUtil.getInt(uixyz, "2"));
				talismanObj.transform.localEulerAngles = new Vector3(0, 0, JsonUtil.getInt(uixyz, "3"));
			}
			else 
				ac.SetAction(2, 1, false);
			weaponEffectUnloadList.Add(UrlManager.ModelPath(effectName, "effects/talismanEffect"));
			LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(effectName, "effects/talismanEffect"), InitTalismanEffectComplete, effectName);
			LoadManager.getInstance().removeResource(param.url);

            if (talismanObj != null && (performancePriority == SettingControl.ZERO_PRIORITY || (usData.roleId != PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldTalisman) || (usData.roleId == PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldSelfEffect)))
                shieldTalisman(false);
        }
		
		private GameObject talismanEffect;
		/// <summary>
		/// The effect bone is read from "&lt;id&gt;.effect.&lt;grade&gt;.0"; an effect with the
		/// same name already on that bone skips the load.
		/// </summary>
		private void InitTalismanEffectComplete(LoadParam param) {
			if (talismanObj == null) return;
			var effectPoint = JsonUtil.getString(TalismanData.getConfig(), usData.talismanId + ".effect." + usData.talismanGrade + ".0");
			if (talismanObj.transform.FindChild(effectPoint + "/" + param.customParam.ToString()) != null) return;
			talismanEffect = Instantiate(param.assetbundle.Load(param.customParam.ToString(), typeof(GameObject))) as GameObject;
			talismanEffect.transform.parent = talismanObj.transform.FindChild(effectPoint);
			talismanEffect.name = param.customParam.ToString();
			talismanEffect.transform.localScale = Vector3.one;
			talismanEffect.transform.localEulerAngles = Vector3.zero;
			talismanEffect.transform.localPosition = Vector3.zero;
			EffectUitl.resetShader(talismanEffect.transform);
			LoadManager.getInstance().removeResource(param.url);

            if (talismanObj != null && (performancePriority == SettingControl.ZERO_PRIORITY || (usData.roleId != PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldTalisman) || (usData.roleId == PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldSelfEffect)))
                shieldTalisman(false);
        }

        // 脚印为重复播放
        private GameObject spoor0;
        /// <summary>
        /// 独一无二的脚印
        /// </summary>
        private List<GameObject> spoorList = new List<GameObject>();
        /// <summary>
        /// Id of the footprints currently shown; InitSpoor returns the old ones to the pool when it
        /// changes.
        /// </summary>
        private int lastSpoorId = 0;
        /// <summary>
        /// Counts placed steps. Once four footprint objects exist it picks the slot to reuse
        /// (spoorSteps % 4); setSpoor0 resets it.
        /// </summary>
        private int spoorSteps = 0;
        /// <summary>
        /// Last moving state applied by setSpoorState, so timers are only added or removed on a
        /// change.
        /// </summary>
        private bool isMoving = false;
		/// <summary>
		/// spoor0 is the standing footprint, loaded as effectName + "0". The moving footprints come
		/// from loadMobileSpoor for new-style ids or from the SpoorUtil pool for the others; UI
		/// models get only the standing one, with the "GUI_" name.
		/// </summary>
		private void InitSpoor() { 
			if (!MainWinUtil.isOpenSpoor) return;
			// 换脚印
            if (lastSpoorId != usData.spoorId) {
                returnSpoor(lastSpoorId);
            }
			lastSpoorId = usData.spoorId;
            // 新走的第一下每次都加载
			if (usData.spoorId != 0) {
				string headStr = usData.IsUI ? "GUI_" : "";
				string spoorName = headStr + JsonUtil.getString(SpoorUtil.getConfig(), "spoor." + usData.spoorId + ".effectName") + "0";
				LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(spoorName, "effects/spoor"), LoadSpoorComplete0, spoorName);

                if (!usData.IsUI) {
                    if (SpoorUtil.isNewSpoor(usData.spoorId)) loadMobileSpoor();
                    else spoorList.Add(SpoorUtil.getSpoor(usData.spoorId));
                }
			}
            clearSpoor(usData.spoorId);
		}
        /// <summary>
        /// 回收脚印
        /// </summary>
        /// <param name="spoorId"></param>
        private void returnSpoor(int spoorId) {
            foreach (GameObject spoor in spoorList) {
                if (spoor == null) {
                    continue;
                }
                spoor.SetActive(false);
                spoor.transform.parent = getSpoorWorldTrans();
                SpoorUtil.addMobileSpoor(spoorId, spoor);
            }
            spoorList.Clear();
        }

        /// <summary>
        /// Puts the standing footprint under the shadow with a fixed orientation. Riding uses
        /// getSpoor0Position, and UI models of career 3 are moved 6 units back along forward.
        /// </summary>
        private void setSpoor0() {
            if (_avatar == null || spoor0 == null) return;
            spoorSteps = 0;
            spoor0.transform.parent = getShadow();
            spoor0.transform.localScale = Vector3.one;
            spoor0.transform.localEulerAngles = new Vector3(0, -90, 90);
            Vector3 spoorPos = isMount ? getSpoor0Position() : Vector3.zero;
			if (usData.IsUI && usData.career == 3) {
				spoorPos -= 6 * Vector3.forward;
			}
			spoor0.transform.localPosition = spoorPos;
            EffectUitl.resetShader(spoor0.transform);
            if (performancePriority == SettingControl.ZERO_PRIORITY || (usData.roleId != PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldSpoor) || (usData.roleId == PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldSelfEffect))
                shieldSpoor(false);
        }

        /// <summary>
        /// Mounts listed in shadowSpecialMounts use zero; 600000016 uses (-22, 0, 190); every other
        /// mount uses (-22, 0, 95). srcCid must parse as a long.
        /// </summary>
        private Vector3 getSpoor0Position() {
            if (shadowSpecialMounts.Contains(long.Parse(usData.mountsData.srcCid))) return Vector3.zero;
            else if (usData.mountsData.srcCid == "600000016") return new Vector3(-22, 0, 190);
            else return new Vector3(-22, 0, 95);
        }

        /// <summary>
        /// Releases both footprint bundles of an id: the moving one (effectName) and the standing
        /// one (effectName + "0").
        /// </summary>
        private void clearSpoor(int _spoorId) {
            string headStr = usData.IsUI ? "GUI_" : "";
            string spoorName = headStr + JsonUtil.getString(SpoorUtil.getConfig(), "spoor." + _spoorId + ".effectName");
            LoadManager.getInstance().removeResource(UrlManager.ModelPath(spoorName, "effects/spoor"));
            spoorName = headStr + JsonUtil.getString(SpoorUtil.getConfig(), "spoor." + _spoorId + ".effectName") + "0";
            LoadManager.getInstance().removeResource(UrlManager.ModelPath(spoorName, "effects/spoor"));
        }

        /// <summary>
        /// Replaces any earlier standing footprint with the loaded one.
        /// </summary>
        private void LoadSpoorComplete0(LoadParam param) {
            if (spoor0 != null) Destroy(spoor0);
            spoor0 = Instantiate(param.assetbundle.Load(param.customParam.ToString(), typeof(GameObject))) as GameObject;
            spoor0.name = param.customParam.ToString();
            setSpoor0();
        }

        // 脚印为加载链表
		private void loadMobileSpoor() {
			string spoorName = JsonUtil.getString(SpoorUtil.getConfig(), "spoor." + usData.spoorId + ".effectName");
            LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(spoorName, "effects/spoor"), LoadSpoorComplete, spoorName);
        }

		/// <summary>
		/// The footprint is placed at the shadow and then moved under this player's world holder.
		/// It stays where it was dropped, hidden until repeatSpoor uses it.
		/// </summary>
		private void LoadSpoorComplete(LoadParam param) {
			if (_avatar == null) return;
			Transform shadow = getShadow();
			if (shadow == null) return;
			GameObject spoorObj = Instantiate(param.assetbundle.Load(param.customParam.ToString(), typeof(GameObject))) as GameObject;
			spoorObj.transform.parent = shadow;
			spoorObj.transform.localPosition = Vector3.zero;
			spoorObj.transform.parent = getSpoorWorldTrans(false);
			spoorObj.gameObject.SetActive(false);
			EffectUitl.resetShader(spoorObj.transform);
			spoorList.Add(spoorObj);
        }

        /// <summary>
        /// Riding a mount listed in shadowSpecialMounts uses the mount's "root_renwu/Sprite";
        /// otherwise the avatar's "root/shadow". Returns null when neither exists.
        /// </summary>
        private Transform getShadow() {
            Transform shadow = null;
            if (mount != null && usData.mountsData != null && shadowSpecialMounts.Contains(long.Parse(usData.mountsData.srcCid)))
                shadow = mount.transform.Find("root_renwu/Sprite");
            else if (_avatar != null)
                shadow = _avatar.transform.Find("root/shadow");
            return shadow;
        }
        /// <summary>
        /// 复制脚印
        /// </summary>
        private void repeatSpoor() {
			if (!MainWinUtil.isOpenSpoor || (SettingData.getInstance().VoData.isShieldSpoor && usData.roleId != PlayerData.getInstance().data.roleId)) return;
            if (_avatar == null) {
                DebugManager.LogError("_avatar is null");
                return;
            }
            Transform shadow = getShadow();
            if (shadow == null) return;
            GameObject scopeCopy;
            if (spoorList.Count < 4) {
                scopeCopy = SpoorUtil.getSpoor(usData.spoorId);
                if (scopeCopy == null && spoorList.Count == 0) return;
                if (scopeCopy == null && spoorList.Count > 0 && spoorList[0] != null) scopeCopy = Instantiate(spoorList[0]) as GameObject;
                else return;
                spoorList.Add(scopeCopy);
            } else {
                scopeCopy = spoorList[spoorSteps % 4];
                scopeCopy.gameObject.SetActive(false);
            }

			scopeCopy.transform.parent = shadow;
            scopeCopy.transform.localScale = Vector3.one;
            scopeCopy.transform.localEulerAngles = new Vector3(0, -90, 90);

            Vector3 spoorPos = isMount ? repeatSpoorPos() : Vector3.zero;
			if (usData.IsUI && usData.career == 3) {
				spoorPos -= 6 * Vector3.forward;
			}
			scopeCopy.transform.localPosition = spoorPos;

            scopeCopy.transform.parent = getSpoorWorldTrans(false);
            scopeCopy.gameObject.SetActive(true);
            EffectUitl.resetShader(scopeCopy.transform);
			if (scopeCopy != null && (performancePriority == SettingControl.ZERO_PRIORITY || (usData.roleId != PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldSpoor) || (usData.roleId == PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldSelfEffect)))
				shieldSpoor(false);
            spoorSteps += 1;
        }

        /// <summary>
        /// A non-zero "&lt;srcCid&gt;._spoorPos" from the mount config is used as a forward offset;
        /// otherwise shadowSpecialMounts give zero and other mounts give (-22, 0, 95).
        /// </summary>
        private Vector3 repeatSpoorPos() {
            Vector3 spoorPos;
            float spoorPosZ = 0;
            spoorPosZ = JsonUtil.getInt(MountEvolutionConfig.getConfig(), usData.mountsData.srcCid + "._spoorPos");
            if (spoorPosZ != 0) {
                spoorPos = spoorPosZ * Vector3.forward;
            } else if (shadowSpecialMounts.Contains(long.Parse(usData.mountsData.srcCid))) spoorPos = Vector3.zero;
            else spoorPos = new Vector3(-22, 0, 95);
            return spoorPos;
        }

        /// <summary>
        /// When footprints are closed the standing print is hidden and nothing else happens. When
        /// moving starts, firstStepSpoor gets a 1-frame delay and repeatSpoor is added with 30 / 2
        /// = 15 and int.MaxValue; when moving stops, repeatSpoor is removed. The standing print
        /// shows only while standing still.
        /// </summary>
        protected void setSpoorState(bool isMove) {
			if(!MainWinUtil.isOpenSpoor) {
				if (spoor0 != null) spoor0.SetActive(false);
				return;
			}
			if (isMoving == isMove) return;
            if (spoor0 != null) spoor0.SetActive(!isMove);

            if (isMove && usData.spoorId != 0) {
				int firstStepDelay = 1;
                int repeatTimes = 2;
				FrameTimerManager.getInstance("default").add(firstStepDelay, 0, firstStepSpoor);
				FrameTimerManager.getInstance("default").add(30 / repeatTimes, int.MaxValue, repeatSpoor);
            } else {
                FrameTimerManager.getInstance("default").remove(repeatSpoor); 
            }
            isMoving = isMove;
			if (spoor0 != null && (performancePriority == SettingControl.ZERO_PRIORITY || (usData.roleId != PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldSpoor) || (usData.roleId == PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldSelfEffect)))
                shieldSpoor(false);
        }

        /// <summary>
        /// Places the first footprint at once and then removes its own one-off timer.
        /// </summary>
        private void firstStepSpoor() { 
            repeatSpoor();
            FrameTimerManager.getInstance("default").remove(firstStepSpoor);
        }
        
        /// <summary>
        /// Shared by all players: a single "Spoor Root" object whose "poor" child holds pooled,
        /// unused prints and whose roleId children hold each player's placed prints.
        /// </summary>
        private static GameObject spoorRoot;
		/// <summary>
		/// Creates the root and the requested holder on first use. The default argument selects the
		/// pool holder; false selects this player's holder.
		/// </summary>
		private UnityEngine.Transform getSpoorWorldTrans(bool isUnuse = true){
			if (spoorRoot == null) {
				spoorRoot = new GameObject();
				spoorRoot.name = "Spoor Root";
			}
            string findName = isUnuse ? "poor" : usData.roleId.ToString();
            Transform holderTransform = spoorRoot.transform.FindChild(findName);
			if (holderTransform == null) {
				holderTransform = UICreate.createGameObject(spoorRoot, 0, 0, 0).transform;
                holderTransform.name = findName.ToString();
			}
			return holderTransform;
		}

		private GameObject masterpiece;
		private GameObject masterpieceEffect;

		/// <summary>
		/// 加载法宝资源
		/// </summary>
		private void InitMasterpiece() {
			if (!MainWinUtil.isOpenMasterpiece) return;
			if (usData.masterpiece != null && usData.masterpiece.obj_value != 0) {
				var srcId = JsonUtil.getString(MasterpieceUtil.getConfig(), usData.masterpiece.obj_value + ".srcId");
				weaponEffectUnloadList.Add(UrlManager.ModelPath(srcId, "roles"));
				LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(srcId, "roles"), LoadMasterpieceComplete, srcId);
			}
		}
		
		/// <summary>
		/// The bundle must contain "xianqi" + obj_value. The position is the base point for the
		/// career, plus an extra point for the clothing in animalFashionCloths; weapon_103111009_b
		/// sets y to -52. The effect name uses two digits, so 3 gives "XQ_03", or "GUI_XQ_03_S" on
		/// UI models.
		/// </summary>
		private void LoadMasterpieceComplete(LoadParam param) {
			if (_avatar == null || 
                !param.assetbundle.Contains("xianqi" + usData.masterpiece.obj_value)) return;
            if (masterpiece != null) {
				Destroy(masterpiece);
			}
            masterpiece = Instantiate(param.assetbundle.Load(param.customParam.ToString(), typeof(GameObject))) as GameObject;
			if (masterpiece == null || _avatar == null) return;
			masterpiece.transform.parent = _avatar.transform.FindChild("root/root_zhixing/Bip001/Bip001 Pelvis/Bip001 Spine");
			masterpiece.name = param.customParam.ToString();
			masterpiece.transform.localScale = Vector3.one;
            masterpiece.transform.localEulerAngles = new Vector3(90, -90);
            // Assumes the prefab has an Animator; it is turned off.
            masterpiece.GetComponent<Animator>().enabled = false;
			Vector3 point = new Vector3(0, 0);
            if (usData.fashionList.ContainsKey(ToolUtil.PART_CLOTH) && animalFashionCloths.Contains(usData.fashionList[ToolUtil.PART_CLOTH].srcCid)) 
                point += MasterpieceUtil.getMasterpiecePoint(true, usData.career);
            point += MasterpieceUtil.getMasterpiecePoint(false, usData.career);
            if (weapon != null && weapon.name == "weapon_103111009_b")
                point.y = -52;
			masterpiece.transform.localPosition = point;
			EffectUitl.resetShader(masterpiece.transform);
			string effectName;
            if (usData.IsUI)
                effectName = "GUI_XQ_" + usData.masterpiece.obj_value.ToString("D2") + "_S";
            else
                effectName = "XQ_" + usData.masterpiece.obj_value.ToString("D2");
            var effectUrl = UrlManager.ModelPath(effectName, "effects/masterpiece");
			LoadManager.getInstance().removeResource(param.url);
			weaponEffectUnloadList.Add(effectUrl);
			LoadManager.getInstance().LoadSceneUnity3d(effectUrl, InitMasterpieceComplete, effectName);

            if (masterpiece != null && (performancePriority == SettingControl.ZERO_PRIORITY || (usData.roleId != PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldMasterpiece) || (usData.roleId == PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldSelfEffect)))
                shieldMasterpiece(false);
		}

		/// <summary>
		/// The duplicate check uses the bone path "Dummy003/beishi_&lt;value&gt;0" (for example
		/// "Dummy003/beishi_30" for 3), but the effect is parented to the masterpiece root.
		/// </summary>
		private void InitMasterpieceComplete(LoadParam param) {
			string effectPoint = "Dummy003/beishi_" + usData.masterpiece.obj_value + "0";
            if (masterpiece == null || _avatar == null) return;
			if (masterpiece.transform.FindChild(effectPoint + "/" + param.customParam.ToString()) != null) return;
			masterpieceEffect = Instantiate(param.assetbundle.Load(param.customParam.ToString(), typeof(GameObject))) as GameObject;
			masterpieceEffect.transform.parent = masterpiece.transform;
			masterpieceEffect.name = param.customParam.ToString();
			masterpieceEffect.transform.localScale = Vector3.one;
			masterpieceEffect.transform.localEulerAngles = Vector3.zero;
			masterpieceEffect.transform.localPosition = Vector3.zero;
			EffectUitl.resetShader(masterpieceEffect.transform);
            if (performancePriority == SettingControl.ZERO_PRIORITY || (usData.roleId != PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldMasterpiece) || (usData.roleId == PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldSelfEffect))
                shieldMasterpiece(false);
            LoadManager.getInstance().removeResource(param.url);
		}

		private GameObject soulWeapon;
		private GameObject soulWeaponObj;

		/**
         * 
         * 加载战魂武器特效
         * 
         **/
		public void InitSoulWeapon() {
			if (usData.soulId != 0) {
				var srcId = JsonUtil.getString(ConfigManager.getInstance().getMiniJson("soulweapon"), usData.soulId + ".srcId");
				if (srcId == null) return;
				LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(srcId, "roles"), LoadSoulWeaponComplete, srcId);
			}
		}

        /// <summary>
        /// The prefab sits inside a "soulWeapon" wrapper under the avatar, and the direction setter
        /// keeps the wrapper facing BACK. Its Animator is set to action 2. UI models enable child 2
        /// of "Dummy002" and destroy child 1.
        /// </summary>
        private void LoadSoulWeaponComplete(LoadParam param) {
            if (avatar == null || param == null || param.customParam == null) return;
			string effectName = param.customParam.ToString();
            if (soulWeapon != null) Destroy(soulWeapon);
            soulWeapon = UICreate.createGameObject(_avatar, 0, 0, 0);
			soulWeapon.name = "soulWeapon";
			soulWeaponObj = Instantiate(param.assetbundle.Load(effectName, typeof(GameObject))) as GameObject;
			soulWeaponObj.name = param.customParam.ToString();
            soulWeaponObj.transform.parent = soulWeapon.transform;
			soulWeaponObj.transform.localPosition = Vector3.zero;
			soulWeaponObj.transform.localEulerAngles = Vector3.zero;
			soulWeaponObj.transform.localScale = Vector3.one;
			Animator animator = soulWeaponObj.GetComponent<Animator>();
			animator.SetInteger("action", 2); 
            if (usData.IsUI) {
                soulWeapon.transform.parent = _avatar.transform;
                Transform t = soulWeaponObj.transform.FindChild("Dummy002").transform.GetChild(2);
                if(t != null) t.gameObject.SetActive(true);
                t = soulWeaponObj.transform.FindChild("Dummy002").transform.GetChild(1);
                if(t != null) Destroy(t.gameObject);
            }
            if (soulWeapon != null && (performancePriority == SettingControl.ZERO_PRIORITY 
                  || (usData.roleId != PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldSoulWeapon) 
                  || (usData.roleId == PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldSelfEffect)))
				shieldSoulWeapon(false);
        }

		protected GameObject piFeng;
		private GameObject piFengEffect;

        /// <summary>
        /// Needs the feature to be open and a non-zero clothId; a null srcId stops it.
        /// </summary>
        public void InitPiFeng() {
            if (!MainWinUtil.isOpenPiFeng) return;
			if (usData.clothId != 0) {
				var srcId = JsonUtil.getString(PiFengUtil.getConfig(), usData.clothId + ".srcId");
				if (srcId == null) return;
				LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(srcId, "roles"), LoadPiFengComplete, srcId);
			}
		}

        /// <summary>
        /// Hangs under the Spine1 bone at a position from PiFengUtil that depends on the clothing
        /// fashion, UI mode and career. The effect name is "piFeng0" + clothId + "_EF", so id 4
        /// gives "piFeng04_EF" and id 12 "piFeng012_EF"; UI models use "GUI_...EF_S".
        /// </summary>
        private void LoadPiFengComplete(LoadParam param) {
            if (avatar == null || param == null || param.customParam == null) return;
			string effectName = param.customParam.ToString();
            if (piFeng != null) Destroy(piFeng);
            EquipVO ev = null;
            if (usData.fashionList.ContainsKey(ToolUtil.PART_CLOTH)) ev = usData.fashionList[ToolUtil.PART_CLOTH];
            piFeng = Instantiate(param.assetbundle.Load(param.customParam.ToString(), typeof(GameObject))) as GameObject;
			piFeng.name = param.customParam.ToString();
			piFeng.transform.parent = _avatar.transform.FindChild("root/root_zhixing/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1");
			piFeng.transform.localPosition = PiFengUtil.getPiFengPosition(ev, usData.IsUI, usData.career);
			piFeng.transform.localEulerAngles = new Vector3(-82, 49, 42);
			piFeng.transform.localScale = Vector3.one;
            EffectUitl.resetShader(piFeng.transform);
            string effectName2;
            if (usData.IsUI)
                effectName2 = "GUI_piFeng0" + string.Format("{0}_EF_S", usData.clothId.ToString());
            else
                effectName2 = "piFeng0" + string.Format("{0}_EF", usData.clothId.ToString());
            var effectUrl = UrlManager.ModelPath(effectName2, "effects/pifengEffect");
			LoadManager.getInstance().removeResource(param.url);
			weaponEffectUnloadList.Add(effectUrl);
			LoadManager.getInstance().LoadSceneUnity3d(effectUrl, InitPiFengEffectComplete, effectName2);

            if (piFeng != null && (performancePriority == SettingControl.ZERO_PRIORITY || (usData.roleId != PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldPiFeng) || (usData.roleId == PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldSelfEffect)))
                shieldPiFeng(false);
        }

		/// <summary>
		/// The effect goes under "pifeng/Bone001" and is skipped if that bone already holds it.
		/// </summary>
		private void InitPiFengEffectComplete(LoadParam param) {
			string effectPoint = "pifeng/Bone001";
			if (piFeng == null || _avatar == null) return;
			if (piFeng.transform.FindChild(effectPoint + "/" + param.customParam.ToString()) != null) return;
			piFengEffect = Instantiate(param.assetbundle.Load(param.customParam.ToString(), typeof(GameObject))) as GameObject;
			piFengEffect.transform.parent = piFeng.transform.FindChild(effectPoint);
			piFengEffect.name = param.customParam.ToString();
			piFengEffect.transform.localScale = Vector3.one;
			piFengEffect.transform.localEulerAngles = Vector3.zero;
			piFengEffect.transform.localPosition = Vector3.zero;
            EffectUitl.resetShader(piFengEffect.transform);
            if (performancePriority == SettingControl.ZERO_PRIORITY || (usData.roleId != PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldPiFeng) || (usData.roleId == PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldSelfEffect))
                shieldPiFeng(false);
            LoadManager.getInstance().removeResource(param.url);
		}
		private int[] ringPosArr = new int[] {};
		private GameObject intensifyRing;
		/// <summary>
		/// Any existing ring is removed first, so a level of zero or below ends with no ring. The
		/// effect is "guanghuan" + level, for example "guanghuan5", under "effects". UI models and
		/// shadows that already carry the ring are skipped.
		/// </summary>
		public override void InitIntensifyRing() {
            base.InitIntensifyRing();
            if (intensifyRing != null) {
				Destroy(intensifyRing.gameObject);
				intensifyRing = null;
			}
            if (usData.allIntensifyLvl <= 0) return;
			string effectName = "guanghuan" + usData.allIntensifyLvl;
			if (usData.IsUI) return;
            if (getShadow().FindChild(effectName) != null) return;
            LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(effectName, "effects"), InitRingEffectComplete, effectName);
		}

		/// <summary>
		/// A level that dropped to 0 before the load finished, or a ring already under the shadow,
		/// cancels the attach.
		/// </summary>
		private void InitRingEffectComplete(LoadParam param) {
			if (usData.allIntensifyLvl == 0 || getShadow().FindChild(param.customParam.ToString()) != null) return;
			intensifyRing = Instantiate(param.assetbundle.Load(param.customParam.ToString(), typeof(GameObject))) as GameObject;

			intensifyRing.name = param.customParam.ToString();
			intensifyRing.transform.parent = getShadow(); 
			intensifyRing.transform.localScale = Vector3.one;
            intensifyRing.transform.localPosition = new Vector3(0, 0, -5);
			intensifyRing.transform.localEulerAngles = new Vector3(90, 0, 0);
			setRingPos();
			EffectUitl.resetShader(intensifyRing.transform);
			LoadManager.getInstance().removeResource(param.url);
            if (intensifyRing != null && (performancePriority == SettingControl.ZERO_PRIORITY || (usData.roleId != PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldIntensifyRing) || (usData.roleId == PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldSelfEffect)))
                shieldIntensifyRing(false);
        }

        /// <summary>
        /// On a mount the ring goes under the mount's shadow, using the config value
        /// "&lt;srcCid&gt;.intensifyRing" as Z when non-zero and -5 otherwise. On foot it goes
        /// under the avatar's shadow at Z -2.
        /// </summary>
        private void setRingPos() {
            if (intensifyRing != null && usData != null && usData.mountsData != null && mount != null) {
                intensifyRing.transform.parent = getShadow();
                float ringPosZ = 0;
                ringPosZ = JsonUtil.getInt(MountEvolutionConfig.getConfig(), usData.mountsData.srcCid + ".intensifyRing");
                if (ringPosZ != 0) {
                    intensifyRing.transform.localPosition = new Vector3(0, 0, ringPosZ);
                } else intensifyRing.transform.localPosition = new Vector3(0, 0, -5);
            } else if (intensifyRing != null) {
                intensifyRing.transform.parent = getShadow();
                intensifyRing.transform.localPosition = new Vector3(0, 0, -2);
            }
        }

		/// <summary>
		/// Original shaders saved by SetColor in child order, so they can be restored when the
		/// stone state ends.
		/// </summary>
		List<Shader> shaderListAvatar;

		/// <summary>
		/// Alpha mode multiplies white by 0.3, giving (0.3, 0.3, 0.3, 0.3); otherwise plain white.
		/// Only direct children of the mount and wing are tinted. The piFeng mesh is "pifeng_6" for
		/// id 6 and "pifeng_0&lt;id&gt;" otherwise; ids 1 and 2 take the colour unchanged, and
		/// other ids keep the RGB but use alpha 0.56 in alpha mode.
		/// </summary>
		public override void setAlpha(bool isAlpha) {
            if (usData.enable_Alpha == false) return;
			base.setAlpha(isAlpha);
			Color color = Color.white * (isAlpha?0.3f:1.0f);
			if (weapon != null && weapon.renderer != null && weapon.renderer.material != null) weapon.renderer.material.color = color;

			if (mount != null) {
				for (int i = 0; i < mount.transform.childCount; i++) {
					Transform robj = mount.transform.GetChild(i);
					if (robj != null && robj.renderer != null && robj.renderer.material != null) {
						robj.renderer.material.color = color;
					}
				}
			}
			if (wingObj != null) { 
				for (int i = 0; i < wingObj.transform.childCount; i++) {
					Transform robj = wingObj.transform.GetChild(i);
					if (robj != null && robj.renderer != null && robj.renderer.material != null) {
						robj.renderer.material.color = color;
					}
				}                
            }
            if (masterpiece != null) {
                string effectPoint = "Dummy003/beishi_" + usData.masterpiece.obj_value + "0";
                Transform robj = masterpiece.transform.Find(effectPoint);
                if (robj != null && robj.renderer != null && robj.renderer.material != null) {
                    robj.renderer.material.color = color;
                }
            }
            if (piFeng != null) {
                var effectUrl = (usData.clothId == 6 ? "pifeng_" : "pifeng_0") + usData.clothId;
                Transform robj = piFeng.transform.Find(effectUrl);
                if (robj != null && robj.renderer != null && robj.renderer.material != null) {
                    if (usData.clothId == 1 || usData.clothId == 2)
                        robj.renderer.material.color = color;
                    else {
                        robj.renderer.material.color = new Color(color.r, color.g, color.b, isAlpha ? 0.56f : color.a);
                    }
                }
            }
		}
		/// <summary>
		/// Timer callback from SetStone. When turning to stone it waits until the current action is
		/// 0 before stopping the animators and graying the model; when leaving stone it re-enables
		/// and restores at once. It removes itself in either case.
		/// </summary>
		private void DelayModel() {
			if (animationControl == null) {
                FrameTimerManager.getTimer("default").remove(DelayModel);
				return;
			}
			if (isStone) {
				if (animationControl.CurAction == 0) {
                    FrameTimerManager.getTimer("default").remove(DelayModel);
                    ControlAnimator(!isStone, this);
                    SetColor();
                }
            } else {
                FrameTimerManager.getTimer("default").remove(DelayModel);
                ControlAnimator(!isStone, this);
                SetColor();
            }
        }

		/// <summary>
		/// Forces action 0 at once and replaces any pending DelayModel timer, so only the latest
		/// state is applied.
		/// </summary>
		public void SetStone(bool _isStone) {
			isStone = _isStone;
			forceUpdate(0, 1, true);
			FrameTimerManager.getTimer("default").remove(DelayModel);
			FrameTimerManager.getTimer("default").add(1, 10, DelayModel, null);
		}

		/// <summary>
		/// Swaps the shader of each direct avatar child that has a material to "ty/Transparent
		/// Gray", saving the originals. Restoring walks the children in the same order, so the
		/// children must not change between the two calls.
		/// </summary>
		private void SetColor() {
			if (_avatar == null) return;
			if (isStone) {
				Shader grayShader = Shader.Find("ty/Transparent Gray");
				shaderListAvatar = new List<Shader>();
				for (int i = 0; i < _avatar.transform.childCount; i++) {
					Transform robj = _avatar.transform.GetChild(i);
					if (robj != null && robj.renderer != null && robj.renderer.material != null) {
						shaderListAvatar.Add(robj.renderer.material.shader);
						robj.renderer.material.shader = grayShader;
					}
				}
			} else if (shaderListAvatar != null) {
				int shaderIndex = 0;
				for (int i = 0; i < _avatar.transform.childCount; i++) {
					Transform robj = _avatar.transform.GetChild(i);
					if (robj != null && robj.renderer != null && robj.renderer.material != null) {
						robj.renderer.material.shader = shaderListAvatar[shaderIndex++];
					}
				}
				shaderListAvatar = null;
			}
		}

		/// <summary>
		/// Enables or disables the player, mount and wing animators together; any that are missing
		/// are skipped.
		/// </summary>
		private void ControlAnimator(bool isEnable, ThingPlayer thingPlayer) {
			if (animationControl == null) return;
			if (animationControl.GetPlayerAnimator() != null) animationControl.GetPlayerAnimator().enabled = isEnable;
			if (animationControl.GetMountAnimator() != null) animationControl.GetMountAnimator().enabled = isEnable;
			if (animationControl.GetWingAnimator() != null) animationControl.GetWingAnimator().enabled = isEnable;
		}

		/// <summary>
		/// The name colour depends on the scene. 40003 adds a sun (camp 1) or moon icon, green for
		/// the viewer's camp and red otherwise, placed further left when a VIP icon is present.
		/// 40010 and the peak modes colour by camp. Faction battles colour by attackability. Scene
		/// 30201 colours by faction, 30401 shows the faction label, and a non-zero colorId indexes
		/// nameColor at colorId - 98 (100 gives entry 2).
		/// </summary>
		public void changeTitleColor() {
			if (PlayerData.getInstance().data.sceneId == 40003 && usData.camp_id > 0) {
				if (_avatar.transform.Find("root/root_zhixing/name") != null)
					factionImage = NGUITools.AddWidget<UISprite>(_avatar.transform.Find("root/root_zhixing/name").gameObject);
				else
					factionImage = NGUITools.AddWidget<UISprite>(mount.transform.Find("root_renwu/name").gameObject);
				factionImage.name = "factionImage";
				factionImage.depth = 1;
				factionImage.atlas = MyUISettings.atlas;
				factionImage.transform.parent = titleText.transform;
				factionImage.transform.rotation = Direction2D.BACK;
				factionImage.transform.localScale = Vector3.one;
				factionImage.SetDimensions(30, 30);
				if (usData.vipType == 0) factionImage.transform.localPosition = new Vector3(-titleText.width / 2 - 18, 0, 0);
				else factionImage.transform.localPosition = new Vector3(-titleText.width / 2 - 50, 0, 0);
				if (usData.camp_id == PlayerData.getInstance().data.camp_id) {
					changeTitleColor(Color.green, true);
				} else {
					changeTitleColor(Color.red, true);
				}
				if (usData.camp_id == 1) {
					factionImage.spriteName = "sun";
				} else {
					factionImage.spriteName = "moon";
				}
			} else if (PlayerData.getInstance().data.sceneId == 40010 && usData.camp_id > 0) {
				if (usData.camp_id == PlayerData.getInstance().data.camp_id) {
					changeTitleColor(Color.green, true);
				} else {
					changeTitleColor(Color.red, true);
				}
			} else if (usData.camp_id != 0 && (FuBenUtil.isPeakPromot() || FuBenUtil.isPeakEliminate())) {
				if (usData.camp_id == PlayerData.getInstance().data.camp_id) changeTitleColor(Color.green, true);
				else changeTitleColor(Color.red, true);
			} else if (FuBenUtil.isFactionVS()) {
				// Green when this player cannot be attacked or is the local RolePlayer, red
				// otherwise.
				if (!GlobalVar.fight.canAttack(this, 0) || this is RolePlayer) changeTitleColor(Color.green, true);
				else changeTitleColor(Color.red, true);
			} else if (usData.sceneId == 30201) {
				changeTitleColor(HegemontUtil.getColorByFactionId(usData.factionVo.index), true);
			} else if (usData.sceneId == 30401) {
				// The label is created once and reused on later calls.
				if (factionLabel == null) {
					factionLabel = UICreate.createLabel(titleText.gameObject, "", 0, 0, 100, 30, 20);
					factionLabel.name = "FactionLabel";
					factionLabel.pivot = UIWidget.Pivot.Center;
					factionLabel.transform.parent = titleText.transform;
					factionLabel.transform.rotation = Direction2D.BACK;
					factionLabel.transform.localScale = Vector3.one;
					factionLabel.transform.localPosition = new Vector3(0, 25, 0);
					factionLabel.text = string.Format(LanUtil.getValue(107481), usData.factionVo.name);
				}
				factionLabel.gameObject.SetActive(true);
				if (usData.roleId != PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldRoleTitle || usData.roleId == PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldSelfEffect) {
					shieldRoleTitle(false);
				}
			} else if (anData.colorId != 0) {
				changeTitleColor(ToolUtil.nameColor[anData.colorId - 98], true);
				if (factionImage != null) {
					factionImage.gameObject.SetActive(false);
				}
			} else {
				resetTitleColor();
			}
		}

		/// <summary>
		/// Hides the faction icon, shows the faction label only during faction express, reapplies
		/// the title shield setting, then lets the base class reset the colour.
		/// </summary>
		public void resetTitleColor() {
			if (factionImage != null) {
				factionImage.gameObject.SetActive(false);
			}
			if (factionLabel != null) {
				factionLabel.gameObject.SetActive(FuBenUtil.isInFactionExpress());
			}
			if (usData.roleId != PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldRoleTitle || usData.roleId == PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldSelfEffect) {
				shieldRoleTitle(false);
			} else {
				shieldRoleTitle(true);
			}
			base.resetTitleColor();
		}

		/// <summary>
		/// Removes the previous model: the mount if riding (which also clears isMount), otherwise
		/// the avatar. model_src is career + "0001" when defaultCid is set, else the clothing
		/// fashion, else the equipped clothing, else the default; career 2 gives "20001".
		/// </summary>
		protected override void initModelSrc() {
			base.initModelSrc();
			if (mount != null) {
				Destroy(mount);
				isMount = false;
				mount = null;
			} else {
				Destroy(_avatar);
				_avatar = null;
			}
			if (usData.defaultCid != null) model_src = usData.career + "0001";
			else if (usData.fashionList.ContainsKey(ToolUtil.PART_CLOTH)) model_src = usData.fashionList[ToolUtil.PART_CLOTH].srcCid;
			else if (usData.equipList.ContainsKey(ToolUtil.PART_CLOTH)) model_src = usData.equipList[ToolUtil.PART_CLOTH].srcCid;
			else model_src = usData.career + "0001";
		}

        /// <summary>
        /// Rebuilds the body after an appearance change. If the cached bundle is for a different id
        /// or is gone, the work is deferred through waitExe and loadSource, and onComplete calls
        /// this method again.
        /// </summary>
        public void updateBody() {
            initModelSrc();
            string srcCid = AnUtil.getUserCId(usData.career, 1) + SuffixOfRes(model_src);
            if (Path.GetFileNameWithoutExtension(loadParam.url) != srcCid || loadParam.assetbundle == null) {
                waitExe = "updateBody";
                loadSource(srcCid);
            } else {
                _avatar = Instantiate(loadParam.assetbundle.Load(model_src, typeof(GameObject))) as GameObject;
                // A fashion material replaces the texture of the first avatar child.
                if ((data as UsData).fashionList.ContainsKey(ToolUtil.PART_CLOTH) && ((data as UsData).fashionList[ToolUtil.PART_CLOTH].material != null)) _avatar.transform.GetChild(0).renderer.material.mainTexture = loadParam.assetbundle.Load((data as UsData).fashionList[ToolUtil.PART_CLOTH].material, typeof(Texture)) as Texture;
                animationControl.SetPlayer(_avatar);
                _avatar.transform.parent = root.transform;
                _avatar.name = "avatar";
                _avatar.transform.localScale = data.scale;
                _avatar.transform.localPosition = Vector3.zero;
                _avatar.transform.localEulerAngles = Vector3.zero;
                initWeapon(loadParam);
                InitWing(loadParam);
                InitTalisman();
                InitMasterpiece();
                InitSoulWeapon();
                InitPiFeng();
                InitSpoor();
                initBodyEffect();
                InitIntensifyRing();
                InitHunterBuff();
                // Re-mounts when riding data exists; otherwise the current action is replayed on
                // layer 1.
                if (isMount && usData.mountsData != null) {
                    rideOnMounts(usData.mountsData);
                } else forceUpdate(actionState, 1, true);
                initShadow();
                // The model turns semi-transparent when the map cell value under the player is 6
                // or 3.
                Vector2 cell = MapUtil.getCellPoint(_currentPoint.x, _currentPoint.y);
                int pv = MapUtil.getPointValue((int)cell.x, (int)cell.y);
                if (_avatar != null) {
                    setAlpha(pv == 6 || pv == 3);
                }
                if (loadCallback != null) loadCallback();
            }
        }

        /// <summary>
        /// Name of the method onComplete re-runs once a requested body bundle arrives, either
        /// "updateBody" or "changeBody".
        /// </summary>
        private string waitExe = "";

        /// <summary>
        /// Does nothing when the same id is already loading. A different id is stored in
        /// data.srcCid before the request. A failed load goes to loadError.
        /// </summary>
        public void loadSource(string srcCid = null) {
            if (isLoading && data.srcCid == srcCid) return;
            if (srcCid != null && srcCid != data.srcCid) {
                LoadManager.Instance.RemoveResource(UrlManager.ModelPath(srcCid, data.category), onComplete);
                data.srcCid = srcCid;
            }
            isLoading = true;
            LoadManager.getInstance().LoadSceneUnity3d(
                UrlManager.ModelPath(data.srcCid, data.category),
                onComplete, null, loadError
            );
        }

        /**
         * 
         * 加载资源回调
         * 
         **/
        public void onComplete(LoadParam param)
        {
            isLoading = false;
            loadParam = param;
            if (waitExe == "updateBody") updateBody();
            if (waitExe == "changeBody") changeBody();
        }

        /// <summary>
        /// Full rebuild used when the player first appears or changes body. Returns if the thing is
        /// no longer registered, and creates root if needed. Without a loaded bundle, or with a
        /// bundle for a different suffix, it defers through waitExe.
        /// </summary>
        public virtual void changeBody() {
            if (ThingUtil.getThingById(data.roleId) == null) return;
            if (root == null) {
                root = UICreate.createGameObject(DataUtils.getThingGo, 0, 0, 0);
                root.name = data.roleId.ToString();
            }
            if (loadParam == null || loadParam.assetbundle == null) {
                waitExe = "changeBody";
                loadSource();
            } else {
                clearWeaponEffect();
                initModelSrc();
                string srcCid = AnUtil.getUserCId(usData.career, 1) + SuffixOfRes(model_src);
                if (Path.GetFileNameWithoutExtension(loadParam.url) != srcCid) {
                    waitExe = "changeBody";
                    loadSource(srcCid);
                } else {
                    _avatar = Instantiate(loadParam.assetbundle.Load(model_src, typeof(GameObject))) as GameObject;
                    if ((data as UsData).fashionList.ContainsKey(ToolUtil.PART_CLOTH) && ((data as UsData).fashionList[ToolUtil.PART_CLOTH].material != null)) _avatar.transform.GetChild(0).renderer.material.mainTexture = loadParam.assetbundle.Load((data as UsData).fashionList[ToolUtil.PART_CLOTH].material, typeof(Texture)) as Texture;
                    _avatar.transform.parent = root.transform;
                    _avatar.name = data.roleId.ToString();
                    _avatar.transform.localScale = data.scale;
                    _avatar.transform.localPosition = Vector3.zero;
                    _avatar.transform.localEulerAngles = Vector3.zero;

                    // The animator controller is created once and afterwards pointed at each new
                    // avatar.
                    if (_animationControl == null) _animationControl = new AnimatorControl(_avatar);
                    else _animationControl.SetPlayer(_avatar);

                    AddAnimationListener();
                    initTitle();
                    updateDisplayName(createDisplayName());
                    initWeapon(loadParam);
                    initBodyEffect();
                    initLabel();

                    initBoxCollider();
                    initShadow();
                    InitVipMark();
                    InitWing(loadParam);
                    InitTalisman();
                    InitMasterpiece();
                    InitSoulWeapon();
                    InitPiFeng();
                    InitSpoor();
                    InitIntensifyRing();
                    InitHunterBuff();
                    // At zero priority, local USER players hide the wing, weapon, first non-root
                    // avatar child (or an empty second child) and shadow.
                    if (performancePriority == SettingControl.ZERO_PRIORITY && data.kind == AnKind.USER) {
                        if (wingObj != null) wingObj.SetActive(false);
                        if (weapon != null) weapon.SetActive(false);
                        if (wing05_Effect != null) wing05_Effect.SetActive(false);
                        if (_avatar.transform.GetChild(0) != null && _avatar.transform.GetChild(0).name != "root")
                            _avatar.transform.GetChild(0).gameObject.SetActive(false);
                        else if (_avatar.transform.childCount > 1 && _avatar.transform.GetChild(1).childCount == 0) _avatar.transform.GetChild(1).gameObject.SetActive(false);
                        if (shadow != null) shadow.gameObject.SetActive(false);
                    }
                    Vector2 cell = MapUtil.getCellPoint(_currentPoint.x, _currentPoint.y);
                    int pv = MapUtil.getPointValue((int)cell.x, (int)cell.y);
                    if (_avatar != null) {
                        setAlpha(pv == 6 || pv == 3);
                    }
                    if (usData.mountsData != null) {
                        rideOnMounts(usData.mountsData);
                    } else forceUpdate(actionState, 1, true);
                    
                }
            }
        }

		private GameObject hunterBuff;

		/// <summary>
		/// 初始化猎人的拿枪特效
		/// </summary>
		public void InitHunterBuff() {
			if (data.hunterBuffList.Contains(1101) || data.hunterBuffList.Contains(1201)) {
				LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("1101", "effects/fight"), loadHunterBuffComplete);
			} else {
				if(hunterBuff != null) Destroy(hunterBuff);
			}
		}

		/// <summary>
		/// Replaces any earlier instance and places it 71 above the title. The prefab must contain
		/// a "star" child, which is raised by 10.
		/// </summary>
		private void loadHunterBuffComplete(LoadParam param) {
			if (hunterBuff != null) Destroy(hunterBuff);
			hunterBuff = Instantiate(param.assetbundle.Load("1101", typeof(GameObject))) as GameObject;
			if (hunterBuff.GetComponent<Animator>() != null)
				hunterBuff.GetComponent<Animator>().enabled = true;
			hunterBuff.transform.parent = GetTitle().transform;
			hunterBuff.transform.localPosition = new Vector3(0, 71, 0);
			hunterBuff.transform.localEulerAngles = Vector3.zero;
			hunterBuff.transform.localScale = Vector3.one;
			hunterBuff.transform.Find("star").transform.localPosition = new Vector3(0, 10, 0);
		}

		/// <summary>
		/// Rebuilds the title image from the current title list.
		/// </summary>
		public void changeLabel()
		{
			initLabel();
		}
		
		public void deleteLabel()
		{
			if(LabelImage != null)
			Destroy(LabelImage);
		}

		/// <summary>
		/// Needs init to be complete and a title in the list. The sprite name is the title id.
		/// Sprites already 169x47 keep that size at Z 66; others take their pixel size and sit at
		/// 42 + height / 2 using integer division, so height 60 gives 72 and height 47 gives 65.
		/// </summary>
		private void initLabel()
		{
			if (!isInitComplete) return;
            if (usData.titleList.ContainsKey(ToolUtil.PART_TITLE)) {
                if (LabelImage != null) {
                    Destroy(LabelImage);
                    LabelImage = null;
                }
                if (LabelImage == null) {
                    if (_avatar.transform.Find("root/root_zhixing/name") != null)
                        LabelImage = NGUITools.AddWidget<UISprite>(_avatar.transform.Find("root/root_zhixing/name").gameObject);
                    else
                        LabelImage = NGUITools.AddWidget<UISprite>(mount.transform.Find("root_renwu/name").gameObject);
                    LabelImage.name = "LabelImage";
                    LabelImage.depth = 1;
                    LabelImage.atlas = MyUISettings.atlas3;
					LabelImage.spriteName = usData.titleList[ToolUtil.PART_TITLE].id.ToString();
#region 称号位置调整
					LabelImage.transform.localPosition = new Vector3(0, 0, 66);
                    LabelImage.transform.rotation = Direction2D.TITLE_RATATION;
                    if (LabelImage.width == 169 && LabelImage.height == 47) LabelImage.SetDimensions(169, 47);
                    else {
                        LabelImage.MakePixelPerfect();
                        LabelImage.transform.localPosition = new Vector3(0, 0, 42 + LabelImage.height / 2);
                    }
#endregion

					#region 称号缩放
					UISpriteData uiData = LabelImage.GetAtlasSprite();
					float height = uiData.height;
					float width = uiData.width;
					float scale1 = height/width;
					LabelImage.transform.localScale =  new Vector3(1f, 1f, 1f);
					#endregion

                    // Shown or hidden by the same shield rule as the other title widgets: other
                    // players follow isShieldRoleTitle, the local player follows
                    // isShieldSelfEffect.
                    if (usData.roleId != PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldRoleTitle || usData.roleId == PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldSelfEffect) {
                        shieldRoleTitle(false);
                    } 
					else {
						shieldRoleTitle(true);
					}
                }
            }
		}

		/// <summary>
		/// The sprite is "vip-" + (vipType % 100 + 1), so vipType 105 shows "vip-6". The icon sits
		/// 18 left of the name edge, and a visible faction icon is pushed to 50. With no VIP the
		/// icon is destroyed and the faction icon moves back to 18.
		/// </summary>
		public void InitVipMark() {
            // 玩家vip图标
            if (usData.vipType != 0) {
                if (vipMark == null)
                    if (_avatar.transform.Find("root/root_zhixing/name") != null)
                        vipMark = NGUITools.AddWidget<UISprite>(_avatar.transform.Find("root/root_zhixing/name").gameObject);
                    else
                        vipMark = NGUITools.AddWidget<UISprite>(mount.transform.Find("root_renwu/name").gameObject);
				if (usData.vipType == 0) return;
                int vipId = usData.vipType % 100 + 1;
				vipMark.name = "vipMark";
				vipMark.depth = 2;
				vipMark.atlas = MyUISettings.atlas2;
				vipMark.transform.parent = titleText.transform;
				vipMark.spriteName = "vip-" + vipId;
				vipMark.transform.rotation = Direction2D.TITLE_RATATION;
				vipMark.SetDimensions(44, 36);
				vipMark.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
				vipMark.transform.localPosition = new Vector3(-titleText.width / 2 - 18, 0, 0);
				if (factionImage != null && factionImage.gameObject.activeSelf) factionImage.transform.localPosition = new Vector3(-titleText.width / 2 - 50, 0, 0);
            } else { //隐藏
                if (vipMark != null) Destroy(vipMark.gameObject);
                if (factionImage) factionImage.transform.localPosition = new Vector3(-titleText.width / 2 - 18, 0, 0);
            }
        } 
        /// <summary>
        /// Icon 0 removes the mark. Otherwise the sprite is "skill_buf_" + icon % 21000, so 21003
        /// gives "skill_buf_3", placed like the VIP icon.
        /// </summary>
        public void updateSkillIcon() {
            if (usData.skillBuffIcon == 0) {
                if (skillMark != null) Destroy(skillMark.gameObject);
            } else {
                if (titleText == null) return;
                if (skillMark == null) {
                    skillMark = UICreate.createUISprite(titleText.gameObject, "skill_buf_" + (usData.skillBuffIcon % 21000), 0, 0);
                } else skillMark.spriteName = "skill_buf_" + (usData.skillBuffIcon % 21000);
                if (usData.vipType == 0) skillMark.transform.localPosition = new Vector3(-titleText.width / 2 - 18, 0, 0);
                else skillMark.transform.localPosition = new Vector3(-titleText.width / 2 - 50, 0, 0);
            }
        }

        public UsData usData
		{
			get
			{
				return data as UsData;
			}
		}
		
		/// <summary>
		/// Assigning data with hp of 0 or less immediately triggers the dead check.
		/// </summary>
		public override ThingData data {
			set{
				base.data = value;
				if(anData.hp <= 0)
				{
					checkDead();
				}
			}
			get{
				return base.data;
			}
		}

		/// <summary>
		/// Writes the field directly, so the hp check in the data setter is skipped.
		/// </summary>
		public void SetDataByModelPlayer(ThingData thingData) {
			_data = thingData;
		}

		public Pet pet {
			get {
				return _pet;
			}
			set {
				_pet = value;
			}
		}
		
		/// <summary>
		/// The same pet id only re-binds the owner. For a different id, an existing pet that shares
		/// the new pet's role id just takes the new data. Otherwise the old pet stops following and
		/// is removed from the world before the new one becomes the follower.
		/// </summary>
		public virtual void CallOutPet(Pet newPet) {
			if (callOut_pet_id == newPet.data.roleId) {
				newPet.owner = this;
			} else {
				callOut_pet_id = newPet.data.roleId;
				// 召唤了不同的宝宝
				if (_pet != null) {
					if (_pet.anData.roleId == newPet.anData.roleId) {
						_pet.data = newPet.data;
						usData.petId = newPet.anData.roleId;
						_pet.standBy();
						return;
					}
					removeFollower(_pet);
					ThingUtil.removeThing(_pet.anData.roleId);
				}
				// 首次召出、切换召唤
				usData.petId = newPet.anData.roleId;
				_pet = newPet;
				_pet.owner = this;
				_pet.standBy();
			}
		}
		
		/// <summary>
		/// Detaches the pet from its owner, clears petId and disposes it.
		/// </summary>
		public void callBackPet() {
			if (_pet != null) {
				if (_pet.owner != null) {
					_pet.owner.removeFollower(_pet);
				}
				_pet.owner = null;
				usData.petId = 0;
				_pet.dispose();
				_pet = null;
			}
		}
		
		/// <summary>
		/// Only USER-kind players who have finished init, are alive and are not already riding
		/// start a ride.
		/// </summary>
		protected virtual void initMounts() {
			if (usData != null && usData.mountsData != null && usData.kind == AnKind.USER && isInitComplete && !isMount && !isDead) {
				isPlayerInitComplete = false;
				rideOnMounts(usData.mountsData);
			}
			isPlayerInitComplete = true;
		}

		/// <summary>
        /// 骑乘
        /// </summary>
		public  void rideOnMounts(MountsData mountsData) {
			if (animationControl == null) {
				// 可能是NPC传送
				return;
			}
			isMount = true;
			// 使得坐骑特效刷新
			clearMountEffect();
			Hashtable hash = new Hashtable();
			hash.Add("src", mountsData.srcCid);
			mountsData.useDefault = false;
			LoadManager.getInstance().LoadSceneUnity3d(
				UrlManager.ModelPath(mountsData.srcCid, "mounts"),
				loadMountsComplete, 
				hash,
				loadMountError
			);
		}

		/// <summary>
		/// Mount effect URLs released by clearMountEffect and dispose.
		/// </summary>
		private List<string> mountUnloadList = new List<string>();
		/// <summary>
		/// Mount effect instances, destroyed by loadMountsEffect before new ones are loaded.
		/// </summary>
		private List<GameObject> effect = new List<GameObject>();
		/// <summary>
		/// Mount ids (as longs) whose shadow and footprints use the mount's own sprite with a zero
		/// offset.
		/// </summary>
		private List<object> shadowSpecialMounts = JsonUtil.getMiniObject(MountEvolutionConfig.getConfig(), "shadowSpecialMounts") as List<object>;
		private void clearMountEffect() {
			if (mountUnloadList == null) return;
			for (int i = mountUnloadList.Count, j = 0; j < i; j++) {
				LoadManager.getInstance().removeResource(mountUnloadList[j]);
			}
			mountUnloadList.Clear();
		}

		/// <summary>
		/// 载入坐骑特效
		/// </summary>
		/// <param name="lvl"></param>
		public void loadMountsEffect(int lvl) {
			if (usData.mountsData == null || mount == null) return;
			if(effect.Count !=0)
			{
				for(int i=0;i<effect.Count;i++)
					UnityEngine.Object.Destroy(effect[i]);
			}
			clearMountEffect();
			if (MountEvolutionConfig.isIllusionMount(usData.mountsData.srcCid)) {
				loadIllusionMountEffect();
			} else {
				int grade = (Convert.ToInt32(usData.mountsData.srcCid) - 600000001) * 9 + 4;
				switch (Convert.ToInt32(usData.mountsData.srcCid)) {
				case 600001001:
					grade = 94;
					break;
				case 600001002:
					grade = 103;
					break; 
				}
				List<object> mountPoints;
				if (lvl >= grade && lvl < grade + 3) {
					mountPoints = JsonUtil.getMiniObject(MountEvolutionConfig.getConfig(), usData.mountsData.srcCid + ".mountPoint") as List<object>;
					ShowMountPoint(false);
					EnableAnimator(false);
				} else if (lvl >= grade + 3) {
					mountPoints = JsonUtil.getMiniObject(MountEvolutionConfig.getConfig(), usData.mountsData.srcCid + ".mountPoint7") as List<object>;
					ShowMountPoint(true);
					EnableAnimator(true);
				} else {
					mountPoints = null;
					ShowMountPoint(false);
					EnableAnimator(false);
				}
				if (MountEvolutionConfig.isIllusionMount(usData.mountsData.srcCid)) {
				    mountPoints = JsonUtil.getMiniObject(MountEvolutionConfig.getConfig(), usData.mountsData.srcCid + ".mountPoint") as List<object>;
				}
				if (mountPoints != null) {
					List<object> nums;
					int maxLength = mountPoints.Count;
					for (int i = 0; i < maxLength; i++) {
						nums = mountPoints[i] as List<object>;
						// Each entry is [bone, effectName]; empty names are skipped.
						string effectName = nums[1].ToString();
						if (effectName != "") {
							Dictionary<string, string> parameters = new Dictionary<string, string>();
							parameters["effectName"] = string.Format("{0}", effectName);
							parameters["effectPoint"] = nums[0].ToString();
							string effectUrl = UrlManager.ModelPath(string.Format("{0}", effectName), "mounts/effects");
							mountUnloadList.Add(effectUrl);
							LoadManager.getInstance().LoadSceneUnity3d(effectUrl, loadMountEffect, parameters);
						}
					}
				}
			}
		}

		/// <summary>
		/// Creates a UIEffect at "root_renwu/&lt;bone&gt;" for each [bone, effect] entry and keeps
		/// it in effect. It stops at the first missing bone and logs the effect name.
		/// </summary>
		private void loadIllusionMountEffect() {
			List<object> mountPoints = JsonUtil.getMiniObject(MountEvolutionConfig.getConfig(), usData.mountsData.srcCid + ".mountPoint") as List<object>;
			for (int i = 0; i < mountPoints.Count; i++) {
				List<object> nums = mountPoints[i] as List<object>;
				string point = nums[0].ToString();
				string effectUrl = UrlManager.ModelPath(nums[1].ToString(), "mounts/effects");
				Transform mp = mount.transform.Find("root_renwu/" + point);
				if (mp == null) {
					DebugManager.LogError(nums[1] + " effect point is not found");
					return;
				}
				UIEffect mountEffect = UICreate.createEffect(mp.gameObject, effectUrl, 0, 0, 0);
				mountEffect.transform.localEulerAngles = Vector3.zero;
				this.effect.Add(mountEffect.gameObject);
			}
		}

		/// <summary>
		/// Shows or hides each [pos, name] node listed under "&lt;srcCid&gt;.point"; nodes that
		/// cannot be found are ignored.
		/// </summary>
		private void ShowMountPoint(bool isShow)
		{
			if(JsonUtil.getMiniObject(MountEvolutionConfig.getConfig(), usData.mountsData.srcCid + ".point") != null)
			{
				List<object> points = JsonUtil.getMiniObject(MountEvolutionConfig.getConfig(), usData.mountsData.srcCid + ".point") as List<object>;
				for (int i = 0; i < points.Count; i++)
				{
					List<object> arr = points[i] as List<object>;
					ShowPoint((string)arr[0], (string)arr[1], isShow);
				}
			}
		}
	
		private void ShowPoint(string pos, string name, bool isShow)
		{
			Transform temp;
			if (pos == "") {
				temp = mount.transform.FindChild(name);
			} else {
				temp = mount.transform.FindChild(name);
			}
			if (temp != null) temp.gameObject.SetActive(isShow);
		}
		
		/// <summary>
		/// Enables or disables the Animator on each node listed under "&lt;srcCid&gt;.animator".
		/// </summary>
		private void EnableAnimator(bool isEnabled)
		{
			if(JsonUtil.getMiniObject(MountEvolutionConfig.getConfig(), usData.mountsData.srcCid + ".animator") != null)
			{
				List<object> points = JsonUtil.getMiniObject(MountEvolutionConfig.getConfig(), usData.mountsData.srcCid + ".animator") as List<object>;
				for (int i = 0; i < points.Count; i++)
				{
					List<object> arr = points[i] as List<object>;
					EnableAnima((string)arr[0], (string)arr[1], isEnabled);
				}
			}
		}
		
		/// <summary>
		/// A found node must have an Animator component.
		/// </summary>
		private void EnableAnima(string point,string name,bool isEnabled)
		{
			Transform temp;
			if (point == "") {
				temp = mount.transform.FindChild(name);
			} else {
				temp = mount.transform.FindChild(name);
			}
			if (temp != null) temp.gameObject.GetComponent<Animator>().enabled = isEnabled;
		}

		/// <summary>
		/// 骑乘出错，重置为默认坐骑
		/// </summary>
		/// <param name="request"></param>
		private void loadMountError(LoadRequest request) {
			usData.mountsData.useDefault = true;
			Hashtable hash = new Hashtable();
			hash.Add("src", usData.mountsData.srcCid);
			LoadManager.getInstance().LoadSceneUnity3d(
				UrlManager.ModelPath(usData.mountsData.srcCid, "mounts"),
				loadMountsComplete, 
				hash
			);
		}

		/// <summary>
		/// 载入坐骑资源并装载坐骑
		/// </summary>
		/// <param name="param"></param>
		public virtual void loadMountsComplete(LoadParam param) {
			if (mount != null)
				Destroy(mount);
			if (!isMount || usData.mountsData == null || root == null) return;
			Hashtable hab = (Hashtable)param.customParam;
			string src = (string)hab["src"];
			mount = Instantiate(param.assetbundle.Load(src, typeof(GameObject))) as GameObject;
			mount.name = src.ToString();
			mount.transform.parent = root.transform;
			mount.transform.localPosition = Vector3.zero;
			mount.transform.localEulerAngles = Vector3.zero;
			EffectUitl.resetShader(mount.transform);
			if (usData.mountsData.srcCid == "600000009") {
				_avatar.transform.parent = mount.transform.FindChild("root_renwu/mount_point001");
				_avatar.transform.localEulerAngles = new Vector3(0, 0, 90);
				_avatar.transform.localPosition = Vector3.zero;
			} else {
				_avatar.transform.parent = mount.transform.FindChild("root_renwu/mount_point001");
				_avatar.transform.localEulerAngles = new Vector3(0, 0, 90);
				_avatar.transform.localPosition =  Vector3.zero;
			}
            shadow.transform.parent = mount.transform.Find("root_renwu");
            shadow.transform.localPosition = Vector3.zero;
			if (usData.mountsData != null && usData.mountsData.srcCid == "600000019")
				shadow.transform.localPosition = new Vector3(321f, 0f, 0f);
            shadow.transform.localEulerAngles = new Vector3(-90, 0, 0);
			shadow.transform.localScale = Vector3.one;
			isPlayerInitComplete = true;
			loadMountsEffect(usData.mountsData.lvl);

			animationControl.SetMount(mount);
			// Pose on the mount: 600000015 uses action 11, ids in otherAnimationList use their
			// configured action, and the rest replay the current action on layer 2.
			if (usData.mountsData.srcCid == "600000015")
				animationControl.GetPlayerAnimator().SetInteger("action", 11);
			else if (otherAnimationList.Contains(long.Parse(usData.mountsData.srcCid)))
				animationControl.GetPlayerAnimator().SetInteger("action", JsonUtil.getInt(MountEvolutionConfig.getConfig(), usData.mountsData.srcCid + ".animationAction"));
			else
				forceUpdate(actionState, 2, true);
			animationControl.GetMountAnimator().SetInteger("action", actionState);
			_speed.updateSpeed();
			initMountsCollider();
			setRingPos();
			Vector2 cell = MapUtil.getCellPoint(currentPoint.x, currentPoint.y);
			int pv = MapUtil.getPointValue((int)cell.x, (int)cell.y);
			if (_avatar != null) {
				setAlpha(pv == 6 || pv == 3);
			}
            if (isMount) weaponOnBack();
			if (_avatar.transform.Find("root/root_zhixing/name") != null)
				myTr = _avatar.transform.Find("root/root_zhixing/name").gameObject.transform;
			SetLabelPosIsMouter();
			if (usData.mountsData.srcCid == "600000010") {
				EnableAnima("","zuoqi_100",true);
			}
			if (usData.mountsData.srcCid == "600001001") {
				EnableAnima("","zuoqi_110",true);
			}
			if (usData.mountsData.srcCid == "600000019" && wingObj != null)
				wingObj.transform.localPosition = new Vector3(20000f, 0, 0);
			//桑马的碰撞体
			if (usData.mountsData.srcCid == "600000019" && data.kind == AnKind.USER) {
				root.GetComponent<BoxCollider>().center = new Vector3(0f, 70f, -320f);
				root.GetComponent<BoxCollider>().size = new Vector3(100f, 100f, 200f);
			} else if (data.kind == AnKind.USER) {
				root.GetComponent<BoxCollider>().center = ThingUtil.getBodilyCenter(data.srcCid) * 100;
				root.GetComponent<BoxCollider>().size = ThingUtil.getBodilySize(data.srcCid) * 100;
			}
			// The standing footprint is re-placed for the mount offset.
			setSpoor0();
		}

		/// <summary>
		/// On a mount, weapon_103112003 and weapon2 play action 2000. weapon2 must exist when the
		/// main weapon has that name.
		/// </summary>
		public void SetWeaponIfOnMount() {
			if (isMount && usData.mountsData != null && weapon != null) {
				if (weapon.name == "weapon_103112003") {
					Animator animator = weapon.GetComponent<Animator>();
					if (animator != null) animator.SetInteger("action", 2000);
					animator = weapon2.GetComponent<Animator>();
					if (animator != null) animator.SetInteger("action", 2000);
				}
			}
		}
		
		/// <summary>
		/// The talisman keeps its configured position, with x + 60 while riding. Riding puts the
		/// name bone at world Y from "&lt;srcCid&gt;._avatar", or -250 when that is 0; on foot the
		/// local position and rotation saved in initTitle are restored.
		/// </summary>
		private void SetLabelPosIsMouter() {
            if (talismanObj != null) {
                List<object> xyz = JsonUtil.getMiniObject(TalismanData.getConfig(), usData.talismanId + ".sceneLocation." + usData.talismanGrade) as List<object>;
                if (isMount)
                    talismanObj.transform.localPosition = new Vector3(JsonUtil.getInt(xyz, "0") + 60, JsonUtil.getInt(xyz, "1"), JsonUtil.getInt(xyz, "2")); // Z轴的位置始终不变！
                else
                    talismanObj.transform.localPosition = new Vector3(JsonUtil.getInt(xyz, "0"), JsonUtil.getInt(xyz, "1"), JsonUtil.getInt(xyz, "2"));
            }
            if (_avatar.transform.Find("root/root_zhixing/name") == null) return;
            if (isMount) {
                if (myTr != null) {
                    float labelPosY = 0;
                    labelPosY = JsonUtil.getInt(MountEvolutionConfig.getConfig(), usData.mountsData.srcCid + "._avatar");
                    if (usData.mountsData != null && labelPosY != 0) {
                        _avatar.transform.Find("root/root_zhixing/name").gameObject.transform.position = new Vector3(myTr.position.x, labelPosY, myTr.position.z);
                    } else {
                        _avatar.transform.Find("root/root_zhixing/name").gameObject.transform.position = new Vector3(myTr.position.x, -250f, myTr.position.z);
                    }
                }
            } else {
                if (myTr != null) {
                    _avatar.transform.Find("root/root_zhixing/name").gameObject.transform.localPosition = myPos;
                    _avatar.transform.Find("root/root_zhixing/name").gameObject.transform.localEulerAngles = myRot;
                }
            }
		}
		private Transform _shadow;
		/// <summary>
		/// For mounts 600000009 and 600000010, moves the mount's name node under the avatar's
		/// root_zhixing.
		/// </summary>
		private void ChangeLabelParent(){
			if (usData.mountsData != null && 
			    (usData.mountsData.srcCid == "600000009" || usData.mountsData.srcCid == "600000010")) {
				if (mount == null || mount.gameObject.transform.FindChild("root_renwu/name") == null) return;
				if (mount != null)
					mount.gameObject.transform.FindChild("root_renwu/name").gameObject.transform.parent = _avatar.transform.Find("root/root_zhixing");
			}
		}

		/// <summary>
		/// 加载坐骑特效并装载
		/// </summary>
		/// <param name="param"></param>
		public void loadMountEffect(LoadParam param) {
			if (mount == null) return;
			Dictionary<string, string> parameters = param.customParam as Dictionary<string, string>;
			string effectPoint = parameters["effectPoint"];
			string effectName = parameters["effectName"];
			Transform point;
			if (effectPoint == "") {
				point = mount.transform;
			} else if (effectPoint == "rootLayer") {
				point = mount.transform.Find("root_renwu/");
			} else {
				point = mount.transform.Find("root_renwu/" + effectPoint);
			}
			if (point == null) {
				UnityEngine.Debug.Log("找到不坐骑特效挂点：" + effectPoint);
			} else {
				if (_avatar != null) {
					GameObject effectObj = Instantiate(param.assetbundle.Load(effectName, typeof(GameObject))) as GameObject;
					effectObj.name = effectName;
					effectObj.transform.parent = point;
					effectObj.transform.localScale = Vector3.one;
					effectObj.transform.localPosition = Vector3.zero;
					effectObj.transform.localRotation = new Quaternion(0, 0, 0, 0);
					effect.Add(effectObj);
					EffectUitl.resetShader(effectObj.transform);
				}
				// At zero priority, newly added effects are hidden with the rest of the mount.
				if (performancePriority == SettingControl.ZERO_PRIORITY)
					SetRender(mount.transform, false);
				LoadManager.getInstance().removeResource(UrlManager.ModelPath(string.Format("{0}", effectName), "mounts/effects"));
			}
		}
		
		/// <summary>
		/// Adds a BoxCollider to the new mount, sized from the mount's config. At zero priority the
		/// mount is hidden and the collider disabled.
		/// </summary>
		protected virtual void initMountsCollider() {
			if (mount == null) return;
			mountsCollider = mount.AddComponent<BoxCollider>();
			mountsCollider.center = ThingUtil.getBodilyCenter(usData.mountsData.srcCid);
			mountsCollider.size = ThingUtil.getBodilySize(usData.mountsData.srcCid);
			if (performancePriority == SettingControl.ZERO_PRIORITY) {
				SetRender(mount.transform, false);
				if (mountsCollider != null) mountsCollider.enabled = false;
			}
		}
		
		/// <summary>
        /// 下马
        /// </summary>
		public  void jumpDownMounts() {
			if (usData != null && usData.mountsData != null) {
				usData.mountsData = null;
			}			
            isMount = false;
			if (mount == null) return;
			_avatar.transform.parent = root.transform;
			_avatar.transform.localEulerAngles = Vector3.zero;
			_avatar.transform.localPosition =  Vector3.zero;
            shadow.transform.parent = _avatar.transform.Find("root/shadow");
            shadow.transform.localEulerAngles = Vector3.zero;
            shadow.transform.localPosition = Vector3.zero;
			clearMountEffect();
            Destroy(mount);
            mount = null;

			if (actionState != 1) actionState = 0;
			animationControl.SetMount(null);
			animationControl.SetAction(actionState, 1, false);
			
            setRingPos();
            _speed.updateSpeed();
            if (wingObj != null) setWingPos();

			if (data != null && data.kind == AnKind.USER) {
				root.GetComponent<BoxCollider>().center = ThingUtil.getBodilyCenter(data.srcCid) * 100;
				root.GetComponent<BoxCollider>().size = ThingUtil.getBodilySize(data.srcCid) * 100;
			}
			SetLabelPosIsMouter();
			EquipVO weaponVo = null;
			if (usData.fashionList.ContainsKey(ToolUtil.PART_WEAPON)) {
				weaponVo = usData.fashionList[ToolUtil.PART_WEAPON];
				if (weaponVo == null) {
					return;
				}
			} else if (usData.equipList.ContainsKey(ToolUtil.PART_WEAPON)) {
				weaponVo = usData.equipList[ToolUtil.PART_WEAPON];
				if (weaponVo == null) {
					return;
				}
			}
			// Career 3 second weapons go back on the left-hand bones. weapon_103112006_b uses the
			// angled pose (-60, -6.5, 175) for both pieces.
			if (usData.career == 3 && weapon2 != null) {
				switch (weaponVo.srcCid) 
				{
				case "weapon_103112006_b":
					_weapon_hand_p = _avatar.transform.Find(_weapon_hand_path[3]);
					weapon2.transform.parent = _weapon_hand_p;
					weapon2.transform.localScale = Vector3.one;
					weapon2.transform.localPosition = Vector3.zero;
					weapon2.transform.localEulerAngles = new Vector3(-60, -6.5f, 175);
					EffectUitl.resetShader(weapon2.transform);

					_weapon_hand_p = _avatar.transform.Find(_weapon_hand_path[2]);
					weapon2_2.transform.parent = _weapon_hand_p;
					weapon2_2.transform.localScale = Vector3.one;
					weapon2_2.transform.localPosition = Vector3.zero;
					weapon2_2.transform.localEulerAngles = new Vector3(-60, -6.5f, 175);
					EffectUitl.resetShader(weapon2_2.transform);
					break;
				default:
					weapon2.name = weaponVo.srcCid;
					_weapon_hand_p = _avatar.transform.Find(_weapon_hand_path[3]);
					weapon2.transform.parent = _weapon_hand_p;
					weapon2.transform.localScale = Vector3.one;
					weapon2.transform.localPosition = Vector3.zero;
					weapon2.transform.localEulerAngles = Vector3.zero;
					EffectUitl.resetShader(weapon.transform);
					break;
				}
			}
			if (weapon == null) return;
			switch (weaponVo.srcCid){
			case "weapon_20007_a":
				weapon.transform.localEulerAngles = new Vector3(90f, 0, 0);
				break;
			case "weapon_103112003":
				if (usData.fashionList.ContainsKey(ToolUtil.PART_CLOTH) && (usData.fashionList[ToolUtil.PART_CLOTH].srcCid == "103022004")) {
                    weapon.transform.localPosition = Vector3.zero;
                    weapon.transform.localEulerAngles = new Vector3(-16f, 170f, -10f);
				} else {
					weapon.transform.localPosition = new Vector3(-13f, 4f, 4f);
					weapon.transform.localEulerAngles = new Vector3(51f, -59, -34f);
				}
				break;
			case "weapon_103112006_b":
				weapon2.transform.localEulerAngles = new Vector3(-60, -6.5f, 175);
				weapon2_2.transform.localEulerAngles = new Vector3(-60, -6.5f, 175);
				break;
			case "weapon_103112007_b":
				weapon.transform.localEulerAngles = Vector3.zero;
				weapon2.transform.localEulerAngles = new Vector3(15f, 180f, 180f);
				break;
			default:
				weapon.transform.localEulerAngles = Vector3.zero;
				break;
			}
			setSpoor0();
		}
		
		/// <summary>
		/// Puts the weapons in the hands for fighting. Career 3 adds weapon2 on the left hand, with
		/// fixed poses for weapon_103112003 (which also resets both animators to action 0) and
		/// weapon_103112017_b.
		/// </summary>
		private void weaponOnhand() {
			if (weapon != null) {
                _weapon_hand_p = _avatar.transform.Find(_weapon_hand_path[usData.career - 1]);
                weapon.transform.parent = _weapon_hand_p;
				weapon.transform.localScale = Vector3.one;
				weapon.transform.localPosition = Vector3.zero;
				weapon.transform.localEulerAngles = Vector3.zero;

				if (usData.career == 3 && weapon2 != null) {
					_weapon_hand_p = _avatar.transform.Find(_weapon_hand_path[3]);
					weapon2.transform.parent = _weapon_hand_p;
					weapon2.transform.localScale = Vector3.one;
					weapon2.transform.localPosition = Vector3.zero;
					weapon2.transform.localEulerAngles = Vector3.zero;
					if(weapon2.name == "weapon_103112003"){
						weapon.transform.localPosition = new Vector3(-13f, 4f, 4f);
						weapon.transform.localEulerAngles = new Vector3(51f, -59, -34f);
						
						Animator animator = weapon.GetComponent<Animator>();
						if (animator != null) animator.SetInteger("action", 0);
						animator = weapon2.GetComponent<Animator>();
						if (animator != null) animator.SetInteger("action", 0);
					}
					if(weapon2.name == "weapon_103112017_b"){
						weapon.transform.localPosition = new Vector3(0f, 0f, 0f);
						weapon.transform.localEulerAngles = new Vector3(30f, 20f, 40f);
						weapon2.transform.localPosition = new Vector3(0f, 6f, 0f);
						weapon2.transform.localEulerAngles = new Vector3(-25, 20, 140);
					}
				}
			}
		}

		/// <summary>
		/// Puts the weapons on the back bones. Only the first matching case applies: the UI model
		/// 103021001, weapon_103112006_b, any career 3 weapon2 (flipped 180 on Y and Z),
		/// weapon_103112003 with action 2000, or weapon_103111009_b.
		/// </summary>
		private void weaponOnBack() {
			if (_avatar != null && weapon != null) {
				_weapon_hand_p = _avatar.transform.Find(_weapon_hand_path_when_rideon[usData.career - 1]);
				weapon.transform.parent = _weapon_hand_p;
				weapon.transform.localScale = Vector3.one;
				weapon.transform.localPosition = Vector3.zero;
				weapon.transform.localEulerAngles = Vector3.zero;
				if (usData.IsUI && model_src == "103021001") {
					weapon.transform.localPosition = new Vector3(-13f, -45f, 0);
					weapon.transform.Rotate(new Vector3(0, 0, -35));
					if (weapon.name == "weapon_103111009_b") weapon.transform.localPosition = new Vector3(-40, -21, 5);
				} else if (weapon.name == "weapon_103112006_b") {
					weapon2.transform.localEulerAngles = new Vector3(-60, -6.5f, 175);
					weapon2_2.transform.localEulerAngles = new Vector3(-60, -6.5f, 175);
				} else if (usData.career == 3 && weapon2 != null) {
					_weapon_hand_p = _avatar.transform.Find(_weapon_hand_path_when_rideon[3]);
					weapon2.transform.parent = _weapon_hand_p;
					weapon2.transform.localScale = Vector3.one;
					weapon2.transform.localPosition = Vector3.zero;
					weapon2.transform.localEulerAngles = Vector3.zero;
					weapon2.transform.Rotate(new Vector3(0, -180, -180));
					if (weapon2.name == "weapon_103112017_b") {
						weapon.transform.localPosition = new Vector3(-29, -2, -10);
						weapon.transform.localEulerAngles = new Vector3(-30, 0, 150);
						weapon2.transform.localPosition = new Vector3(-27, 7, -5);
						weapon2.transform.localEulerAngles = new Vector3(35, 0, 15);
					}
				} else if (weapon.name == "weapon_103112003") {
						weapon.transform.localPosition = new Vector3(-24f, 6f, 2f);
						weapon.transform.localEulerAngles = new Vector3(-9, 16, 0);
						weapon2.transform.localPosition = new Vector3(-24f, 6, 2f);
						weapon2.transform.localEulerAngles = new Vector3(-17, 14f, -42);
						Animator animator = weapon.GetComponent<Animator>();
						if (animator != null) animator.SetInteger("action", 2000);
						animator = weapon2.GetComponent<Animator>();
						if (animator != null) animator.SetInteger("action", 2000);
				} else if (weapon.name == "weapon_103111009_b") {
					weapon.transform.localPosition = new Vector3(0f, 0f, -15);
				}
			}
		}
	
		
		/// <summary>
		/// Riding flag that the mount, footprint, ring and animation code read.
		/// </summary>
		public bool isMount
		{
			set{
				_isMount = value;
			}
			
			get{ 
				return _isMount;
			}
		}

        // 阵营，vip图标，工会，状态，称号名字坐标调整
        public override void initTitle() {
            base.initTitle();
            factionName = UICreate.createLabel(titleText.gameObject, "", 0, 0, 100, 30, 20);
            factionName.pivot = UIWidget.Pivot.Center;
            factionName.name = "factionName";
            factionName.transform.localPosition = new Vector3(0, 25, 0);
            myPos = titleText.transform.parent.transform.localPosition;
            myRot = titleText.transform.parent.transform.localEulerAngles;
        }

        private Vector3 myPos;
        private Transform myTr;
        private Vector3 myRot;

        /// <summary>
        /// The name width may change, so the VIP and faction icons are placed again from the new
        /// width. A faction name is shown in NGUI green markup.
        /// </summary>
        public override void updateDisplayName(string value)
        {
			base.updateDisplayName(value);
			if(vipMark!=null)
				vipMark.transform.localPosition = new Vector3(-titleText.width / 2 - 18, 0, 0);
			if (factionImage != null && factionImage.gameObject.activeSelf) factionImage.transform.localPosition = new Vector3(-titleText.width / 2 - 50, 0, 0);
			if (usData != null && usData.factionVo != null && usData.factionVo.index != 0 && factionName != null)
				factionName.text = "[00FF00]<" + usData.factionVo.name + ">[-]";
        }

        /// <summary>
        /// 播放行走动作
        /// </summary>
        public override void moveAction()
        {
            setSpoorState(true);
            if (actionState != 1)
            {
				if (_isXuanZhuan) {
					return;
				}
                if (usData.fight_state > 0) forceUpdate(1, 4, false);
                else if (usData.mountsData != null && usData.mountsData.srcCid == "600000013") forceUpdate(14, 1, false);
                else if (usData.mountsData != null && usData.mountsData.srcCid == "600000015") forceUpdate(12, 1, false);
                else if (usData.mountsData != null && usData.mountsData.srcCid == "600000019") forceUpdate(15, 1, false);
                else if (usData.mountsData != null && otherAnimationList.Contains(long.Parse(usData.mountsData.srcCid)))
                    animationControl.GetPlayerAnimator().SetInteger("action", JsonUtil.getInt(MountEvolutionConfig.getConfig(), usData.mountsData.srcCid + ".animationAction"));
                else forceUpdate(1, 1, false);
            }
        }

        /// <summary>
        /// After turning, the title, faction icon and label, talisman and soul weapon wrapper are
        /// reset to fixed rotations so they keep facing the camera.
        /// </summary>
        public override int direction
        {
            set
            {
                base.direction = value;
                if (LabelImage != null) {
                    LabelImage.transform.rotation = Direction2D.TITLE_RATATION;
                }
				if (talismanObj != null) talismanObj.transform.rotation = Direction2D.BACK;
				if (factionImage != null) {
					factionImage.transform.rotation = Direction2D.BACK;
				}
				if (factionLabel != null) {
					factionLabel.transform.rotation = Direction2D.BACK;
				}
                if (titleText != null) titleText.transform.rotation = Direction2D.TITLE_RATATION;
                if (soulWeapon != null) soulWeapon.transform.rotation = Direction2D.BACK;
            }
            get
            {
                return base.direction;
            }
        }
		
		/// <summary>
		/// Type 5 stores the skill's attack distance in PlayerData; type 4 with value 1 marks
		/// fighting and hides weapon2 of weapon_103112006_b.
		/// </summary>
		public override void fightUpdate(ProtoFightInfo info) {
			base.fightUpdate(info);
			int val = info.value;
			switch(info.type) {
				case 5:
					PlayerData.getInstance().skill_attack_dis[info.skill_id] = val;
					break;
				case 4:
					bool isFighting = val == 1;
					setWeaponVisible(isFighting);
					break;
			}
		}

		private void setWeaponVisible(bool isFighting) {
			if (weapon == null || weapon.name != "weapon_103112006_b") return;
			weapon2.SetActive(!isFighting);
		}

		public override void setTitlePoint(int px, int py) {
			base.setTitlePoint(px, py);
		}

		#region 设置为选中状态
        /// <summary>
        /// 设置为选中状态
        /// </summary>
		public override bool selected {
			get{
				return base.selected;
			}
			set{
				//角斗场 玩家头上的系统标识没有下标
				if(30001 == usData.sceneId)
				{					
					if(usData.titleList.ContainsKey(ToolUtil.PART_TITLE) && PlayerData.getInstance().data.titleList.ContainsKey(ToolUtil.PART_TITLE))
					{
						TitleVo stvo = usData.titleList[ToolUtil.PART_TITLE];
						if(stvo.id == 1000060 && PlayerData.getInstance().data.titleList[ToolUtil.PART_TITLE].id == 1000060)return ;
						if(stvo.id == 1000059 && PlayerData.getInstance().data.titleList[ToolUtil.PART_TITLE].id == 1000059)return ;
					}
				}
				//帝具争锋 右击玩家
				if(30501 == usData.sceneId || 30502 == usData.sceneId)
				{
					if(PlayerData.getInstance().data.factionVo.index == usData.factionVo.index)return ;
				}
				base.selected = value;
			}
		}
		#endregion

		/// <summary>
		/// 执行死亡表现
		/// </summary>
		protected override void dead() {
			if (isDead) {
				return;
			}
			ControlAnimator(true, this);
			TeachControl.Instance.RemoveEffect(anData.roleId);
			if (data.roleId == FightConfig.selectedId) {
				FightConfig.selectedId = 0;
                AppFacade.getInstance().SendNotification("hideNpcHead");
			}
			if (attackEffect != null) {
				attackEffect.disposeObject();
				attackEffect = null;
			}
			isDead = true;
			stopWalking();
			if(data.roleId == PlayerData.getInstance().data.roleId) //死亡 则结束技能的准备
			{
				SkillPrepare.getInstance().stop(false,false);
			}			
			for (int i = 0; i < _followers.Count; i++) {
				IFollower follower = _followers[i] as IFollower;
				follower.onTargetDead(this);
			}
			_followers.Clear();
			if (boxCollider) {
				boxCollider.enabled = false;
			}
			forceUpdate(4, 1, false);
			EffectManager.getInstance().hideDeadBuff(data.roleId);
		}

		/// <summary>
		/// 清除魔兽图标计时器
		/// </summary>
		public void modelRemoveAllTimeFrame()
		{
			FrameTimerManager.getInstance("default").remove(frameScript);
		}

		/// <summary>
		/// Resumes the collecting action (7), and re-binds the pet if it still exists; otherwise
		/// petId is cleared.
		/// </summary>
		protected override void onEnterView() {
			base.onEnterView();
			if(usData.isCollecting && _animationControl != null) _animationControl.SetAction(7, 1, false);
			if (usData.petId > 0) {
				Pet pet = ThingUtil.getThingById(usData.petId) as Pet;
				if (pet != null) {
					CallOutPet(pet);
				} else {
					usData.petId = 0;
				}
			}
		}

		/// <summary>
		/// 按优先级来展示
		/// </summary>
		/// <param name="visible"></param>
		public override void setPerformanceVisible(int visible) {
			if (performancePriority == visible && performancePriority != SettingControl.ZERO_PRIORITY && boxCollider != null && boxCollider.enabled) {
				return;
			}
			base.setPerformanceVisible(visible);
            if (visible != SettingControl.ZERO_PRIORITY) {
                if (weapon != null && weapon.name.IndexOf("weapon_103112006") < 0) {
                    weapon.SetActive(true);
                }
                if (weapon2 != null && weapon.name.IndexOf("weapon_103112006") < 0) { //只有弹弓猎人有weapon2武器
                    weapon2.SetActive(true);
                }
                if (mount != null) {
                    SetRender(mount.transform, true);
                    if (mountsCollider != null) mountsCollider.enabled = true;
                }
                if (boxCollider != null) {
                    boxCollider.enabled = true;
                }
                if (!SettingData.getInstance().VoData.isShieldWing) {
                    shieldWing(true);
                } else {
                    shieldWing(false);
                }
				if (!SettingData.getInstance().VoData.isShieldRoleTitle) {
					shieldRoleTitle(true);
				} else {
					shieldRoleTitle(false);
				}
                if (!SettingData.getInstance().VoData.isShieldTalisman) {
                    shieldTalisman(true);
                } else {
                    shieldTalisman(false);
                }
				if (!SettingData.getInstance().VoData.isShieldIntensifyRing) {
					shieldIntensifyRing(true);
				} else {
					shieldIntensifyRing(false);
				}
                if (!SettingData.getInstance().VoData.isShieldMasterpiece) {
					shieldMasterpiece(true);
				} else {
					shieldMasterpiece(false);
				}
                if (!SettingData.getInstance().VoData.isShieldPiFeng) {
					shieldPiFeng(true);
				} else {
					shieldPiFeng(false);
				}
                if (!SettingData.getInstance().VoData.isShieldSoulWeapon) {
					shieldSoulWeapon(true);
				} else {
					shieldSoulWeapon(false);
				}
                if (!SettingData.getInstance().VoData.isShieldSpoor) {
					shieldSpoor(true);
				} else {
					shieldSpoor(false);
				}
                if (isMount) forceUpdate(actionState, 2, true);
                else forceUpdate(actionState, 1, true);
			} else {
				shieldWing(false);
				shieldTalisman(false);
				shieldIntensifyRing(false);
				shieldMasterpiece(false);
				shieldSoulWeapon(false);
				shieldSpoor(false);
				if (weapon != null) {
                    weapon.SetActive(false);
                }
                if (weapon2 != null) {
                    weapon2.SetActive(false);
                }
                if (mount != null) {
                    SetRender(mount.transform, false);
                    if (mountsCollider != null) mountsCollider.enabled = false;
                }
                if (boxCollider != null) {
                    boxCollider.enabled = false;
                }
            }
        }

        /// <summary>
        /// These shield methods do nothing on UI models, and change an object's active state only
        /// when it differs.
        /// </summary>
        public override void shieldWing(bool isVisible) {
			if (usData.IsUI) return;
            if (wingObj != null && wingObj.gameObject.activeSelf != isVisible) {
                wingObj.SetActive(isVisible);
            }
            if (wing05_Effect != null && wing05_Effect.gameObject.activeSelf != isVisible) {
                wing05_Effect.SetActive(isVisible);
            }
        }

        public override void shieldMonsterName(bool isVisible) {
        }

        /// <summary>
        /// The title image is left unchanged during faction express.
        /// </summary>
        public override void shieldRoleTitle(bool isVisible) {
			if(usData.IsUI) return;
			if(LabelImage != null && LabelImage.gameObject.activeSelf != isVisible && !FuBenUtil.isInFactionExpress()) {
				LabelImage.gameObject.SetActive(isVisible);
			}
        }

        public override void shieldTalisman(bool isVisible) {
			if (usData.IsUI) return;
            if (talismanObj != null && talismanObj.gameObject.activeSelf != isVisible) {
                talismanObj.SetActive(isVisible);
            }
            if (talismanEffect != null && talismanEffect.gameObject.activeSelf != isVisible) {
                talismanEffect.SetActive(isVisible);
            }
        }

        public override void shieldIntensifyRing(bool isVisible) {
			if (usData.IsUI) return;
            if (intensifyRing != null && intensifyRing.gameObject.activeSelf != isVisible) {
                intensifyRing.gameObject.SetActive(isVisible);
            }
        }

        public override void shieldMasterpiece(bool isVisible) {
			if (usData.IsUI) return;
            if (masterpiece != null && masterpiece.gameObject.activeSelf != isVisible) {
                masterpiece.SetActive(isVisible);
            }
            if (masterpieceEffect != null && masterpieceEffect.gameObject.activeSelf != isVisible) {
                masterpieceEffect.SetActive(isVisible);
            }
        }

        public override void shieldPiFeng(bool isVisible) {
			if (usData.IsUI) return;
            if (piFeng != null && piFeng.gameObject.activeSelf != isVisible) {
                piFeng.SetActive(isVisible);
            }
            if (piFengEffect != null && piFengEffect.gameObject.activeSelf != isVisible) {
                piFengEffect.SetActive(isVisible);
            }
        }

        /// <summary>
        /// Showing the soul weapon restarts its Animator on action 2.
        /// </summary>
        public override void shieldSoulWeapon(bool isVisible) {
			if (usData.IsUI) return;
            if (soulWeapon != null && soulWeapon.gameObject.activeSelf != isVisible) {
                soulWeapon.SetActive(isVisible);
                if (isVisible) {
                    Animator animator = soulWeaponObj.GetComponent<Animator>();
                    animator.SetInteger("action", 2);
                }
            }
        }

        /// <summary>
        /// Hiding turns off every footprint. Showing brings the standing print back only when not
        /// moving, and the pooled prints only while moving.
        /// </summary>
        public override void shieldSpoor(bool isVisible) {
			if (usData.IsUI) return;
            if (!isVisible) {
                if (spoor0 != null && spoor0.gameObject.activeSelf != isVisible) {
                    spoor0.SetActive(isVisible);
                }
                if (spoorList.Count > 0) {
                    for (int i = 0; i < spoorList.Count; i++) {
                        if (spoorList[i] != null && spoorList[i].gameObject.activeSelf != isVisible) spoorList[i].SetActive(isVisible);
                    }
                }
            } else {
                if (spoor0 != null && spoor0.gameObject.activeSelf != isVisible) {
                    spoor0.SetActive(!isMoving);
                }
                if (spoorList.Count > 0) {
                    for (int i = 0; i < spoorList.Count; i++) {
                        if (spoorList[i] != null && spoorList[i].gameObject.activeSelf != isVisible) spoorList[i].SetActive(isMoving);
                    }
                }
            }
        }


		/// <summary>
		/// 执行清理
		/// </summary>
		public override void dispose() {
			if (data.roleId == FightConfig.lastAttackerId) FightConfig.lastAttackerId = 0;
			base.dispose();
			clearMountEffect();
			mountUnloadList = null;
			clearWeaponEffect();
			weaponEffectUnloadList = null;
            FrameTimerManager.getInstance("default").remove(repeatSpoor);
            returnSpoor(usData.spoorId);
		}

		/// <summary>
		/// 开始攻击
		/// </summary>
		/// <param name="vo">攻击者信息</param>
		public override void attack(AttackVO vo) {
			anData.attacking = vo;
			if (_animationControl.IsRideOnMount()) jumpDownMounts();//如果坐骑上
			if (vo.skillId != 411110002) {
				stopWalking();
			}
			if (CanAttack()) {
				base.attack(vo);
			}
			FightControl.can_send_attack = true;
			if (vo.skillId == 411110002 && vo.attackPlayer.performancePriority != SettingControl.ZERO_PRIORITY
			    && vo.attackPlayer is UserPlayer && GlobalVar.fps >= GlobalVar.LESS_FPS) {
				OnAttack();
			}
		}

		/// <summary>
		/// 停止移动
		/// </summary>
		public override void stopMove() {
			_isMove = false;
			stopWalking();
			setSpoorState(false);
			if ((animationControl == null) || _isXuanZhuan) return;
			if (piFeng != null) {
				Animator animator = piFeng.GetComponent<Animator>();
				animator.SetInteger("action", 0);
			}
			if (isSwim) { // 正在游泳且位移停止了
				if (self.transform.Find("waterFace_move") != null) Destroy(self.transform.Find("waterFace_move").gameObject);
				if (self.transform.Find("waterFace_wait") == null) {
					UIEffect waterWait = UICreate.createEffect(self, UrlManager.ModelPath("waterFace_wait", "effects"), 0, 0, 0);
					waterWait.name = "waterFace_wait";
					waterWait.transform.localRotation = new Quaternion(0, 0, 0, 0);
				}
			} else {
				if (self.transform.Find("waterFace_wait") != null) Destroy(self.transform.Find("waterFace_wait").gameObject);
				if (self.transform.Find("waterFace_move") != null) Destroy(self.transform.Find("waterFace_move").gameObject);
			}
			if (!isDead && !IsAttacking() && (data.kind == AnKind.USER || (data.kind != AnKind.USER && !Joystick.isLocation))) {
				if (isSwim) forceUpdate(0, 3, false);
				else if (isMount) {
					if (usData.mountsData.srcCid == "600000013")
						forceUpdate(13, 1, false);
					else if (usData.mountsData.srcCid == "600000015")
						forceUpdate(11, 1, false);
					else if (usData.mountsData.srcCid == "600000019")
						forceUpdate(151, 1, false);
					else if (otherAnimationList.Contains(long.Parse(usData.mountsData.srcCid)))
						animationControl.GetPlayerAnimator().SetInteger("action", JsonUtil.getInt(MountEvolutionConfig.getConfig(), usData.mountsData.srcCid + ".animationAction"));
					else forceUpdate(0, 2, false);
				}
				else if(usData.fight_state > 0)forceUpdate(0, 4, false);
				else forceUpdate(0, 1, false);
			}
		}
		
		/// <summary>
		/// A base attack appends the step and career, so "atk" at step 2 for career 3 becomes
		/// "atk2_3". Skill 411110002 sets _isXuanZhuan, which makes moveAction and stopMove skip
		/// pose changes. Shield settings for own or other effects stop the effect here.
		/// </summary>
		protected override void PlayAttackEffect(AttackVO vo) {
			if (_isMove) {
				stopMove();
			}
			string action_effect = vo.action_effect;
			// 基础攻击
			if (SkillUtil.isBase(vo.skillId)) {
				int attack_step = vo.attack_step;
				action_effect = action_effect + attack_step + "_" + usData.career;
			} else if (vo.skillId == 411110002) {
				_isXuanZhuan = true;
			}
			if ((vo.attackId == PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldSelfEffect) ||
				(vo.attackId != PlayerData.getInstance().data.roleId && SettingData.getInstance().VoData.isShieldEffect))
				return;
			// Combined effects play for non-base skills, or for career 2's fourth base step, when
			// extra effects are configured.
			if (vo.action_effect_add_count > 0 && ((usData.career == 2 && vo.attack_step == 4) || !SkillUtil.isBase(vo.skillId))) {
				EffectManager.getInstance().playFSBaseCombineActionEffect(vo.attackPlayer, action_effect, vo.action_effect_add, vo.action_effect_add_count, vo.add_time, 0);
				return;
			}
			if (vo.isFire) {
				ArrowEffect arr_effect = EffectManager.getInstance().createArrowEffect(action_effect, vo.move_speed, vo);
				arr_effect.play(vo.attackPlayer, vo.effect_scale, vo.targetPlayer);
			} else
				EffectManager.getInstance().playActionEffect(vo.attackPlayer, action_effect, vo.add_time, 0);
		}
		
		/// <summary>
		/// With an action, the "rush" + career effect plays and the delay becomes 0.25. The local
		/// RolePlayer uses the "RushToWait" callback and schedules OnCompleteRushing through the
		/// timer.
		/// </summary>
		public override void PlayRushing(Vector2 pos, int action = -1, string rushCallBackName = "OnCompleteRushing", float delay = .05f) {
			if (root == null) return;
			if (action != -1) {
				EffectManager.getInstance().playActionEffect(this, "rush" + usData.career, 0);
				animationControl.SetAction(action, 1, false);
				delay = 0.25f;
				if (this is RolePlayer) {
					rushCallBackName = "RushToWait";
					FrameTimerManager.getInstance("default").add(1, 1, OnCompleteRushing, null, -1);
				}
			}
            base.PlayRushing(pos, action, rushCallBackName, delay);
		}

		/// <summary>
		/// Action 6 turns into idle (0) when the rush ends.
		/// </summary>
		public override void OnCompleteRushing() {
			if (actionState == 6) actionState = 0;
		}

		/// <summary>
		/// Plays effect "14" from effects/fight on the player root; InitRebirthComplete destroys it
		/// after 5 seconds.
		/// </summary>
		internal void showRebirth () {
			var effectName = "14";
			var effectUrl = UrlManager.ModelPath(effectName, "effects/fight");
			LoadManager.getInstance().LoadSceneUnity3d(effectUrl, InitRebirthComplete, effectName);
		}
		private GameObject rebirth;
		private void InitRebirthComplete(LoadParam param) {
			if (rebirth != null) Destroy(rebirth);
			rebirth = Instantiate(param.assetbundle.Load(param.customParam.ToString(), typeof(GameObject))) as GameObject;
			rebirth.transform.parent = root.transform;
			rebirth.name = param.customParam.ToString();
			rebirth.transform.localScale = Vector3.one;
			rebirth.transform.localEulerAngles = Vector3.zero;
			rebirth.transform.localPosition = Vector3.zero;
            EffectUitl.resetShader(rebirth.transform);
            Destroy(rebirth, 5);
		}

		/// <summary>
		/// Returns true and opens QuartetTaskWindow only when the quartet dig task (subType 307,
		/// state 3) is active and the target is its dig point in the current scene. Otherwise it
		/// clears the dig flag and returns false.
		/// </summary>
		public bool digQuartetMap (Vector2 targetPoint) {
			if (TaskUtil.QuartetDigRouteVo != null &&
			    TaskUtil.quartetTask.subType == 307 &&
			    TaskUtil.quartetTask.state == 3) {
				if (PlayerData.getInstance().data.sceneId == TaskUtil.QuartetDigRouteVo.sceneId &&
				    targetPoint == TaskUtil.QuartetDigRouteVo.absolute) {
					TaskUtil.isQuartetDigPoint = true;
					TaskUtil.quartUIType = 2;
					AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("QuartetTaskWindow"));
					return true;
				}
			}
			TaskUtil.isQuartetDigPoint = false;
			return false;
		}

		// 战斗状态改变
		public override void changeFightState() {
			if (actionState == 0) {
				if (anData.fight_state > 0) {
					forceUpdate(0, 4, false);
				} else if (isMount) {
					forceUpdate(0, 2, false);
				} else {
					forceUpdate(0, 1, false);
				}
			} else if (actionState == 1) {
				 if(usData.fight_state>0) forceUpdate(1, 4, false);
				 else forceUpdate(1, 1, false);
			}
			if (usData.fight_state > 0) {
				weaponOnhand();
			} else {
                weaponOnBack();
			}
		}
	}
}
