/*
 * Sets progress to the player's level divided by the target level; for example, level 3 toward a
 * target of 10 gives 0.3.
 */
using UnityEngine;

public class LevelupAchievement : Achievement
{
  public int level = 1;

  private void Awake()
  {
    PlayerInfo.current.onLevelChanged += OnLevelup;
  }

  private void OnLevelup(PlayerInfo playerInfo)
  {
    if (!completed)
    {
      UpdateProgress((float)playerInfo.level.value / (float)(level));
    }
  }
}
