/*
 * Scales a numeric setting of a target by mission level. Subclasses bind configValue to a concrete
 * field. The value seen in OnEnable is restored when the target is removed.
 */
using UnityEngine;

public class TargetConfig : MonoBehaviour 
{
	protected virtual float configValue 
	{
		get;
		set;
	}
	
	private const float RATE = 0.1f;
	public bool loadFromStart;
	public Target target;
	protected float defaultValue;
	
	private void Start ()
	{
		if(loadFromStart)
		{
			// With loadFromStart, scaling waits for the scenario to start; otherwise Init must be
			// called from outside.
			Scenario.Find().onStarted += OnScenarioStarted;
		}

		target.onRemoved += OnTargetRemoved;
	}
	
	void OnScenarioStarted (Scenario scenario)
	{
		scenario.onStarted -= OnScenarioStarted;
		Init();
	}

	private void OnTargetRemoved (Target target)
	{
		configValue = defaultValue;
	}

	void OnEnable ()
	{
		defaultValue = configValue;
	}
	
	#region METHODS

	public void Init ()
	{
		// Each call scales the current value, not defaultValue, so repeated calls compound.
		configValue = GetValueByLevel (MissionInfo.current.level);
	}

	public float GetValueByLevel (int level)
	{
		// Adds RATE times level: a value of 100 at level 3 becomes 130.
		return configValue + configValue * level * RATE;
	}
	
	#endregion
}
