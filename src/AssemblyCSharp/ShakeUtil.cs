using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// Shakes the scene camera for time seconds, gap units up and down on alternate frames, then
	/// puts it back.
	/// </summary>
	public class ShakeUtil
	{
		private static Transform cam;
		private static Vector3 origin;
		private static int framesLeft;
		private static float gap;

		public static void beginShake (float time, float gapPos)
		{
			Camera main = Camera.main;
			if (main == null)
				return;
			if (framesLeft > 0)
				stop ();
			cam = main.transform;
			origin = cam.localPosition;
			gap = gapPos;
			framesLeft = Mathf.Max (1, Mathf.RoundToInt (time * FrameTimer.DEFAULT_FRAME_RATE));
			FrameTimerManager.getTimer ("default").add (1, 0, onFrame);
		}

		private static void onFrame ()
		{
			if (cam == null || --framesLeft <= 0) {
				stop ();
				return;
			}
			cam.localPosition = origin + new Vector3 (0, framesLeft % 2 == 0 ? gap : -gap, 0);
		}

		private static void stop ()
		{
			FrameTimerManager.getTimer ("default").remove (onFrame);
			if (cam != null)
				cam.localPosition = origin;
			framesLeft = 0;
		}
	}
}
