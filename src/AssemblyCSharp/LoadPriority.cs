namespace AssemblyCSharp
{
	/// <summary>
	/// Load priorities for LoadManager, 1 (low) to 3 (high).
	/// </summary>
	public class LoadPriority
	{
		public const int LOW = 1;
		public const int Low = LOW;
		public const int NORMAL = 2;
		public const int YUELI = 3;
	}
}
