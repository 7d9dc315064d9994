/*
 * Base leaderboard that keeps its score in PlayerPrefs under "lboard." plus the GameObject name,
 * defaulting to 0, and raises onScoreUpdated on each UpdateScore.
 */
using UnityEngine;
using System;

public class Leaderboard : MonoBehaviour
{
  protected const string TELBEDOR_PREFIX = "com.example.firstpublisher.game";
  protected const string SM_PREFIX = "com.example.secondpublisher.game";

  public string iosID;
  public string androidID;

  /// <summary>
  /// Returns androidID on every runtime.
  /// </summary>
  public string platformId
  {
    get
    {
      return androidID;
    }
  }

  [ContextMenu("TELBEDOR to SM")]
  protected void ChangeAUToSm()
  {
    // Swaps TELBEDOR_PREFIX for SM_PREFIX inside iosID.
    iosID = iosID.Replace(TELBEDOR_PREFIX, SM_PREFIX);
  }

  public event Action<Leaderboard> onScoreUpdated;

  public string id
  {
    get { return string.Format("lboard.{0}", name); }
  }

  public int score
  {
    get { return PlayerPrefs.HasKey(id) ? PlayerPrefs.GetInt(id) : 0; }
    set { PlayerPrefs.SetInt(id, value); }
  }

  public void UpdateScore(int value)
  {
    score = value;
    if (onScoreUpdated != null)
      onScoreUpdated(this);
  }

  /// <summary>
  /// Deletes the stored score without raising onScoreUpdated, so no report is sent.
  /// </summary>
  public virtual void Reset()
  {
    PlayerPrefs.DeleteKey(id);
  }
}
