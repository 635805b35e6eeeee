public class PackVO
{
}
