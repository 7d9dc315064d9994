/*
 * Joystick aim with target assist: a drag past deadZone sets an aim direction, and each fixed step
 * the aim manager picks a target along it. Update points the weapon at that target, or along the
 * direction when there is none. Releasing the stick clears the direction, the target and firing.
 * Init and Release also manage the AimManager removal subscription and the crosshair.
 */
using UnityEngine;

public class UnitJoystickAutoAim : UnitAimControl 
{
	public UIJoystick aimJoystick;
	
	public float range = 10f;
	public float deadZone = 5;
	
	public Crosshair crosshairPrefab;
	
	private Vector3 aimDirection;
	private AimTarget target;
	
	private Crosshair crosshair;

	private void Start()
	{
		crosshair = crosshairPrefab.Instantiate();
		crosshair.SetTarget(null);
	}
	
	private void FixedUpdate()
	{
		if (unitAimControlDelegate == null) return;
		
		// Target lookup runs only while a direction is held, and its result replaces the target
		// even when that result is null.
		if (!aimDirection.Equals(Vector3.zero))
		{
			SetTarget(FindTarget(aimDirection));
		}
	}
	
	private void Update()
	{
		if (unitAimControlDelegate == null) return;
		
		Unit unit = unitAimControlDelegate.GetUnit();
		if (unit != null)
		{
			if (target != null)
			{
				// Aiming here calls the unit directly rather than going through the delegate.
				unit.AimWeapon(target.position - unit.position);	
			}
			else if (!aimDirection.Equals(Vector3.zero))
			{
				unit.AimWeapon(aimDirection);	
			}
		}
	}
	
	public override void Init(UnitAimControlDelegate unitAimControlDelegate)
	{
		base.Init(unitAimControlDelegate);
		
		aimJoystick.show = true;
		
		RegisterJoystick(aimJoystick);
		RegisterAimManager();
	}
	
	public override void Release()
	{
		base.Release();
		
		aimJoystick.show = false;
		
		if (crosshair != null)
		{
			crosshair.SetTarget(null);
		}	
		
		UnregisterJoystick(aimJoystick);
		UnregisterAimManager();
	}
	
	private void OnTargetRemove(AimTarget sender)
	{
		if (sender == target)
		{
			SetTarget(FindTarget(aimDirection));
		}
	}
	
	private void RegisterAimManager()
	{
		AimManager.onTargetRemove += OnTargetRemove;
	}
	
	private void UnregisterAimManager()
	{
		AimManager.onTargetRemove -= OnTargetRemove;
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
			aimDirection = Vector3.zero;
			unitAimControlDelegate.UnitFire(false);
			unitAimControlDelegate.UnitResetAim();
			
			SetTarget(null);
		}
	}
	
	private void OnTouchMoved(UIJoystick joystick, Vector2 vector)
	{	
		if (unitAimControlDelegate != null)
		{
			// Moves under deadZone keep the last direction but still request fire; with deadZone
			// 5, a stick offset of (3, 3), magnitude about 4.24, changes only firing.
			if (vector.magnitude >= deadZone)
			{
				aimDirection = new Vector3(vector.x, 0, vector.y);
				
				if (target == null)
				{
					unitAimControlDelegate.UnitAim(aimDirection);
				}
			}
			
			unitAimControlDelegate.UnitFire(true);
		}
	}
	
	private AimTarget FindTarget(Vector3 vector)
	{
		return aimManager.GetTarget(vector);
	}
	private AimTarget FindTarget()
	{
		return aimManager.GetTarget();
	}
	
	/// <summary>
	/// Unlike the other schemes, this always reassigns the target and updates the crosshair, even
	/// when the target is unchanged.
	/// </summary>
	private void SetTarget(AimTarget aimTarget)
	{
		target = aimTarget;
		
		crosshair.SetTarget(target);
	}
}
