/// <summary>
/// A title only, as on the armory category tabs.
/// </summary>
public class UICText : UIContent {

	public UIText titleText;

	public string title {
		set { titleText.text = value; }
	}
}
