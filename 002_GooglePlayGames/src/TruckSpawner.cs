/*
 * An empty component that TruckController refers to as its spawner.
 */
using UnityEngine;

public class TruckSpawner: MonoBehaviour {
}
