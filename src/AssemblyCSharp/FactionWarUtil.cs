namespace AssemblyCSharp
{
	/// <summary>
	/// Page of the faction protect ranking shown and asked for, and the number of pages.
	/// </summary>
	public static class FactionWarUtil
	{
		public static int page = 1;
		public static int totalPage = 1;
	}
}
