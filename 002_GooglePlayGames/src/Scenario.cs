using UnityEngine;
using System;

/// <summary>
/// Scene-level mission controller that spawns the hero, runs the mission timer and reports start
/// and finish.
/// </summary>
public class Scenario : MonoBehaviour {

	private static Scenario scenarioCache;

	/// <summary>
	/// Caches the first Scenario found in the scene; later calls skip the scene search until the
	/// cached object is destroyed.
	/// </summary>
	public static Scenario Find() {
		if (scenarioCache == null) scenarioCache = FindObjectOfType(typeof(Scenario)) as Scenario;
		return scenarioCache;
	}

	/// <summary>
	/// Static, so listeners can subscribe before any Scenario instance exists.
	/// </summary>
	public static event Action<Scenario> onLoaded;

	public event Action<Scenario> onStarted;
	public event Action<Scenario, bool> onFinished;

	public Timer timer { get; private set; }

	private void Awake() {
		if (onLoaded != null) onLoaded(this);
	}

	public void StartScenario(Vector3 playerPosition) {

		HeroSpawner spawner = HeroSpawner.Find();
		Player.current.SpawnHero(spawner, playerPosition, Quaternion.identity);

		StartScreen startScreen = UIScreenElement.Find<StartScreen>();
		startScreen.Show();
		// The timer only starts after the start screen animation ends, unless the scenario has
		// finished before then.
		startScreen.anim.onFinished += a => { if (timer == null) timer = Timer.Create(float.MaxValue); };

		Debug.Log("StartScenario");
		if (onStarted != null) onStarted(this);

	}

	public void FinishScenario(bool complete) {

		// Pausing rather than destroying keeps the elapsed time readable by finish listeners; a
		// finish before the start screen has ended reads a time of 0.
		if (timer == null) timer = Timer.Create();
		timer.Pause(true);
		Debug.Log("FinishScenario");

		if (onFinished != null) {
			onFinished(this, complete);
        }

    }

}
