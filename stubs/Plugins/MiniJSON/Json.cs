// Stand-in for MiniJSON (MiniJSON.Json): Deserialize only, handed on to System.Text.Json.
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace MiniJSON {

	/// <summary>
	/// Reads JSON into MiniJSON's shapes: objects become Dictionary&lt;string, object&gt;, arrays
	/// List&lt;object&gt;, whole numbers long, other numbers double, and true/false bool.
	/// </summary>
	public static class Json {

		/// <summary>
		/// Returns null for null or malformed input.
		/// </summary>
		public static object Deserialize(string json) {
			if (json == null) {
				return null;
			}
			try {
				using (JsonDocument document = JsonDocument.Parse(json)) {
					return ToObject(document.RootElement);
				}
			} catch (JsonException) {
				return null;
			}
		}

		private static object ToObject(JsonElement element) {
			switch (element.ValueKind) {
			case JsonValueKind.Object:
				Dictionary<string, object> dict = new Dictionary<string, object>();
				foreach (JsonProperty property in element.EnumerateObject()) {
					// A repeated key keeps the last value, as MiniJSON does.
					dict[property.Name] = ToObject(property.Value);
				}
				return dict;
			case JsonValueKind.Array:
				List<object> list = new List<object>();
				foreach (JsonElement item in element.EnumerateArray()) {
					list.Add(ToObject(item));
				}
				return list;
			case JsonValueKind.String:
				return element.GetString();
			case JsonValueKind.Number:
				long number;
				if (element.TryGetInt64(out number)) {
					return number;
				}
				return element.GetDouble();
			case JsonValueKind.True:
				return true;
			case JsonValueKind.False:
				return false;
			default:
				return null;
			}
		}
	}
}
