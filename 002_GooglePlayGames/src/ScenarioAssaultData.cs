/*
 * Lists scenario targets; GetTargetByID returns null when id is past the end.
 */
using UnityEngine;

public class ScenarioAssaultData : MonoBehaviour
{
	public Target[] targets;

	public Target GetTargetByID(int id)
	{
		return (targets.Length > id) ? targets[id] : null;
	}
}
