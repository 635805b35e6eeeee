/// <summary>
/// The mount's grade, shape, whether the player rides it, and the money item for evolving.
/// </summary>
public class MountInfoVO
{
	public int mount_grade;
	public int mount_shape;
	public int mount_prop;
	public int item_money;
}
