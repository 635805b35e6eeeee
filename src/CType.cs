/// <summary>
/// Click behaviour (cellType) of a prize icon: shows the item's detail.
/// </summary>
public static class CType
{
	public const int ITEM = 12;
}
