namespace AssemblyCSharp
{
	/// <summary>
	/// A faction fighting duel: its state and time, and both fighters (a and b) with their life
	/// and magic.
	/// </summary>
	public class FactionFightingVO
	{
		public int currState;
		public int leftTime;
		public int totalTime;

		public long aID;
		public string aName;
		public int aSex;
		public int aCarrer;
		public int aLv;
		public int aForce;
		public int aHp;
		public int aMaxHp;
		public int aMp;
		public int aMaxMp;

		public long bID;
		public string bName;
		public int bSex;
		public int bCarrer;
		public int bLv;
		public int bForce;
		public int bHp;
		public int bMaxHp;
		public int bMp;
		public int bMaxMp;
	}
}
