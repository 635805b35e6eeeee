using AssemblyCSharp;

/// <summary>
/// One creature of the tab-target list: its id, its data and its distance from the player.
/// </summary>
public class SortVO
{
	public long id;
	public AnData data;
	public float dis;
}
