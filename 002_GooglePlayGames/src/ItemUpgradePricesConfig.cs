/*
 * On Start, reads one line per shop item from a semicolon-separated file and gives that item five
 * upgrade prices. Each price is a type and amount pair in columns 1 to 10, where 'c' means cash
 * and anything else means gold.
 */
using UnityEngine;

[RequireComponent(typeof(ShopData))]
public class ItemUpgradePricesConfig : MonoBehaviour 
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
			ItemUpgrades upgrades = item.upgrades;
			
			upgrades.upgradePrices = new Money[5];
			
			for(int i = 0; i < 5; i++)
			{
				int index = i * 2 + 1;
				Money price = new Money(data[index].Equals("c") ? Money.Type.Cash : Money.Type.Gold, int.Parse(data[index + 1]));
				
				upgrades.upgradePrices[i] = price;
			}		
		}
	}	
}
