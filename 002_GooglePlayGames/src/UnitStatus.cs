/*
 * For each new unit, finds the HUD, subscribes to the unit's armor changes and shows its health.
 * Each change refreshes the health bar and the glass rate. The first call updates only the bar.
 */
using UnityEngine;

public class UnitStatus : PlayerListener
{
    private HUD hudScreen;

	private Unit unit;

    public override void OnUnitSet(Unit unit)
    {
        if (unit == null) return;

        this.unit = unit;
        this.hudScreen = HUD.Find();

        this.unit.armor.onChanged += this.OnArmorChanged;
        this.UpdateBar();
    }

    private void UpdateBar()
    {
        this.hudScreen.healthBar.SetHealth(this.unit.armor.rate, this.unit.armor.health);
    }

    private void UpdateGlass()
    {
        this.hudScreen.glass.SetRate(this.unit.armor.rate);
    }

    private void OnArmorChanged(Armor armor)
    {
        this.UpdateBar();
        this.UpdateGlass();
    }
}
