// The project's own reader of parsed config tables (Dictionary<string, object> / List<object> / long / double / string / bool), by dotted path.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace AssemblyCSharp
{
	public class JsonUtil
	{
		/// <summary>
		/// Walks a dotted path such as "1001.name" or "offset.0": a part names a key of a
		/// dictionary or an index of a list. Null when any part is missing.
		/// </summary>
		public static object getMiniObject (object obj, string path)
		{
			if (obj == null || path == null)
				return null;
			object current = obj;
			string[] parts = path.Split ('.');
			for (int i = 0; i < parts.Length; i++) {
				Dictionary<string, object> dic = current as Dictionary<string, object>;
				if (dic != null) {
					if (!dic.TryGetValue (parts [i], out current))
						return null;
					continue;
				}
				List<object> list = current as List<object>;
				int index;
				if (list != null && int.TryParse (parts [i], out index) && index >= 0 && index < list.Count) {
					current = list [index];
					continue;
				}
				return null;
			}
			return current;
		}

		/// <summary>
		/// The value at the path as text; numbers are written in invariant form ("0.8"). Null when
		/// the path is missing.
		/// </summary>
		public static string getString (object obj, string path)
		{
			object value = getMiniObject (obj, path);
			if (value == null)
				return null;
			if (value is string)
				return (string)value;
			if (value is double)
				return ((double)value).ToString (CultureInfo.InvariantCulture);
			if (value is float)
				return ((float)value).ToString (CultureInfo.InvariantCulture);
			return value.ToString ();
		}

		/// <summary>
		/// The value at the path as a whole number; a fraction is cut, text is parsed, a missing
		/// path or anything else gives 0.
		/// </summary>
		public static int getInt (object obj, string path)
		{
			return (int)toLong (getMiniObject (obj, path));
		}

		public static long getInt64 (object obj, string path)
		{
			return toLong (getMiniObject (obj, path));
		}

		public static float getFloat (object obj, string path)
		{
			return (float)toDouble (getMiniObject (obj, path));
		}

		private static long toLong (object value)
		{
			if (value is long)
				return (long)value;
			if (value is int)
				return (int)value;
			if (value is double || value is float)
				return (long)toDouble (value);
			if (value is bool)
				return (bool)value ? 1 : 0;
			string text = value as string;
			long result;
			if (text != null && long.TryParse (text, NumberStyles.Integer, CultureInfo.InvariantCulture, out result))
				return result;
			if (text != null)
				return (long)toDouble (text);
			return 0;
		}

		private static double toDouble (object value)
		{
			if (value is double)
				return (double)value;
			if (value is float)
				return (float)value;
			if (value is long)
				return (long)value;
			if (value is int)
				return (int)value;
			if (value is bool)
				return (bool)value ? 1 : 0;
			string text = value as string;
			double result;
			if (text != null && double.TryParse (text, NumberStyles.Float, CultureInfo.InvariantCulture, out result))
				return result;
			return 0;
		}
	}
}
