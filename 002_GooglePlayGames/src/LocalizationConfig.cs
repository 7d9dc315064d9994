/*
 * Sets the attached text renderer's font, and optionally its text, from the current language when
 * the object wakes.
 */
using UnityEngine;

[RequireComponent(typeof(UITextRenderer))]
public class LocalizationConfig : MonoBehaviour {
	public string key;
	public Localization.Font.Type type;
	
	private void Awake () {
		UITextRenderer textRenderer = GetComponent<UITextRenderer>();
		textRenderer.font = LocalizationManager.GetFontByType(type);
		// An empty key keeps the text set in the editor; an unknown key yields the "???"
		// placeholder.
		if (key.Length > 0) {
			textRenderer.text = LocalizationManager.GetCommonDataByKey(key).title;
		}
	}
}
