// Hands the frames that the connection received to MsgUtil's listeners, on the frame loop (the
// engine's main thread).
using UnityEngine;

namespace AssemblyCSharp
{
	public class MsgDispatcher : MonoBehaviour
	{
		private static MsgDispatcher instance;

		internal static void ensure ()
		{
			if (instance != null)
				return;
			GameObject go = new GameObject ("MsgDispatcher");
			DontDestroyOnLoad (go);
			instance = go.AddComponent<MsgDispatcher> ();
		}

		// after the frame's Updates: a reply that came in while the frame ran (the stand-in answers
		// at once) reaches a component made in this frame after its Start and first Update
		void LateUpdate ()
		{
			ByteCode bc;
			while (MsgUtil.received.TryDequeue (out bc))
				MsgUtil.dispatch (bc);
		}
	}
}
