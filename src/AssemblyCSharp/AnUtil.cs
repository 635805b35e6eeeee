namespace AssemblyCSharp
{
	/// <summary>
	/// Ids of living things: the body model of a player's career and gender, and the key of a
	/// thing by its kind type and role id.
	/// </summary>
	public static class AnUtil
	{
		public static string getUserCId(int career, int gender)
		{
			return (100000 + career * 10 + gender).ToString();
		}

		public static string getThingId(int type, long roleId)
		{
			return type + "_" + roleId;
		}
	}
}
