/*
 * Switches the unit between its moving and standing looks: Play shows moveRenders, hides
 * stayRenderes, disables the model collider and lets the NavMeshAgent drive the position, and Stop
 * reverses all four. The isPlaying flag turns repeated Play or Stop calls into no-ops.
 */
using UnityEngine;

public class DrillMoveAnimation : UnitAnimationClip {

	public Renderer[] stayRenderes;
	public Renderer[] moveRenders;
    public Collider modelCollider;
	public NavMeshAgent navMeshAgent;

    public bool moveState {
        set {
            foreach (Renderer move in moveRenders) {
                move.enabled = value;
            }
            foreach (Renderer stay in stayRenderes) {
                stay.enabled = !value;
            }
        }
    }

	bool isPlaying = false;
	
	public override void Play () {
		if (!isPlaying) {
		    isPlaying = true;
            moveState = true;
            modelCollider.enabled = false;
			navMeshAgent.updatePosition = true;
		}
	}

    public override void Stop()
    {
        if (isPlaying) {
            isPlaying = false;
            moveState = false;
            modelCollider.enabled = true;
			navMeshAgent.updatePosition = false;
        }
    }
}
