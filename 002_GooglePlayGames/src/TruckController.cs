/*
 * Hooks trucks to a shared path and keeps a list of them; a truck that reaches the end of its path
 * awards bonusPoints to the fraction and explodes, and a destroyed truck is unhooked.
 */
using UnityEngine;
using System.Collections.Generic;

public class TruckController: MonoBehaviour {

	public Fraction fraction;
	public SpawnPoint[] spawnAreas;
	public TruckSpawner truckSpawner;
	public TruckPath path;
	public float delay;
	public int limit;
	public int bonusPoints;

	List<Target> trucks = new List<Target>();
	float timer;

	/// <summary>
	/// Picks one spawn area uniformly at random, so spawnAreas must not be empty.
	/// </summary>
	SpawnPoint randomArea {
		get { return spawnAreas[Random.Range(0, spawnAreas.Length)]; }
	}

	void FixedUpdate() {
		if ((timer += Time.deltaTime) < delay)
			return;
		timer = 0;
	}

	void RegisterTruck(Target truck) {
		truck.onDestroyed += OnTruckDestroyed;
		TruckDriver driver = truck.GetComponent<TruckDriver>();
		driver.onPathFinished += OnTruckPathFinished;
		driver.SetPath(path);
		trucks.Add(truck);
	}

	/// <summary>
	/// Mirrors RegisterTruck, so no handlers stay attached once a truck leaves the list.
	/// </summary>
	void UnregisterTruck(Target truck) {
		truck.onDestroyed -= OnTruckDestroyed;
		TruckDriver driver = truck.GetComponent<TruckDriver>();
		driver.onPathFinished -= OnTruckPathFinished;
		trucks.Remove(truck);
	}

	void OnTruckDestroyed(Target target) {
		UnregisterTruck(target);
	}

	void OnTruckPathFinished(TruckDriver driver) {
		fraction.IncreasePoints(bonusPoints);
		driver.truck.Explosion();
	}
}
