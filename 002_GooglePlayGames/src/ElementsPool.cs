/*
 * At startup, passes each element to SceneResources.Buffer count times and deactivates every
 * returned object.
 */
using UnityEngine;

public class ElementsPool : AObject {
	public GameObject[] elements;
	public int count = 1;
	
	// Use this for initialization
	void Start () {
		foreach ( GameObject p in elements )
		{
			// A count of zero or less buffers nothing for that element.
			for (int i = 0 ; i < count; ++i)
			{
				var t = SceneResources.Buffer(p, position, rotation);
				t.SetActiveRecursively(false);
			}
		}
	}
}
