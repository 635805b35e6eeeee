using Proto;

namespace AssemblyCSharp
{
	/// <summary>
	/// The player's marriage: whether married, the partner, the keepsake, the player picked for a
	/// marriage action, and the wedding ride being played (the husband rides as the xianlv1
	/// model, the wife as xianlv3).
	/// </summary>
	public class MarryUtil
	{
		private const string HUSBAND_SRC = "xianlv1";

		public static bool isMarried = false;
		public static string partnerName = "";
		public static int keepsakeId = 0;
		public static long selectedUserId = 0;
		public static Proto80101401 selfData;

		public static string getHubandSrc ()
		{
			return HUSBAND_SRC;
		}
	}
}
