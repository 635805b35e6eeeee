/// <summary>
/// Boss floor 4's marks: whether it shows a red dot.
/// </summary>
public class ItemFour
{
	public static bool is_redpoint;
}
