/// <summary>
/// Five ball types, GOLD, WOOD, WATER, FIRE and SOIL, numbered 0 to 4.
/// </summary>
public enum SacrificeBallType
{
	GOLD,
	WOOD,
	WATER,
	FIRE,
	SOIL
}
