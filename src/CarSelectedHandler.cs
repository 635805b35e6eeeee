/// <summary>
/// 马车选择处理函数
/// </summary>
public delegate void CarSelectedHandler(CarType type, bool state);
