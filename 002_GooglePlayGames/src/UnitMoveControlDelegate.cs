using UnityEngine;

/// <summary>
/// The commands a move scheme issues to the controlled unit.
/// </summary>
public interface UnitMoveControlDelegate: UnitControlDelegate {

	/// <summary>
	/// Sends the unit toward a world point.
	/// </summary>
	void UnitMove(Vector3 point);

	void UnitStop();
}
