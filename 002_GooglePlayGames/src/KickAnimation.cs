/*
 * Layers a kick over idle and run: Start puts Idle and Run on layer 0 and Kick on layer 1 at zero
 * weight, and Play and Stop switch Kick on at full weight or off again.
 */
using UnityEngine;

public class KickAnimation : UnitAnimationClip {
	
	private const string IDLE = "Idle";
	private const string RUN = "Run";
	private const string KICK = "Kick";
	
	public Animation anim;
	
	void Start () {
		anim[IDLE].layer = 0;
		anim[IDLE].weight = 1;
		anim[RUN].layer = 0;
		anim[RUN].weight = 1;
		anim[KICK].layer = 1;
		anim[KICK].weight = 0;
	}
	
	public override void Play ()
	{
		anim[KICK].enabled = true;
		anim[KICK].weight = 1;
    }

    public override void Stop()
    {
		anim[KICK].enabled = false;
		anim[KICK].weight = 0;
    }
}
