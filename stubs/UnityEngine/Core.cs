// Part of the engine stand-in (UnityEngine): Time, Debug, attributes.
using System;

namespace UnityEngine
{
	public static class Time
	{
		static float s_time, s_unscaled;
		public static float timeScale = 1f;
		public static float time { get { return s_time; } }
		public static float deltaTime { get; private set; }
		public static float unscaledTime { get { return s_unscaled; } }
		public static float unscaledDeltaTime { get; private set; }
		/// <summary>
		/// Advances only when Advance is called, not with the real clock as in Unity.
		/// </summary>
		public static float realtimeSinceStartup { get { return s_unscaled; } }
		public static int frameCount { get; private set; }

		internal static void Advance (float step)
		{
			frameCount++;
			unscaledDeltaTime = step;
			deltaTime = step * timeScale;
			s_unscaled += step;
			s_time += deltaTime;
		}
		internal static void Reset ()
		{
			s_time = s_unscaled = 0f;
			deltaTime = unscaledDeltaTime = 0f;
			frameCount = 0;
			timeScale = 1f;
		}
	}

	public static class Debug
	{
		static void Write (string kind, object message)
		{
			Console.Error.WriteLine (kind + (message == null ? "Null" : message.ToString ()));
		}
		public static void Log (object message) { Write ("", message); }
		public static void LogWarning (object message) { Write ("warning: ", message); }
		public static void LogError (object message) { Write ("error: ", message); }
		public static void LogException (Exception exception) { Write ("exception: ", exception); }
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0, m_Type1, m_Type2;
		public RequireComponent (Type requiredComponent) { m_Type0 = requiredComponent; }
	}
}
