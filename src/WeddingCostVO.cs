public class WeddingCostVO
{
}
