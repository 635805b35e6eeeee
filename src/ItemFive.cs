/// <summary>
/// Boss floor 5's marks: whether it shows a red dot.
/// </summary>
public class ItemFive
{
	public static bool is_redpoint;
}
