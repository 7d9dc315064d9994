/*
 * Turns an upgrade value into a fraction of valueInterval's width, and formats the next-level gain
 * as a truncated percent or a raw number.
 */
using UnityEngine;

public class ItemProperty : MonoBehaviour {

	public ItemUpgrade upgrade;
	public Interval valueInterval;

	public bool percent = true;

	public float value {
		get {
			// min is not subtracted from the value: current 30 over an interval 0 to 60 gives 0.5.
			float val = upgrade.current;
			float total = valueInterval.max - valueInterval.min;
			return val / total;
		}
	}

	public float nextValue {
		get {
			float val = upgrade.next;
			float total = valueInterval.max - valueInterval.min;
			return val / total;
		}
	}

	public string gap {
		get {
			return string.Format("{0}{1}",percent ? (int)upgrade.gapPercent : (int)upgrade.gap, percent ? "%" : string.Empty);
		}
	}
}
