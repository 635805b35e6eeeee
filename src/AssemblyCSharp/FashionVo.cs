/*
 * Plain data holder for a fashion item's server fields; price and shop_type start at zero.
 */
namespace AssemblyCSharp
{
	public class FashionVo
	{
		public FashionVo()
		{
			
		}
		public int type;

		public int serverLeftTime;
		
		public int part;
		
		public int permant;
		
		public int can_convert;
		
		public int exipre_exist;

		public int configTime;
		
		public bool show;
		
		public int price = 0;
		
		public int shop_type = 0;
	}
}
