/*
 * Spawns count copies of each element at this object's position and rotation, stores them in one
 * flat array, then calls Remove on every clone's Unit.
 */
using UnityEngine;

using System.Collections.Generic;

public class UnitsPool : AObject{
	public GameObject[] elements;
	public GameObject[] clones;
	public int count = 1;

	private void Start(){
		clones = new GameObject[elements.Length * count];

		for (int i = 0; i < elements.Length; i++){
			GameObject item = elements[i];
			for (int j = 0; j < count; j++){
				GameObject clone = SceneResources.InstantiateItem(item, this.position, this.rotation);
				// Clones are grouped by element: with count 3, copies of element 1 fill slots 3 to
				// 5.
				clones[i * count + j] = clone;
			}
		}

		RemoveUnits();
	}

	private void RemoveUnits(){
		for (int i = 0; i < clones.Length; i++){
			Unit u = clones[i].GetComponent<Unit>();
			u.Remove();
		}
	}


}
