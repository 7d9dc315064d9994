/*
 * Per-language configuration: its fonts and data arrays are read by position, so their order must
 * follow the Font.Type and Data.Type enums.
 */
using UnityEngine;

[System.Serializable]
public class Localization {
	/// <summary>
	/// Enum values double as indexes into LocalizationManager.localizations.
	/// </summary>
	public enum Language {
		English,
		Russian,
	}
	
	[System.Serializable]
	public class Font {
		public Type type;
		public UIFont font;
		public string textureName;
		
		public enum Type {
			Main,
			Header,
			Header2,
			GameName,
		}
	}
	
	[System.Serializable]
	public class Data {
		public Type type;
		public TextAsset file;

		public enum Type {
			Common,
			Item,
			Mission,
			Discount,
		}
	}

	public Language language;
	/// <summary>
	/// Indexed by (int)Font.Type when fonts are looked up.
	/// </summary>
	public Font[] fonts;
	/// <summary>
	/// Element i is loaded into the manager's dataConfigs[i] when the language changes.
	/// </summary>
	public Data[] data;
}
