/*
 * Moves the unit while the move joystick is dragged past deadZone and stops it when the touch
 * ends. Init and Release show and subscribe, or hide and unsubscribe, the joystick.
 */
using UnityEngine;

public class UnitJoystickMove : UnitMoveControl 
{
	public UIJoystick moveJoystick;
	
	public float deadZone = 5f;
	
	private float velocity = 0.1f;

	public override void Init(UnitMoveControlDelegate unitMoveControlDelegate)
	{
		base.Init(unitMoveControlDelegate);
		
		moveJoystick.show = true;
		
		RegisterJoystick(moveJoystick);
	}

	public override void Release()
	{
		base.Release();
		
		moveJoystick.show = false;
		
		UnregisterJoystick(moveJoystick);
	}
	
	private void RegisterJoystick(UIJoystick joystick)
	{
		joystick.onTouchMoved += OnTouchMoved;
		joystick.onTouchEnded += OnTouchEnded;
	}
	
	private void UnregisterJoystick(UIJoystick joystick)
	{
		joystick.onTouchMoved -= OnTouchMoved;	
		joystick.onTouchEnded -= OnTouchEnded;
	}
	
	private void OnTouchEnded(UIJoystick joystick, Vector2 vector)
	{
		if (unitMoveControlDelegate != null)
		{
			unitMoveControlDelegate.UnitStop();
		}
	}

	private void OnTouchMoved(UIJoystick joystick, Vector2 vector)
	{
		if (unitMoveControlDelegate != null)
		{
			if (vector.magnitude >= deadZone)
			{
				Unit unit = unitMoveControlDelegate.GetUnit();
				
				if (unit != null)
				{
					// The goal is a short step from the unit along the stick: with velocity 0.1, a
					// stick offset of (30, 40) gives a point 3 along x and 4 along z from the
					// unit.
					Vector3 point = unit.position + new Vector3(vector.x, 0, vector.y) * velocity;
					unitMoveControlDelegate.UnitMove(point);
				}
			}
		}
	}
}
