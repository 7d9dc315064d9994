/*
 * Shows damage as a cracked-glass indicator state chosen from a rate, starting at state 0.
 */
using UnityEngine;

public class BrokenGlass : MonoBehaviour
{
	public UIIndicator indicator;
	
	void Start()
	{
		indicator.SetState(0);
	}
	
	public void SetRate(float rate)
	{
		// Lower rate means higher state: with 4 states, rate 0.6 gives floor(1.6)=1, and rate 0
		// gives 4, clamped to 3.
		var state = Mathf.FloorToInt(indicator.states.Count * (1.0f - rate));
		indicator.SetState(Mathf.Clamp(state, 0, indicator.states.Count - 1));
	}
}
