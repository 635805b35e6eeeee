/// <summary>
/// Plain data for one ring: id, level, process, selected upgrade option and isFull flag.
/// </summary>
public class GodRingData
{
	public int id;

	public int level;

	public int process;

	public int select;

	public int isFull;
}
