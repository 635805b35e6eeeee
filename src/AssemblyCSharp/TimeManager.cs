using System.Collections.Generic;

namespace AssemblyCSharp
{
	/// <summary>
	/// Calls its callbacks once a second (every FrameTimer.DEFAULT_FRAME_RATE frames), each
	/// callback once however often it was added.
	/// </summary>
	public class TimeManager
	{
		private static List<VoidCallback> callbacks = new List<VoidCallback> ();
		private static bool running = false;

		public static void add (VoidCallback fn)
		{
			if (fn == null || callbacks.Contains (fn))
				return;
			callbacks.Add (fn);
			if (!running) {
				running = true;
				FrameTimerManager.getTimer ("timeManager").add (FrameTimer.DEFAULT_FRAME_RATE, 0, onSecond);
			}
		}

		public static void remove (VoidCallback fn)
		{
			callbacks.Remove (fn);
		}

		public static void dispose ()
		{
			callbacks.Clear ();
			FrameTimerManager.getTimer ("timeManager").remove (onSecond);
			running = false;
		}

		private static void onSecond ()
		{
			foreach (VoidCallback fn in callbacks.ToArray ())
				if (callbacks.Contains (fn))
					fn ();
		}
	}
}
