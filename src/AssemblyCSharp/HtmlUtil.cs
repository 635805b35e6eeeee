using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// Label markup helpers: colour ("[rrggbb]text[-]") and bold, and the common text colours.
	/// </summary>
	public static class HtmlUtil
	{
		public const string red = "ff0000";
		public const string black = "000000";
		public static Color fontBule = new Color(0x1f / 255f, 0x9f / 255f, 0xbb / 255f);

		public static string Color(string text, string color)
		{
			return "[" + color + "]" + text + "[-]";
		}

		public static string blod(string text)
		{
			return "[b]" + text + "[/b]";
		}
	}
}
