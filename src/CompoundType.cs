/// <summary>
/// Five compound categories, forge through pifeng, with implicit values 0 to 4.
/// </summary>
public enum CompoundType
{
	forge,
	gem,
	pet,
	godRing,
	pifeng,
}
