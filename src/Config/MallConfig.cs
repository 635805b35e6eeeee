// The project's own mall settings: the mall tabs and the shop type each asks the server for.
using System.Collections.Generic;

namespace AssemblyCSharp
{
	public class MallConfig
	{
		public const string LIMIT = "limit";
		public const string STRONGER = "stronger";
		public const string PET = "pet";
		public const string USUAL = "usual";
		public const string FASHION = "fashion";
		public const string GIFT_SHOP = "giftShop";

		/// <summary>
		/// Shop type of each tab, in the order the mall shows its tabs.
		/// </summary>
		public static Dictionary<string, int> typeArr = new Dictionary<string, int> {
			{ LIMIT, 1 }, { STRONGER, 2 }, { PET, 3 }, { USUAL, 4 }, { FASHION, 5 }, { GIFT_SHOP, 6 }
		};

		public static bool isActivity = false;
		/// <summary>
		/// Seconds left of the mall's sale, counted down by the mall windows.
		/// </summary>
		public static int activity_time = 0;
	}
}
