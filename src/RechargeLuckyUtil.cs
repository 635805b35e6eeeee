/// <summary>
/// Holds a static flag; RechargeLuckyWindow's countdown closes the window whenever it is false.
/// </summary>
public class RechargeLuckyUtil
{
	public RechargeLuckyUtil ()
	{
	}
	
	public static bool showRechargeLucky =false;
	
}
