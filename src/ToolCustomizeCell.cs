/// <summary>
/// Click behaviours (cellType) of the prize icons of chests, levels and missions.
/// </summary>
public static class ToolCustomizeCell
{
	public enum cCellType
	{
		/// <summary>Shows the item's detail.</summary>
		TYPE_ITEM = 12
	}
}
