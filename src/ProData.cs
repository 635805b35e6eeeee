/// <summary>
/// Progress kind, intensify or gem, stored in the ProData level-and-count struct.
/// </summary>
public enum ProType
{
	intensify,
	gem
}
public struct ProData
{
	public int currentLevel;

	public ProType type;

	public int nextLevel;

	public int currentCount;

	public int nextCount;

	public bool isActivity;
}
