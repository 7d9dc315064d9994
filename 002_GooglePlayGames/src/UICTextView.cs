using UnityEngine;

/// <summary>
/// An icon and a title.
/// </summary>
public class UICTextView : UIContent {

	public UIView iconView;
	public UIText titleText;

	public Texture icon {
		set { iconView.texture = value; }
	}

	public string title {
		set { titleText.text = value; }
	}
}
