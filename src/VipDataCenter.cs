public class VipDataCenter
{
}
