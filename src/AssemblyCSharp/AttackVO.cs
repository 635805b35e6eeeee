using System.Collections;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// One attack: who hits whom with which skill and step, where, and the skill's look (action,
	/// flying, target and hit effects) read from the skill table.
	/// </summary>
	public class AttackVO
	{
		public long attackId;
		public long targetId;
		/// <summary>Ids of the things hit.</summary>
		public ArrayList targets = new ArrayList();
		public long targetsOne;
		public int skillId;
		public int skillLvl;
		public int skillType;
		/// <summary>Combo step of a base attack (1 to 4).</summary>
		public int attack_step = 1;
		public int otherSkill;
		public Vector2 targetPoint;
		public float add_time;
		public int attackDis;

		public AnimalPlayer attackPlayer;
		public AnimalPlayer targetPlayer;

		public string action_effect;
		public string action_effect_add;
		public int action_effect_add_count;
		public int effect_id;
		public string effect_id_add;
		public int effect_id_add_count;
		public int effect_position;
		public float effect_scale = 1f;
		public string injury_effect;
		public bool isFire;
		public int move_speed;
		public float shake_time;
		public float shake_gapPos;
	}
}
