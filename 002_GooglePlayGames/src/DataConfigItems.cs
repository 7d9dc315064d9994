/*
 * Parses lines shaped key;title into a dictionary of item title entries, replacing any earlier
 * table whenever Setup runs.
 */
using System.Collections.Generic;
using UnityEngine;

public class DataConfigItems : LocalizationDataConfig {
	public override void Setup (TextAsset file) {
		items = new Dictionary<string, LocalizationData>();
		
		string[] lines = file.text.Split('\n');

		foreach (string line in lines) {
			string[] columns = line.Split(';');
			string key = columns[0];
			Data item = new Data(columns[1]);
			// Dictionary.Add throws on a duplicate key, so keys must be unique within the file.
			items.Add(key, item);
		}
	}
	
	public class Data : LocalizationData {
		public string title;
		
		public Data() {
			title = "???";
		}
		
		public Data(string title) {
			this.title = title;
		}
	}
}
