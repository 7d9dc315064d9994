/*
 * Disables UI input each frame while a Chartboost impression is visible and enables it again
 * afterwards.
 */
using UnityEngine;

public class ChartboostTouchBlock : MonoBehaviour 
{
	public bool enableInput = true;
	
	void Update()
	{
		UIManager.enableInput = !MyCBManager.IsShown();
	}
}
