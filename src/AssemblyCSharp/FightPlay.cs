using System;
using System.Collections.Generic;

namespace AssemblyCSharp
{
	/// <summary>
	/// Plays the attacks the server reports: finds the attacker and the targets, reads the skill's
	/// look from the skill table, lets the attacker swing and the targets react.
	/// </summary>
	public class FightPlay
	{
		private static FightPlay instance;

		public static FightPlay getInstance()
		{
			if (instance == null) instance = new FightPlay();
			return instance;
		}

		/// <summary>An attack of anyone: the attacker plays it, or only its hits when the attacker is not shown.</summary>
		public void playSkill(AttackVO vo)
		{
			fill(vo);
			if (vo.attackPlayer != null && vo.attackPlayer.inView && !vo.attackPlayer.isDead) vo.attackPlayer.attack(vo);
			else playHits(vo);
		}

		/// <summary>The player was hit by someone: only the hits are shown.</summary>
		public void playOtherAttacked(AttackVO vo)
		{
			fill(vo);
			playHits(vo);
		}

		/// <summary>A skill outside the fight (a wing or buff skill).</summary>
		public void playOtherSkill(AttackVO vo)
		{
			fill(vo);
			EffectManager.getInstance().PlayOtherSkill(vo);
		}

		public void playAttacked(AttackVO vo, AnimalPlayer target)
		{
			if (target != null && !target.isDead) target.attacked(vo);
		}

		private void playHits(AttackVO vo)
		{
			EffectManager.getInstance().playAll(vo, SkillConst.HIT);
			foreach (object id in vo.targets)
				playAttacked(vo, ThingUtil.getThingById(Convert.ToInt64(id)) as AnimalPlayer);
		}

		private void fill(AttackVO vo)
		{
			vo.attackPlayer = ThingUtil.getThingById(vo.attackId) as AnimalPlayer;
			if (vo.targets.Count > 0) vo.targetsOne = Convert.ToInt64(vo.targets[0]);
			else if (vo.targetId != 0) vo.targetsOne = vo.targetId;
			vo.targetPlayer = ThingUtil.getThingById(vo.targetsOne) as AnimalPlayer;

			Dictionary<string, object> skill = JsonUtil.getMiniObject(SkillConfig.getConfig(), vo.skillId.ToString()) as Dictionary<string, object>;
			if (skill == null) return;
			vo.skillType = JsonUtil.getInt(skill, "type");
			vo.attackDis = JsonUtil.getInt(skill, "distance");
			vo.action_effect = JsonUtil.getString(skill, "action_effect");
			vo.action_effect_add = JsonUtil.getString(skill, "action_effect_add");
			vo.action_effect_add_count = JsonUtil.getInt(skill, "action_effect_add_count");
			vo.effect_id = JsonUtil.getInt(skill, "effect_id");
			vo.effect_id_add = JsonUtil.getString(skill, "effect_id_add");
			vo.effect_id_add_count = JsonUtil.getInt(skill, "effect_id_add_count");
			vo.effect_position = JsonUtil.getInt(skill, "effect_position");
			float scale = JsonUtil.getFloat(skill, "effect_scale");
			vo.effect_scale = scale > 0 ? scale : 1f;
			vo.injury_effect = JsonUtil.getString(skill, "injury_effect");
			vo.isFire = JsonUtil.getInt(skill, "isFire") == 1;
			vo.move_speed = JsonUtil.getInt(skill, "move_speed");
			vo.shake_time = JsonUtil.getFloat(skill, "shake_time");
			vo.shake_gapPos = JsonUtil.getFloat(skill, "shake_gapPos");
		}
	}
}
