/// <summary>
/// Boss floor 1's marks: whether it shows a red dot.
/// </summary>
public class ItemOne
{
	public static bool is_redpoint;
	/// <summary>Set when the floor has a boss freshly born.</summary>
	public static bool is_fresh;
}
