/// <summary>
/// Red point flag of the third item row of the info list.
/// </summary>
public class ItemThree
{
	public static bool is_redpoint;
}
