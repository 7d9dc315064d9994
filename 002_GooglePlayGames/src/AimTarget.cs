/*
 * Registers this object with the player's AimManager when enabled and again when the scenario
 * starts, and unregisters it when disabled or destroyed. The manager is looked up once and cached.
 * Unregister reads only the cache, so it never searches the scene.
 */
using UnityEngine;

public class AimTarget : AObject {

	AimManager aimManagerCache;
	public Priority priority = Priority.Low;

	AimManager aimManager {
		get {
			if (aimManagerCache == null) {
				aimManagerCache = AimManager.current;
			}
			return aimManagerCache;
		}
	}

	void Start() {
		// OnScenarioStarted unsubscribes itself, so this registration runs once per subscription.
		Scenario.Find().onStarted += OnScenarioStarted;
	}

	void OnScenarioStarted(Scenario scenario) {
		scenario.onStarted -= OnScenarioStarted;
		Register();
	}

	void Register() {
		if (aimManager != null) {
			aimManager.AddAimTarget(this);
		}
	}

	void Unregister() {
		if (aimManagerCache != null) {
			aimManagerCache.RemoveAimTarget(this);
		}
	}

	void OnEnable() {
		// Can run before Start; the scenario start then finds the target already added.
		Register();
	}

	void OnDisable() {
		Unregister();
	}

	void OnDestroy() {
		Unregister();
		Scenario scenario = Scenario.Find();
		if (scenario != null)
			scenario.onStarted -= OnScenarioStarted;
	}

	/// <summary>
	/// Order matters: AimManager compares priorities as ints, so later members rank higher, and
	/// Never targets are skipped.
	/// </summary>
	public enum Priority {
		Never,
		Low,
		Medium,
		Hight
	}
}
