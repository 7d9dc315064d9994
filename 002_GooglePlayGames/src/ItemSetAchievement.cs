/*
 * Achievement for buying one item of each type in itemTypes. The names of counted items are kept
 * in PlayerPrefs as one ';'-joined string and reloaded in Awake, so progress survives restarts.
 * Progress is the share of listed types bought so far.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemSetAchievement : Achievement
{
  private const char SEPARATOR = ';';
  public List<ItemType> itemTypes;

  private string dataKey
  {
    get { return string.Format("{0}.data", id); }
  }
  
  private string data
  {
    get { return PlayerPrefs.GetString(dataKey, string.Empty); }
    set { PlayerPrefs.SetString(dataKey, value); }
  }
  
  private List<ItemType> boughtTypes = new List<ItemType>();
  private List<Item> boughtItems = new List<Item>();
  private PlayerInfo playerInfo;

  private void Awake()
  {
    if (!completed)
    {
      GetData();      
      playerInfo = PlayerInfo.current;
      playerInfo.onItemBought += OnItemBought;
    }    
  }

  private void OnItemBought(Item item)
  {
    if (!completed)
    {
      ItemType itemType = item.equipAction.itemType;
      // Only the first bought item of each listed type counts; for example, with 4 listed types
      // and 3 distinct ones bought, progress is 0.75.
      if (itemTypes.Contains(itemType) && !boughtTypes.Contains(itemType))
      {
        boughtTypes.Add(itemType);
        boughtItems.Add(item);
        SetData();
        UpdateProgress((float)boughtTypes.Count / itemTypes.Count);
      }
    } 
  }

  private void GetData()
  {
    ShopData shopData = ShopData.current;
    foreach (string itemName in data.Split(SEPARATOR))
    {
      // Skips empty pieces, such as the single piece that an empty stored string splits into.
      if (itemName.Length > 0)
      {
        Item item = shopData.FindItem(itemName);
        boughtTypes.Add(item.equipAction.itemType);
        boughtItems.Add(item);
      }
    }
  }

  private void SetData()
  {
    List<string> itemNames = new List<string>();
    foreach (Item item in boughtItems)
      itemNames.Add(item.name);
    data = string.Join(SEPARATOR.ToString(), itemNames.ToArray());
  }
}
