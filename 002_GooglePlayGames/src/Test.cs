/*
 * Stress test for effects: each physics step spawns three copies of the current effect at random
 * offsets, switching from oldEffect to newEffect halfway through.
 */
using UnityEngine;

public class Test : MonoBehaviour
{
	public Effect oldEffect;

	public Effect newEffect;

	public Interval posInterval;

	private Effect curEffect;

	private int cycles;

	public int cyclesTotal = 200;

	private void Start()
	{
		this.curEffect = this.oldEffect;
		this.cycles = this.cyclesTotal;
		this.Reset();
	}

	private void FixedUpdate()
	{
		if (this.cycles > 0)
		{
			Vector3 position = Vector3.zero;
			for (int i = 0; i < 3; i++)
			{
				position = base.transform.position + new Vector3(this.posInterval.random, 0f, this.posInterval.random);
				this.curEffect.Instantiate(position, Quaternion.identity);
			}
			this.Reset();
		}
	}

	private void Reset()
	{
		// Start's call uses up one cycle, so with 200 cycles the switch comes after 99 spawning
		// steps and spawning stops after 199.
		if (-- this.cycles == this.cyclesTotal / 2)
		{
			this.curEffect = this.newEffect;
		}
	}
}
