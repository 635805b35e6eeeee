/// <summary>
/// Pairs a slot index and an action code with one PackUpdateVO.
/// </summary>
public class PLUUpdateItem
{
	public int index;
	public PackUpdateVO data;
	public int action;
}
