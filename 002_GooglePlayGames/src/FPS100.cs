/*
 * Sets the application's target frame rate to 100 in Awake.
 */
using UnityEngine;

public class FPS100 : MonoBehaviour 
{
	void Awake () {
		Application.targetFrameRate = 100;
	}
}
