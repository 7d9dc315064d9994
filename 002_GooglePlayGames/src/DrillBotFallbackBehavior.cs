/*
 * While inFear, this fallback counts its timer down and claims control by returning true. It
 * zeroes the timer on enable and subscribes OnHit to the unit's hit event at Start.
 */
using UnityEngine;

public class DrillBotFallbackBehavior : BotFallbackBehaviour
{
    public Drill drilMount;
    public SphereCollider unitCollider;
	public Unit selfUnit;
    public Animation unitAnimation;


    // --- MonoBehaviour Methods --- //
    void OnEnable ()
    {
        timer = 0;
    }

    public override bool UpdateBehaviour(float deltaTime)
    {
        if (inFear) {
            timer -= deltaTime;
            return true;
        }
        return false;
    }

    // --- //
    void Start ()
    {
        unit.onHit += OnHit;
    }
}
