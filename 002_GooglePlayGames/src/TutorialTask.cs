/*
 * A tutorial step. On Init it shows a localized hint as a message and as the HUD status, and
 * places a pointer mark at the task's position. Completing the step notifies the owner and removes
 * the mark.
 */
using UnityEngine;

public class TutorialTask : ScenarioTask {

	public PointerMark pointerMarkPrefab;

	protected PointerMark pointerMark;

    public string textKey = string.Empty;

    public override void Init() {

        if (textKey.Length > 0) {
            string text = LocalizationManager.GetCommonDataByKey(textKey).title;
            GameMessenger.Message(text);
            HUD.Find().scenarioStatus = text;
        }

		if (pointerMarkPrefab != null) {
			
			// The prefab's own position acts as an offset from this task's position.
			pointerMark = pointerMarkPrefab.Instantiate(pointerMarkPrefab.position + transform.position, transform.rotation);
			pointerMark.parent = transform;

		}

    }

	protected override void Complete() {

		base.Complete();

		if (pointerMark != null) {
			pointerMark.Remove();
			pointerMark.parent = null;
		}

	}

}
