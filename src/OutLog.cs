using UnityEngine;

/// <summary>
/// Log output of the update and dialog code.
/// </summary>
public class OutLog
{
	public static void Log (string msg)
	{
		Debug.Log (msg);
	}
}
