/*
 * On Start, adds each preset unit to the assigned General.
 */
using UnityEngine;

public class SpawnedUnits : MonoBehaviour 
{
	public Unit[] units;
	public General general;
	
	void Start ()
	{
		foreach (Unit unit in units) 
		{
			general.AddUnit(unit);
		}
	}
}
