/*
 * Abstract per-level value of an item stat; subclasses supply current, next, first and last, gap
 * is next minus current and gapPercent is gap relative to first: first 10, current 20, next 25
 * give gap 5 and 50 percent.
 */
using UnityEngine;

public abstract class ItemUpgrade: MonoBehaviour {

	public string keyText;

	public abstract float current {
		get;
	}

	public abstract float next {
		get;
	}

	public abstract float first {
		get;
	}

	public abstract float last {
		get;
	}

	public float gap {
		get {
			return next - current;
		}
	}

	public float gapPercent {
		get {
			return (gap / first) * 100f;
		}
	}

	public abstract float GetValueByIndex(int index);
}
