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
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float timeSinceLevelLoad { get { return s_time - s_levelStart; } }
		public static float realtimeSinceStartup { get { return s_unscaled; } }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float fixedTime { get { return s_time; } }
		public static float maximumDeltaTime { get; set; } = 0.3333333f;
		public static int frameCount { get; private set; }
		public static int captureFramerate { get; set; }
		static float s_levelStart;

		internal static void Advance (float step)
		{
			frameCount++;
			unscaledDeltaTime = step;
			deltaTime = step * timeScale;
			s_unscaled += step;
			s_time += deltaTime;
		}
		internal static void LevelLoaded () { s_levelStart = s_time; }
		internal static void Reset ()
		{
			s_time = s_unscaled = s_levelStart = 0f;
			deltaTime = unscaledDeltaTime = 0f;
			frameCount = 0;
			timeScale = 1f;
		}
	}

	public static class Debug
	{
		public static bool isDebugBuild { get { return true; } }
		public static ILogger logger { get; } = new Logger ();
		static void Write (string kind, object message)
		{
			Console.Error.WriteLine (kind + (message == null ? "Null" : message.ToString ()));
		}
		public static void Log (object message) { Write ("", message); }
		public static void Log (object message, Object context) { Write ("", message); }
		public static void LogFormat (string format, params object[] args) { Write ("", string.Format (format, args)); }
		public static void LogWarning (object message) { Write ("warning: ", message); }
		public static void LogWarning (object message, Object context) { Write ("warning: ", message); }
		public static void LogWarningFormat (string format, params object[] args) { Write ("warning: ", string.Format (format, args)); }
		public static void LogError (object message) { Write ("error: ", message); }
		public static void LogError (object message, Object context) { Write ("error: ", message); }
		public static void LogErrorFormat (string format, params object[] args) { Write ("error: ", string.Format (format, args)); }
		public static void LogException (Exception exception) { Write ("exception: ", exception); }
		public static void LogException (Exception exception, Object context) { Write ("exception: ", exception); }
		public static void DrawLine (Vector3 start, Vector3 end) { }
		public static void DrawLine (Vector3 start, Vector3 end, Color color) { }
		public static void DrawLine (Vector3 start, Vector3 end, Color color, float duration) { }
		public static void DrawRay (Vector3 start, Vector3 dir) { }
		public static void DrawRay (Vector3 start, Vector3 dir, Color color) { }
		public static void Break () { }
	}

	public interface ILogger
	{
		bool logEnabled { get; set; }
	}
	internal class Logger : ILogger
	{
		public bool logEnabled { get; set; } = true;
	}

	[AttributeUsage (AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage (AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage (AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage (AttributeTargets.Class)] public sealed class DisallowMultipleComponent : Attribute { }
	[AttributeUsage (AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName) { componentMenu = menuName; }
		public AddComponentMenu (string menuName, int order) { componentMenu = menuName; componentOrder = order; }
		public string componentMenu { get; private set; }
		public int componentOrder { get; private set; }
	}
	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0, m_Type1, m_Type2;
		public RequireComponent (Type requiredComponent) { m_Type0 = requiredComponent; }
		public RequireComponent (Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
		public RequireComponent (Type requiredComponent, Type requiredComponent2, Type requiredComponent3) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; m_Type2 = requiredComponent3; }
	}
	[AttributeUsage (AttributeTargets.Field)]
	public class PropertyAttribute : Attribute { }
	[AttributeUsage (AttributeTargets.Field)]
	public sealed class RangeAttribute : PropertyAttribute
	{
		public readonly float min, max;
		public RangeAttribute (float min, float max) { this.min = min; this.max = max; }
	}
	[AttributeUsage (AttributeTargets.Field)]
	public sealed class TooltipAttribute : PropertyAttribute
	{
		public readonly string tooltip;
		public TooltipAttribute (string tooltip) { this.tooltip = tooltip; }
	}
	[AttributeUsage (AttributeTargets.Field)]
	public sealed class HeaderAttribute : PropertyAttribute
	{
		public readonly string header;
		public HeaderAttribute (string header) { this.header = header; }
	}
	[AttributeUsage (AttributeTargets.Field)]
	public sealed class SpaceAttribute : PropertyAttribute
	{
		public readonly float height;
		public SpaceAttribute () { height = 8f; }
		public SpaceAttribute (float height) { this.height = height; }
	}
	[AttributeUsage (AttributeTargets.Field)]
	public sealed class MultilineAttribute : PropertyAttribute
	{
		public MultilineAttribute () { }
		public MultilineAttribute (int lines) { }
	}
	[AttributeUsage (AttributeTargets.Field)]
	public sealed class TextAreaAttribute : PropertyAttribute
	{
		public TextAreaAttribute () { }
		public TextAreaAttribute (int minLines, int maxLines) { }
	}
	[AttributeUsage (AttributeTargets.Method)]
	public sealed class ContextMenu : Attribute
	{
		public ContextMenu (string itemName) { menuItem = itemName; }
		public readonly string menuItem;
	}
}
