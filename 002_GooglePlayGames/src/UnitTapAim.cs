/*
 * Tap-to-target aiming: tapping a non-Friendly object selects it, and whenever there is no target
 * or the target's object is inactive, each fixed step asks the aim manager for one. Update aims
 * along the flat direction, fires only within range and drops the target beyond vision. Init and
 * Release show or hide the game object controller and its tap subscription.
 */
using UnityEngine;

public class UnitTapAim : UnitAimControl 
{
	private const string TAG = "Friendly";
	
	public UIGameObjectController gameObjectController;
	
	public Crosshair crosshairPrefab;
	
	public float vision = 14f;
	public float range = 10f;
	
	private AObject target;
	
	private Unit unit;
	
	private Crosshair crosshair;

	private void Start()
	{
		crosshair = crosshairPrefab.Instantiate();
		crosshair.SetTarget(null);
	}
	
	private void FixedUpdate()
	{
		if (unitAimControlDelegate != null)
		{
			if (target == null || !target.gameObject.active)
			{
				SetTarget(FindTarget());
			}
		}
	}
	
	private void Update()
	{
		if (unitAimControlDelegate != null && target != null)
		{
			// When the manager no longer holds its aim target, another target is picked and this
			// frame's aim is skipped.
			if (target is AimTarget && !aimManager.ContainsTarget(target))
			{
				SetTarget(FindTarget());
				return;
			}
			
			Unit unit = unitAimControlDelegate.GetUnit();
			if (unit != null)
			{
				Vector3 vector = target.position - unit.position;	
		
				float magnitude = vector.magnitude;
				// With the defaults vision 14 and range 10: at distance 12 the unit aims but holds
				// fire, at 8 it fires, and at 15 the target is dropped so the next fixed step
				// picks another.
				if (magnitude > vision)
				{
					SetTarget(null);
				}
				else
				{
					unitAimControlDelegate.UnitAim(new Vector3(vector.x, 0, vector.z));
					unitAimControlDelegate.UnitFire(magnitude < range);
				}
			}		
		}
	}
	
	public override void Init(UnitAimControlDelegate unitAimControlDelegate)
	{
		base.Init(unitAimControlDelegate);
		
		gameObjectController.show = true;
		
		RegisterGameObjectController(gameObjectController);
	}
	
	public override void Release()
	{
		base.Release();
		
		gameObjectController.show = false;
		
		UnegisterGameObjectController(gameObjectController);
		
		crosshair.SetTarget(null);
	}
	
	private void RegisterGameObjectController(UIGameObjectController gameObjectController)
	{
		gameObjectController.onGameObjectTap += OnGameObjectTap;
	}
	
	private void UnegisterGameObjectController(UIGameObjectController gameObjectController)
	{
		gameObjectController.onGameObjectTap -= OnGameObjectTap;
	}
	
	private void OnGameObjectTap(GameObject tapped, Vector3 point)
	{
		// The tapped object's Target component becomes the target; with no such component
		// SetTarget gets null, which resets aim and stops fire.
		if (!tapped.tag.Equals(TAG))
		{
			SetTarget(tapped.GetComponent<Target>());
		}
	}
	
	private void SetTarget(AObject target)
	{
		if (this.target != target)
		{
			this.target = target;
			
			if (this.target == null)
			{
				unitAimControlDelegate.UnitResetAim();
				unitAimControlDelegate.UnitFire(false);
			}
			
			crosshair.SetTarget(target);
		}
	}
	
	private AObject FindTarget()
	{
		return aimManager.GetTarget();
	}
}
