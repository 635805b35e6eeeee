/*
 * Builds and drives a five-slot skill button panel. Slot 0 is the base attack and has a long-press
 * component; slots 1–4 are active skills laid out on an arc. Clicks go to the global fight
 * controller, and SkillCool, SetSkillIsAttacking and UpdateMp push cooldown, busy and gray state
 * back into the slots. A wing skill shows a temporary icon and a loaded effect, which a frame
 * timer removes after a duration taken from config. Newbie guidance waits for the panel to return
 * to the home position stored by setLocation, then highlights the guided skill and fires callBack
 * once guidance ends.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ty.game.events;

namespace AssemblyCSharp
{
	public class SkillIconPanel: EventDispatcher
	{
		public GameObject content;
		private static SkillIconPanel instance;
		/// <summary>
		/// Index 0 is always the base skill and indices 1–4 are the active skills; several methods
		/// rely on this by looping over 1..4.
		/// </summary>
		SkillItem[] skill = new SkillItem[5];
		private UIAtlasSimpleBg wingSkill;
		private GameObject wingSkillEffect;
		private int _second;
		public VoidCallback callBack;
		public bool isSilence = false;

		public SkillIconPanel(GameObject parent)
		{
			content = UICreate.createGameObject(parent, 0, 0, 0);
			content.name = "SkillIconPanel";
			// Active slots sit on a circle of radius 140, starting at 195 degrees and stepping 38
			// degrees each time (195, 157, 119, 81). For i=1 that gives x ≈ -135 and y ≈ -36.
			int firstAngle = 195;
			for (int i=0; i<skill.Length; ++i) {
				skill [i] = UICreate.create<SkillItem> (content,0,0,-10f);
				skill [i].isScale = true;
				skill [i].index = i;
				if (i == 0) {
					skill [i].skillID = PlayerData.getInstance ().baseSkill;
					skill [i].onClick = OnBaseSkillClick;
					ScreenLongPress sl = skill [i].gameObject.AddComponent<ScreenLongPress> ();
					skill [i].skillBgName = "baseSkillBg";
					sl.time = 0.3f;
				} else {
					skill [i].skillBgName = "activeSkillBg";
					skill [i].skillSize = 82;
					float angle = (float)Math.PI / 180 * firstAngle;
					skill[i].transform.localPosition = new Vector3(Mathf.Cos(angle) * 140, Mathf.Sin(angle) * 140, -10f);
					skill [i].onClick = OnActiveSkillClick;
					firstAngle -= 38;
				}
			}
			// The static instance is whichever panel was constructed last; getInstance returns
			// null before any construction.
			instance = this;
		}

		void OnActiveSkillClick(GameObject go)
		{
			if (GlobalVar.player.isJumping || GlobalVar.player.isSwim)
				return;
			SkillItem skillItem = go.GetComponent<SkillItem>();
			if (skillItem != null && skillItem.canUse) {
				if (skillItem.Gray)
					OperateAlert.getInstance().show(LanUtil.getValue ("101730"));
				else if (!skillItem.IsAttacking) {
					// Guidance is ended before the interval check, so a click that is then
					// throttled still closes the newbie highlight.
					NewbieOver (null);
					// A skill is dropped when fewer than STOP_INTERVAL real-time seconds have
					// passed since FightControl.attackTime.
					if (Time.realtimeSinceStartup - FightControl.attackTime < FightControl.STOP_INTERVAL) {
						return;
					}
					GlobalVar.fight.useSkill (skillItem.skillID);
				}
			}
		}

		void OnBaseSkillClick(GameObject go)
		{
			var skillItem = go.GetComponent<SkillItem> ();
			if (!skillItem.canUse) return;
			// Fires the skill stored in slot 0 rather than the clicked item's ID. It skips the
			// jump, swim, gray and attacking checks that active skills go through.
			GlobalVar.fight.useSkill (skill [0].skillID);
			NewbieOver (null);
		}

		/// <summary>
		/// Only slots 1–4 can get a cooldown, read from SkillConfig under "&lt;id&gt;.cool", and
		/// the loop stops at the first match. All other assigned slots are then flagged as
		/// attacking.
		/// </summary>
		public void SkillCool(int skillID)
		{
			for (int i = 1; i <= 4; i++) {
				float cdTime = 0.1f;
				if (skillID == skill [i].skillID) {
					cdTime = JsonUtil.getFloat (SkillConfig.getConfig (), skillID + ".cool");
					skill [i].SetCDTime (cdTime);
					break;
				} 
			}

			SetSkillIsAttacking(skillID, true);
		}

		/// <summary>
		/// Flags every slot with a positive ID except the given skill, and that includes base slot
		/// 0. The named skill keeps its own state.
		/// </summary>
		public void SetSkillIsAttacking(int skillID, bool isAttacking)
		{
			for (int i = 0; i <= 4; i++) {
				if (skill [i].skillID != skillID && skill [i].skillID > 0) {
					skill [i].IsAttacking = isAttacking;
				}
			}
		}

		/// <summary>
		/// With MP available, every assigned slot is un-grayed. Otherwise a slot is grayed when its
		/// mp cost exceeds curMp (cost 30 against curMp 20 grays it). Skills missing from
		/// SkillDataCenter keep their previous gray state.
		/// </summary>
		public void UpdateMp(bool isHasMp, int curMp)
		{
			for (int i = 0; i < skill.Length; i++) {
				if (skill [i].skillID > 0) {
					if (isHasMp)
						skill [i].Gray = false;
					else {
						SkillListVO skillVo;
						if (SkillDataCenter.skillData.TryGetValue (skill [i].skillID, out skillVo)) {
							skill [i].Gray = skillVo.mp > curMp;
						}
					}
				}
			}
		}

		/// <summary>
		/// Reads only skillList[1]..skillList[4], so the list needs at least five entries. Entry 0
		/// is ignored because the constructor fills the base slot from PlayerData.
		/// </summary>
		public void setSkillData(List<int> skillList)
		{
			for (int i=1; i<skill.Length; i++) {
				skill [i].SetSkillID(skillList[i]);
			}
		}

		public static SkillIconPanel getInstance()
		{
			return instance;
		}

		/// <summary>
		/// Home position: showEverything tweens back here, and the newbie check compares the
		/// current x with px.
		/// </summary>
		int px,py,pz;
		public void setLocation(int x, int y, int z = 0)
		{
			px = x;
			py = y;
			pz = z;
			content.gameObject.transform.localPosition = new Vector3 (x, y, z);
		}

		public void setVisible(bool isVisible)
		{
			content.gameObject.SetActive (isVisible);
		}

		public void showEverything (bool isShow)
		{
			if(isShow){
				AppFacade.getInstance().SendNotification("hideMiniChat", 1);
				iTween.MoveTo (content.gameObject, iTween.Hash ("position", new Vector3 (px, py, pz), "time", MainWinUtil.flashShowTime, "islocal", true, "oncomplete", "SwithOutEnd"));
			}else{
				AppFacade.getInstance().SendNotification("hideMiniChat", 2);
				iTween.MoveTo (content.gameObject, iTween.Hash ("position", new Vector3 (px + 300, py - 250, pz), "time", MainWinUtil.flashHideTime, "islocal", true, "oncomplete", "SwithOutEnd"));
			}
		}
		/// <summary>
		/// The setter turns a wing id into a duration. value % 10 picks the config entry, whose
		/// active_skill list holds ascending level thresholds from index 1. The band where lv &gt;=
		/// list[i] and lv &lt; list[i+1] (or i is last) gives wing_index = i - 1, defaulting to 0.
		/// With thresholds [_, 1, 10, 20] and lv 15, i=2 matches and effect_time.1 is read.
		/// </summary>
		private int second
		{
			get{ 
				return _second;
			}
			set {

				int lv = PlayerData.getInstance ().data.wingLvl;

				List<System.Object> active_skill = JsonUtil.getMiniObject (WingConfig.getConfig (), (value % 10) + ".active_skill") as List<System.Object>;
				int wing_index = 0;
				for (int i = 1; i < active_skill.Count; i++) {
					if (lv >= Convert.ToInt32 (active_skill [i]) && (i + 1 >= active_skill.Count || lv < Convert.ToInt32 (active_skill [i + 1]))) {
						wing_index = i - 1;
						break;
					}
				}

				_second = JsonUtil.getInt (WingConfig.getConfig (), (value % 10) + ".effect_time."+ wing_index);
			}
		}
		internal void OnWingSkill(int id)
		{
			// While the icon exists, further triggers are ignored; removeEffect clears wingSkill
			// so the skill can show again.
			if (wingSkill == null) {
				second = id;
				wingSkill = UICreate.createUIAtlasSimpleBg (content.gameObject, UrlManager.ModuleAtlasPath ("toolIcon", id.ToString (), "uiatlas"), -250, -15, 60, 60);
				wingSkill.setDepth (2);
				LoadManager.getInstance ().LoadSceneUnity3d (UrlManager.ModelPath ("GUI_xianYu_skill","effects/wingEffect"), loadEffectComplete, null, null, null, 2);
			}
		}

		void loadEffectComplete (LoadParam param)
		{
			if (wingSkillEffect != null) {
				GameObject.Destroy (wingSkillEffect);
				wingSkillEffect = null;
			}

			wingSkillEffect = GameObject.Instantiate(param.assetbundle.Load ("GUI_xianYu_skill", typeof(GameObject))) as GameObject;
			wingSkillEffect.name = "wingSkillEffect";
			wingSkillEffect.transform.parent = content.transform;
			wingSkillEffect.transform.localPosition = new Vector3 (-250f, -15f, -10f);
			wingSkillEffect.transform.localScale = Vector3.one;
			EffectUitl.resetShader (wingSkillEffect.transform);
			LoadManager.getInstance ().removeResource (param.url);

			// Schedules a single removal after second * 30 timer ticks, so a 5-second effect gives
			// 150.
			FrameTimerManager.getInstance ("default").add(second * 30, 1, removeEffect);
		}

		void removeEffect ()
		{
			if (wingSkillEffect != null) {
				GameObject.Destroy (wingSkillEffect);
				wingSkillEffect = null;
			}
			if (wingSkill != null) {
				wingSkill.Clean ();
				wingSkill = null;
			}
		}

		/// <summary>
		/// 获取技能Icon
		/// </summary>
		public SkillItem GetSkillIcon(int skillID)
		{
			for (int i = 0; i < skill.Length; i++) {
				if (skill [i].skillID == skillID)
					return skill [i];
			}
			return null;
		}

		/// <summary>
		/// 新手指导
		/// </summary>
		public void ShowNewbie(int index, VoidCallback callback)
		{
			SkillItem skillItem = skill [index];
			if (skillItem == null) {
				DebugManager.LogError ("skill is null");
				return;
			}
			NewBieUtil.ShowGuiding (skillItem, callback, 0, 0.5f);
		}

		/// <summary>
		/// Polling callback registered by ShowNewbie. Once the panel's x is back at px, it runs the
		/// guide and unregisters itself.
		/// </summary>
		void check ()
		{
			if (content.transform.localPosition.x == px) {
				ShowNewbie ();
				FrameTimerManager.getInstance ("default").remove(check);
			}
		}

		public void ShowNewbie()
		{
			// While the panel is off its home x (for example mid-tween), guidance is deferred by
			// polling check every 15 ticks.
			if (content.transform.localPosition.x != px) {
				FrameTimerManager.getInstance ("default").add (15, 0,check);
			} else if (NewBieUtil.curGuideThingID == null) {
				NewbieOver();
			} else {
				// The current guide ID is parsed as a skill ID, and slot 0 gets the larger effect.
				SkillItem skillItem = GetSkillIcon (int.Parse (NewBieUtil.curGuideThingID));
				if (null == skillItem)
					return;
				ShowSkillEffect (skillItem, skillItem.index == 0 ? "GUI_skill_effects_big" : "GUI_skill_effects");
				NewBieUtil.ShowGuiding (skillItem, NewbieOver,0,0.01f);
			}
		}
		UIEffect skillEffect;
		/// <summary>
		/// The effect is created once, on the first item passed in. Later calls only re-enable that
		/// same object.
		/// </summary>
		public void ShowSkillEffect(SkillItem item, string effectName)
		{
			if (skillEffect == null) {
				skillEffect = UICreate.createEffect (item.gameObject, UrlManager.ModelPath (effectName, "effects/newbie"));
			} else
				skillEffect.gameObject.SetActive (true);
		}

		/// <summary>
		/// Click-path wrapper: it ends guidance only when a highlight effect exists.
		/// </summary>
		void NewbieOver(GameObject go)
		{
			if (skillEffect != null)
				NewbieOver ();
		}

		public void NewbieOver()
		{
			// With no guide left, the effect is destroyed and callBack fires once, then is
			// cleared. Otherwise the effect is hidden, and if the guide points at the base skill,
			// ShowNewbie runs again after 2 ticks.
			if (NewBieUtil.curGuideThingID == null) {
				//还原显示
				if (skillEffect != null) {
					GameObject.Destroy (skillEffect.gameObject);
					skillEffect = null;
				}
				if (callBack != null) {
					callBack ();
					callBack = null;
				}
			} else {
				skillEffect.gameObject.SetActive (false);
				if (PlayerData.getInstance ().baseSkill.ToString () == NewBieUtil.curGuideThingID)
					FrameTimerManager.getTimer("default").add (2, 1, ShowNewbie);
			}
		}

		/// <summary>
		/// 使技能可用或不可用
		/// </summary>
		public void EnableSkill(bool enable)
		{
			// Starts at 1, so the base attack in slot 0 is never disabled.
			for (int i = 1; i < skill.Length; i++) {
				skill [i].EnableBtn (enable);
			}
		}
	}
}
