/*
 * Shows reload progress as a row of indicators, lit from a timer on each physics step.
 */
using UnityEngine;

public class ReloadBar : MonoBehaviour 
{
	public UIIndicator[] states;
	
	Timer timer;
	
	void Start()
	{
		timer = Timer.Create();
		SetProgress(1);
	}
	
	void FixedUpdate()
	{
		SetProgress(timer.rate);
	}
	
	public void Reload(float time)
	{
		timer.SetTime(time);
	}
	
	public void SetProgress(float progress)
	{
		// With 5 indicators, progress 0.5 gives state 2 and lights indices 0 to 2; progress 0
		// still lights index 0.
		var state = (int)(progress * states.Length);
		for (var i = 0; i < states.Length; i++)
		{
			var indicator = states[i];
			indicator.SetState(i <= state ? 1 : 0);
		}
	}
}
