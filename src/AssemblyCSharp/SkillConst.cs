using System.Collections.Generic;

namespace AssemblyCSharp
{
	/// <summary>
	/// Skill constants: the effect parts EffectManager.playAll plays (bit flags, 127 is all), the
	/// effects BaseBuff turns specially, and each career's basic attack (index = career).
	/// </summary>
	public class SkillConst
	{
		public const int HIT = 1;
		public const int TARGET = 2;
		public const int ARROW = 4;

		public static string DYHH = "";
		public static List<string> SKILL_SPEC = new List<string> ();

		private static int[] basicSkill;

		/// <summary>
		/// Per career 1 to 3, the first skill of its skill list whose type is the basic attack.
		/// </summary>
		public static int[] BASIC_SKILL {
			get {
				if (basicSkill == null) {
					int[] skills = new int[4];
					for (int career = 1; career < skills.Length; career++) {
						List<object> list = JsonUtil.getMiniObject (SkillConfig.getConfig (), "skillList." + career + ".skill") as List<object>;
						if (list == null)
							continue;
						foreach (object o in list) {
							int id = System.Convert.ToInt32 (o);
							if (SkillUtil.getType (id) == SkillUtil.TYPE_BASE) {
								skills [career] = id;
								break;
							}
						}
					}
					basicSkill = skills;
				}
				return basicSkill;
			}
		}
	}
}
