/// <summary>
/// Tool types run from Orange = 1 to Mount = 8, so zero has no name.
/// </summary>
public enum ToolType
{
	Orange = 1, 
	Purple,
	Blue,
	Green,
	White,
	Prop,
	Jewel,
	Mount
}
