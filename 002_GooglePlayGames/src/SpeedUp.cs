/*
 * Scales the min and max speeds of a RallyPointMovement by speedUpRate while the effect lasts, and
 * restores the saved speeds on Release. For example, a max of 6 with a rate of 1.5 becomes 9 and
 * goes back to 6. The default rate of 1 leaves the speed unchanged.
 */
using UnityEngine;

public class SpeedUp : PowerUp
{
    private RallyPointMovement movement;
    private float defaultMaxSpeedValue;
    private float defaultMinSpeedValue;

    public float speedUpRate = 1.0f;

    public SpeedUp()
    {
        
    }

    public override void Apply(Hitable hitable)
    {
        base.Apply(hitable);

        Unit unit = hitable as Unit;
        this.movement = unit.movement as RallyPointMovement;

        if (this.movement != null)
        {
            // Saves the speeds before scaling them, so Release can put them back.
            this.defaultMaxSpeedValue = this.movement.movementSpeed.max;
            this.defaultMinSpeedValue = this.movement.movementSpeed.min;
            this.movement.movementSpeed.min *= this.speedUpRate;
            this.movement.movementSpeed.max *= this.speedUpRate;
        }
    }

    public override void Release()
    {
        base.Release();

        // Restores the speeds only when Apply found a RallyPointMovement.
        if (this.movement != null)
        {
            this.movement.movementSpeed.min = this.defaultMinSpeedValue;
            this.movement.movementSpeed.max = this.defaultMaxSpeedValue;
        }
    }
}
