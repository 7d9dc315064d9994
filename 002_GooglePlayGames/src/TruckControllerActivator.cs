using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds only references; nothing in this class acts on them.
/// </summary>
public class TruckControllerActivator: MonoBehaviour {
	public TruckController truckController;
	public List<Target> defences;
}
