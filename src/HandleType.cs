/// <summary>
/// Item handling operations numbered 1 to 11, so a default of zero matches no member.
/// </summary>
public enum HandleType
{
	Intensify	= 1,
	Upgrade		= 2,
	Quenching	= 3,
	Wash		= 4,
	Inlay		= 5,
	Inherit		= 6,
	Resolve		= 7,
	ToOrange	= 8,
	Bind		= 9,
	ToFine		= 10,
	ToGold		= 11
}
