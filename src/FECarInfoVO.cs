/// <summary>
/// A faction express cart shown on the map (FactionExpressUtil.positionList).
/// </summary>
public class FECarInfoVO
{
}
