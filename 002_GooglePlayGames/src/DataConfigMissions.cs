/*
 * Parses lines shaped key;title;task into a dictionary of mission entries with a title and a task
 * text, building a new table on each Setup call.
 */
using System.Collections.Generic;
using UnityEngine;

public class DataConfigMissions : LocalizationDataConfig {
	public override void Setup (TextAsset file) {
		items = new Dictionary<string, LocalizationData>();
		
		string[] lines = file.text.Split('\n');

		foreach (string line in lines) {
			string[] columns = line.Split(';');
			string key = columns[0];
			// Each line needs at least three columns, and a repeated key makes Dictionary.Add
			// throw.
			Data item = new Data(columns[1], columns[2]);
			items.Add(key, item);
		}
	}
	
	public class Data : LocalizationData {
		public string title;
		public string task;
		
		public Data() {
			title = task = "???";
		}
		
		public Data(string title, string task) {
			this.title = title;
			this.task = task;
		}
	}
}
