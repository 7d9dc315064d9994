/*
 * Applies a power-up to the current unit and shows the view for powerUp.cooldown seconds, then
 * hides it.
 */
using UnityEngine;

public class PowerUpController : PlayerListener
{
    private UICPowerup view;

    private float timer;

    private Unit unit;

    public PowerUpController()
    {
        
    }

    private void Start()
    {

    }

    private void FixedUpdate()
    {
        if (this.timer > 0.0f)
        {
            this.timer -= Time.deltaTime;

            if (this.timer <= 0.0f)
            {
                this.Deactivate();
            }
        }
    }

    public void Activate(PowerUp powerUp)
    {
        // The view's timer uses the cooldown, not the effect time.
        this.timer = powerUp.cooldown;
        powerUp.Apply(this.unit);
        this.view.show = true;
    }

    public void Deactivate()
    {
        this.timer = 0.0f;
        this.view.show = false;
    }

    public override void OnUnitSet(Unit unit)
    {
        // Unlike the other listeners, this one also stores a null unit.
        this.unit = unit;
    }
}
