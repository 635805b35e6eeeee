/// <summary>
/// Tip选项
/// </summary>
public enum TipOption
{
	/// <summary>
	/// 挂机
	/// </summary>
	Hooking,
	/// <summary>
	/// 临时操作
	/// </summary>
	TempOperation,
	/// <summary>
	/// 寻路
	/// </summary>
	Walking,
	/// <summary>
	/// 无
	/// </summary>
	None
}
