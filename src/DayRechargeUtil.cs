// SHELL
public class DayRechargeUtil
{
}
