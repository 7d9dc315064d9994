/*
 * Bridges the active aim and move schemes to the player's unit by implementing their delegate
 * interfaces and forwarding each request only when a unit is set. On Start it subscribes to the
 * HUD's UnitControlController. A switch then releases the previous scheme before initialising the
 * new one with this object as its delegate.
 */
using UnityEngine;

public class UnitControl : PlayerListener, UnitAimControlDelegate, UnitControlDelegate, UnitMoveControlDelegate 
{
	public UnitAimControl unitAimControl;
	public UnitMoveControl unitMoveControl;
	
	private UnitControlController unitControlController;

	public Unit unit
	{
		get; private set;	
	}
	
	private void Start()
	{
		unitControlController = HUD.Find().unitControlController;
		if (unitControlController != null)
		{
			unitControlController.onAimControlSwitched += SwitchAimControl;
			unitControlController.onMoveControlSwitched += SwitchMoveControl;
		}
	}
	
	public void SwitchMoveControl(UnitMoveControl unitMoveControl)
	{
		if (this.unitMoveControl != null)
		{
			this.unitMoveControl.Release();
		}
		
		this.unitMoveControl = unitMoveControl;
		this.unitMoveControl.Init(this);
	}
	
	public void SwitchAimControl(UnitAimControl unitAimControl)
	{
		if (this.unitAimControl != null)
		{
			this.unitAimControl.Release();
		}
		
		this.unitAimControl = unitAimControl;
		this.unitAimControl.Init(this);
	}

	public override void OnUnitSet(Unit unit)
	{
		this.unit = unit;	
	}
	
	public Unit GetUnit()
	{
		return unit;
	}
	
	public void UnitMove(Vector3 point)
	{
		if (unit != null)
		{
			unit.Move(point);
		}
	}
	
	public void UnitStop()
	{
		if (unit != null)
		{
			unit.Stop();
		}
	}
	
	public void UnitAim(Vector3 vector)
	{
		if (unit != null)
		{
			unit.AimWeapon(vector);
		}
	}
	
	/// <summary>
	/// A fire request goes through only while the unit's weapon reports aim; a stop request is
	/// always passed on.
	/// </summary>
	public void UnitFire(bool fire)
	{
		if (unit != null)
		{
			if (fire)
			{
				if (unit.weapon.aim)
				{
					unit.Fire();
				}
			}
			else
			{
				unit.StopFire();
			}
		}
	}
	
	public void UnitResetAim()
	{
		if (unit != null)
		{
			unit.ResetWeapon();
		}
	}
}
