/*
 * Plain data holder for one title on the title screens; is_current is set to 1 when a title is
 * chosen and cleared to 0 when list checks are reset.
 */
namespace AssemblyCSharp
{
	public class TitleVo
	{
		
		public int id;
		
		public int index;
		
		public string desc;
		
		public string output;
		
		public string name;
		
		public int type;
		
		public int serverLeftTime;
		
		public int permant;
		
		public int can_convert;
		
		public string prop;
		
		public int is_current;
		
		public int highlight;
		
		public int act;
		
		public TitleVo()
		{
			
		}
	}
}
