/*
 * Serializable pair of an item name and grade. Without arguments it starts as "ItemName" with
 * grade 1.
 */
using UnityEngine;

[System.Serializable]
public class MissionEquipment {
	public string itemName;
	public int itemGrade;
	
	public MissionEquipment() {
		itemName = "ItemName";
		itemGrade = 1;
	}

	public MissionEquipment(string itemName, int itemGrade) {
		this.itemName = itemName;
		this.itemGrade = itemGrade;
	}

}
