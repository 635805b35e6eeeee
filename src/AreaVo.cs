using AssemblyCSharp;

/// <summary>
/// An arena opponent: its player data and rank, or an empty place.
/// </summary>
public class AreaVo
{
	public UsData data;
	public int rank;
	public bool isEmptyData;
}
