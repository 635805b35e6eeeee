namespace AssemblyCSharp
{
	/// <summary>
	/// What the player holds of each money and points.
	/// </summary>
	public class MoneyData
	{
		public int gold;
		public int bind_gold;
		public long copper;
		public long bind_coppper;
		public int score;
		public int exploit;
		public int reputation;
		public int treasureScore;
		public int honor;
		public int medal;
		public int lucky_price;
		public int brave;
	}
}
