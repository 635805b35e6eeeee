/*
 * Holds Mountain King state as static fields shared between the proxy and the panels. The activity
 * and scene config dictionaries load when the class is first used, because they are static
 * initializers.
 */
using System.Collections.Generic;



namespace AssemblyCSharp
{
	public class MountainKingUtil
	{
        public static Proto.Proto80401601 infoMsg;

		public MountainKingUtil ()
		{
		}

		public static int end = 0;
		public static Dictionary<string ,object> config = ConfigManager.getInstance().getMiniJson("activity");
		public static Dictionary<string ,object> sceneConfig = ConfigManager.getInstance().getMiniJson("scene");

		public static long boss1ID = 0;
		public static long boss2ID = 0;
		/// <summary>
		/// Has a fixed length of three; the proxy fills these slots from the gather entries.
		/// </summary>
		public static Proto.ProtoPairLong[] point = new Proto.ProtoPairLong[3];
		public static List<Proto.ProtoPairLong> mountainInfo = new List<Proto.ProtoPairLong>();
		public static bool countDownOver = false;
	}
}
