namespace AssemblyCSharp
{
	/// <summary>
	/// Opening scene of the zhuxian dungeon (FuBenUtil.dramaEffect "zhuxian"): its animation plays over
	/// the whole screen for a few seconds.
	/// </summary>
	public class ZhuXianFubenEffect
	{
		private const string EFFECT = "fuben_zhuxian";
		private const int SECONDS = 5;

		public void start ()
		{
			GlobalVar.fullscreenEffect = new FullscreenEffect (UrlManager.ModelPath (EFFECT, "effects"), SECONDS * FrameTimer.DEFAULT_FRAME_RATE);
		}
	}
}
