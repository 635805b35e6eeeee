/// <summary>
/// Three band settings, Narrow, Wide and Max, with implicit values 0 to 2.
/// </summary>
public enum BandMode
{
	Narrow,
	Wide,
	Max
}
