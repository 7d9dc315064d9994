/*
 * Central access point for localized text and fonts: a scene object found by name is cached
 * lazily, picks a language on first use, loads every data table for it and swaps font textures.
 * Static getters then read entries from the tables by key. The chosen language index persists in
 * PlayerPrefs, and the object survives scene loads, so the cache stays valid.
 */
using System.Collections.Generic;
using UnityEngine;

public class LocalizationManager : MonoBehaviour {
	[System.Serializable]
	public class LocalizationFont {
		public Localization.Font.Type type;
		public Material material;
	}
	
	[System.Serializable]
	public class Mapping {
		public SystemLanguage systemLanguage;
		public Localization.Language mappinglanguage;
		public Mapping(SystemLanguage sl, Localization.Language ml) {
			systemLanguage = sl;
			mappinglanguage = ml;
		}
	}
	
    private const string KEY = "Language";
	private const string LOCALIZATION_RESOURCES_PATH = "Localization";

	/// <summary>
	/// Indexed by Localization.Data.Type, and element i receives data[i] from the active
	/// localization, so both arrays must keep the same order.
	/// </summary>
	public LocalizationDataConfig[] dataConfigs;
	public LocalizationFont[] fonts;
	public Localization[] localizations;
	public List<Mapping> mappings;
	
	private static LocalizationManager instanceCache;
	
	/// <summary>
	/// The cache must be assigned before ChangeLanguage runs, because ChangeLanguage reads this
	/// property again; in the other order the getter would recurse without end.
	/// </summary>
	private static LocalizationManager instance {
		get {
			if (instanceCache == null) {
				GameObject managerObject = GameObject.Find("LocalizationManager");
				if (managerObject != null) {
					instanceCache = managerObject.GetComponent<LocalizationManager>();
			
					int lang = 0;
					// With no saved choice, every mapping is checked and the last one matching the
					// device language wins; with none matching, index 0 is used.
					if (!PlayerPrefs.HasKey(KEY)) {
						foreach (Mapping map in instanceCache.mappings) {
							if (Application.systemLanguage.Equals(map.systemLanguage)) {
								lang = (int)map.mappinglanguage;
							}
						}
					} else {
						lang = language;
					}
					ChangeLanguage(lang);
				}
			}
				
			return instanceCache;
		}
	}

	/// <summary>
	/// Defaults to 0 when nothing was saved.
	/// </summary>
	public static int language {
		get {
			return PlayerPrefs.GetInt(KEY, 0);
		}
		
		set {
			PlayerPrefs.SetInt(KEY, value);
		}
	}

	public static int languageCount {
		get {
			return instance.localizations.Length;
		}
	}

	void Awake () {
		// Keeps the manager alive across scene loads so the cached instance is not destroyed.
		DontDestroyOnLoad(this.gameObject);

	}

	public static UIFont GetFontByType (Localization.Font.Type type) {
		// Indexes fonts by the enum's integer value, so Main reads element 0 of the current
		// language's font array.
		return instance.localizations[language].fonts[(int)type].font;
	}
	
	public static DataConfigCommon.Data GetCommonDataByKey (string key) {
		Dictionary<string, LocalizationData> dict = instance.dataConfigs[(int)Localization.Data.Type.Common].items;
		// A missing key returns a new entry holding "???" instead of throwing; the cast gives null
		// if the table holds entries of another type.
		return (dict.ContainsKey(key)) ? dict[key] as DataConfigCommon.Data : new DataConfigCommon.Data();
	}
	
	public static DataConfigItems.Data GetItemDataByKey (string key) {
		Dictionary<string, LocalizationData> dict = instance.dataConfigs[(int)Localization.Data.Type.Item].items;
		return (dict.ContainsKey(key)) ? dict[key] as DataConfigItems.Data : new DataConfigItems.Data();
	}
	
	public static DataConfigMissions.Data GetMissionDataByKey (string key) {
		Dictionary<string, LocalizationData> dict = instance.dataConfigs[(int)Localization.Data.Type.Mission].items;
		return (dict.ContainsKey(key)) ? dict[key] as DataConfigMissions.Data : new DataConfigMissions.Data();
	}
	
	public static DataConfigDiscounts.Data GetDiscountDataByKey (string key) {
		Dictionary<string, LocalizationData> dict = instance.dataConfigs[(int)Localization.Data.Type.Discount].items;
		return (dict.ContainsKey(key)) ? dict[key] as DataConfigDiscounts.Data : new DataConfigDiscounts.Data();
	}
	
	/// <summary>
	/// Reloads every data table from the chosen language and points each managed font material at
	/// that language's texture, then saves the index.
	/// </summary>
	public static void ChangeLanguage(int index) {
		Localization localization = instance.localizations[index];
		for (int i = 0; i < instance.dataConfigs.Length; ++i) {
			instance.dataConfigs[i].Setup(localization.data[i].file);
		}
		
		foreach (LocalizationFont font in instance.fonts) {
			// For a textureName of "Main" the resource path becomes "Localization/Main".
			string path = string.Format("{0}/{1}", LOCALIZATION_RESOURCES_PATH, localization.fonts[(int)font.type].textureName);
			// Resources.Load returns null for a missing asset, which leaves the material without a
			// texture.
			font.material.mainTexture = Resources.Load(path) as Texture2D;
		}

		// Saved last, after the tables and fonts are loaded.
		language = index;
	}
}
