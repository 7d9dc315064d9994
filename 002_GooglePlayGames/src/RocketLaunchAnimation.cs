using UnityEngine;

public class RocketLaunchAnimation : UnitAnimationClip
{
	public GameObject[] rockets;
	
	public override void Play()
	{
		LaunchRocket();
	}
	
	public override void Stop()
	{}
	
	/// <summary>
	/// Deactivates one of the rockets attached to the rocket launcher
	/// </summary>
	private void LaunchRocket()
	{
		// Hides the first still-active rocket per call, so each Play removes one; with none left
		// it does nothing.
		foreach( GameObject rocket in rockets )
		{
			if( rocket.active )
			{
				// Reload shows these rockets again.
				rocket.active = false;
				break;
			}
		}
	}
}
