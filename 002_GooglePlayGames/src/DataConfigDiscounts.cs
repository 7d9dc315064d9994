/*
 * Parses lines shaped key;text;info into a dictionary of entries that each hold a text and an info
 * string, rebuilding the table on each Setup call.
 */
using System.Collections.Generic;
using UnityEngine;

public class DataConfigDiscounts : LocalizationDataConfig {
	public override void Setup (TextAsset file) {
		items = new Dictionary<string, LocalizationData>();
		
		string[] lines = file.text.Split('\n');

		foreach (string line in lines) {
			string[] columns = line.Split(';');
			string key = columns[0];
			// Each line needs at least three columns; columns after the third are ignored.
			Data item = new Data(columns[1], columns[2]);
			items.Add(key, item);
		}
	}
	
	public class Data : LocalizationData {
		public string text;
		public string info;
		
		public Data() {
			text = info = "???";
		}
		
		public Data(string text, string info) {
			this.text = text;
			this.info = info;
		}
	}
}
