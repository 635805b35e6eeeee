/// <summary>
/// Combat power value and its signed change, queued by FightNumControl.
/// </summary>
public class FightingNum
{
	public int curFight;
	public int changeFight;
}
