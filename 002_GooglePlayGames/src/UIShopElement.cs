/*
 * Displays one in-app purchase entry and reports clicks on it: SetElement stores the action and
 * fills in the title, price, icon, discounted amount and an optional discount badge, and each
 * button click is forwarded through onClicked with the stored action.
 */
using UnityEngine;
using System;

public class UIShopElement : MonoBehaviour {

    public UILayer layer;
    public UIButton button;
	public UIText titleText;
	public UIText sumText;
	public UIText priceText;
	public UIContainer discountContainer;
	public UIText discountText;
	public UIView iconView;

    IAPItemAction action;

    public event Action<UIShopElement, IAPItemAction> onClicked;

    public bool show {
        get {
            return layer.show;
        }
        set {
            layer.show = value;
        }
    }

	void Start () {
		// A click that comes before SetElement passes a null action.
		button.onClicked += delegate(UIButton a) {
			if (this.onClicked != null) {
				this.onClicked(this, this.action);
			}
		};
	}
	
	public void SetElement(IAPItemAction action, BankProduct product, Discount discount) {
        this.action = action;

        Discount.DiscountInfo info = discount.GetInfoByName(action.name);
        Money money = discount.GetPriceWithDiscount(action.name);

        titleText.text = LocalizationManager.GetItemDataByKey(action.name).title.ToUpper();
		priceText.text = product.price.ToString ();
		iconView.texture = action.icon;
		sumText.text = money.count.ToString();

		// The badge shows only for a rate above 1; for example, rate 20 gives "20% " followed by
		// the localized discount_bonus_text title.
		if (info.rate > 1f) {
			discountContainer.show = true;
			discountText.text = string.Format("{0}% {1}", info.rate, LocalizationManager.GetCommonDataByKey("discount_bonus_text").title);
		} else {
			discountContainer.show = false;
		}
	}
	
}
