/// <summary>
/// A wedding kind (its art name) with the cost text and the item it takes.
/// </summary>
public class WeddingCostVO
{
	public string weddingType;
	public string weddingCost;
	public string propId;
}
