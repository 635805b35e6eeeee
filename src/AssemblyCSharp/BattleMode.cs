namespace AssemblyCSharp
{
	/// <summary>
	/// The player's current attack mode and whether its chooser is open.
	/// </summary>
	public class BattleMode
	{
		private static BattleMode instance;

		public static BattleMode Instance {
			get {
				if (instance == null) instance = new BattleMode();
				return instance;
			}
		}

		public BattleModel CurrentModel = BattleModel.Peace;
		public bool IsActive;
	}
}
