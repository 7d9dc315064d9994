using UnityEngine;

/// <summary>
/// The commands an aim scheme issues to the controlled unit's weapon.
/// </summary>
public interface UnitAimControlDelegate: UnitControlDelegate {

	void UnitAim(Vector3 vector);

	/// <summary>
	/// True starts firing, false stops it.
	/// </summary>
	void UnitFire(bool fire);

	void UnitResetAim();
}
