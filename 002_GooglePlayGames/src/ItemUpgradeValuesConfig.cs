/*
 * On Start, reads lines holding an item name, a sub-item name, an order and five upgrade values.
 * The order and values are written onto every sub-item of that shop item whose name matches.
 */
using UnityEngine;

[RequireComponent(typeof(ShopData))]
public class ItemUpgradeValuesConfig : MonoBehaviour 
{	
	public TextAsset file;
		
	ShopData shopData;
	
	void Start()
	{
		shopData = GetComponent<ShopData>();
		LoadData();
	}
	
	public void LoadData()
	{
		string text = file.text;
		string[] lines = text.Split ('\n');
		
		foreach(string line in lines)
		{
			string[] data = line.Split(';');
			string itemName = data[0];
			Item item = shopData.FindItem(itemName);
			
			string childName = data[1];
			
			foreach(Item child in item.subItems)
				if(child.name.Equals(childName))
			{
				ItemUpgradeLevels levels = child.GetComponent<ItemUpgradeLevels>();
				child.order = int.Parse(data[2]);
				
				levels.upgradeValues = new float[5];
				
				for(int i = 0; i < 5; i++)
				{
					// The five values sit in columns 3 to 7.
					int index = i + 3;
					float upgradeValue = float.Parse(data[index]);
					levels.upgradeValues[i] = upgradeValue;
				}
			}			
		}
	}	
}
