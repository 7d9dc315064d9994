using UnityEngine;

/// <summary>
/// Fear reaction, meant as another behaviour's forcedBehaviour: a hit on the unit (the subclass
/// subscribes OnHit to unit.onHit) starts fearTime seconds of fear, and while inFear the subclass
/// counts timer down and takes control from the behaviours below it.
/// </summary>
public abstract class BotFallbackBehaviour : BotBehaviour {

	public float fearTime = 2f;

	protected float timer;

	protected bool inFear {
		get { return timer > 0; }
	}

	/// <summary>
	/// Each hit starts the fear period again.
	/// </summary>
	protected void OnHit(Target target) {
		timer = fearTime;
	}
}
