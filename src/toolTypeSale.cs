/// <summary>
/// Click behaviours (cellType) of a shop item icon: each value is the ItemDetailWindow window type
/// whose buy button the icon offers (4 shop buy, 36 treasure-hunt buy, the others exchange-shop buy).
/// </summary>
public static class toolType
{
	public const int Shop_Sale_Tool = 4;
	public const int TreasureShop_Sale_Tool = 36;
	public const int Shop_Honol_Sale_Tool = 33;
	public const int Shop_Medal_Sale_Tool = 35;
	public const int Shop_Horose_Sale_Tool = 37;
	public const int Shop_LuckyPrice_Sale_Tool = 39;
}
