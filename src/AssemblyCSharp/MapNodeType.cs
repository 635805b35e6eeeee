namespace AssemblyCSharp
{
	/// <summary>
	/// Values of the map grid: a cell below WALK_MIN_VALUE (0 blocked, -1 outside) cannot be walked.
	/// </summary>
	public class MapNodeType
	{
		public const int WALK_MIN_VALUE = 1;
	}
}
