// Stand-in for Unity's engine (UnityEngine): the player's saved settings and progress.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine {

	/// <summary>
	/// Typed key/value store (int, float, string; reading a key as another type gives the default).
	/// In memory; when Engine.prefsFile is set, loaded from that file on first use and written to it by
	/// Save (and by Engine.SendApplicationQuit).
	/// </summary>
	public static class PlayerPrefs {

		private static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		private static bool loaded;
		private static string loadedFile;

		private static Dictionary<string, object> Values {
			get {
				if (!loaded || loadedFile != Engine.prefsFile)
					Load();
				return values;
			}
		}

		public static void SetInt(string key, int value) {
			Values[key] = value;
		}

		public static int GetInt(string key) {
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue) {
			object value;
			return Values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static void SetFloat(string key, float value) {
			Values[key] = value;
		}

		public static float GetFloat(string key) {
			return GetFloat(key, 0f);
		}

		public static float GetFloat(string key, float defaultValue) {
			object value;
			return Values.TryGetValue(key, out value) && value is float ? (float)value : defaultValue;
		}

		public static void SetString(string key, string value) {
			Values[key] = value;
		}

		public static string GetString(string key) {
			return GetString(key, "");
		}

		public static string GetString(string key, string defaultValue) {
			object value;
			return Values.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
		}

		public static bool HasKey(string key) {
			return Values.ContainsKey(key);
		}

		public static void DeleteKey(string key) {
			Values.Remove(key);
		}

		public static void DeleteAll() {
			Values.Clear();
		}

		/// <summary>
		/// Writes every key to Engine.prefsFile (nothing when it is null): one line per key,
		/// "type TAB key TAB value" with tabs, newlines and backslashes escaped.
		/// </summary>
		public static void Save() {
			string file = Engine.prefsFile;
			if (file == null)
				return;
			StringBuilder text = new StringBuilder();
			foreach (KeyValuePair<string, object> entry in Values) {
				string type = entry.Value is int ? "i" : entry.Value is float ? "f" : "s";
				string value = entry.Value is float ? ((float)entry.Value).ToString("R", CultureInfo.InvariantCulture) : System.Convert.ToString(entry.Value, CultureInfo.InvariantCulture);
				text.Append(type).Append('\t').Append(Escape(entry.Key)).Append('\t').Append(Escape(value)).Append('\n');
			}
			string folder = Path.GetDirectoryName(Path.GetFullPath(file));
			Directory.CreateDirectory(folder);
			File.WriteAllText(file, text.ToString());
		}

		private static void Load() {
			values.Clear();
			loaded = true;
			loadedFile = Engine.prefsFile;
			if (loadedFile == null || !File.Exists(loadedFile))
				return;
			foreach (string line in File.ReadAllLines(loadedFile)) {
				string[] parts = line.Split('\t');
				if (parts.Length != 3)
					continue;
				string key = Unescape(parts[1]);
				string value = Unescape(parts[2]);
				if (parts[0] == "i")
					values[key] = int.Parse(value, CultureInfo.InvariantCulture);
				else if (parts[0] == "f")
					values[key] = float.Parse(value, CultureInfo.InvariantCulture);
				else
					values[key] = value;
			}
		}

		/// <summary>
		/// Empties the memory; the next use loads Engine.prefsFile again.
		/// </summary>
		internal static void Reset() {
			values.Clear();
			loaded = false;
		}

		private static string Escape(string s) {
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		private static string Unescape(string s) {
			StringBuilder result = new StringBuilder();
			for (int i = 0; i < s.Length; i++) {
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length) {
					char next = s[++i];
					result.Append(next == 't' ? '\t' : next == 'n' ? '\n' : next == 'r' ? '\r' : next);
				} else {
					result.Append(c);
				}
			}
			return result.ToString();
		}
	}
}
