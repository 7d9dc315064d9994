/*
 * A placed support point with a bonus list, a reach radius and a block flag; its editor gizmo
 * draws the centre and, in green, the reach radius.
 */
using UnityEngine;

public class SupportCenter : AObject 
{
	public Bonus[] bonuses;
	public BonusMap map;
	
	public Player player;
	
	public float range;
	
	public bool block;
	
	public void SpawnBonus(int index)
	{
		Unit unit = player.unit;
		if (unit != null && index > -1 && index < bonuses.Length)
		{
		}
	}
	
	private void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.blue;
        Gizmos.DrawSphere(transform.position, 1f);
        Gizmos.color = Color.green;
        Gizmos.DrawWireSphere(transform.position, range);
    }
}
