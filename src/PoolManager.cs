public class PoolManager
{
}
