public class SortVO
{
}
