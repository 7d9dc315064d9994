/*
 * Replaces a TextMesh's text with the common localized title for its key when the object wakes.
 */
using UnityEngine;

[RequireComponent(typeof(TextMesh))]
public class LocalizationConfigUnicode : MonoBehaviour {
	public string key;

	private void Awake () {
		TextMesh textRenderer = GetComponent<TextMesh>();

		// An empty key leaves the existing text untouched.
		if (key.Length > 0) {
			textRenderer.text = LocalizationManager.GetCommonDataByKey(key).title;
		}
	}
}
