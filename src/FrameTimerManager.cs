using System.Collections.Generic;
using AssemblyCSharp;

/// <summary>
/// The named frame timers ("default", "audioManager", ...): created on first use, all advanced
/// by one frame on each frameHandle.
/// </summary>
public static class FrameTimerManager
{
	private static Dictionary<string, TimerFrame> timers = new Dictionary<string, TimerFrame>();
	private static int frameCount;

	public static TimerFrame getInstance(string name = "default")
	{
		return getTimer(name);
	}

	public static TimerFrame getTimer(string name = "default")
	{
		TimerFrame timer;
		if (!timers.TryGetValue(name, out timer)) {
			timer = new TimerFrame();
			timers[name] = timer;
		}
		return timer;
	}

	public static void frameHandle()
	{
		frameCount++;
		foreach (TimerFrame timer in new List<TimerFrame>(timers.Values))
			timer.exec(frameCount);
	}

	public static void clear()
	{
		timers.Clear();
	}
}
