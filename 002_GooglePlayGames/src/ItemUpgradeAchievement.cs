/*
 * Completes at once, with progress 1, when an item of itemType reaches its max upgrade level.
 */
using UnityEngine;

public class ItemUpgradeAchievement : Achievement
{
  public ItemType itemType;
  
  private void Awake()
  {
    ArmoryUpgradeScreen.onItemUpgraded += OnItemUpgraded;      
  }

  /// <summary>
  /// The event is static, so unsubscribing here stops it from calling a destroyed component.
  /// </summary>
  private void OnDestroy()
  {
    ArmoryUpgradeScreen.onItemUpgraded -= OnItemUpgraded;
  }
  
  private void OnItemUpgraded(Item item)
  {
    if (!completed && item.equipAction.itemType == itemType && item.upgrades.maxLevel)
      UpdateProgress(1f);
  }
}
