/*
 * Fills the Campaign's missions from two semicolon-separated text assets, one line per mission
 * keyed by mission name. Lines that name no known mission are skipped. Loading runs from the
 * context menu, LoadInfo first and then LoadItems.
 */
using UnityEngine;

[RequireComponent(typeof(Campaign))]
public class CampaignConfig : MonoBehaviour 
{	
	public TextAsset file_info;
	public TextAsset file_items;
	
	Campaign campaign
	{
		get
		{
			return GetComponent<Campaign>();
		}
	}
	
	[ContextMenu("LOAD")]
	public void LoadData()
	{
		LoadInfo();
		LoadItems();
	}
	
	void LoadInfo()
	{
		string text = file_info.text;
		string[] lines = text.Split('\n');			
		foreach(string line in lines)
		{
			string[] data = line.Split(';');
			string missionName  = data[0];
			MissionInfo mission = campaign.GetMissionByName(missionName);
			
			if(mission != null)
			{
				mission.stage = (MissionStage)int.Parse(data[1]);
				mission.type  = (MissionType) int.Parse(data[2]);
				
				mission.scene = (Scene) int.Parse(data[3]);
				mission.expReward = int.Parse(data[4]);
				// Columns in order: stage, type, scene, experience, money type ('c' for cash,
				// anything else for gold), money amount, level and ehp.
				mission.moneyReward = new Money(data[5].Equals("c") ? Money.Type.Cash : Money.Type.Gold, int.Parse(data[6]));
				mission.level = int.Parse(data[7]);
				mission.ehp = int.Parse(data[8]);
			}
		}
	}
	
	void LoadItems()
	{
		string text = file_items.text;
		string[] lines = text.Split ('\n');
		foreach(string line in lines)
		{
			string[] data = line.Split(';');
			string missionName  = data[0];
			MissionInfo mission = campaign.GetMissionByName(missionName);
			
			if(mission != null)
			{
				// The list is replaced, so reloading does not duplicate entries. Each line needs
				// five name and count pairs in columns 1 to 10.
				mission.equipmentItems.Clear();
				
				for(int i = 0; i < 5; i++)
				{
					int index = i * 2 + 1;
					string itemName = data[index];
					int itemCount = int.Parse(data[index + 1]);
					
					MissionEquipment equip = new MissionEquipment(itemName, itemCount);
					mission.equipmentItems.Add(equip);
				}
			}
		}
	}
}
