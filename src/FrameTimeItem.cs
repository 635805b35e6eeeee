// Callback type of the frame timers (FrameTimerManager, TimeFrameItem).
public class FrameTimeItem
{
	public delegate void OnTick0 ();
}
