/*
 * Compares the player's unit with a radius around this trigger and raises onEnter when the unit
 * comes inside and onEnded when it leaves. A flag makes each event fire only on that transition.
 */
using UnityEngine;

public class PlayerTrigger : ScenarioTrigger
{
    public float radius = 10f;

    private bool isPlayerInside;

    private Player player;

    void Start()
    {
        player = Player.current;
    }
    void FixedUpdate()
    {
        if (player != null)
        {
            Unit unit = player.unit;
            if (unit != null)
            {
                if (isPlayerInside)
                {
                    if (Utils.IsDistanceHigh(unit.position, position, radius))
                    {
                        isPlayerInside = false;
                        NotifyOnEnded();
                    }
                }
                else if (Utils.IsDistanceLow(unit.position, position, radius))
                {
                    isPlayerInside = true;
                    NotifyOnEnter();
                }
            }
            else
            {
                // Losing the unit clears the flag without raising onEnded, so a new unit that is
                // already inside fires onEnter again.
                isPlayerInside = false;
            }
        }        
    }
    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, radius);
    }
}
