/*
 * Shows the current discount's small icon and remaining time, refreshed about once a second while
 * visible; clicking opens the cash shop for Cash.
 */
using UnityEngine;

public class DiscountBar : UIScreenElement
{
    public UIButton button;
    public UIView iconView;
    public UIText textView;

    private DiscountManager discountManagerCache;
    private float timer = 0;

    private DiscountManager discountManager
    {
        get
        {
            // The manager is looked up once and cached, while discount is read from it again on
            // every access.
            if (discountManagerCache == null)
            {
                discountManagerCache = DiscountManager.Find();
            }
            return discountManagerCache;
        }
    }

    private Discount discount
    {
        get { return discountManager.GetCurrentDiscount(); }
    }

    void Start()
    {
        button.onClicked += a => { CashShopScreen.Show(Money.Type.Cash); };
    }

    void Update()
    {
        if (show == false) return;
        timer += Time.deltaTime;
        if (timer >= 1)
        {
            // Resetting to zero drops the leftover fraction, so each tick drifts slightly later
            // than one second.
            timer = 0;
            UpdateView();
        }
    }

    private void SetupView()
    {
        if (discount.iconSmall != null)
        {
            iconView.texture = discount.iconSmall;
        }
    }

    private void UpdateView()
    {
        // view is hidden unless the discount both has showIcon set and is active.
        view.show = discount.showIcon && discount.CheckForActive();
        textView.text = discount.TimeToString();
    }

    public override void ViewDidAppear()
    {
        SetupView();
        UpdateView();
    }
}
