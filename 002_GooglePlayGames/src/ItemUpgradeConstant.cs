/*
 * An upgrade value that never changes: every level and index returns constValue, so gap is always
 * 0 and gapPercent is 0 unless constValue is 0.
 */
using UnityEngine;

public class ItemUpgradeConstant : ItemUpgrade {

	public float constValue;

	public override float current {
		get {
			return constValue;
		}
	}

	public override float next {
		get {
			return constValue;
		}
	}

	public override float first {
		get {
			return constValue;
		}
	}

	public override float last {
		get {
			return constValue;
		}
	}

	public override float GetValueByIndex(int index){
		return constValue;
	}
}
