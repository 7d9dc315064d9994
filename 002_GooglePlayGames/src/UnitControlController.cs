/*
 * A UI layer that picks the aim and move schemes from the indices stored in GameOptions. Showing
 * it puts the object on layer 8 and announces both chosen schemes to listeners. Hiding it puts the
 * object on layer 9 and releases both schemes.
 */
using UnityEngine;

public class UnitControlController : UILayer
{
	private const string AIM_KEY = "AIM_KEY";
	private const string MOVE_KEY = "MOVE_KEY";
	
	public UnitMoveControl[] unitMoveControls;
	public UnitAimControl[] unitAimControls;
	
	#region EVENTS
	
	public event System.Action<UnitAimControl> onAimControlSwitched;
	public event System.Action<UnitMoveControl> onMoveControlSwitched;

	#endregion EVENTS

	public int unitAimControlIndex
	{
		get
		{
			return GameOptions.unitAimControl;
		}
	}

	public int unitMoveControlIndex
	{
		get
		{
			return GameOptions.unitMoveControl;
		}
	}

	public override bool show
	{
		get
		{
			return base.show;
		}
		
		set
		{
			gameObject.layer = value ? 8 : 9;
			
			if (value)
			{
				Setup();
			}
			else
			{
				// Release uses the option indices as they are now, so if they change while the
				// layer is shown, a scheme other than the one announced is released.
				unitAimControls[unitAimControlIndex].Release();
				unitMoveControls[unitMoveControlIndex].Release();
			}
		}
	}

	#region PUBLIC METHODS
	
	public void Setup()
	{
		// Aim is announced before move; with no listener attached, this call switches nothing.
		OnAimContolSwitched(unitAimControls[unitAimControlIndex]);
		OnMoveContolSwitched(unitMoveControls[unitMoveControlIndex]);	
	}

	#endregion PUBLIC METHODS
	
	#region EVENTS FIRES
	
	private void OnAimContolSwitched(UnitAimControl aimControl)
	{	
		if (onAimControlSwitched != null)
		{
			onAimControlSwitched(aimControl);
		}
	}
	
	private void OnMoveContolSwitched(UnitMoveControl moveControl)
	{
		if (onMoveControlSwitched != null)
		{
			onMoveControlSwitched(moveControl);
		}
	}

	#endregion EVENTS FIRES
}
