using UnityEngine;

/// <summary>
/// A label for any Unicode text (names from social networks), which the bitmap font cannot draw:
/// it goes through the TextMesh beside it.
/// </summary>
[RequireComponent(typeof(TextMesh))]
public class UITextUnicode : UIElement {

	string textValue = "";

	public string text {
		get { return textValue; }
		set {
			textValue = value;
			GetComponent<TextMesh>().text = value;
		}
	}
}
