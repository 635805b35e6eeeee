/// <summary>
/// Recharge variant of LuckySpinWindow. GetWindow returns LuckySpinConfig.RechargeSpin, and the
/// static Instance, set on construction and cleared in destroy, backs IsOpen.
/// </summary>
public class SpinRecharge : LuckySpinWindow
{
    public static SpinRecharge Instance;   // 单例
    protected override string GetWindow()
    {
        return LuckySpinConfig.RechargeSpin;
    }

    public SpinRecharge()
        : base()
    {
        Instance = this;
    }

    public override void destroy()
    {
        base.destroy();
        Instance = null;
    }

    //Public methods
    /// <summary>
    /// 判断窗口是否被打开
    /// </summary>
    /// <returns>返回是否被打开</returns>
    public static bool IsOpen()
    {
        return (Instance != null);
    }
}
