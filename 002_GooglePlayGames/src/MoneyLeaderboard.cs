/*
 * Reports the current balance as the score, not a running total, and only for money of moneyType.
 */
using UnityEngine;

public class MoneyLeaderboard : Leaderboard
{
  public Money.Type moneyType;

  public static MoneyLeaderboard Find()
  {
    return (MoneyLeaderboard)FindObjectOfType(typeof(MoneyLeaderboard));
  }
  
  public void UpdateMoney(Money money)
  {
    if (money.type == moneyType)
      UpdateScore(money.count);
  }
}
