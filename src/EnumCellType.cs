/// <summary>
/// Click behaviour (cellType) of a divination prize icon, as DivineCellItem sets it.
/// </summary>
public static class EnumCellType
{
	public const int DIVINE = 7;
}
