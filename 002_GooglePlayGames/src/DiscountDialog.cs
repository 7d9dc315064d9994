/*
 * Show stores a discount and opens the DiscountDialog screen. Its ViewDidAppear then fills the
 * text, info and big icon from that discount. The OK press is only reported through
 * onOkButtonClicked, so listeners decide what follows.
 */
using System;
using UnityEngine;

public class DiscountDialog: UIScreenElement
{
    public UIButton okButton;

    public UIText textLabel;
    public UIText infoLabel;
    public UIView iconView;

    public event Action<DiscountDialog> onOkButtonClicked;

    public Discount discount { get; private set; }

    void Start()
    {
        okButton.onClicked += OnOkButtononClicked;
    }

    private void OnOkButtononClicked(UIButton button)
    {
        if (onOkButtonClicked != null) onOkButtonClicked(this);
    }

    public void Show(Discount discount)
    {
        this.discount = discount;
        screen.Show("DiscountDialog");
    }

    public override void ViewDidAppear()
    {
        textLabel.text = discount.text;
        infoLabel.text = discount.info;
        iconView.texture = discount.iconBig;
    }
}
