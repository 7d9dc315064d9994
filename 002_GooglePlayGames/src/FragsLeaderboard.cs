/*
 * Leaderboard whose stored score grows by the amount passed to AddFrags; for example, a score of
 * 10 plus 3 reports 13.
 */
using UnityEngine;

public class FragsLeaderboard : Leaderboard
{
  public static FragsLeaderboard Find()
  {
    return (FragsLeaderboard)FindObjectOfType(typeof(FragsLeaderboard));
  }

  public void AddFrags(int frags)
  {
    UpdateScore(score + frags);
  }
}
