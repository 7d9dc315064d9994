/*
 * Fires weapon about shots times per second, so shots 20 gives one shot every 0.05 s.
 */
using UnityEngine;

public class PoolCheck : MonoBehaviour 
{
	public Weapon weapon;
	public int shots;
	
	float timer;
	float time;
	
	void Start()
	{
		time = 1f / shots;
	}
	
	void FixedUpdate()
	{
		if((timer += Time.deltaTime) >= time)
		{
			weapon.Fire();
			timer = 0;
		}
	}
}
