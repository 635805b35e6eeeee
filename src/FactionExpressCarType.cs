/// <summary>
/// 购买类型
/// </summary>
public enum FactionExpressCarType
{
	/// <summary>
	/// Bronze 0, Silver 1 and Gold 2, mirroring CarType; keep the two in step if either changes.
	/// </summary>
	Bronze,		//青铜
	Silver,		//白银
	Gold		//黄金
}
