/// <summary>
/// A named property of an item with a bar for its 0..1 value.
/// </summary>
public class UICItemProperty : UIContent {

	public UIText titleText;
	public UIProgressBar valueBar;

	public string title {
		set { titleText.text = value; }
	}

	public float value {
		set { valueBar.progress = value; }
	}
}
