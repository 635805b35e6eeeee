namespace AssemblyCSharp
{
	/// <summary>
	/// Reads a skill's kind from the skill table: its type (1 basic attack, 2 active, 3 passive,
	/// 4 on oneself, 5 healing or gain, 6 cast on oneself that throws others) and its area.
	/// </summary>
	public class SkillUtil
	{
		public const int TYPE_BASE = 1;
		private const int TYPE_PASSIVE = 3;
		private const int TYPE_SELF = 4;
		private const int TYPE_GAIN = 5;
		private const int TYPE_SELF_CAST = 6;

		public static int getType (int id)
		{
			return JsonUtil.getInt (SkillConfig.getConfig (), id + ".type");
		}

		public static bool isBase (int id)
		{
			return id != 0 && getType (id) == TYPE_BASE;
		}

		public static bool isPassive (int id)
		{
			return getType (id) == TYPE_PASSIVE;
		}

		/// <summary>
		/// An area skill (any aoeType), aimed at a point instead of one target.
		/// </summary>
		public static bool isMulit (int id)
		{
			return JsonUtil.getInt (SkillConfig.getConfig (), id + ".aoeType") != 0;
		}

		public static bool aSelf (int type)
		{
			return type == TYPE_SELF;
		}

		public static bool aGain (int type)
		{
			return type == TYPE_GAIN || type == TYPE_SELF_CAST;
		}
	}
}
