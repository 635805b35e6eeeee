// The project's own debug log: the game's messages go to the engine's log.
using UnityEngine;

public class DebugManager
{
	public static void Log (object message)
	{
		Debug.Log (message);
	}

	public static void LogWarning (object message)
	{
		Debug.LogWarning (message);
	}

	public static void LogError (object message)
	{
		Debug.LogError (message);
	}
}
