// Stands in for the MiniJSON parser: parsing and writing are handed to System.Text.Json.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.Json;

namespace MiniJSON
{
	public static class Json
	{
		/// <summary>Objects become Dictionary&lt;string, object&gt;, arrays List&lt;object&gt;, integers long,
		/// other numbers double; text that is not JSON gives null.</summary>
		public static object Deserialize (string json)
		{
			if (json == null) {
				return null;
			}
			try {
				using (JsonDocument doc = JsonDocument.Parse (json)) {
					return ToObject (doc.RootElement);
				}
			} catch (JsonException) {
				return null;
			}
		}

		public static string Serialize (object obj)
		{
			MemoryStream stream = new MemoryStream ();
			using (Utf8JsonWriter writer = new Utf8JsonWriter (stream)) {
				Write (writer, obj);
			}
			return Encoding.UTF8.GetString (stream.ToArray ());
		}

		private static object ToObject (JsonElement element)
		{
			switch (element.ValueKind) {
			case JsonValueKind.Object:
				Dictionary<string, object> dict = new Dictionary<string, object> ();
				foreach (JsonProperty property in element.EnumerateObject ()) {
					dict[property.Name] = ToObject (property.Value);
				}
				return dict;
			case JsonValueKind.Array:
				List<object> list = new List<object> ();
				foreach (JsonElement item in element.EnumerateArray ()) {
					list.Add (ToObject (item));
				}
				return list;
			case JsonValueKind.String:
				return element.GetString ();
			case JsonValueKind.Number:
				long l;
				if (element.TryGetInt64 (out l)) {
					return l;
				}
				return element.GetDouble ();
			case JsonValueKind.True:
				return true;
			case JsonValueKind.False:
				return false;
			default:
				return null;
			}
		}

		private static void Write (Utf8JsonWriter writer, object value)
		{
			if (value == null) {
				writer.WriteNullValue ();
			} else if (value is string) {
				writer.WriteStringValue ((string)value);
			} else if (value is bool) {
				writer.WriteBooleanValue ((bool)value);
			} else if (value is char) {
				writer.WriteStringValue (value.ToString ());
			} else if (value is IDictionary) {
				writer.WriteStartObject ();
				foreach (DictionaryEntry entry in (IDictionary)value) {
					writer.WritePropertyName (entry.Key.ToString ());
					Write (writer, entry.Value);
				}
				writer.WriteEndObject ();
			} else if (value is IEnumerable) {
				writer.WriteStartArray ();
				foreach (object item in (IEnumerable)value) {
					Write (writer, item);
				}
				writer.WriteEndArray ();
			} else if (value is float || value is double || value is decimal) {
				// A NaN or infinite number throws here, unlike MiniJSON, which writes its text,
				// such as NaN.
				writer.WriteNumberValue (Convert.ToDouble (value, CultureInfo.InvariantCulture));
			} else if (value is ulong) {
				writer.WriteNumberValue ((ulong)value);
			} else if (value is sbyte || value is byte || value is short || value is ushort || value is int || value is uint || value is long) {
				writer.WriteNumberValue (Convert.ToInt64 (value, CultureInfo.InvariantCulture));
			} else {
				writer.WriteStringValue (Convert.ToString (value, CultureInfo.InvariantCulture));
			}
		}
	}
}
