/*
 * Picks the scenario that matches the current mission's type and builds a navmesh layer mask from
 * the layers of the other scenarios. Both values are cached on first read.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScenarioLoader : MonoBehaviour {

	public const int NAVMESH_LAYER_OFFSET = 4;
	public List<Scenario> scenarios;
	public static ScenarioLoader current {
		get {
			GameObject scenarioObject = GameObject.FindWithTag("Scenario");
			return scenarioObject != null ? scenarioObject.GetComponent<ScenarioLoader>() : null;
		}
	}

	private Scenario activeScenarioCache;
	public Scenario activeScenario {
		get {

            if (activeScenarioCache == null) {
                MissionInfo info = Game.currentMission;
                // With no mission and a non-empty list, the first scenario is used. Otherwise the
                // mission type is used as the list index.
                activeScenarioCache = info == null && scenarios.Count > 0 ? scenarios[0] : scenarios[(int)info.type];
                InitActiveScenario();
            }

			return activeScenarioCache;

        }
	}

	private int navMeshWalkableMaskCache;
	public int navMeshWalkableMask {
		get {

			if (navMeshWalkableMaskCache == 0) {

				for (int i = 0; i < scenarios.Count; i++) {

					int maskId = i + NAVMESH_LAYER_OFFSET;

					if (activeScenario.name != scenarios[i].name) {
						// Scenario i uses layer i + 4. With three scenarios and the second one
						// active, bits 4 and 6 are set, giving 80.
						navMeshWalkableMaskCache |= 1 << maskId;
                    }

                }

            }

			return navMeshWalkableMaskCache;

		}
	}

	public void InitActiveScenario() {

	}

}
