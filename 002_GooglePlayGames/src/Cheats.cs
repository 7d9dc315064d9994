/*
 * Debug keys: W finishes the scenario as won, F as failed, and H clears injury on the unit
 * received through OnUnitSet.
 */
using UnityEngine;

public class Cheats : PlayerListener {
	private Scenario scenario;
	private Unit unit;

	private void Start () {
		scenario = Scenario.Find ();
	}

	private void Update () {
		if (scenario != null) {
			if (Input.GetKeyUp (KeyCode.W)) {
				scenario.FinishScenario (true);
			}

			if (Input.GetKeyUp (KeyCode.F)) {
				scenario.FinishScenario (false);
			}
		}

		if (unit != null) {
			if (Input.GetKeyUp (KeyCode.H)) {
				unit.armor.ResetInjury ();
			}
		}
	}

	public override void OnUnitSet (Unit unit) {
		this.unit = unit;
	}
}
