/*
 * On Start, reads one line per shop item and passes its name ID, description ID, position, cost
 * and upgrade cost to Item.UpdateData. Lines that name unknown items are skipped.
 */
using UnityEngine;

[RequireComponent(typeof(ShopData))]
public class ItemsConfig : MonoBehaviour 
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
			
			if(item != null)
			{
				int nameID = int.Parse(data[1]);
				int descriptionID = int.Parse(data[2]);
				int position = int.Parse(data[3]);
				// Money columns come in pairs: 'c' means cash and any other text means gold,
				// followed by the amount.
				Money cost = new Money(data[4].Equals("c") ? Money.Type.Cash : Money.Type.Gold, int.Parse(data[5]));
				Money upgradeCost = new Money(data[6].Equals("c") ? Money.Type.Cash : Money.Type.Gold, int.Parse(data[7]));
				
				item.UpdateData(nameID, descriptionID, position, cost, upgradeCost);
			}
		}
	}	
}
