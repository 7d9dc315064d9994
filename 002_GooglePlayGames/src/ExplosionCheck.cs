/*
 * About every delay seconds, spawns a scorch at a random offset of up to plus or minus area on
 * each axis.
 */
using UnityEngine;

public class ExplosionCheck : AObject 
{
	public Scorch scorch;	
	void FixedUpdate()
	{
		if((timer += Time.deltaTime) > delay)
		{
			timer = 0;
			Vector3 offset = new Vector3(Random.Range(-area.x, area.x), Random.Range(-area.y, area.y), Random.Range(-area.z, area.z));
			scorch.Instantiate(position + offset, Quaternion.identity);
		}
	}
	
	public Vector3 area;
	public float delay;
	
	float timer;
}
