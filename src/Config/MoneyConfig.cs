// The project's own money helpers: names of the money types and the price strings of the money labels.
namespace AssemblyCSharp
{
	public class MoneyConfig
	{
		/// <summary>
		/// Money names by type: 1 copper, 2 bound gold, 3 gold, 4 copper coins (bound copper is
		/// spent with copper).
		/// </summary>
		public static string[] MONEY_TYPE_ARR = new string[] { "", "铜钱", "礼金", "元宝", "铜币" };

		/// <summary>
		/// What the player holds of one money type; 0 for an unknown type.
		/// </summary>
		private static long getMoney (int type)
		{
			MoneyData money = PlayerData.getInstance ().data.moneyData;
			switch (type) {
			case 1:
				return money.copper;
			case 2:
				return money.bind_gold;
			case 3:
				return money.gold;
			case 4:
				return money.bind_coppper + money.copper;
			}
			return 0;
		}

		public static bool isEnoughMoney (long amount, int type)
		{
			return getMoney (type) >= amount;
		}

		/// <summary>
		/// The amount in colour, e.g. (500, 3, true) gives "[563311]500[-]", or "[ff0000]500[-]"
		/// when the player holds less than 500 gold.
		/// </summary>
		public static string makeMoneyString (long amount, int type = 3, bool checkEnough = false, string color = "563311")
		{
			if (checkEnough && !isEnoughMoney (amount, type))
				color = "ff0000";
			return FontConfig.makeColorStr (amount.ToString (), color);
		}

		public static string makeMoneyString2 (long amount, int type = 4, bool checkEnough = false)
		{
			return makeMoneyString (amount, type, checkEnough);
		}

		public static string makeLongMoneyString (long amount, int type = 3, bool checkEnough = false)
		{
			return makeMoneyString (amount, type, checkEnough);
		}
	}
}
