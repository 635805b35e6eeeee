namespace AssemblyCSharp
{
	/// <summary>
	/// How many times today the player may still give stamina to friends.
	/// </summary>
	public class PowerVO
	{
		private static PowerVO instance;

		public int give_times;

		public static PowerVO Instance {
			get {
				if (instance == null)
					instance = new PowerVO ();
				return instance;
			}
		}
	}
}
