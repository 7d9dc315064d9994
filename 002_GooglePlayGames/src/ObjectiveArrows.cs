/*
 * Only stores an ObjectivePoint reference assigned in the inspector.
 */
using UnityEngine;

public class ObjectiveArrows : MonoBehaviour
{
	public ObjectivePoint objectivePoint;
}
