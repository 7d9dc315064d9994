/*
 * An assisted aim scheme in which the fire button toggles continuous firing, and every
 * TARGET_REFRESH_DELAY-tick fixed step the aim manager's priority target replaces the current one.
 * Update aims the unit along the flat direction to the target, or along its forward when there is
 * none. Init shows the button and subscribes to it and to AimManager target removal; Release
 * undoes both and clears the crosshair.
 */
using UnityEngine;

public class UnitAimHelpControl : UnitAimControl 
{
	private const string TAG = "Friendly";
	private const int TARGET_REFRESH_DELAY = 10;
	
	public Crosshair crosshairPrefab;
	public UIRepeatButton fireButton;
	
	public float vision = 14f;
	public float range = 10f;
	
	private AObject target;
	
	private Crosshair crosshair;
	
	bool fireEnabled;
	
	private void Start()
	{
		crosshair = crosshairPrefab.Instantiate();
		crosshair.SetTarget(null);
	}
	
	private void FixedUpdate()
	{
		if (GetTick(TARGET_REFRESH_DELAY) && unitAimControlDelegate != null)
		{
			// The current target is handed to the manager, and only a differing result goes
			// through SetTarget.
			AimTarget t = aimManager.GetTargetWithPriority(target);
			if (t != target)
			{
				SetTarget(t);
			}
		}
	}
	
	private void Update()
	{
		if (unitAimControlDelegate != null)	
		{
			Unit unit = unitAimControlDelegate.GetUnit();
			
			if (target != null && unit != null)
			{
				// The y component is dropped so the aim stays horizontal; a target offset of (4,
				// 2, 3) from the unit aims along (4, 0, 3).
				Vector3 vector = target.position - unit.position;	
				unitAimControlDelegate.UnitAim(new Vector3(vector.x, 0, vector.z));
			}
			
			// While the button is held, fire is requested every frame; UnitControl fires only when
			// the weapon reports aim.
			if (fireEnabled)
			{
				unitAimControlDelegate.UnitFire(true);
			}
			
			
			if (target == null && unit != null)
			{
				unitAimControlDelegate.UnitAim(unit.forward);
			}
		}
	}
	
	public override void Init(UnitAimControlDelegate unitAimControlDelegate)
	{
		base.Init(unitAimControlDelegate);
		
		fireButton.show = true;
		
		RegisterFireButton();
		RegisterAimManager();
	}
	
	public override void Release()
	{
		base.Release();
		
		fireButton.show = false;
		
		UnregisterFireButton();
		UnregisterAimManager();
		
		crosshair.SetTarget(null);
	}
	
	private void OnGameObjectTap(GameObject tapped, Vector3 point)
	{
		if (!tapped.tag.Equals(TAG))
		{
			SetTarget(tapped.GetComponent<Target>());
		}
	}
	
	private void RegisterFireButton()
	{
		fireButton.onPressed += OnFirePressed;
		fireButton.onReleased += OnFireReleased;
	}
	
	private void UnregisterFireButton()
	{
		fireButton.onPressed -= OnFirePressed;
		fireButton.onReleased -= OnFireReleased;
	}
	
	private void OnFirePressed(UIRepeatButton sender)
	{
		fireEnabled = true;
	}
	
	private void OnFireReleased(UIRepeatButton sender)
	{
		fireEnabled = false;
	}
	
	private void SetTarget(AObject target)
	{
		if (this.target != target)
		{
			this.target = target;
			
			// Losing the target resets the weapon aim and stops fire once; the crosshair follows
			// in either case.
			if (this.target == null)
			{
				unitAimControlDelegate.UnitResetAim();
				unitAimControlDelegate.UnitFire(false);
			}
			
			crosshair.SetTarget(target);
		}
	}
	
	private void OnTargetRemove(AimTarget sender)
	{
		// Only the removal of the current target triggers a fresh pick from the manager.
		if (sender == target)
		{
			SetTarget(FindTarget());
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
	
	private AObject FindTarget()
	{
		return aimManager.GetTarget();
	}
}
