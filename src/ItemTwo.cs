/// <summary>
/// Flags of the second item row of the info list: a red point to show, and a fresh entry.
/// </summary>
public class ItemTwo
{
	public static bool is_redpoint;
	public static bool is_fresh;
}
