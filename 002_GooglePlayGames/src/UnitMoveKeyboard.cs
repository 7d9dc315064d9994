/*
 * Each frame, reads the Vertical and Horizontal axes and moves the unit toward a point one axis
 * step away, or stops it when both axes are zero. The on-screen joystick is shown, and its view
 * follows the keys.
 */
using UnityEngine;

public class UnitMoveKeyboard : UnitMoveControl 
{
	public UIJoystick moveJoystick;
	
	public override void Init(UnitMoveControlDelegate unitMoveControlDelegate)
	{
		base.Init(unitMoveControlDelegate);
		
		moveJoystick.show = true;
	}
	
	public override void Release()
	{
		base.Release();
		moveJoystick.show = false;
	}
	
	private void Update()
	{
		if (unitMoveControlDelegate != null)
		{
			float v = Input.GetAxis("Vertical");
			float h = Input.GetAxis("Horizontal");
		
			if (v != 0 || h != 0)
			{
				Unit unit = unitMoveControlDelegate.GetUnit();
				if (unit != null)
				{
					Vector3 point = unit.position + new Vector3(h, 0, v);
					unitMoveControlDelegate.UnitMove(point);
					
					// The view offset is the axis pair scaled by 50, so full right gives (50, 0).
					Vector3 vector = new Vector3(h, v) * 50;
					moveJoystick.view.UpdateLocation(vector);
				}
			}
			
			else 
			{
				unitMoveControlDelegate.UnitStop();	
			}	
		}
	}
}
