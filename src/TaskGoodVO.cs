/// <summary>
/// An item a task gives: item id, amount and binding.
/// </summary>
public class TaskGoodVO
{
	public int cid;
	public int count;
	public int bind;

	public TaskGoodVO (int cid, int count, int bind)
	{
		this.cid = cid;
		this.count = count;
		this.bind = bind;
	}
}
