/*
 * Shows a tutorial hint by setting an indicator to the enum's ordinal, Default 0 through Mine 4,
 * and only when it changes.
 */
using System;
using UnityEngine;

public class TutorialScreen : UIScreenElement
{
	public enum Type
	{
		Default,
		Move,
		Shoot,
		Ammo,
		Mine
	}
	
	public UIIndicator stateIndicator;
	
	public void ShowState(Type stateType)
	{
		int state = (int)stateType;
		if (stateIndicator.state != state)
		{
			stateIndicator.SetState(state);
		}
	}
}
