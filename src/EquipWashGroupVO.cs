/// <summary>
/// Plain data for one wash attribute: type, color, current value and min/max bounds, plus index and
/// isLock.
/// </summary>
public class EquipWashGroupVO
{
	public int attribute_type			= 0;
	public int isLock					= 0;
	public int index					= 0;
	public int color					= 0;
	public int currPro					= 0;
	public int maxPro					= 0;
	public int minPro					= 0;

	public EquipWashGroupVO()
	{
	}


}//class
