using UnityEngine;

/// <summary>
/// A row of the recommended equipment list: icon, a coloured title, and a state shown by
/// stateIndicator (0 when the equipped item is enough, 1 when it falls short).
/// </summary>
public class UICMissioninfoItem : UIContent {

	public UIView iconView;
	public UIText titleText;
	public UIIndicator stateIndicator;

	public Texture icon {
		set { iconView.texture = value; }
	}

	public string title {
		set { titleText.text = value; }
	}

	public Color titleColor {
		set { titleText.color = value; }
	}

	public int state {
		get { return stateIndicator.state; }
		set { stateIndicator.SetState(value); }
	}
}
