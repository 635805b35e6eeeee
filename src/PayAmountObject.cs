/// <summary>
/// Plain data for one recharge option: the rmb and ingot amounts and the waresid, read from the pay
/// config.
/// </summary>
public class PayAmountObject
{
	public int rmb;
	public int ingot;
	public int waresid;
	public PayAmountObject(){}
}
