/*
 * Each fixed update times an empty loop of count iterations and shows the elapsed real seconds in
 * log.
 */
using UnityEngine;

public class LerpCheck : MonoBehaviour 
{
	public GUIText log;
	public int count = 10000;
	
	void FixedUpdate()
	{
		float startTime = Time.realtimeSinceStartup;
		for(int i = 0; i < count; i++)
		{
		}
		float totalTime = Time.realtimeSinceStartup - startTime;
		
		log.text = totalTime.ToString();
	}
}
