/*
 * Once the scenario starts, points a SpawnAreaInRange at the player's unit so its points are
 * picked around the player.
 */
using UnityEngine;

public class SpawnAreaAroundPlayer : MonoBehaviour 
{
	public SpawnAreaInRange spawnAreaInRange;
	
	void Awake ()
	{
		// Scenario.Find must return a scenario by Awake, because the handler is attached here.
		Scenario.Find().onStarted += OnScenarioStarted;
	}

	void OnScenarioStarted (Scenario scenario)
	{
		scenario.onStarted -= OnScenarioStarted;
		Unit player = Player.current.unit;
		spawnAreaInRange.target = player.transform;
	}
}
