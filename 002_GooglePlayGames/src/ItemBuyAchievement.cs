/// <summary>
/// Completes once when an item whose equip action matches itemType is bought.
/// </summary>
public class ItemBuyAchievement : Achievement
{
	public ItemType itemType;

	void Awake()
	{
		PlayerInfo.current.onItemBought += OnItemBought;
	}

	void OnItemBought (Item item)
	{
		if (!completed && item.equipAction.itemType == itemType)
		{
			UpdateProgress(1f);
		}
	}
}
