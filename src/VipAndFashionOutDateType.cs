/// <summary>
/// VIP或时装消失提示类型
/// </summary>
public enum VipAndFashionOutDateType
{
	/// <summary>
	/// Vip is 0 and Fashion is 1.
	/// </summary>
	Vip, Fashion
}
