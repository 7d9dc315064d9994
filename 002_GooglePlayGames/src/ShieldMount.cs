/*
 * Returns the pooled shield to the pool time seconds after each enable.
 */
using UnityEngine;

public class ShieldMount : SkillMount
{
	public float time;
	float timer;

	void OnEnable()
	{
		timer = time;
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
}
