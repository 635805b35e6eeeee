/// <summary>
/// Purchase variant of LuckySpinWindow. GetWindow returns LuckySpinConfig.PurchaseSpin, and the
/// static Instance, set on construction and cleared in destroy, backs IsOpen.
/// </summary>
public class SpinPurchase : LuckySpinWindow
{
    public static SpinPurchase Instance;   // 单例

    protected override string GetWindow()
    {
        return LuckySpinConfig.PurchaseSpin;
    }

    public SpinPurchase()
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
