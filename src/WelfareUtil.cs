public class WelfareUtil
{
}
