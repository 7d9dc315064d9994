/*
 * Base types for localization tables: a component whose Setup fills a key-to-entry dictionary from
 * a text asset, and an empty entry type.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class LocalizationDataConfig : MonoBehaviour {
	public Dictionary<string, LocalizationData> items;
	public abstract void Setup(TextAsset file);
}

public abstract class LocalizationData { }
