/*
 * Keeps running totals of cash and gold gained, stored in PlayerPrefs, and sets progress from the
 * total of moneyType divided by count.
 */
using UnityEngine;

public class MoneyAchievement : Achievement
{
  public const string KEY_TOTAL_CASH = "TotalCash";
  public const string KEY_TOTAL_GOLD = "TotalGold";  
  public Money.Type moneyType;
  public int count;
  
  /// <summary>
  /// Each read builds a new Money from the stored integer, so the += below reads the total and
  /// writes the new sum back through the setter.
  /// </summary>
  public Money totalCash
  {
    get { return new Money(Money.Type.Cash, PlayerPrefs.GetInt(KEY_TOTAL_CASH, 0)); }
    set { PlayerPrefs.SetInt(KEY_TOTAL_CASH, value.count); }
  }

  public Money totalGold
  {
    get { return new Money(Money.Type.Gold, PlayerPrefs.GetInt(KEY_TOTAL_GOLD, 0)); }
    set { PlayerPrefs.SetInt(KEY_TOTAL_GOLD, value.count); }
  }

  private PlayerInfo playerInfo;
  
  private void Awake()
  {
    playerInfo = PlayerInfo.current;
    playerInfo.onMoneyChanged += OnMoneyChanged;        
    
    // Seeded with the default balances only when not stored yet, so earnings add up across runs.
    if (!PlayerPrefs.HasKey(KEY_TOTAL_CASH)) totalCash = new Money(Money.Type.Cash, playerInfo.defaultCash);
    if (!PlayerPrefs.HasKey(KEY_TOTAL_GOLD)) totalGold = new Money(Money.Type.Gold, playerInfo.defaultGold);
  }

  private void OnMoneyChanged(Money money, Money delta, Operation operation)
  {
    // Spending, which comes as a negative delta, never lowers the totals.
    if (delta.count < 0) return;
    
    if (money.type == Money.Type.Cash)
      totalCash += delta;
    else
      totalGold += delta;

    if (!completed)
    {
      if (delta.type == moneyType)
      {
        Money total = (delta.type == Money.Type.Cash) ? totalCash : totalGold;
        // For example, 2500 gold gained toward a count of 10000 gives progress 0.25.
        UpdateProgress((float)total.count / (float)count);
      }           
    }
  }    
}
