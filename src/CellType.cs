/// <summary>
/// Click behaviours (cellType) of item icons: 12 shows the item's detail, the others open
/// their own detail views.
/// </summary>
public static class CellType
{
	public const int Cell_Prop = 12;
	public const int CELLTYPE_MIJI = 31;
	public const int sworn = 35;

	/// <summary>Looks of an equipment icon.</summary>
	public enum PackType
	{
		CircularAni = 36
	}
}
