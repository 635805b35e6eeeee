/// <summary>
/// 购买弹窗类型选择处理
/// </summary>
public delegate void OnFECarViewSelectEventHandler(FactionExpressCarType type, bool state);
