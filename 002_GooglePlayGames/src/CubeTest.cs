/*
 * Each frame writes back the position captured in Start, which pins the object where it began.
 * Position wraps a point together with an array of 1000 ints.
 */
using UnityEngine;

public class CubeTest : MonoBehaviour 
{
	public class Position
	{
		public Vector3 value;
		public int[] array;
		
		public Position(Vector3 point)
		{
			array = new int[1000];
			value = point;
		}
	}
	
	Transform cubeTransform;
	Vector3 position;
	
	void Start()
	{
		cubeTransform = transform;
		position = cubeTransform.position;
	}
	void Update ()
	{
		Vector3 pos = position;
		cubeTransform.position = pos;
	}
}
