/// <summary>
/// Plain list of cells in one column (UICreate.createList): a TileList of one cell per line.
/// </summary>
public class List : TileList
{
	public List ()
	{
		maxPerLine = 1;
	}
}
