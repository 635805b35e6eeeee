// Part of the engine stand-in (UnityEngine): coroutine handle and yield instructions.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator root;
		internal string methodName;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator> ();
		internal bool done;
		internal Coroutine waitCo;
		internal WWW waitWww;
		internal bool endOfFrame;
		internal float resumeTime;
		internal int resumeFrame;
		internal Coroutine () { }
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;
		public WaitForSeconds (float seconds) { m_Seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	/// <summary>
	/// No isDone or progress here, unlike Unity's class.
	/// </summary>
	public class AsyncOperation : YieldInstruction
	{
	}
}
