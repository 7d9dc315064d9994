/*
 * A manual aim scheme: while the aim joystick is dragged, the unit aims along the stick direction
 * laid on the ground plane and fires, and lifting the touch stops firing. Init shows and
 * subscribes the joystick; Release hides and unsubscribes it.
 */
using UnityEngine;

public class UnitJoystickAim : UnitAimControl 
{
	public UIJoystick aimJoystick;

	public override void Init(UnitAimControlDelegate unitAimControlDelegate)
	{
		base.Init(unitAimControlDelegate);
		
		aimJoystick.show = true;
		
		RegisterJoystick(aimJoystick);
	}
	
	public override void Release()
	{
		base.Release();
		
		aimJoystick.show = false;
		
		UnregisterJoystick(aimJoystick);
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
		if (unitAimControlDelegate != null)
		{
			unitAimControlDelegate.UnitFire(false);
		}
	}
	
	private void OnTouchMoved(UIJoystick joystick, Vector2 vector)
	{
		if (unitAimControlDelegate != null)
		{
			// Stick x maps to world x and stick y to world z; there is no dead zone here, so any
			// drag fires.
			unitAimControlDelegate.UnitAim(new Vector3(vector.x, 0, vector.y));
			unitAimControlDelegate.UnitFire(true);
		}
	}
}
