public class PackListUtil
{
}
