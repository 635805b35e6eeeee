/// <summary>
/// Implicit values are Bronze 0, Silver 1 and Gold 2, the same order as FactionExpressCarType.
/// </summary>
public enum CarType
{
	Bronze,		//青铜
	Silver,		//白银
	Gold		//黄金
}
