/// <summary>
/// An arena streak message: winNmae beat loseName for the count-th time in a row.
/// </summary>
public class DoubleKillVo
{
	public string winNmae;
	public string loseName;
	public int count;
}
