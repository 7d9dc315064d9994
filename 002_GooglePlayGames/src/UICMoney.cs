/// <summary>
/// An amount of money: the count, and the icon of its currency (typeIndicator state by
/// Money.Type: 0 Cash, 1 Gold).
/// </summary>
public class UICMoney : UIContent {

	public UIText countText;
	public UIIndicator typeIndicator;

	public Money price {
		set {
			countText.text = value.count.ToString();
			typeIndicator.SetState((int)value.type);
		}
	}
}
