/*
 * Describes a discount whose per-item prices, icons and texts are set on a scene object, while its
 * state and start time persist in player preferences under keys built from the object's name.
 * StartDiscount records the current time and marks the discount in progress, and discountTime then
 * measures the time elapsed since that record. Subclasses override CheckForActive to decide from
 * state and elapsed time whether the discount applies. GetPriceWithDiscount returns the configured
 * Money for an item name.
 */
using System;
using UnityEngine;

public class Discount : MonoBehaviour
{
	[Serializable]
	public class DiscountInfo
	{
		public string name;

		public float rate;

		public Money.Type moneyType;

		public int moneyCount;

		public Discount.Type type;

		public Money money
		{
			get
			{
				return new Money(this.moneyType, this.moneyCount);
			}
		}
	}

	public enum Type
	{
		None,
		Default,
		Discount,
		BestDeal
	}

	public enum State
	{
		None,
		New,
		InProcess,
		Finished
	}

	public Discount.DiscountInfo[] items;

	public bool showIcon;

	public Texture iconBig;

	public Texture iconSmall;

	public string iconText = "icon text";

	public string text
	{
		get
		{
			return LocalizationManager.GetDiscountDataByKey(base.name).text;
		}
	}

	public string info
	{
		get
		{
			return LocalizationManager.GetDiscountDataByKey(base.name).info;
		}
	}

	private DateTime discountStartTime
	{
		get
		{
			// Until a start time is stored, the start reads as now, so discountTime is about zero.
			return (!PlayerPrefs.HasKey(this.startTimeKey)) ? DateTime.Now : DateTime.Parse(PlayerPrefs.GetString(this.startTimeKey));
		}
		set
		{
			PlayerPrefs.SetString(this.startTimeKey, value.ToString());
		}
	}

	private string stateKey
	{
		get
		{
			// Keys come from the object name, so an object named Sale uses Sale[State] and
			// Sale[Timer], and two discounts with the same name share their stored data.
			return string.Format("{0}[State]", base.name);
		}
	}

	private string startTimeKey
	{
		get
		{
			return string.Format("{0}[Timer]", base.name);
		}
	}

	public TimeSpan discountTime
	{
		get
		{
			return DateTime.Now - this.discountStartTime;
		}
	}

	public virtual Discount.State state
	{
		get
		{
			// An unset key reads as 0, which is State.None.
			return (Discount.State)PlayerPrefs.GetInt(this.stateKey, 0);
		}
		set
		{
			PlayerPrefs.SetInt(this.stateKey, (int)value);
		}
	}

	public virtual bool CheckForActive()
	{
		return false;
	}

	public virtual void StartDiscount()
	{
		this.discountStartTime = DateTime.Now;
		this.state = Discount.State.InProcess;
	}

	public Discount.DiscountInfo GetInfoByName(string id)
	{
		for (int i = 0; i < this.items.Length; i++)
		{
			if (this.items[i].name == id)
			{
				return this.items[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Matching is an exact string comparison; when no entry has the given name, the default Money
	/// is returned.
	/// </summary>
	public virtual Money GetPriceWithDiscount(string id)
	{
		foreach (Discount.DiscountInfo discountInfo in this.items)
		{
			if (discountInfo.name == id)
			{
				return discountInfo.money;
			}
		}
		return default(Money);
	}

	public virtual string TimeToString()
	{
		return string.Empty;
	}

	[ContextMenu("Reset Data")]
	protected void ResetData()
	{
		PlayerPrefs.DeleteKey(this.stateKey);
		PlayerPrefs.DeleteKey(this.startTimeKey);
	}
}
