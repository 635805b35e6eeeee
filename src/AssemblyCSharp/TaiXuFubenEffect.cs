namespace AssemblyCSharp
{
	/// <summary>
	/// Opening scene of the taixu dungeon (FuBenUtil.dramaEffect "taixu"): its animation plays over
	/// the whole screen for a few seconds.
	/// </summary>
	public class TaiXuFubenEffect
	{
		private const string EFFECT = "fuben_taixu";
		private const int SECONDS = 5;

		public void start ()
		{
			GlobalVar.fullscreenEffect = new FullscreenEffect (UrlManager.ModelPath (EFFECT, "effects"), SECONDS * FrameTimer.DEFAULT_FRAME_RATE);
		}
	}
}
