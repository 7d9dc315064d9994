using UnityEngine;

/// <summary>
/// One step of a bot's AI, run by the driver on the same unit (Soldier, truck drivers). A
/// behaviour first gives its forcedBehaviour the tick; when that one returns true it has claimed
/// the tick and the behaviour skips its own logic.
/// </summary>
public abstract class BotBehaviour : MonoBehaviour {

	public BotBehaviour forcedBehaviour;

	protected Unit unit;
	protected BotBehaviourDelegate behaviourDelegate;

	/// <summary>
	/// Found in Awake so that the subclasses' OnEnable can already use the unit.
	/// </summary>
	void Awake() {
		unit = GetComponent<Unit>();
		behaviourDelegate = GetComponent<BotBehaviourDelegate>();
	}

	/// <summary>
	/// Returns true while this behaviour has control of the unit.
	/// </summary>
	public abstract bool UpdateBehaviour(float deltaTime);

	/// <summary>
	/// Tears the behaviour down with its forced one when the driver is removed.
	/// </summary>
	public virtual void Remove() {
		if (forcedBehaviour != null)
			forcedBehaviour.Remove();
		Destroy(this);
	}
}
