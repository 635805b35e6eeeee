/// <summary>
/// Open types of ItemDetailUtil.openDetail; 12 shows the item without buttons.
/// </summary>
public static class ItemDetailType
{
	public const int Materpiece_Show = 12;
}
