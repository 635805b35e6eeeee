namespace AssemblyCSharp
{
	/// <summary>
	/// Frame rate that the frame timers count with: 30 frames make a second.
	/// </summary>
	public class FrameTimer
	{
		public const int DEFAULT_FRAME_RATE = 30;
	}
}
