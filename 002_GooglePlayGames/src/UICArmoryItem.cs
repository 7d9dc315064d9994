using UnityEngine;

/// <summary>
/// The face of an armory item tab: icon, title, price and required level, plus indicators that
/// UIItemsBar sets to an ArmoryItemState.
/// </summary>
public class UICArmoryItem : UIContent {

	public UIView iconView;
	public UIText titleText;
	public UICMoney priceView;
	public UIText levelText;

	public UIIndicator normalStateIndicator;
	public UIIndicator selectedStateIndicator;
	public UIIndicator stateIndicator;

	public Texture icon {
		set { iconView.texture = value; }
	}

	public string title {
		set { titleText.text = value; }
	}

	public Money price {
		set { priceView.price = value; }
	}

	public int level {
		set { levelText.text = value.ToString(); }
	}
}
