/*
 * Each hit on the unit sets its movement max speed to effectSpeed, and the saved speed returns
 * effectTime seconds after the latest hit.
 */
using UnityEngine;

public class SlowingBuff : MonoBehaviour
{
	public Unit unit;
	public float effectTime = 0.5f;
	public float effectSpeed;

	float timer;
	float defaultMaxSpeed;

	void Start()
	{
		unit.onHit += OnTargetHit;
	}

	void FixedUpdate()
	{
		if (timer > 0)
		{
			timer -= Time.deltaTime;
			if (timer <= 0)
				Remove();
		}
	}

	void OnTargetHit(Target target)
	{
		// Only the first hit of a slow saves the speed, so later hits don't store the slowed
		// value.
		if (timer <= 0)
			Apply();

		timer = effectTime;
	}

	void Apply()
	{
		defaultMaxSpeed = unit.movement.maxSpeed;
		unit.movement.maxSpeed = effectSpeed;
	}

	void Remove()
	{
		unit.movement.maxSpeed = defaultMaxSpeed;
	}
}
