/*
 * Each fixed step turns rotation about x by speed degrees per second.
 */
using UnityEngine;

public class SawRotation : AObject
{
	public float speed;
	
	private void FixedUpdate()
	{
		rotation *= Quaternion.Euler( Vector3.right * speed * Time.deltaTime );
	}
}
