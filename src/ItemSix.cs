/// <summary>
/// Boss floor 6's marks: whether it shows a red dot.
/// </summary>
public class ItemSix
{
	public static bool is_redpoint;
}
