using Proto;
using PureMVC.Patterns;

namespace AssemblyCSharp
{
	/// <summary>
	/// Fashion and title requests. The project names none of their request or reply messages, so
	/// these requests send nothing; of the module's pushes it names the fashion level
	/// (Proto81400606), which is kept in FashionUtil and sent on to the fashion window.
	/// </summary>
	public class FashionProxy : Proxy
	{
		public new const string NAME = "FashionProxy";

		public FashionProxy () : base (NAME)
		{
			MsgUtil.addEventListener ("81400606", onFashionLevel);//时装等级
		}

		private void onFashionLevel (object bc)
		{
			if (((ByteCode)bc).getErrorCode () == 0) {
				Proto81400606 msg = MsgUtil.unSerialize (((ByteCode)bc).getBody (), typeof(Proto81400606)) as Proto81400606;
				FashionUtil.msg = msg;
				SendNotification ("updateFashionLevel", msg);
			}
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
