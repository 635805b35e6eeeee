public class PMHelper
{
}
