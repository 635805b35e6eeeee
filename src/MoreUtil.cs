public class MoreUtil
{
}
