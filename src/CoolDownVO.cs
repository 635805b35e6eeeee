/// <summary>
/// A running cooldown of an item id: its progress in percent and its elapsed and total seconds.
/// </summary>
public class CoolDownVO
{
	public string id;
	public int percent;
	public int elapsedTime;
	public int totalTime;
}
