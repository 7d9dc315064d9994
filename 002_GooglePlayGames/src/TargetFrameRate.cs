/*
 * Applies frameRate as the application's target frame rate in Awake.
 */
using UnityEngine;

public class TargetFrameRate : MonoBehaviour 
{
	public int frameRate = 40;
	
	void Awake() 
	{
		Application.targetFrameRate = frameRate;
	}
}
