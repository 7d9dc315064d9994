/*
 * Holds inspector references to a UnitControl and an AutoAim, and exposes a write-only
 * enableAutoAim property.
 */
using UnityEngine;

public class AutoAimSwitcher : MonoBehaviour {
	public UnitControl unitControl;
	public AutoAim autoAim;
	
	public bool enableAutoAim {
		set {
		}
	}
}
