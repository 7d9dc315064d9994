using UnityEngine;

/// <summary>
/// One side of an upgrade (before or after): level title, icon, stat line, and the stat's change in
/// rightText.
/// </summary>
public class UICItemUpgrade : UIContent {

	public UIText titleText;
	public UIView iconView;
	public UIText infoText;
	public UIText rightText;

	public string title {
		set { titleText.text = value; }
	}

	public Texture icon {
		set { iconView.texture = value; }
	}

	public string info {
		set { infoText.text = value; }
	}

	public string diff {
		set { rightText.text = value; }
	}
}
