/// <summary>
/// A help topic entry read from the help table.
/// </summary>
public class HelpVo
{
	public string name;
	public string Source;
	public int level_limit;
	public int starNum;
}
