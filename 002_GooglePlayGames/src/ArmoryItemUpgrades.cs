/*
 * Screen element with an OK button that goes back. It subscribes OnUpgradeButtonClicked to every
 * ArmoryItemUpgrade in upgrades.
 */
using UnityEngine;

public class ArmoryItemUpgrades : UIScreenElement
{
    public ArmoryItem armoryItem;
    public ArmoryItemUpgrade[] upgrades;
    public UIButton okButton;

    public Effect normalEffect;
    public Effect buyEffect;

    void Start()
    {
        okButton.onClicked += a => screen.Back();


        foreach (var upgrade in upgrades)
        {
            upgrade.onUpgradeButtonClicked += OnUpgradeButtonClicked;
        }
    }

    private void OnUpgradeButtonClicked(ArmoryItemUpgrade armoryItemUpgrade, Item upgradeItem)
    {
    }

    public void Init(Item item)
    {
    }

    private void UpdateInfo()
    {
    }

    private void PlayEffect(Effect effect)
    {
        // A null effect is skipped.
        if (effect != null)
        {
            effect.Instantiate();
        }
    }

    public override void ViewDidAppear()
    {
        // UpdateInfo runs each time the screen appears.
        UpdateInfo();
    }
}
