using PureMVC.Patterns;

namespace AssemblyCSharp
{
	/// <summary>
	/// Fashion and title requests. The project names none of their request or reply messages, so
	/// these requests send nothing.
	/// </summary>
	public class FashionProxy : Proxy
	{
		public new const string NAME = "FashionProxy";

		public FashionProxy () : base (NAME)
		{
		}

		public void sGetFashionInfo (int type)
		{
		}

		public void sChangeFashionToForever (ToolVO vo)
		{
		}

		public void sSaveFashion (ToolVO vo)
		{
		}

		public void sGetTitleInfo ()
		{
		}

		public void sGetOneTitle (int id)
		{
		}

		public void sChooseTitle (TitleVo vo)
		{
		}

		public void sDropTitle (TitleVo vo)
		{
		}

		public void sDressOffFashion (ToolVO vo)
		{
		}

		public void sGetFashionPrice (int id)
		{
		}
	}
}
