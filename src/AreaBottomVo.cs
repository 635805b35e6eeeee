/// <summary>
/// One line of the arena's result log: a fight of the player against name.
/// </summary>
public class AreaBottomVo
{
	public int type;
	public string name;
	public bool isWin;
	public int rank;
	public bool rankChange;
	public int passTime;
}
