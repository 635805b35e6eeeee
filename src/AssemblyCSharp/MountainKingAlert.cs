namespace AssemblyCSharp
{
	/// <summary>
	/// Tells the player which camp won the mountain king battle, by the camp names of the score bar.
	/// </summary>
	public class MountainKingAlert
	{
		private static MountainKingAlert instance;

		public static MountainKingAlert getInstance ()
		{
			if (instance == null)
				instance = new MountainKingAlert ();
			return instance;
		}

		public void showWinner (int winCamp)
		{
			OperateAlert.getInstance ().show (LanUtil.getValue (winCamp == 1 ? "211717" : "211718"));
		}
	}
}
